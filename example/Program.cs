/*
 * Saves one report header and two detail rows under a NumeroOrden built from the current time, all
 * in one SaveChanges. It then opens a second context, reads the header back and joins header to
 * details on that string to print each detail.
 */
namespace Example
{
    using System;
    using System.Linq;
    using WebApplication1.DAL;

    /// <summary>
    /// Does the web application's part: saves a report header with its detail rows, then finds the
    /// header and joins it to its details on NumeroOrden.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The order number is the local time to the second: "OR-" plus 14 digits, from year
            // down to seconds.
            var numeroOrden = "OR-" + DateTime.Now.ToString("yyyyMMddHHmmss");
            using (var db = new Model1())
            {
                db.InformeDiarioGas.Add(new InformeDiarioGas { NumeroOrden = numeroOrden, CUPS = "ES0230901000012345AB", Mercado = "Regulado" });
                db.InformeDiarioGasDetalles.Add(new InformeDiarioGasDetalles { NumeroOrden = numeroOrden, CodigoPostal = "08001", TelefonoMovilCliente = "+34600111222" });
                db.InformeDiarioGasDetalles.Add(new InformeDiarioGasDetalles { NumeroOrden = numeroOrden, CodigoPostal = "04002", CoordenadaXOrden = "41,3874" });
                db.SaveChanges();
            }
            // A new context makes the reads below go to the database instead of to the entities
            // the first context was tracking.
            using (var db = new Model1())
            {
                // First throws InvalidOperationException when no header has this NumeroOrden.
                var informe = db.InformeDiarioGas.First(i => i.NumeroOrden == numeroOrden);
                Console.WriteLine("Informe {0}: CUPS {1}, mercado {2}", informe.NumeroOrden, informe.CUPS, informe.Mercado);
                // The query is deferred and runs in the foreach below. It yields each detail once
                // for every header with the same NumeroOrden, so the one header saved above gives
                // the two details.
                var detalles = from i in db.InformeDiarioGas
                               join d in db.InformeDiarioGasDetalles on i.NumeroOrden equals d.NumeroOrden
                               where i.NumeroOrden == numeroOrden
                               select d;
                foreach (var detalle in detalles)
                {
                    Console.WriteLine("  detalle {0}: CP {1}, movil {2}, X {3}", detalle.Id, detalle.CodigoPostal, detalle.TelefonoMovilCliente, detalle.CoordenadaXOrden);
                }
            }
        }
    }
}
