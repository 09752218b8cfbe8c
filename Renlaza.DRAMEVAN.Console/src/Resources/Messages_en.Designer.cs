namespace Renlaza.DRAMEVAN.Console.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages_en {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages_en() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Renlaza.DRAMEVAN.Console.Resources.Messages-en", typeof(Messages_en).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Acerca De User Console....
        /// </summary>
        internal static string AboutAs {
            get {
                return ResourceManager.GetString("AboutAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Agente.
        /// </summary>
        internal static string Agent {
            get {
                return ResourceManager.GetString("Agent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a (&lt;cantidad&gt;).
        /// </summary>
        internal static string AgentCount {
            get {
                return ResourceManager.GetString("AgentCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Lista de Agentes.
        /// </summary>
        internal static string AgentList {
            get {
                return ResourceManager.GetString("AgentList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida con el nombre del fabricante.
        /// </summary>
        internal static string Renlaza {
            get {
                return ResourceManager.GetString("Renlaza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Autenticando cliente....
        /// </summary>
        internal static string AuthorizeClient {
            get {
                return ResourceManager.GetString("AuthorizeClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Autenticando mediante servicio de licencias....
        /// </summary>
        internal static string AuthorizeLicenseService {
            get {
                return ResourceManager.GetString("AuthorizeLicenseService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Chat.
        /// </summary>
        internal static string ChatHeader {
            get {
                return ResourceManager.GetString("ChatHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cerrar conexión.
        /// </summary>
        internal static string CloseConnection {
            get {
                return ResourceManager.GetString("CloseConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a ¿Desea guardar los cambios?.
        /// </summary>
        internal static string ConfirmSave {
            get {
                return ResourceManager.GetString("ConfirmSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Conectado.
        /// </summary>
        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Error de conexión.
        /// </summary>
        internal static string ConnectedFail {
            get {
                return ResourceManager.GetString("ConnectedFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Problemas al conectar con el servidor.
        /// </summary>
        internal static string ConsoleConnectedFail {
            get {
                return ResourceManager.GetString("ConsoleConnectedFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Para ejecutar el agente mediante Sesión Web, es obligatorio descargar la nueva versión. ¿Desea descargar la actualización ahora?.
        /// </summary>
        internal static string ConsoleDownloadMandatory {
            get {
                return ResourceManager.GetString("ConsoleDownloadMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No ejecutar Agente.
        /// </summary>
        internal static string ConsoleDownloadNo {
            get {
                return ResourceManager.GetString("ConsoleDownloadNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Existe una actualización disponible, ¿desea descargar la nueva versión?.
        /// </summary>
        internal static string ConsoleDownloadOptional {
            get {
                return ResourceManager.GetString("ConsoleDownloadOptional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Soporte Remoto.
        /// </summary>
        internal static string ConsoleVersion {
            get {
                return ResourceManager.GetString("ConsoleVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida con el texto de derechos de autor.
        /// </summary>
        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Canales para el Envío de Notificaciones.
        /// </summary>
        internal static string DisableServiceChannel {
            get {
                return ResourceManager.GetString("DisableServiceChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a La cantidad de clientes se excede de las licencias disponibles.
        /// </summary>
        internal static string ExceedLicenseToClient {
            get {
                return ResourceManager.GetString("ExceedLicenseToClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Transferencia de Archivos.
        /// </summary>
        internal static string FileTransfer {
            get {
                return ResourceManager.GetString("FileTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida para el pie de página.
        /// </summary>
        internal static string Footer {
            get {
                return ResourceManager.GetString("Footer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Puerta de acceso.
        /// </summary>
        internal static string Gateway {
            get {
                return ResourceManager.GetString("Gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a La contraseña de desbloqueo de seguridad, no existe o es incorrecta.
        /// </summary>
        internal static string InvalidAgentPassword {
            get {
                return ResourceManager.GetString("InvalidAgentPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Inventario del Agente.
        /// </summary>
        internal static string Inventory {
            get {
                return ResourceManager.GetString("Inventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Domain.
        /// </summary>
        internal static string InventoryDomain {
            get {
                return ResourceManager.GetString("InventoryDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Frecuency.
        /// </summary>
        internal static string InventoryFrecuency {
            get {
                return ResourceManager.GetString("InventoryFrecuency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Guid.
        /// </summary>
        internal static string InventoryGuid {
            get {
                return ResourceManager.GetString("InventoryGuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Language.
        /// </summary>
        internal static string InventoryLanguage {
            get {
                return ResourceManager.GetString("InventoryLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Memory.
        /// </summary>
        internal static string InventoryMemory {
            get {
                return ResourceManager.GetString("InventoryMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a OS.
        /// </summary>
        internal static string InventoryOs {
            get {
                return ResourceManager.GetString("InventoryOs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a OS Type.
        /// </summary>
        internal static string InventoryOsType {
            get {
                return ResourceManager.GetString("InventoryOsType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a OS Version.
        /// </summary>
        internal static string InventoryOsVersion {
            get {
                return ResourceManager.GetString("InventoryOsVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Path.
        /// </summary>
        internal static string InventoryPath {
            get {
                return ResourceManager.GetString("InventoryPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a PC Name.
        /// </summary>
        internal static string InventoryPcName {
            get {
                return ResourceManager.GetString("InventoryPcName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Processador.
        /// </summary>
        internal static string InventoryProcessor {
            get {
                return ResourceManager.GetString("InventoryProcessor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a SessionCode.
        /// </summary>
        internal static string InventorySessionCode {
            get {
                return ResourceManager.GetString("InventorySessionCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a State.
        /// </summary>
        internal static string InventoryState {
            get {
                return ResourceManager.GetString("InventoryState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Username.
        /// </summary>
        internal static string InventoryUserName {
            get {
                return ResourceManager.GetString("InventoryUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Última actualización.
        /// </summary>
        internal static string LastAgentListUpdate {
            get {
                return ResourceManager.GetString("LastAgentListUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cerrar conexión.
        /// </summary>
        internal static string lblCloseConnection {
            get {
                return ResourceManager.GetString("lblCloseConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se pudo conectar, inicie sesión nuevamente.
        /// </summary>
        internal static string lblErrorConnection {
            get {
                return ResourceManager.GetString("lblErrorConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cargando lista de agentes....
        /// </summary>
        internal static string LoadAgentList {
            get {
                return ResourceManager.GetString("LoadAgentList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cargando Chat...
        /// </summary>
        internal static string LoadChat {
            get {
                return ResourceManager.GetString("LoadChat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cargando lista de especialistas....
        /// </summary>
        internal static string LoadConsoleList {
            get {
                return ResourceManager.GetString("LoadConsoleList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cargando inventario...
        /// </summary>
        internal static string LoadInventory {
            get {
                return ResourceManager.GetString("LoadInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Notificación.
        /// </summary>
        internal static string Notification {
            get {
                return ResourceManager.GetString("Notification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Salida.
        /// </summary>
        internal static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Contraseþa.
        /// </summary>
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Estás accediendo como supervisor. ¿Autoriza la conexión de supervisor?.
        /// </summary>
        internal static string Principal {
            get {
                return ResourceManager.GetString("Principal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Versión del protocolo:.
        /// </summary>
        internal static string ProtocolVersion {
            get {
                return ResourceManager.GetString("ProtocolVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No, en ningún momento.
        /// </summary>
        internal static string Refuse {
            get {
                return ResourceManager.GetString("Refuse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Control Remoto.
        /// </summary>
        internal static string RemoteControl {
            get {
                return ResourceManager.GetString("RemoteControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Enviando invitación al especialista....
        /// </summary>
        internal static string RequestSpecialistSignIn {
            get {
                return ResourceManager.GetString("RequestSpecialistSignIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se pudo llamar al especialista {0}.
        /// </summary>
        internal static string RequestSpecialistSignInFail {
            get {
                return ResourceManager.GetString("RequestSpecialistSignInFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Invitación enviada a {0}.
        /// </summary>
        internal static string RequestSpecialistSignInOK {
            get {
                return ResourceManager.GetString("RequestSpecialistSignInOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Acerca de....
        /// </summary>
        internal static string rmiAbout {
            get {
                return ResourceManager.GetString("rmiAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Chat.
        /// </summary>
        internal static string rmiChat {
            get {
                return ResourceManager.GetString("rmiChat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Conexión.
        /// </summary>
        internal static string rmiConection {
            get {
                return ResourceManager.GetString("rmiConection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Configuración....
        /// </summary>
        internal static string rmiConfiguration {
            get {
                return ResourceManager.GetString("rmiConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Salir.
        /// </summary>
        internal static string rmiExit {
            get {
                return ResourceManager.GetString("rmiExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Comentarios.
        /// </summary>
        internal static string rmiFeedback {
            get {
                return ResourceManager.GetString("rmiFeedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Transferencia de archivos.
        /// </summary>
        internal static string rmiFileTransfer {
            get {
                return ResourceManager.GetString("rmiFileTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Buscar agente.
        /// </summary>
        internal static string rmiFindAgent {
            get {
                return ResourceManager.GetString("rmiFindAgent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Buscar especialista.
        /// </summary>
        internal static string rmiFindSpecialist {
            get {
                return ResourceManager.GetString("rmiFindSpecialist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Ayuda.
        /// </summary>
        internal static string rmiHelp {
            get {
                return ResourceManager.GetString("rmiHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Asistente.
        /// </summary>
        internal static string rmiHelper {
            get {
                return ResourceManager.GetString("rmiHelper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Enviar inventario del agente.
        /// </summary>
        internal static string rmiInventory {
            get {
                return ResourceManager.GetString("rmiInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Archivos de log.
        /// </summary>
        internal static string rmiLogFiles {
            get {
                return ResourceManager.GetString("rmiLogFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Notificaciones.
        /// </summary>
        internal static string rmiNotifications {
            get {
                return ResourceManager.GetString("rmiNotifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Ayuda en línea.
        /// </summary>
        internal static string rmiOnlineHelper {
            get {
                return ResourceManager.GetString("rmiOnlineHelper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Salida.
        /// </summary>
        internal static string rmiOutput {
            get {
                return ResourceManager.GetString("rmiOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Control remoto.
        /// </summary>
        internal static string rmiRemoteControl {
            get {
                return ResourceManager.GetString("rmiRemoteControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Estado.
        /// </summary>
        internal static string rmiStatusBar {
            get {
                return ResourceManager.GetString("rmiStatusBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Ver.
        /// </summary>
        internal static string rmiView {
            get {
                return ResourceManager.GetString("rmiView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Mostrar historial de inventarios.
        /// </summary>
        internal static string rmiViewInventories {
            get {
                return ResourceManager.GetString("rmiViewInventories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Enviando codigo de sesión....
        /// </summary>
        internal static string SendSessionId {
            get {
                return ResourceManager.GetString("SendSessionId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Sesión Id.
        /// </summary>
        internal static string SessionId {
            get {
                return ResourceManager.GetString("SessionId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Estado de sesión.
        /// </summary>
        internal static string SessionState {
            get {
                return ResourceManager.GetString("SessionState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Solicitar permiso al Agente.
        /// </summary>
        internal static string ShowAgentRequestToStartService {
            get {
                return ResourceManager.GetString("ShowAgentRequestToStartService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El agente está esperando por el código de sesión.
        /// </summary>
        internal static string ShowAgentState {
            get {
                return ResourceManager.GetString("ShowAgentState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Atender soporte mientras llama a otro agente incrementa los tiempos de espera, dedique los momentos de espera a chat con usuario o revisión de inventario, guía al usuario llamando al agente sólo si es necesario..
        /// </summary>
        internal static string ShowDoubleSpecialistSession {
            get {
                return ResourceManager.GetString("ShowDoubleSpecialistSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a ERROR.
        /// </summary>
        internal static string ShowError {
            get {
                return ResourceManager.GetString("ShowError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El servicio en el cliente no se ha podido iniciar.
        /// </summary>
        internal static string ShowNotStartService {
            get {
                return ResourceManager.GetString("ShowNotStartService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Error tratando de iniciar el servicio en el usuario.
        /// </summary>
        internal static string ShowProblemStartService {
            get {
                return ResourceManager.GetString("ShowProblemStartService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El usuario aceptó la invitación.
        /// </summary>
        internal static string ShowResponseStartService {
            get {
                return ResourceManager.GetString("ShowResponseStartService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Se ha enviado una invitación al usuario solicitando iniciar el servicio de Soporte Remoto.
        /// </summary>
        internal static string ShowSendStartService {
            get {
                return ResourceManager.GetString("ShowSendStartService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Le corresponde atender la solicitud..
        /// </summary>
        internal static string ShowSpecialistState {
            get {
                return ResourceManager.GetString("ShowSpecialistState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Error.
        /// </summary>
        internal static string ShowUserError {
            get {
                return ResourceManager.GetString("ShowUserError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Especialista.
        /// </summary>
        internal static string Specialist {
            get {
                return ResourceManager.GetString("Specialist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a (&lt;cantidad total&gt;) (&lt;cantidad disponible&gt;).
        /// </summary>
        internal static string SpecialistCount {
            get {
                return ResourceManager.GetString("SpecialistCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Lista de Especialistas.
        /// </summary>
        internal static string SpecialistList {
            get {
                return ResourceManager.GetString("SpecialistList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Inicio.
        /// </summary>
        internal static string StartAt {
            get {
                return ResourceManager.GetString("StartAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Iniciando conexión..
        /// </summary>
        internal static string StartConnection {
            get {
                return ResourceManager.GetString("StartConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a DESCONOCIDO.
        /// </summary>
        internal static string UnknownAgent {
            get {
                return ResourceManager.GetString("UnknownAgent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Error Desconocido.
        /// </summary>
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Servicio de soporte de aliados no responde....
        /// </summary>
        internal static string UnknownServiceSession {
            get {
                return ResourceManager.GetString("UnknownServiceSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a SIN ASIGNAR.
        /// </summary>
        internal static string UnknownSpecialist {
            get {
                return ResourceManager.GetString("UnknownSpecialist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Usuario.
        /// </summary>
        internal static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Version:{0}.
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Win32.
        /// </summary>
        internal static string Win32Exception {
            get {
                return ResourceManager.GetString("Win32Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Para iniciar debe existir previamente una configuración.
        /// </summary>
        internal static string YouMustConfig {
            get {
                return ResourceManager.GetString("YouMustConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Para iniciar debe digitar usuario y contraseña.
        /// </summary>
        internal static string YouMustLoginData {
            get {
                return ResourceManager.GetString("YouMustLoginData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Seleccione un agente.
        /// </summary>
        internal static string YouMustSelectAgent {
            get {
                return ResourceManager.GetString("YouMustSelectAgent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Seleccione un especialista.
        /// </summary>
        internal static string YouMustSelectSpecialist {
            get {
                return ResourceManager.GetString("YouMustSelectSpecialist", resourceCulture);
            }
        }
    }
}
