using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Interfaces.UI.Console;
using Renlaza.DRAMEVAN.Common.Util.Gateway;
using Renlaza.DRAMEVAN.Common.Util.Serialization;

namespace Renlaza.DRAMEVAN.Console.Business
{
    /// <summary>
    /// Lee los mensajes del gateway en su propia hebra, mantiene AgentList, ConsoleList y
    /// SessionConfig al día y entrega cada mensaje a la ventana principal (CtrMain)
    /// </summary>
    public class ReceiverBusinessController : IReceiverBusinessController
    {
        private readonly IConfiguration configuration;
        private readonly AutoResetEvent signInAnswered = new AutoResetEvent(false);
        private ErrorsCode signInError;
        private volatile bool leaving;
        private volatile bool reconnecting;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration">Configuración que el receptor mantiene al día</param>
        public ReceiverBusinessController(IConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public IMain CtrMain { get; set; }

        /// <summary>
        /// Empieza a leer una conexión recién abierta en una hebra de fondo
        /// </summary>
        public void Listen(GatewayConnection connection)
        {
            leaving = false;
            new Thread(() => Read(connection)) { IsBackground = true, Name = "ReceiverBusinessController" }.Start();
        }

        /// <summary>
        /// La consola cierra la conexión ella misma: su fin no pide reconexión
        /// </summary>
        public void Leave()
        {
            leaving = true;
        }

        /// <summary>
        /// Espera la respuesta de ingreso del especialista (solo FrmLogin)
        /// </summary>
        /// <param name="timeoutMs">Milisegundos de espera</param>
        /// <returns>El código de error de la respuesta, o null si no llegó</returns>
        public ErrorsCode? WaitSignIn(int timeoutMs)
        {
            return signInAnswered.WaitOne(timeoutMs) ? signInError : (ErrorsCode?)null;
        }

        private void Read(GatewayConnection connection)
        {
            Message message;
            while ((message = connection.Receive()) != null)
            {
                try
                {
                    Dispatch(message);
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                }
            }
            IMain main = CtrMain;
            if (!leaving && main != null)
            {
                // ShowReconnecting blocks in ShowDialog until HideReconnecting, so it runs on a
                // thread of its own.
                reconnecting = true;
                new Thread(() => ShowReconnecting(main)) { IsBackground = true, Name = "Reconnecting" }.Start();
            }
        }

        /// <summary>
        /// Cancelar en el diálogo cierra la ventana principal bajo el diálogo aún abierto; lo que
        /// eso lance al volver de ShowDialog queda en la política y no termina el proceso
        /// </summary>
        private static void ShowReconnecting(IMain main)
        {
            try
            {
                main.ShowReconnecting();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
            }
        }

        private void Dispatch(Message m)
        {
            IMain main = CtrMain;
            if (m.Type == "SignInResponse")
            {
                SignIn(m, main);
                return;
            }
            if (main == null) return;
            switch (m.Type)
            {
                case "AgentListPackage":
                    main.LoadAgentList(Number(m, "Total"), Number(m, "Number"), Store(m.Items));
                    break;
                case "SearchResult":
                    // A reply to an older search than the last one sent is dropped.
                    if (Number(m, "SearchId") >= main.SearchId())
                        main.LoadAgentList(Number(m, "Total"), Number(m, "Number"), Store(m.Items));
                    break;
                case "Inventory":
                    main.LoadInventory(Store(m.Items[0]));
                    break;
                case "AgentState":
                    AgentSession agent = EntitySerializer.FromFields<AgentSession>(m.Items[0]);
                    if (agent.State == ServiceState.Unavaliable) configuration.AgentList.Remove(agent.SessionCode);
                    else Store(m.Items[0]);
                    main.ShowAgentState(agent.State, agent.SessionCode, agent.UserName, agent.OSCode);
                    break;
                case "SpecialistListPackage":
                    if (Number(m, "Number") == 1) configuration.ConsoleList.Clear();
                    foreach (Dictionary<string, string> item in m.Items)
                    {
                        ConsoleSession console = EntitySerializer.FromFields<ConsoleSession>(item);
                        configuration.ConsoleList[console.SessionCode] = console;
                    }
                    main.LoadConsoleList(Number(m, "Total"), Number(m, "Number"), m.Items.Count);
                    break;
                case "SpecialistState":
                    ServiceState state = (ServiceState)Enum.Parse(typeof(ServiceState), m["State"]);
                    if (state == ServiceState.Unavaliable) configuration.ConsoleList.Remove(m["SessionId"]);
                    else configuration.ConsoleList[m["SessionId"]] = new ConsoleSession { SessionCode = m["SessionId"], UserName = m["UserName"] };
                    main.ShowSpecialistState(state, m["UserName"], m["SessionId"]);
                    break;
                case "ResponseStartService":
                    main.ShowResponseStartService(m["AgentSessionCode"], m["SessionId"], m["ServiceCode"], Code(m));
                    break;
                case "ProblemStartService":
                    main.ShowProblemStartService(m["AgentSessionCode"], m["ServiceSessionId"], m["ServiceCode"], Code(m));
                    break;
                case "SendStartService":
                    main.ShowSendStartService(m["SpecialistSessionCode"], m["AgentSessionCode"], m["ServiceCode"]);
                    break;
                case "NotStartService":
                    main.ShowNotStartService(m["SpecialistSessionCode"], m["AgentSessionCode"], m["ServiceCode"], Code(m));
                    break;
                case "AgentRequestStartService":
                    main.ShowAgentRequestToStartService(m["AgentSessionCode"], m["ServiceCode"]);
                    break;
                case "Error":
                    main.ShowError(Code(m));
                    break;
                case "UserError":
                    main.ShowUserError(Code(m), m["SessionId"]);
                    break;
                case "DoubleSession":
                    main.ShowDoubleSpecialistSession();
                    break;
                case "ChatLine":
                    if (m["UserType"] == WhoDataType.Agent.ToString()) main.LoadAgentReply(m["Sender"], m["Text"]);
                    else main.LoadSpecialistReply(m["Sender"], m["Text"]);
                    break;
                case "CloseConnection":
                    leaving = true;
                    main.CloseConnection();
                    break;
            }
        }

        /// <summary>
        /// Guarda los datos de la sesión; tras una reconexión cierra el diálogo de reconexión
        /// </summary>
        private void SignIn(Message m, IMain main)
        {
            ErrorsCode errorCode = Code(m);
            if (errorCode == ErrorsCode.NoError)
            {
                SessionConfig session = configuration.SessionConfig;
                session.SessionId = m["SessionId"];
                session.UserName = m["UserName"];
                session.StartAt = DateTime.Parse(m["StartAt"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                session.SessionState = (ServiceState)Enum.Parse(typeof(ServiceState), m["SessionState"]);
                if (reconnecting && main != null)
                {
                    reconnecting = false;
                    main.HideReconnecting();
                }
            }
            signInError = errorCode;
            signInAnswered.Set();
        }

        /// <summary>
        /// Guarda los agentes en AgentList y devuelve el paquete
        /// </summary>
        private SortedList<string, AgentSession> Store(List<Dictionary<string, string>> items)
        {
            SortedList<string, AgentSession> packet = new SortedList<string, AgentSession>();
            foreach (Dictionary<string, string> item in items)
            {
                AgentSession agent = Store(item);
                packet[agent.SessionCode] = agent;
            }
            return packet;
        }

        /// <summary>
        /// Guarda un agente en AgentList; la contraseña de sesión ya guardada se conserva, pues el
        /// gateway no la envía
        /// </summary>
        private AgentSession Store(Dictionary<string, string> fields)
        {
            AgentSession agent = EntitySerializer.FromFields<AgentSession>(fields);
            AgentSession known;
            if (configuration.AgentList.TryGetValue(agent.SessionCode, out known) && string.IsNullOrEmpty(agent.SessionPassword))
                agent.SessionPassword = known.SessionPassword;
            configuration.AgentList[agent.SessionCode] = agent;
            return agent;
        }

        private static int Number(Message m, string field)
        {
            return int.Parse(m[field], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Código de error del mensaje; un código desconocido pasa como su número
        /// </summary>
        private static ErrorsCode Code(Message m)
        {
            return (ErrorsCode)Number(m, "ErrorCode");
        }
    }
}
