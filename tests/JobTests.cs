/*
 * Exercises the entities through Model1 against a real database, with a new context for each step,
 * so reads come from the store and not from tracked objects. The tests check inserts, finding,
 * changing and removing headers, the round trip of every detail string, the NumeroOrden join, and
 * the store type of every string property. Each test makes its own order numbers and touches only
 * those rows.
 */
namespace WebApplication1.DAL.Tests
{
    using System;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Infrastructure;
    using System.Linq;
    using Xunit;

    /// <summary>
    /// One test for each job, each on its own NumeroOrden values so that runs on the same database
    /// file do not disturb each other.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The Guid "N" format gives 32 hex digits without hyphens, so "link" becomes "link-" plus
        /// 32 characters, and repeats are not expected in practice.
        /// </summary>
        private static string NewOrden(string job) => job + "-" + Guid.NewGuid().ToString("N");

        [Fact]
        public void RowsSavedByOneContextAreReadByANewOne()
        {
            var orden = NewOrden("open");
            using (var db = new Model1())
            {
                db.InformeDiarioGas.Add(new InformeDiarioGas { NumeroOrden = orden });
                db.SaveChanges();
            }
            using (var db = new Model1())
            {
                // Assert.Single fails on zero matches and on more than one, so the header must
                // have been written exactly once.
                Assert.Single(db.InformeDiarioGas.Where(i => i.NumeroOrden == orden));
            }
        }

        [Fact]
        public void HeadersAreFoundChangedAndRemoved()
        {
            var orden = NewOrden("header");
            using (var db = new Model1())
            {
                db.InformeDiarioGas.Add(new InformeDiarioGas { NumeroOrden = orden, CUPS = "ES0021000000000001XX", Mercado = "Libre" });
                db.SaveChanges();
            }
            using (var db = new Model1())
            {
                // Filtering on all three values checks that each one was saved. Changing Mercado
                // on the tracked entity is enough for SaveChanges to write an UPDATE.
                db.InformeDiarioGas.Single(i => i.NumeroOrden == orden && i.CUPS == "ES0021000000000001XX" && i.Mercado == "Libre").Mercado = "Regulado";
                db.SaveChanges();
            }
            using (var db = new Model1())
            {
                db.InformeDiarioGas.Remove(db.InformeDiarioGas.Single(i => i.NumeroOrden == orden && i.Mercado == "Regulado"));
                db.SaveChanges();
                // Any runs after SaveChanges, so it queries the database and must see the DELETE.
                Assert.False(db.InformeDiarioGas.Any(i => i.NumeroOrden == orden));
            }
        }

        [Fact]
        public void EveryDetailTextFieldRoundTripsAsEntered()
        {
            var orden = NewOrden("detail");
            // Every string property except the join key is filled, so a property added to the
            // class is covered without editing this test.
            var texts = typeof(InformeDiarioGasDetalles).GetProperties().Where(p => p.PropertyType == typeof(string) && p.Name != "NumeroOrden").ToList();
            var detalle = new InformeDiarioGasDetalles { NumeroOrden = orden };
            // Each value starts with "0" and holds "+", spaces and a decimal comma, as in "0Poliza
            // +34 40,4168". These are forms a number column would lose, and the property name
            // keeps every value distinct.
            texts.ForEach(p => p.SetValue(detalle, "0" + p.Name + " +34 40,4168"));
            using (var db = new Model1())
            {
                db.InformeDiarioGasDetalles.Add(detalle);
                db.SaveChanges();
            }
            using (var db = new Model1())
            {
                var read = db.InformeDiarioGasDetalles.Single(d => d.NumeroOrden == orden);
                // The instance saved by the first context is compared with the one read by the
                // second, property by property.
                texts.ForEach(p => Assert.Equal(p.GetValue(detalle), p.GetValue(read)));
                read.CodigoPostal = "08001";
                db.SaveChanges();
            }
            using (var db = new Model1())
            {
                var read = db.InformeDiarioGasDetalles.Single(d => d.NumeroOrden == orden);
                Assert.Equal("08001", read.CodigoPostal);
                db.InformeDiarioGasDetalles.Remove(read);
                db.SaveChanges();
                Assert.Empty(db.InformeDiarioGasDetalles.Where(d => d.NumeroOrden == orden));
            }
        }

        [Fact]
        public void JoinOnNumeroOrdenReturnsOnlyThatOrdersDetails()
        {
            var orden = NewOrden("link");
            using (var db = new Model1())
            {
                // A second order with its own header and details is saved as well, so the where
                // clause must exclude another order's rows.
                foreach (var numeroOrden in new[] { orden, NewOrden("link") })
                {
                    db.InformeDiarioGas.Add(new InformeDiarioGas { NumeroOrden = numeroOrden });
                    // "-2" is added before "-1", so the expected order can only come from orderby,
                    // not from insertion order.
                    db.InformeDiarioGasDetalles.Add(new InformeDiarioGasDetalles { NumeroOrden = numeroOrden, Poliza = numeroOrden + "-2" });
                    db.InformeDiarioGasDetalles.Add(new InformeDiarioGasDetalles { NumeroOrden = numeroOrden, Poliza = numeroOrden + "-1" });
                }
                db.SaveChanges();
                var polizas = from i in db.InformeDiarioGas
                              join d in db.InformeDiarioGasDetalles on i.NumeroOrden equals d.NumeroOrden
                              where i.NumeroOrden == orden
                              orderby d.Poliza
                              select d.Poliza;
                Assert.Equal(new[] { orden + "-1", orden + "-2" }, polizas.ToArray());
            }
        }

        [Fact]
        public void EveryStringPropertyHasANonUnicodeStoreType()
        {
            using (var db = new Model1())
            {
                // Collects the store model's string columns. ContextKey is left out, since it is
                // not a property of either entity class.
                var columns = ((IObjectContextAdapter)db).ObjectContext.MetadataWorkspace.GetItems<EntityType>(DataSpace.SSpace)
                    .SelectMany(t => t.Properties).Where(p => p.PrimitiveType.PrimitiveTypeKind == PrimitiveTypeKind.String && p.Name != "ContextKey").ToList();
                // The number of string properties over both classes must equal the number of
                // string columns, and each column must be varchar(max), so nvarchar or a fixed
                // length fails the test.
                var strings = typeof(InformeDiarioGas).GetProperties().Concat(typeof(InformeDiarioGasDetalles).GetProperties()).Count(p => p.PropertyType == typeof(string));
                Assert.Equal(strings, columns.Count);
                Assert.All(columns, p => Assert.Equal("varchar(max)", p.TypeName));
            }
        }
    }
}
