namespace Renlaza.DRAMEVAN.Common.Entities
{
    /// <summary>
    /// Paquete cliente: plantilla, instalador de la compañía, versión y código de tipo
    /// </summary>
    public class SoftClient
    {
        public string BasePath { get; set; }
        public string CompanyPath { get; set; }
        public string Version { get; set; }
        public string Code { get; set; }
    }
}
