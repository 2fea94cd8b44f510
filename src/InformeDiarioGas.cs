namespace WebApplication1.DAL
{
    /// <summary>
    /// Header of a daily gas report.
    /// </summary>
    public class InformeDiarioGas
    {
        public int Id { get; set; }
        public string NumeroOrden { get; set; }
        public string CUPS { get; set; }
        public string Mercado { get; set; }
    }
}
