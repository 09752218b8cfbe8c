using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Util;
using Renlaza.DRAMEVAN.Console;
using Renlaza.DRAMEVAN.Console.Business;
using RenlazaService;
using Xunit;

namespace Renlaza.DRAMEVAN.Tests
{
    /// <summary>
    /// What the console tests share: the gateway stand-in in-process on a free 127.0.0.1 port,
    /// the sign-in and FrmMain as Program joins them, and a message loop that answers the
    /// message boxes shown meanwhile and records their texts (Mono's msgbox_text)
    /// </summary>
    internal static class ConsoleHarness
    {
        public static readonly string Settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DRAMEVAN.Console.xml");

        public static GatewayServer StartGateway(IConfiguration configuration)
        {
            GatewayServer gateway = new GatewayServer(Settings);
            configuration.GatewayConfig.Port = gateway.Start(0);
            return gateway;
        }

        /// <summary>
        /// Connects and signs in as FrmLogin does; the gateway's answer, null when none came
        /// </summary>
        public static ErrorsCode? SignIn(IUnityContainer container, string user, string password)
        {
            ISenderBusinessController sender = container.Resolve<ISenderBusinessController>("SenderBusinessController");
            sender.StartConnection();
            sender.RequestSpecialistSignIn(user, DRAMEVANPassword.EncryptedPassword(password));
            return ((ReceiverBusinessController)container.Resolve<IReceiverBusinessController>("ReceiverBusinessController")).WaitSignIn(5000);
        }

        /// <summary>
        /// Program.Main past the login: the container, the sign-in and the main window, shown; with
        /// run, the window whose closing ends Application.Run (its exit request would end a later test's)
        /// </summary>
        public static FrmMain OpenMain(IConfiguration configuration, string user, string password, bool run = false)
        {
            IUnityContainer container = Renlaza.DRAMEVAN.Console.Program.CreateContainer(configuration);
            Assert.Equal(ErrorsCode.NoError, SignIn(container, user, password));
            FrmMain main = run ? Renlaza.DRAMEVAN.Console.Program.CreateMain(container, user, password) : new FrmMain(container, user, password);
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Runs the action while a timer on this thread answers each message box (its text goes to
        /// boxes) and passes every other open form to dialog
        /// </summary>
        public static void Answering(Action action, List<string> boxes, DialogResult answer = DialogResult.OK, Action<Form> dialog = null)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Visible).ToList())
                    {
                        if (form.GetType().Name != "MessageBoxForm")
                        {
                            if (dialog != null) dialog(form);
                            continue;
                        }
                        boxes.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.DialogResult = answer;
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Runs the message loop until done (15 s at most), answering message boxes as Answering
        /// </summary>
        public static void Pump(Func<bool> done, List<string> boxes, DialogResult answer = DialogResult.OK, Action<Form> dialog = null)
        {
            Answering(() =>
            {
                Stopwatch watch = Stopwatch.StartNew();
                while (!done() && watch.ElapsedMilliseconds < 15000)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }, boxes, answer, dialog);
            Assert.True(done());
        }
    }
}
