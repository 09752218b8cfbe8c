// Stand-in gateway, remote-control side: the viewer channel of the TaldeBex viewer stand-in, the
// "dropchannel" command that stands in for an agent losing its channel, and the endpoint that
// receives the audit captures of the consoles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Util.Serialization;

namespace RenlazaService
{
    public partial class GatewayServer
    {
        private readonly List<ClientSession> viewers = new List<ClientSession>();
        private int captureCounter;

        partial void RegisterRemoteControl()
        {
            Handle("ViewerOpen", ViewerOpen);
            Handle("ViewerKeys", (c, m) => ViewerLog(c, "keys " + m["KeySecuence"]));
            Handle("ViewerRefresh", (c, m) => ViewerLog(c, "refresh"));
            Handle("ViewerColor", (c, m) => ViewerLog(c, "colour level " + m["ColorLevel"]));
            Command("dropchannel", DropChannel);
            StartCaptureEndpoint(Settings.GatewayConfig.UrlWebService);
        }

        /// <summary>
        /// Opens a viewer channel for a remote-control service session; any other id is refused
        /// </summary>
        private void ViewerOpen(ClientSession client, Message m)
        {
            ServiceSession session = FindServiceSession(m["ServiceSessionId"]);
            if (session == null || session.ServiceCode != Settings.ServiceConfig.RemoteControlCode)
            {
                client.Send(Notice("ViewerOpened", "ErrorCode", Code(ErrorsCode.UnknownServiceSession)));
                client.Close();
                Log(string.Format("viewer channel refused for service session {0}", m["ServiceSessionId"]));
                return;
            }
            client.Tag = session;
            lock (viewers) viewers.Add(client);
            client.Send(Notice("ViewerOpened", "ErrorCode", Code(ErrorsCode.NoError)));
            Log(string.Format("viewer channel opened for service session {0} (agent {1})", session.ServiceSessionId, session.AgentSessionCode));
        }

        private static void ViewerLog(ClientSession client, string what)
        {
            ServiceSession session = client.Tag as ServiceSession;
            if (session == null) Log("viewer request on a channel that is not open: " + what);
            else Log(string.Format("viewer {0} (agent {1}): {2}", session.ServiceSessionId, session.AgentSessionCode, what));
        }

        /// <summary>
        /// dropchannel &lt;agentSessionCode&gt; [failCount]: closes the agent's viewer channels and
        /// makes its next failCount start-service requests fail
        /// </summary>
        private void DropChannel(string[] args)
        {
            int failCount = args.Length > 1 ? int.Parse(args[1]) : 0;
            lock (FailingStarts) FailingStarts[args[0]] = failCount;
            List<ClientSession> dropped;
            lock (viewers)
            {
                viewers.RemoveAll(v => !v.Connection.Connected);
                dropped = viewers.FindAll(v => ((ServiceSession)v.Tag).AgentSessionCode == args[0]);
                viewers.RemoveAll(dropped.Contains);
            }
            dropped.ForEach(v => v.Close());
            Log(string.Format("dropped {0} viewer channels of agent {1}; the next {2} start requests fail", dropped.Count, args[0], failCount));
        }

        /// <summary>
        /// Saves each PNG posted to the capture address as DataFolder/captures/&lt;serviceSessionId&gt;-&lt;n&gt;.png
        /// </summary>
        private void StartCaptureEndpoint(string prefix)
        {
            if (string.IsNullOrEmpty(prefix)) return;
            HttpListener http = new HttpListener();
            try
            {
                http.Prefixes.Add(prefix);
                http.Start();
            }
            catch (Exception ex)
            {
                Log("capture endpoint not available at " + prefix + ": " + ex.Message);
                return;
            }
            Log("captures received at " + prefix);
            new Thread(() =>
            {
                while (http.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = http.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    try
                    {
                        SaveCapture(context);
                    }
                    catch (Exception ex)
                    {
                        Log("capture failed: " + ex.Message);
                        context.Response.StatusCode = 500;
                    }
                    context.Response.Close();
                }
            }) { IsBackground = true, Name = "Captures" }.Start();
        }

        private void SaveCapture(HttpListenerContext context)
        {
            string serviceSessionId = context.Request.QueryString["serviceSessionId"];
            if (string.IsNullOrEmpty(serviceSessionId) || serviceSessionId.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                context.Response.StatusCode = 400;
                Log("capture without a valid service session id refused");
                return;
            }
            string folder = Path.Combine(DataFolder, "captures");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, string.Format("{0}-{1}.png", serviceSessionId, Interlocked.Increment(ref captureCounter)));
            using (FileStream file = File.Create(path)) context.Request.InputStream.CopyTo(file);
            Log(string.Format("capture of service session {0} saved as {1}", serviceSessionId, path));
        }
    }
}
