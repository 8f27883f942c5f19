using System;
using iUpdWebSrv;

// Serves a folder over HTTP until Enter is pressed. Usage: UpdateServerExample.exe folder [port]
class UpdateServerExample
{
    static void Main(string[] args)
    {
        iUpdWebServer server = new iUpdWebServer();
        server.RootDir = args.Length > 0 ? args[0] : ".";
        server.Port = args.Length > 1 ? int.Parse(args[1]) : 8080;
        server.OnMessage += e => Console.WriteLine(e.Message);
        server.Start();
        Console.ReadLine();
        server.Stop();
    }
}
