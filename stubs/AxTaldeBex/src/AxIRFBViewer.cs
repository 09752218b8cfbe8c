// Stand-in for the TaldeBex RFB viewer ActiveX (AxTaldeBex.AxIRFBViewer), a renderer with its own
// network client. There is no COM under Mono: this is a plain Control with the members the console
// calls. StartSession opens a viewer channel on the gateway stand-in for GatewaySession.ServiceID;
// key sequences, refresh and colour level go over that channel; the surface only names the session,
// the colour level and the window mode. Proxy and SSL settings are kept but not used (loopback only).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Util.Gateway;
using Message = Renlaza.DRAMEVAN.Common.Util.Serialization.Message;
using TaldeBex;

namespace AxTaldeBex
{
    public class ProxySettings
    {
        public string Host { get; set; }
        public ushort Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class ConnectionSettings
    {
        private readonly ProxySettings proxy = new ProxySettings();
        public string Host { get; set; }
        public ushort Port { get; set; }
        public bool UseProxy { get; set; }
        public bool UseSSL { get; set; }
        public ProxySettings Proxy { get { return proxy; } }
    }

    public class GatewaySessionData
    {
        public string ServiceID { get; set; }
        public string SessionID { get; set; }
    }

    public class ErrorInfo
    {
        public teErrorCategoryType Category { get; set; }
        public uint Code { get; set; }
        public string Description { get; set; }
    }

    public class _IIRFBViewerEvents_OnTerminateSessionEvent
    {
        public bool gracefull;
        public _IIRFBViewerEvents_OnTerminateSessionEvent(bool gracefull) { this.gracefull = gracefull; }
    }

    public delegate void _IIRFBViewerEvents_OnTerminateSessionEventHandler(object sender, _IIRFBViewerEvents_OnTerminateSessionEvent e);

    public class AxIRFBViewer : Control, ISupportInitialize
    {
        private readonly ConnectionSettings connection = new ConnectionSettings();
        private readonly GatewaySessionData gatewaySession = new GatewaySessionData();
        private readonly ErrorInfo errorData = new ErrorInfo();
        private teColorLevel colorLevel = teColorLevel.te256Colors;
        private teWindowMode windowMode = teWindowMode.teRealSize;
        private bool sendPointerEvents = true, sendKeyboardEvents = true;
        private volatile GatewayConnection channel;
        private volatile bool terminated;
        private Control marshal;

        public event EventHandler OnStartSession;
        public event _IIRFBViewerEvents_OnTerminateSessionEventHandler OnTerminateSession;

        public AxIRFBViewer()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.DimGray;
            ForeColor = Color.White;
        }

        public ConnectionSettings Connection { get { return connection; } }
        public GatewaySessionData GatewaySession { get { return gatewaySession; } }
        public ErrorInfo ErrorData { get { return errorData; } }
        public bool UseGateway { get; set; }
        public AxHost.State OcxState { get; set; }

        public teColorLevel ColorLevel
        {
            get { return colorLevel; }
            set
            {
                colorLevel = value;
                Send("ViewerColor", "ColorLevel", value.ToString());
                Invalidate();
            }
        }

        public teWindowMode WindowMode
        {
            get { return windowMode; }
            set { windowMode = value; Invalidate(); }
        }

        public bool SendPointerEvents
        {
            get { return sendPointerEvents; }
            set { sendPointerEvents = value; Invalidate(); }
        }

        public bool SendKeyboardEvents
        {
            get { return sendKeyboardEvents; }
            set { sendKeyboardEvents = value; Invalidate(); }
        }

        /// <summary>
        /// Opens the viewer channel for GatewaySession.ServiceID; false with ErrorData set when the
        /// gateway refuses it or cannot be reached. On success OnStartSession is raised on the
        /// calling thread before returning.
        /// </summary>
        public bool StartSession()
        {
            GatewayConnection opened = null;
            try
            {
                opened = GatewayConnection.Connect(connection.Host, connection.Port);
                Message open = new Message("ViewerOpen");
                open["ServiceSessionId"] = gatewaySession.ServiceID;
                open["SessionId"] = gatewaySession.SessionID;
                opened.Send(open);
                Message reply = opened.Receive();
                ErrorsCode code = reply == null ? ErrorsCode.DisableServiceChannel
                    : (ErrorsCode)Enum.Parse(typeof(ErrorsCode), reply["ErrorCode"]);
                if (code != ErrorsCode.NoError)
                {
                    opened.Close();
                    SetError(teErrorCategoryType.teErrorGateway, (uint)code, "The gateway refused the viewer channel: " + code);
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (opened != null) opened.Close();
                System.Net.Sockets.SocketException socketError = ex as System.Net.Sockets.SocketException;
                SetError(teErrorCategoryType.teErrorWin32, socketError != null ? (uint)socketError.ErrorCode : 1u, ex.Message);
                return false;
            }

            channel = opened;
            terminated = false;
            if (marshal == null)
            {
                // Events go to the thread that starts the session, also while this control has no
                // handle yet (a tab never shown).
                marshal = new Control();
                marshal.CreateControl();
            }
            SetError(teErrorCategoryType.teErrorNone, 0, string.Empty);
            Thread reader = new Thread(ReadChannel) { IsBackground = true, Name = "RFBViewer" };
            reader.Start(opened);
            Invalidate();
            if (OnStartSession != null) OnStartSession(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Ends the channel on the user's request; no OnTerminateSession is raised then.
        /// </summary>
        public void TerminateSession()
        {
            terminated = true;
            if (channel != null) channel.Close();
            channel = null;
            if (!IsDisposed) Invalidate();
        }

        public void SendKeySecuence(teKeySecuence keySecuence)
        {
            Send("ViewerKeys", "KeySecuence", keySecuence.ToString());
        }

        /// <summary>
        /// Asks the agent for a full screen update; hides Control.Refresh, as the ActiveX wrapper
        /// does, so that Windows Forms' own repaints send nothing
        /// </summary>
        public new void Refresh()
        {
            Send("ViewerRefresh", null, null);
            base.Refresh();
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>
        /// Waits on the channel; when the gateway closes it, OnTerminateSession(false) is raised on
        /// the thread that started the session.
        /// </summary>
        private void ReadChannel(object state)
        {
            GatewayConnection reading = (GatewayConnection)state;
            while (reading.Receive() != null) { }
            if (terminated || reading != channel) return;
            channel = null;
            try
            {
                marshal.BeginInvoke((MethodInvoker)delegate
                {
                    if (IsDisposed) return;
                    Invalidate();
                    if (OnTerminateSession != null) OnTerminateSession(this, new _IIRFBViewerEvents_OnTerminateSessionEvent(false));
                });
            }
            catch (InvalidOperationException)
            {
                // Disposed meanwhile: nobody is left to tell.
            }
        }

        private void Send(string type, string field, string value)
        {
            GatewayConnection open = channel;
            if (open == null || !open.Connected) return;
            Message message = new Message(type);
            if (field != null) message[field] = value;
            open.Send(message);
        }

        private void SetError(teErrorCategoryType category, uint code, string description)
        {
            errorData.Category = category;
            errorData.Code = code;
            errorData.Description = description;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = string.Format("TaldeBex RFB viewer (stand-in)\r\nSession: {0}\r\nColour level: {1}\r\nWindow mode: {2}\r\nPointer events: {3}, keyboard events: {4}\r\n{5}",
                gatewaySession.ServiceID, colorLevel, windowMode, sendPointerEvents ? "on" : "off",
                sendKeyboardEvents ? "on" : "off", channel != null ? "Connected" : "Not connected");
            using (Brush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(text, Font, brush, new RectangleF(10, 10, Math.Max(1, Width - 20), Math.Max(1, Height - 20)));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                terminated = true;
                if (channel != null) channel.Close();
                channel = null;
                if (marshal != null) marshal.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
