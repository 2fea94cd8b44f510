/*
 * Entity Framework 6 Code First context that maps two entity types, InformeDiarioGas and
 * InformeDiarioGasDetalles, to database tables and exposes them as queryable sets. The constructor
 * gets its connection from the configuration entry named Model1. When EF first builds the model,
 * OnModelCreating marks a long list of string properties on both entities as non-Unicode. EF
 * caches the resulting model per context type, so the configuration runs once and is shared by
 * every Model1 instance after that. Callers create a Model1, query or add through the two DbSet
 * properties, and call SaveChanges to write changes.
 */
namespace WebApplication1.DAL
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    /// <summary>
    /// Unit of work and repository for the two report entities. An instance tracks the entities
    /// loaded through it, so each request or operation should create its own instance and dispose
    /// it when finished.
    /// </summary>
    public class Model1 : DbContext
    {
        /// <summary>
        /// The "name=" prefix makes EF look up a connection string called Model1 in the application
        /// configuration file. If that entry is missing, EF throws instead of creating a database
        /// by convention.
        /// </summary>
        public Model1()
            : base("name=Model1")
        {
        }
    
        /// <summary>
        /// Declared virtual so test code or EF proxies can override it. EF also assigns the set
        /// when the context is constructed, so it is non-null without explicit initialisation.
        /// </summary>
        public virtual DbSet<InformeDiarioGas> InformeDiarioGas { get; set; }
        /// <summary>
        /// Same pattern as the set above. Each InformeDiarioGasDetalles row is configured
        /// separately below and has many more string columns than the header entity.
        /// </summary>
        public virtual DbSet<InformeDiarioGasDetalles> InformeDiarioGasDetalles { get; set; }
        /// <summary>
        /// Fluent configuration that EF runs once per context type while building the model, before
        /// the first query or save. Changes here only take effect when the model is rebuilt, which
        /// normally means a new process or AppDomain. Any string property not named below keeps
        /// EF's default and stays Unicode.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // IsUnicode(false) only exists on string property configuration, so every property
            // listed in this method is a string. For providers such as SQL Server this maps the
            // column to varchar instead of nvarchar. It also makes query parameters for the column
            // non-Unicode, so comparisons against a varchar column do not force a conversion.
            // Characters outside the database code page may be lost when saved.
            modelBuilder.Entity<InformeDiarioGas>()
                .Property(e => e.NumeroOrden)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGas>()
                .Property(e => e.CUPS)
                .IsUnicode(false);
    
            // Mercado is the last of the header entity's three non-Unicode columns. Any other
            // strings on InformeDiarioGas remain Unicode.
            modelBuilder.Entity<InformeDiarioGas>()
                .Property(e => e.Mercado)
                .IsUnicode(false);
    
            // From here on every call targets the detail entity, and the order of the calls does
            // not matter. Each one configures exactly one property. Dropping a line switches that
            // column back to Unicode and changes the model EF compares against the database.
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.NumeroOrden)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.Division)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.GrupoMercado)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.MotivoNC)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CodigoNC)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ClasificacionNC)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ClasificacionNCDel)
                .IsUnicode(false);
    
            // The eight IniEjec and FinEjec properties are strings mapped non-Unicode, so any
            // arithmetic or ordering on them happens on text unless callers parse the values
            // first.
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IniEjecAdelantoFC)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IniEjecAdelantoFCA)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IniEjecRetrasoFC)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IniEjecRetrasoFCA)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.FinEjecAdelantoFC)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.FinEjecAdelantoFCA)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.FinEjecRetrasoFC)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.FinEjecRetrasoFCA)
                .IsUnicode(false);
    
            // DuracionEjecMinutos, DuracionPrevista and DuracionIntervencion are strings too.
            // Sorting them as text puts "100" before "20", because the comparison is character by
            // character.
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.DuracionEjecMinutos)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.Tipologia)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.DuracionPrevista)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CodigoDivisionZona)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.Poliza)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ResultadoVisitaAnterior)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ResultadoPrimeraVisita)
                .IsUnicode(false);
    
            // CodigoPostal and CodigoMunicipio are stored as text, so leading zeros survive.
            // "01001" stays five characters instead of becoming the number 1001.
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CodigoPostal)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CodigoMunicipio)
                .IsUnicode(false);
    
            // The seven telephone properties below are strings, which keeps formatting such as a
            // leading "+" or spaces exactly as supplied. With varchar on SQL Server, each such
            // character costs one byte instead of two.
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.TelefonoFijoCliente)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.TelefonoMovilCliente)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.TelefonoContacto)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.TelefonoFijoFacilitado)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.TelefonoMovilFacilitado)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.TelefonoFijoInstalador)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.TelefonoMovilInstalador)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CorreoInstalador)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.DuracionIntervencion)
                .IsUnicode(false);
    
            // The order and signature coordinates are strings as well. Parsing them into numbers
            // depends on the culture used, because the decimal separator can be "." or ",".
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CoordenadaXOrden)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CoordenadaYOrden)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CoordenadaXFirma)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CoordenadaYFirma)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CodigoUnidadEjecutora)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.UnidadEjecutora)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.Tarifa)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.Origen)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.CodigoConexion)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.AccesibilidadAbonadoGrado)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.AccesibilidadAbonadoLLave)
                .IsUnicode(false);
    
            // The meter properties come in four parallel groups, Previsto, Real, Retirado and
            // Colocado. Each group has the same five suffixes: Marca, Tipo, TipoZeus, ModeloZeus
            // and Numero. A new property added to one group needs its own entry here to be
            // non-Unicode.
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorPrevistoMarca)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorPrevistoTipo)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorPrevistoTipoZeus)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorPrevistoModeloZeus)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorPrevistoNumero)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRealMarca)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRealTipo)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRealTipoZeus)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRealModeloZeus)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRealNumero)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRetiradoMarca)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRetiradoTipo)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRetiradoTipoZeus)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRetiradoModeloZeus)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorRetiradoNumero)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorColocadoMarca)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorColocadoTipo)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorColocadoTipoZeus)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorColocadoModeloZeus)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.ContadorColocadoNumero)
                .IsUnicode(false);
    
            // The Ind properties are strings rather than bool, so their stored values are whatever
            // text the source supplies. Code testing them must compare text, not truth values.
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IndPuestaMarchaArmario)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IndColocacionContador)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IndEspirometalico)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IndSuplementoAdecuacion)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IndKitCocina)
                .IsUnicode(false);
    
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.IndKitCalentadorCaldera)
                .IsUnicode(false);

            // Comercializadora is the final entry. After this call the builder returns and EF
            // finalises and caches the model for this context type.
            modelBuilder.Entity<InformeDiarioGasDetalles>()
                .Property(e => e.Comercializadora)
                .IsUnicode(false);
        }
    }
}
