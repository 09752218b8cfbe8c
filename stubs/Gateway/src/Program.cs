// Stand-in for the RenlazaService gateway (see GatewayServer.cs): starts the server on 127.0.0.1
// and runs the lines typed on standard input as commands.
using System;
using System.Threading;

namespace RenlazaService
{
    public static class Program
    {
        /// <summary>
        /// RenlazaService.exe &lt;settings.xml&gt; [port]; the port defaults to the settings'
        /// GatewayConfig.Port
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: RenlazaService.exe <settings.xml> [port]");
                return;
            }
            GatewayServer server = new GatewayServer(args[0]);
            server.Start(args.Length > 1 ? int.Parse(args[1]) : server.Settings.GatewayConfig.Port);
            string line;
            while ((line = Console.ReadLine()) != null) server.RunCommand(line);
            // Without standard input (e.g. started in the background) the server keeps running.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
