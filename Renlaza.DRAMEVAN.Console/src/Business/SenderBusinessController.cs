using System.IO;
using System.Net.Sockets;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Util.Gateway;
using Renlaza.DRAMEVAN.Common.Util.Serialization;

namespace Renlaza.DRAMEVAN.Console.Business
{
    /// <summary>
    /// Envía las solicitudes de la consola al gateway por la conexión que comparte con el
    /// receptor; cada método envía un mensaje con el SessionId del especialista
    /// </summary>
    public class SenderBusinessController : ISenderBusinessController
    {
        private readonly IConfiguration configuration;
        private readonly ReceiverBusinessController receiver;
        private GatewayConnection connection;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration">Configuración (GatewayConfig y SessionConfig)</param>
        /// <param name="receiver">Receptor que lee la conexión</param>
        public SenderBusinessController(IConfiguration configuration, ReceiverBusinessController receiver)
        {
            this.configuration = configuration;
            this.receiver = receiver;
        }

        /// <summary>
        /// Abre la conexión con el gateway (o la reabre tras perderla) y arranca la lectura del
        /// receptor; si el gateway no responde la consola queda sin conexión
        /// </summary>
        public void StartConnection()
        {
            if (Connected()) return;
            try
            {
                connection = GatewayConnection.Connect(configuration.GatewayConfig.Host, configuration.GatewayConfig.Port);
                receiver.Listen(connection);
            }
            catch (SocketException ex)
            {
                ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
            }
        }

        public bool Connected()
        {
            return connection != null && connection.Connected;
        }

        /// <summary>
        /// Cierra la conexión sin pedir reconexión
        /// </summary>
        public void CloseConnection()
        {
            receiver.Leave();
            if (connection != null) connection.Close();
        }

        /// <summary>
        /// Avisa al gateway que la consola se retira; el gateway cierra la conexión
        /// </summary>
        public void SendCloseConnection()
        {
            receiver.Leave();
            Send("Close");
        }

        public void RequestSpecialistSignIn(string userName, string authPassword)
        {
            Send("SpecialistSignIn", "UserName", userName, "Password", authPassword);
        }

        public void RequestKeepAlive()
        {
            Send("KeepAlive");
        }

        public void RequestOnlineAgentsList()
        {
            Send("AgentList");
        }

        public void RequestOnlineSpecialistList()
        {
            Send("SpecialistList");
        }

        public void RequestSearchAgent(string searchText, string searchId)
        {
            Send("SearchAgent", "SearchText", searchText, "SearchId", searchId);
        }

        public void RequestAgentInventory(string agentSessionCode)
        {
            Send("AgentInventory", "AgentSessionCode", agentSessionCode);
        }

        public void RequestStartService(string agentSessionCode, string serviceCode, string sessionPassword)
        {
            Send("StartService", "AgentSessionCode", agentSessionCode, "ServiceCode", serviceCode, "SessionPassword", sessionPassword);
        }

        /// <summary>
        /// Pide entregar la sesión del agente a otro especialista
        /// </summary>
        public void RequestSendStartService(string agentSessionCode, string specialistSessionCode, string serviceCode)
        {
            Send("SendStartService", "AgentSessionCode", agentSessionCode, "SpecialistSessionCode", specialistSessionCode, "ServiceCode", serviceCode);
        }

        /// <summary>
        /// Rechaza la solicitud de un agente de iniciar un servicio
        /// </summary>
        public void NotifyAgentRequestToStartService(string agentSessionCode, string serviceCode)
        {
            Send("RefuseAgentRequest", "AgentSessionCode", agentSessionCode, "ServiceCode", serviceCode);
        }

        /// <summary>
        /// Rechaza la sesión que entrega otro especialista
        /// </summary>
        public void NotifySendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode)
        {
            Send("RefuseSendStartService", "SpecialistSessionCode", specialistSessionCode, "AgentSessionCode", agentSessionCode, "ServiceCode", serviceCode);
        }

        public void RequestDisableRemoteInput(string agentSessionCode)
        {
            Send("DisableRemoteInput", "AgentSessionCode", agentSessionCode);
        }

        public void RequestEnableRemoteInput(string agentSessionCode)
        {
            Send("EnableRemoteInput", "AgentSessionCode", agentSessionCode);
        }

        /// <summary>
        /// Envía una línea de chat a un agente o a un especialista (por su código de sesión)
        /// </summary>
        public void SendChatMessage(WhoDataType userType, string userReceiver, string message)
        {
            Send("Chat", "UserType", userType.ToString(), "Receiver", userReceiver, "Text", message);
        }

        /// <summary>
        /// Envía un mensaje con el SessionId y los pares nombre/valor dados; sin conexión no se
        /// envía nada
        /// </summary>
        private void Send(string type, params string[] fields)
        {
            if (!Connected()) return;
            Message message = new Message(type);
            message["SessionId"] = configuration.SessionConfig.SessionId;
            for (int i = 0; i < fields.Length; i += 2) message[fields[i]] = fields[i + 1];
            try
            {
                connection.Send(message);
            }
            catch (IOException ex)
            {
                ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
            }
            catch (System.ObjectDisposedException ex)
            {
                ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
            }
        }
    }
}
