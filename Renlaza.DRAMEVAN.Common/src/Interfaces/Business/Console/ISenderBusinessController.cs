/*
 * Declares the requests the console sends to the gateway. They cover opening, checking and closing
 * the connection; specialist sign-in and keep-alive; queries for online agents, specialists,
 * searches and an agent's inventory; starting service sessions and notifying others about them;
 * turning an agent's remote input on or off; and chat. Each call names its target by session code.
 */
using Renlaza.DRAMEVAN.Common.Entities;

namespace Renlaza.DRAMEVAN.Common.Interfaces.Business.Console
{
    /// <summary>
    /// Envía las solicitudes de la consola al gateway
    /// </summary>
    public interface ISenderBusinessController
    {
        void StartConnection();
        bool Connected();
        void CloseConnection();
        void SendCloseConnection();
        void RequestSpecialistSignIn(string userName, string authPassword);
        void RequestKeepAlive();
        void RequestOnlineAgentsList();
        void RequestOnlineSpecialistList();
        void RequestSearchAgent(string searchText, string searchId);
        void RequestAgentInventory(string agentSessionCode);
        void RequestStartService(string agentSessionCode, string serviceCode, string sessionPassword);
        void RequestSendStartService(string agentSessionCode, string specialistSessionCode, string serviceCode);
        void NotifyAgentRequestToStartService(string agentSessionCode, string serviceCode);
        void NotifySendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode);
        void RequestDisableRemoteInput(string agentSessionCode);
        void RequestEnableRemoteInput(string agentSessionCode);
        /// <summary>
        /// userType is a WhoDataType and says which kind of user userReceiver refers to.
        /// </summary>
        void SendChatMessage(WhoDataType userType, string userReceiver, string message);
    }
}
