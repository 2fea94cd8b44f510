/*
 * Holds one detail row of a daily gas report as a plain entity: an int Id, and strings for
 * everything else, so postal codes, phones, durations, coordinates and flags are stored and read
 * back exactly as the text given. It has no navigation property. A detail belongs to a header only
 * through an equal NumeroOrden, and queries join on that string.
 */
namespace WebApplication1.DAL
{
    /// <summary>
    /// Detail row of a daily gas report; it carries the NumeroOrden of its header.
    /// </summary>
    public class InformeDiarioGasDetalles
    {
        /// <summary>
        /// Program and the tests never set Id; they leave it for the store to fill on SaveChanges,
        /// and Program prints it after reading.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Many details may share one NumeroOrden (Program saves two). Nothing in this class
        /// requires a header with the same value to exist.
        /// </summary>
        public string NumeroOrden { get; set; }
        public string Division { get; set; }
        public string GrupoMercado { get; set; }
        public string MotivoNC { get; set; }
        public string CodigoNC { get; set; }
        public string ClasificacionNC { get; set; }
        public string ClasificacionNCDel { get; set; }
        public string IniEjecAdelantoFC { get; set; }
        public string IniEjecAdelantoFCA { get; set; }
        public string IniEjecRetrasoFC { get; set; }
        public string IniEjecRetrasoFCA { get; set; }
        public string FinEjecAdelantoFC { get; set; }
        public string FinEjecAdelantoFCA { get; set; }
        public string FinEjecRetrasoFC { get; set; }
        public string FinEjecRetrasoFCA { get; set; }
        /// <summary>
        /// Durations are text, so the store orders them as strings rather than numbers: "100" comes
        /// before "90".
        /// </summary>
        public string DuracionEjecMinutos { get; set; }
        public string Tipologia { get; set; }
        public string DuracionPrevista { get; set; }
        public string CodigoDivisionZona { get; set; }
        public string Poliza { get; set; }
        public string ResultadoVisitaAnterior { get; set; }
        public string ResultadoPrimeraVisita { get; set; }
        /// <summary>
        /// As text, a postal code such as "08001" keeps its leading zero, which an int column would
        /// drop.
        /// </summary>
        public string CodigoPostal { get; set; }
        public string CodigoMunicipio { get; set; }
        public string TelefonoFijoCliente { get; set; }
        /// <summary>
        /// Phones keep a leading "+" and any spaces, as in Program's "+34600111222".
        /// </summary>
        public string TelefonoMovilCliente { get; set; }
        public string TelefonoContacto { get; set; }
        public string TelefonoFijoFacilitado { get; set; }
        public string TelefonoMovilFacilitado { get; set; }
        public string TelefonoFijoInstalador { get; set; }
        public string TelefonoMovilInstalador { get; set; }
        public string CorreoInstalador { get; set; }
        public string DuracionIntervencion { get; set; }
        /// <summary>
        /// Coordinates are text too: Program stores "41,3874" with a decimal comma, and that value
        /// is kept as typed and never parsed.
        /// </summary>
        public string CoordenadaXOrden { get; set; }
        public string CoordenadaYOrden { get; set; }
        public string CoordenadaXFirma { get; set; }
        public string CoordenadaYFirma { get; set; }
        public string CodigoUnidadEjecutora { get; set; }
        public string UnidadEjecutora { get; set; }
        public string Tarifa { get; set; }
        public string Origen { get; set; }
        public string CodigoConexion { get; set; }
        public string AccesibilidadAbonadoGrado { get; set; }
        public string AccesibilidadAbonadoLLave { get; set; }
        public string ContadorPrevistoMarca { get; set; }
        public string ContadorPrevistoTipo { get; set; }
        public string ContadorPrevistoTipoZeus { get; set; }
        public string ContadorPrevistoModeloZeus { get; set; }
        public string ContadorPrevistoNumero { get; set; }
        public string ContadorRealMarca { get; set; }
        public string ContadorRealTipo { get; set; }
        public string ContadorRealTipoZeus { get; set; }
        public string ContadorRealModeloZeus { get; set; }
        public string ContadorRealNumero { get; set; }
        public string ContadorRetiradoMarca { get; set; }
        public string ContadorRetiradoTipo { get; set; }
        public string ContadorRetiradoTipoZeus { get; set; }
        public string ContadorRetiradoModeloZeus { get; set; }
        public string ContadorRetiradoNumero { get; set; }
        public string ContadorColocadoMarca { get; set; }
        public string ContadorColocadoTipo { get; set; }
        public string ContadorColocadoTipoZeus { get; set; }
        public string ContadorColocadoModeloZeus { get; set; }
        public string ContadorColocadoNumero { get; set; }
        /// <summary>
        /// The Ind properties are strings as well, so nothing here limits them to two values.
        /// </summary>
        public string IndPuestaMarchaArmario { get; set; }
        public string IndColocacionContador { get; set; }
        public string IndEspirometalico { get; set; }
        public string IndSuplementoAdecuacion { get; set; }
        public string IndKitCocina { get; set; }
        public string IndKitCalentadorCaldera { get; set; }
        /// <summary>
        /// Tests find string properties by reflection, so a new string property added here must
        /// round-trip as entered and map to varchar(max). It is also counted against the store's
        /// string columns.
        /// </summary>
        public string Comercializadora { get; set; }
    }
}
