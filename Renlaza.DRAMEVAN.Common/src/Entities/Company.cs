namespace Renlaza.DRAMEVAN.Common.Entities
{
    /// <summary>
    /// Compañía cliente para la que se genera el instalador
    /// </summary>
    public class Company
    {
        public string ClientCode { get; set; }
    }
}
