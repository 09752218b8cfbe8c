/*
 * Declares the main-window operations that the message receiver and the reconnect dialog call. The
 * members fall into groups: the signed-in user's name, password and UserClose flag; loaders that
 * fill the inventory and the agent and console lists; Show methods that report gateway replies,
 * state changes and failures, most of them carrying an ErrorsCode; and calls that close the
 * connection or window or show and hide the reconnecting notice.
 */
using System.Collections.Generic;
using Renlaza.DRAMEVAN.Common.Entities;

namespace Renlaza.DRAMEVAN.Common.Interfaces.UI.Console
{
    /// <summary>
    /// Ventana principal de la consola, tal como la llaman el receptor y FrmReconnecting
    /// </summary>
    public interface IMain
    {
        string UserName { get; set; }
        string UserPassword { get; set; }
        bool UserClose { get; set; }
        int SearchId();
        void LoadInventory(AgentSession agentSession);
        /// <summary>
        /// totalpackages and numpackages come with each part of a list, and agentsList has the same
        /// type as IConfiguration.AgentList.
        /// </summary>
        void LoadAgentList(int totalpackages, int numpackages, SortedList<string, AgentSession> agentsList);
        void LoadConsoleList(int totalpackages, int numpackages, int consoleCount);
        /// <summary>
        /// The ErrorsCode member name is the key of the message text.
        /// </summary>
        void ShowError(ErrorsCode errorCode);
        void ShowUserError(ErrorsCode errorCode, string sessionId);
        void ShowResponseStartService(string agentSessionCode, string sessionId, string serviceCode, ErrorsCode errorCode);
        /// <summary>
        /// oscode uses AgentSession.OsCodes, whose values are the agent installer's index.
        /// </summary>
        void ShowAgentState(ServiceState serviceState, string agentSessionCode, string userName, AgentSession.OsCodes oscode);
        void ShowSpecialistState(ServiceState serviceState, string specialistUserName, string sessionId);
        void ShowDoubleSpecialistSession();
        void ShowAgentRequestToStartService(string agentSessionCode, string serviceCode);
        void ShowProblemStartService(string agentSessionCode, string serviceSessionCode, string serviceCode, ErrorsCode errorCode);
        void ShowSendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode);
        void ShowNotStartService(string specialistSessionCode, string agentSessionCode, string serviceCode, ErrorsCode errorCode);
        void ShowResponseSpecialistServiceSignIn(string sessionId, string serviceCode, string serviceSessionId, ErrorsCode errorCode);
        void LoadSpecialistReply(string specialistSender, string message);
        void LoadAgentReply(string agentSender, string message);
        void CloseConnection();
        void ShowReconnecting();
        void HideReconnecting();
        void CloseWindow();
    }
}
