// Stands in for the WMS server the client talks to: the program. It answers on
// http://127.0.0.1:{port}/ from the data of seed.json (beside it, or the path given) until killed.
//   mono bin/WmsServer.exe 1111 [seed.json]
using System;
using System.IO;
using System.Threading;

namespace WmsServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1111;
            string seed = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            var server = new Server(seed) { Log = Console.Out };
            server.Start(port);
            Console.WriteLine("WMS stand-in on http://127.0.0.1:{0}/ with {1}", port, Path.GetFullPath(seed));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
