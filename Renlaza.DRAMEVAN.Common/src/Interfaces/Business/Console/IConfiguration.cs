using System;
using System.Collections.Generic;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Util;

namespace Renlaza.DRAMEVAN.Common.Interfaces.Business.Console
{
    /// <summary>
    /// Configuración de la consola: las secciones del archivo de configuración y los datos de la
    /// sesión en curso
    /// </summary>
    public interface IConfiguration
    {
        GatewayConfig GatewayConfig { get; }
        SSLConfig SSLConfig { get; }
        ProxyConfig ProxyConfig { get; }
        HelpConfig HelpConfig { get; }
        NotifyConfig NotifyConfig { get; }
        ServiceConfig ServiceConfig { get; }
        SessionConfig SessionConfig { get; }

        /// <summary>
        /// Agentes conocidos, por código de sesión
        /// </summary>
        SortedList<string, AgentSession> AgentList { get; }

        /// <summary>
        /// Especialistas conectados, por código de sesión
        /// </summary>
        SortedList<string, ConsoleSession> ConsoleList { get; }

        /// <summary>
        /// Datos que los diálogos devuelven, por tipo de dato (WhoDataType)
        /// </summary>
        Dictionary<string, string> CommonData { get; }

        /// <summary>
        /// Guarda las secciones en el archivo de configuración
        /// </summary>
        void SaveConfiguration();
    }

    public class GatewayConfig
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string UrlAgentInstaller { get; set; }
        public string UrlWebService { get; set; }
    }

    public class SSLConfig
    {
        public bool Enable { get; set; }
    }

    public class ProxyConfig
    {
        public ProxyMode ProxyMode { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }

    public class HelpConfig
    {
        public string LocalPath { get; set; }
        public string Url { get; set; }
        public string Mail { get; set; }
        public string LogsPath { get; set; }
        public string SessionIdMail { get; set; }
    }

    public class NotifyConfig
    {
        public bool EnableSound { get; set; }
        public bool EnableVisual { get; set; }
        public bool NewAgent { get; set; }
        public bool NewSpecialist { get; set; }
        public bool RequestService { get; set; }
        public bool ChatAgent { get; set; }
        public bool ChatSpecialist { get; set; }
    }

    public class ServiceConfig
    {
        public int RetryCounter { get; set; }
        public int RetryTimer { get; set; }
        public string RemoteControlCode { get; set; }
        public string FileTransferCode { get; set; }
    }

    /// <summary>
    /// Datos de la sesión del especialista: vienen de la respuesta de ingreso del gateway, salvo
    /// los intervalos, que vienen del archivo
    /// </summary>
    public class SessionConfig
    {
        public string SessionId { get; set; }
        public string UserName { get; set; }
        public DateTime StartAt { get; set; }
        public ServiceState SessionState { get; set; }
        public int KeekAlive { get; set; }
        public bool IsAudit { get; set; }
        public int AuditEvery { get; set; }
    }
}
