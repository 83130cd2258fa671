// Stand-in for the credit server's host process: starts CreditServer.Server and keeps it running.
using System;
using System.IO;
using System.Threading;

namespace CreditServer
{
    public static class Program
    {
        /// <summary>
        /// Argument: the CreditHttpConfig.asset path or a port; default the repo's asset if present, else 18081.
        /// </summary>
        public static void Main(string[] args)
        {
            string arg = args.Length > 0 ? args[0] : "src/Resources/Config/CreditHttpConfig.asset";
            if (int.TryParse(arg, out int port))
                Server.Start(port);
            else if (File.Exists(arg))
                Server.StartFromAsset(arg);
            else
                Server.Start(Server.DefaultPort);
            Console.WriteLine("CreditServer listening on 127.0.0.1:" + Server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
