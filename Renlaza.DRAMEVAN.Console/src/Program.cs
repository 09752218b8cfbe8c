using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.Unity;
using Renlaza.DRAMEVAN.Common;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Console.Business;

namespace Renlaza.DRAMEVAN.Console
{
    /// <summary>
    /// Inicio de la consola
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Carga la configuración, arma el contenedor, pide el ingreso y abre la ventana principal
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            IConfiguration configuration = new ConsoleConfiguration(Path.Combine(Application.StartupPath, "DRAMEVAN.Console.xml"));
            Logger.LogFolder = Application.StartupPath + configuration.HelpConfig.LogsPath;
            IUnityContainer container = CreateContainer(configuration);
            string userName, userPassword;
            using (FrmLogin frmLogin = new FrmLogin(container))
            {
                if (frmLogin.ShowDialog() != DialogResult.OK) return;
                userName = frmLogin.UserName;
                userPassword = frmLogin.UserPassword;
            }
            Application.Run(CreateMain(container, userName, userPassword));
        }

        /// <summary>
        /// Ventana principal cuyo cierre termina el ciclo de mensajes de Application.Run. Mono no lo
        /// termina cuando la ventana se cierra dentro del ciclo del diálogo de reconexión (Cancelar),
        /// así que la salida se pide por mensaje, que se atiende cuando el diálogo ya volvió
        /// </summary>
        public static FrmMain CreateMain(IUnityContainer container, string userName, string userPassword)
        {
            FrmMain frmMain = new FrmMain(container, userName, userPassword);
            frmMain.FormClosed += (sender, e) => SynchronizationContext.Current.Post(state => Application.ExitThread(), null);
            return frmMain;
        }

        /// <summary>
        /// Contenedor con la configuración y los controladores de negocio, que comparten una
        /// conexión con el gateway
        /// </summary>
        public static IUnityContainer CreateContainer(IConfiguration configuration)
        {
            ReceiverBusinessController receiver = new ReceiverBusinessController(configuration);
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IConfiguration>("Configuration", configuration);
            container.RegisterInstance<ISenderBusinessController>("SenderBusinessController", new SenderBusinessController(configuration, receiver));
            container.RegisterInstance<IReceiverBusinessController>("ReceiverBusinessController", receiver);
            return container;
        }
    }
}
