// Stand-in for the credit server's host process: starts CreditServer.Server and keeps it running.
using System;
using System.Threading;

namespace CreditServer
{
    public static class Program
    {
        /// <summary>
        /// Started from the repo root (README): the port and sign key come from the game's CreditHttpConfig.asset.
        /// </summary>
        public static void Main()
        {
            Server.StartFromAsset("src/Resources/Config/CreditHttpConfig.asset");
            Console.WriteLine("CreditServer listening on 127.0.0.1:" + Server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
