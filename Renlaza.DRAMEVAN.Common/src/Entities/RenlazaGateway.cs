namespace Renlaza.DRAMEVAN.Common.Entities
{
    /// <summary>
    /// Datos de conexión al gateway RenlazaService que se graban en el instalador
    /// </summary>
    public class RenlazaGateway
    {
        public string Host { get; set; }
        public int ServerPort { get; set; }
        public bool EnableSSL { get; set; }
    }
}
