using System;
using System.IO;
using System.Net.Sockets;
using Renlaza.DRAMEVAN.Common.Util.Serialization;

namespace Renlaza.DRAMEVAN.Common.Util.Gateway
{
    /// <summary>
    /// Conexión TCP con el gateway (o, del lado del gateway, con una consola o un canal de
    /// servicio): envía y recibe mensajes enmarcados
    /// </summary>
    public class GatewayConnection : IDisposable
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly object sendLock = new object();
        private volatile bool closed;

        public GatewayConnection(TcpClient client)
        {
            this.client = client;
            this.client.NoDelay = true;
            stream = client.GetStream();
        }

        /// <summary>
        /// Abre una conexión con el gateway; lanza SocketException si no responde
        /// </summary>
        public static GatewayConnection Connect(string host, int port)
        {
            TcpClient tcp = new TcpClient();
            tcp.Connect(host, port);
            return new GatewayConnection(tcp);
        }

        public bool Connected
        {
            get { return !closed && client.Connected; }
        }

        /// <summary>
        /// Envía un mensaje; varias hebras pueden enviar a la vez
        /// </summary>
        public void Send(Message message)
        {
            byte[] frame = MessageSerializer.Serialize(message);
            lock (sendLock)
            {
                stream.Write(frame, 0, frame.Length);
                stream.Flush();
            }
        }

        /// <summary>
        /// Espera el siguiente mensaje; devuelve null cuando la conexión se cerró
        /// </summary>
        public Message Receive()
        {
            try
            {
                Message message = MessageSerializer.Read(stream);
                if (message == null) Close();
                return message;
            }
            catch (IOException)
            {
                Close();
                return null;
            }
            catch (ObjectDisposedException)
            {
                Close();
                return null;
            }
        }

        public void Close()
        {
            closed = true;
            try { client.Close(); }
            catch (Exception) { }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
