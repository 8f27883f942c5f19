using System;
using System.Runtime.InteropServices;
using System.Threading;
using LanreRix;

// Starts the client discovery of the native client library, keeps each reported client in Clients and
// prints them; given a licence key, also prints whether the library accepts it.
// Usage: ClientsExample.exe [licence key]
class ClientsExample
{
    delegate void ClientDataCallback(IntPtr inClientData);

    static void OnClientData(IntPtr inClientData)
    {
        ClientStrk client = new ClientStrk((tClientDataDefault)Marshal.PtrToStructure(inClientData, typeof(tClientDataDefault)));
        lock (Clients.GetInstance())
            Clients.GetInstance().Clientlist[client.Name] = client;
    }

    static void Main(string[] args)
    {
        ClientDataCallback callback = OnClientData;
        ClassVALVIVOComDLL.VALVIVO9MulticastServerInit(Marshal.GetFunctionPointerForDelegate(callback));
        Thread.Sleep(500);
        lock (Clients.GetInstance())
            foreach (ClientStrk client in Clients.GetInstance().Clientlist.Values)
                Console.WriteLine("{0}  {1}  {2}  online: {3}  version: {4}", client.Name, client.IP, client.MAC, client.Online, client.Version);
        GC.KeepAlive(callback);

        if (args.Length > 0)
        {
            ClassVALVIVOComDLL.SERIAL_INFO serialInfo = new ClassVALVIVOComDLL.SERIAL_INFO();
            uint customerProductNumber = 0;
            bool accepted = ClassVALVIVOComDLL.GALDEVEX9CheckNewSerial(args[0].ToCharArray(), ref serialInfo, ref customerProductNumber, ClassVALVIVOComDLL.RENLETIA_MASTER_ACTIVATION_REQUEST);
            Console.WriteLine("licence key accepted: " + accepted);
        }
    }
}
