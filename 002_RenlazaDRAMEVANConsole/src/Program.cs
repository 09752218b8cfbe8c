using System;
using System.IO;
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
            Application.Run(new FrmMain(container, userName, userPassword));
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
