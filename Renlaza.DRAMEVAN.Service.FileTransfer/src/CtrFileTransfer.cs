using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Util.Gateway;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Telerik.WinControls.UI.Docking;
using Message = Renlaza.DRAMEVAN.Common.Util.Serialization.Message;

namespace Renlaza.DRAMEVAN.Service.FileTransfer
{
    /// <summary>
    /// Pestaña de transferencia de archivos: lista los archivos del agente, envía y recibe un
    /// archivo a la vez por el canal de servicio del gateway
    /// </summary>
    public class CtrFileTransfer : UserControl
    {
        private ToolStrip toolStrip;
        private ToolStripButton tsbSend;
        private ToolStripButton tsbReceive;
        private ToolStripButton tsbRefresh;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton tsbClose;
        private ListView lvwFiles;
        private ColumnHeader chName;
        private ColumnHeader chSize;

        private readonly string host;
        private readonly int port;
        private readonly string serviceSessionCode;
        private IControlContainer container;
        /// <summary>
        /// Canal de servicio con el gateway; null antes de StartSession y después de CloseControl
        /// </summary>
        private GatewayConnection connection;

        /// <summary>
        /// Constructor Parametrizado
        /// </summary>
        /// <param name="configuration">Configuración con los datos del gateway</param>
        /// <param name="serviceSessionCode">Código de la sesión de servicio que dio el gateway</param>
        /// <param name="container">Contenedor de vistas(Documentos)</param>
        public CtrFileTransfer(IConfiguration configuration, string serviceSessionCode, IControlContainer container)
        {
            try
            {
                InitializeComponent();

                this.container = container;
                this.serviceSessionCode = serviceSessionCode;
                host = configuration.GatewayConfig.Host;
                port = configuration.GatewayConfig.Port;
                BackColor = StyleTemplate.BackColor;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrFileTransfer));
            toolStrip = new ToolStrip();
            tsbSend = new ToolStripButton();
            tsbReceive = new ToolStripButton();
            tsbRefresh = new ToolStripButton();
            toolStripSeparator = new ToolStripSeparator();
            tsbClose = new ToolStripButton();
            lvwFiles = new ListView();
            chName = new ColumnHeader();
            chSize = new ColumnHeader();
            toolStrip.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip
            // 
            toolStrip.BackColor = Color.WhiteSmoke;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] {
                tsbSend,
                tsbReceive,
                tsbRefresh,
                toolStripSeparator,
                tsbClose});
            resources.ApplyResources(toolStrip, "toolStrip");
            toolStrip.Name = "toolStrip";
            // 
            // tsbSend
            // 
            tsbSend.Name = "tsbSend";
            resources.ApplyResources(tsbSend, "tsbSend");
            tsbSend.Click += tsbSend_Click;
            // 
            // tsbReceive
            // 
            tsbReceive.Name = "tsbReceive";
            resources.ApplyResources(tsbReceive, "tsbReceive");
            tsbReceive.Click += tsbReceive_Click;
            // 
            // tsbRefresh
            // 
            tsbRefresh.Name = "tsbRefresh";
            resources.ApplyResources(tsbRefresh, "tsbRefresh");
            tsbRefresh.Click += tsbRefresh_Click;
            // 
            // toolStripSeparator
            // 
            toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(toolStripSeparator, "toolStripSeparator");
            // 
            // tsbClose
            // 
            tsbClose.Name = "tsbClose";
            resources.ApplyResources(tsbClose, "tsbClose");
            tsbClose.Click += tsbClose_Click;
            // 
            // lvwFiles
            // 
            lvwFiles.Columns.AddRange(new ColumnHeader[] {
                chName,
                chSize});
            resources.ApplyResources(lvwFiles, "lvwFiles");
            lvwFiles.FullRowSelect = true;
            lvwFiles.HideSelection = false;
            lvwFiles.MultiSelect = false;
            lvwFiles.Name = "lvwFiles";
            lvwFiles.UseCompatibleStateImageBehavior = false;
            lvwFiles.View = View.Details;
            // 
            // chName
            // 
            resources.ApplyResources(chName, "chName");
            // 
            // chSize
            // 
            resources.ApplyResources(chSize, "chSize");
            // 
            // CtrFileTransfer
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            Controls.Add(lvwFiles);
            Controls.Add(toolStrip);
            Name = "ctrFileTransfer";
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code

        /// <summary>
        /// Ventana Hija que contiene la vista de transferencia
        /// </summary>
        public DocumentWindow BaseForm { get; set; }

        #region Sesión

        /// <summary>
        /// Abre el canal de servicio con el gateway y lista los archivos del agente; si no se puede,
        /// avisa y cierra la pestaña
        /// </summary>
        public void StartSession()
        {
            try
            {
                connection = GatewayConnection.Connect(host, port);
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (connection == null || !RefreshFiles())
            {
                CloseForm();
            }
        }

        /// <summary>
        /// Termina la sesión cerrando el canal de servicio
        /// </summary>
        public void CloseControl()
        {
            try
            {
                if (connection != null)
                {
                    connection.Close();
                    connection = null;
                }
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Termina la sesión y pide al contenedor cerrar la pestaña
        /// </summary>
        public void CloseForm()
        {
            try
            {
                CloseControl();
                container.CloseDocument(BaseForm, false);
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion Sesión

        #region Acciones

        /// <summary>
        /// Vuelve a pedir la lista de archivos del agente
        /// </summary>
        /// <returns>true si el gateway respondió la lista</returns>
        public bool RefreshFiles()
        {
            try
            {
                Message reply = Request(new Message("FileList"));
                if (!IsNoError(reply, null)) return false;

                lvwFiles.BeginUpdate();
                lvwFiles.Items.Clear();
                foreach (Dictionary<string, string> item in reply.Items)
                {
                    ListViewItem row = new ListViewItem(item["Name"]);
                    row.Name = item["Name"];
                    row.SubItems.Add(string.Format("{0:N0}", long.Parse(item["Size"])));
                    lvwFiles.Items.Add(row);
                }
                lvwFiles.EndUpdate();
                return true;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Envía un archivo local a la carpeta del agente y actualiza la lista
        /// </summary>
        /// <param name="localPath">Ruta del archivo en este equipo</param>
        public void SendFile(string localPath)
        {
            try
            {
                Message request = new Message("FileSend");
                request["Name"] = Path.GetFileName(localPath);
                request["Data"] = Convert.ToBase64String(File.ReadAllBytes(localPath));

                if (IsNoError(Request(request), null))
                {
                    RefreshFiles();
                }
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Recibe un archivo de la carpeta del agente y lo guarda en este equipo. Si el archivo ya
        /// no está en la carpeta, avisa y actualiza la lista.
        /// </summary>
        /// <param name="name">Nombre del archivo en la lista</param>
        /// <param name="localPath">Ruta donde se guarda</param>
        public void ReceiveFile(string name, string localPath)
        {
            try
            {
                Message request = new Message("FileReceive");
                request["Name"] = name;
                Message reply = Request(request);

                if (IsNoError(reply, name))
                {
                    File.WriteAllBytes(localPath, Convert.FromBase64String(reply["Data"]));
                }
                else
                {
                    RefreshFiles();
                }
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion Acciones

        #region Menú

        private void tsbSend_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SendFile(dialog.FileName);
                }
            }
        }

        private void tsbReceive_Click(object sender, EventArgs e)
        {
            if (lvwFiles.SelectedItems.Count == 0) return;

            string name = lvwFiles.SelectedItems[0].Name;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = name;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ReceiveFile(name, dialog.FileName);
                }
            }
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            RefreshFiles();
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        #endregion Menú

        #region Métodos locales

        /// <summary>
        /// Envía una petición por el canal de servicio y espera su respuesta
        /// </summary>
        private Message Request(Message request)
        {
            if (connection == null || !connection.Connected)
                throw new IOException(GetMessage("ChannelClosed"));

            request["ServiceSessionId"] = serviceSessionCode;
            connection.Send(request);
            Message reply = connection.Receive();
            if (reply == null)
                throw new IOException(GetMessage("ChannelClosed"));

            return reply;
        }

        /// <summary>
        /// Revisa el código de error de una respuesta y muestra su texto cuando no es NoError
        /// </summary>
        /// <param name="reply">Respuesta del gateway</param>
        /// <param name="name">Archivo pedido; el gateway responde UnknownError cuando falta</param>
        private bool IsNoError(Message reply, string name)
        {
            ErrorsCode errorCode = (ErrorsCode)Enum.Parse(typeof(ErrorsCode), reply["ErrorCode"]);
            if (errorCode == ErrorsCode.NoError) return true;

            string message = name != null && errorCode == ErrorsCode.UnknownError
                ? string.Format(GetMessage("FileNotFound"), name)
                : GetMessage(errorCode.ToString());
            NotificationMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private static string GetMessage(string code)
        {
            return MessageLoader.ShowMessages(typeof(CtrFileTransfer).Assembly, code);
        }

        /// <summary>
        /// Muestra un mensaje en las parte superior
        /// </summary>
        /// <param name="msgCode">Mensaje</param>
        /// <param name="messageBoxButtons">Pocisión del mensaje</param>
        /// <param name="messageBoxIcon">Icono del mensaje</param>
        private DialogResult NotificationMessage(string msgCode, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            return MessageBox.Show(this, msgCode, Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        #endregion Métodos locales
    }
}
