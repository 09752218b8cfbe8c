// Stand-in for the RenlazaService gateway, file-transfer side: the agent's files are the files of
// the folder DataFolder/files/<agentSessionCode>/, reached with the service session id.
using System;
using System.Collections.Generic;
using System.IO;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Util.Serialization;

namespace RenlazaService
{
    public partial class GatewayServer
    {
        partial void RegisterFileTransfer()
        {
            Handle("FileList", (client, request) =>
            {
                Message reply = new Message("FileList");
                string folder = AgentFolder(client, request, reply);
                if (folder != null)
                {
                    string[] paths = Directory.GetFiles(folder);
                    Array.Sort(paths, StringComparer.OrdinalIgnoreCase);
                    foreach (string path in paths)
                    {
                        reply.Items.Add(new Dictionary<string, string>
                        {
                            { "Name", Path.GetFileName(path) },
                            { "Size", new FileInfo(path).Length.ToString() }
                        });
                    }
                    Log("FileList " + request["ServiceSessionId"] + ": " + reply.Items.Count + " file(s) in " + folder);
                }
                client.Send(reply);
            });

            Handle("FileSend", (client, request) =>
            {
                Message reply = new Message("FileSend");
                string folder = AgentFolder(client, request, reply);
                if (folder != null)
                {
                    string path = Path.Combine(folder, Path.GetFileName(request["Name"]));
                    File.WriteAllBytes(path, Convert.FromBase64String(request["Data"]));
                    Log("FileSend " + request["ServiceSessionId"] + ": saved " + path);
                }
                client.Send(reply);
            });

            Handle("FileReceive", (client, request) =>
            {
                Message reply = new Message("FileReceive");
                string folder = AgentFolder(client, request, reply);
                if (folder != null)
                {
                    string path = Path.Combine(folder, Path.GetFileName(request["Name"]));
                    if (File.Exists(path))
                    {
                        reply["Data"] = Convert.ToBase64String(File.ReadAllBytes(path));
                        Log("FileReceive " + request["ServiceSessionId"] + ": sent " + path);
                    }
                    else
                    {
                        // There is no error code for a missing file; the console shows its own text.
                        reply["ErrorCode"] = Code(ErrorsCode.UnknownError);
                        Log("FileReceive " + request["ServiceSessionId"] + ": missing " + path);
                    }
                }
                client.Send(reply);
            });
        }

        /// <summary>
        /// Carpeta del agente de la sesión de transferencia pedida (creada si falta), que queda como la
        /// del canal; null, con UnknownServiceSession en la respuesta, si la sesión no existe o no es
        /// de transferencia
        /// </summary>
        private string AgentFolder(ClientSession client, Message request, Message reply)
        {
            ServiceSession session = FindServiceSession(request["ServiceSessionId"]);
            if (session == null || session.ServiceCode != Settings.ServiceConfig.FileTransferCode)
            {
                reply["ErrorCode"] = Code(ErrorsCode.UnknownServiceSession);
                Log(request.Type + " " + request["ServiceSessionId"] + ": unknown file-transfer session");
                return null;
            }
            client.Tag = session;
            reply["ErrorCode"] = Code(ErrorsCode.NoError);
            return Directory.CreateDirectory(Path.Combine(DataFolder, "files", session.AgentSessionCode)).FullName;
        }
    }
}
