namespace Renlaza.DRAMEVAN.Common.Entities
{
    /// <summary>
    /// Sesión de un agente conectado al gateway, con su inventario
    /// </summary>
    public class AgentSession
    {
        /// <summary>
        /// Sistema operativo del agente; el valor es el índice del instalador del agente
        /// </summary>
        public enum OsCodes
        {
            Windows = 0,
            Linux = 2,
            Mac = 3
        }

        public string SessionCode { get; set; }
        public string SessionPassword { get; set; }
        public string UserName { get; set; }
        public ServiceState State { get; set; }
        public OsCodes OSCode { get; set; }
        public string Domain { get; set; }
        public string Frequency { get; set; }
        public string Guid { get; set; }
        public string Language { get; set; }
        public string Memory { get; set; }
        public string OS { get; set; }
        public string OSType { get; set; }
        public string OSVersion { get; set; }
        public string Path { get; set; }
        public string PCName { get; set; }
        public string Processor { get; set; }
    }
}
