namespace Renlaza.DRAMEVAN.Common.Entities
{
    /// <summary>
    /// Sesión de un especialista conectado al gateway
    /// </summary>
    public class ConsoleSession
    {
        public string SessionCode { get; set; }
        public string UserName { get; set; }
    }
}
