/*
 * Serves files from a root directory to clients over a minimal HTTP exchange on TCP. Start runs
 * the accept loop on a background thread, and each accepted connection gets its own request object
 * and thread. The request reads what the client sent, maps the second space-separated token to a
 * path under RootDir, and answers with a 200 header plus the file bytes or a bare 404 header.
 * Listener and request threads both report through the OnMessage event, so handlers run on those
 * threads.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.CompilerServices;

namespace iUpdWebSrv
{
    public class iUpdWebServer
    {
        /// <summary>
        /// Read only when the listener thread begins, so it must be set before Start.
        /// </summary>
        internal int port = 8080;
        /// <summary>
        /// Read by every request, so later requests see changes; an empty value resolves against
        /// the process's current directory.
        /// </summary>
        internal string rootDir = String.Empty;
        private TcpListener tcpListener;
        private Thread iUpdWebSrvThread;
        public int Port { set { this.port = value; } get { return port; } }
        public string RootDir { set { this.rootDir = value; } get { return rootDir; } }

        public delegate void MessageHandler(iUpdWebServerEventArgs e);
        private MessageHandler msgHandler;
        public event MessageHandler OnMessage
        {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose each other's update to msgHandler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                msgHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                msgHandler -= value;
            }
        }

        private void StartTcpListener()
        {
            bool quit = false;

            tcpListener = new TcpListener(IPAddress.Any, port);
            tcpListener.Start();
            WriteLog("Listening On: " + port.ToString());
            WriteLog("Directory: " + this.rootDir);
            // Runs until the thread is aborted by Stop; SocketException is swallowed so one failed
            // accept does not end the loop. Once Stop has stopped the listener, an accept raises
            // InvalidOperationException (ObjectDisposedException on Mono), which ends the loop
            // instead of the process.
            while (!quit)
            {
                try
                {
                    // AcceptTcpClient blocks until a client connects; the transfer runs on its own
                    // thread so a slow download does not hold up further accepts.
                    iUpdWebRequest r = new iUpdWebRequest(tcpListener.AcceptTcpClient(), this);
                    Thread t = new Thread(new ThreadStart(r.Process));
                    t.Start();
                }
                catch (SocketException) { }
                catch (InvalidOperationException) { quit = true; }
            }

        }

        internal void WriteLog(string EventMessage)
        {
            // Copying to a local keeps a handler removed by another thread between the null check
            // and the call from causing a null invocation.
            MessageHandler handler = msgHandler;
            if (handler != null)
            {
                iUpdWebServerEventArgs e = new iUpdWebServerEventArgs(EventMessage);
                handler(e);
            }
        }
            
        public void Start()
        {
            iUpdWebSrvThread = new Thread(new ThreadStart(StartTcpListener));
            iUpdWebSrvThread.Start();
        }

        public void Stop()
        {
            try
            {
                // Stopping the listener first wakes the blocked accept so the loop ends; any
                // exception, including calling Stop before Start, is swallowed.
                tcpListener.Stop();
                iUpdWebSrvThread.Abort();
            }
            catch { }
        }

        public bool IsRunning()
        {
            // Null until Start has been called, so a never-started server reports false.
            if (null != iUpdWebSrvThread)
            {
                return iUpdWebSrvThread.IsAlive;
            }
            return false;
        }
    }
    public class iUpdWebServerEventArgs : EventArgs
    {
        private readonly string message;
        public string Message { get { return message; } }
        public iUpdWebServerEventArgs(string message)
        {
            this.message = message;
        }
    }
    internal class iUpdWebRequest
    {
        private TcpClient tcpClient;
        // Holds the received request
        private byte[] readBuffer; //client read buffer
        private iUpdWebServer parent;

        private FileStream fileStream;
        internal iUpdWebRequest(TcpClient client, iUpdWebServer parent)
        {
            this.tcpClient = client;
            this.parent = parent;
        }

        /// <summary>
        /// Appending the separator keeps a sibling such as C:\srv\filesX from passing as under
        /// C:\srv\files; the comparison ignores case.
        /// </summary>
        private static bool IsUnderRoot(string rootDir, string fullPath)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(rootDir) ? "." : rootDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(fullPath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        public void Process()
        {
            this.readBuffer = new byte[tcpClient.ReceiveBufferSize];
            string msg = "";
            int len = 0;
            NetworkStream ns = tcpClient.GetStream();
            try
            {
                // Reads at least once, then only while bytes are already buffered, so a request
                // arriving later in pieces is handled as what has arrived so far.
                do
                {
                    len = ns.Read(this.readBuffer, 0, this.readBuffer.Length);
                    msg += Encoding.ASCII.GetString(this.readBuffer, 0, len);
                } while (ns.DataAvailable);

                string returnResult = string.Empty;
                // For "GET /dir/a%20b.bin HTTP/1.1", tokens[1] is "/dir/a%20b.bin", giving "dir\a
                // b.bin"; only %20 is decoded. With fewer than two tokens the index throws, is
                // logged below, and no response is sent.
                string[] tokens = msg.Split(' ');
                string fileName = tokens[1].Replace("/", "\\").Trim('\\').Replace("%20", " ").Replace("..", "");
                string fullPath = Path.Combine(parent.rootDir, fileName);
                FileInfo fi = new FileInfo(fullPath);
                if (IsUnderRoot(parent.rootDir, fullPath) && fi.Exists)
                {
                    string address = ((IPEndPoint)this.tcpClient.Client.RemoteEndPoint).Address.ToString();
                    string currFile = tokens[1].Replace("/", "\\").Trim('\\');
                    parent.WriteLog(string.Format("Client: {0} request File: {1}", address, currFile));
                    this.fileStream = fi.Open(FileMode.Open, FileAccess.Read, FileShare.Read);
                    // Header lines end with a bare newline; the empty line added after either
                    // branch closes the header block.
                    returnResult = "HTTP/1.1 200 Ok\n";
                    returnResult += "Server: iUpdWebSerber\n";
                    returnResult += "Date: "+DateTime.UtcNow.ToString("r")+"\n";
                    returnResult += "Content-type: application/iUpdateFile\n";
                    returnResult+= "Expires: Sat, 26 Jul 1997 05:00:00 GMT\n";
                    returnResult += "Content-Disposition: filename= " + Path.GetFileName(fi.FullName) + "\n";
                    // Length is taken from FileInfo before streaming, so it reflects the file at
                    // open time.
                    returnResult += "Content-Length: "+ fi.Length +"\n";
                    returnResult += "Content-Transfer-Encoding: binary\n";

                }
                else
                {
                    parent.WriteLog("File not Found: " + tokens[1].Replace("/", "\\").Trim('\\'));
                    returnResult = "HTTP/1.1 404 Not Found\n";
                }
                returnResult += "\n";
                Byte[] sendData = Encoding.ASCII.GetBytes(returnResult);
                ns.Write(sendData, 0, sendData.Length);
                // fileStream is set only on the found path, so a 404 sends headers alone.
                if (this.fileStream != null)
                {
                    // The file is sent in chunks the size of the socket send buffer until Read
                    // returns zero.
                    Byte[] sendBuffer = new Byte[this.tcpClient.SendBufferSize];
                    int cbSent;
                    while ((cbSent = this.fileStream.Read(sendBuffer, 0, sendBuffer.Length)) > 0)
                    {
                        ns.Write(sendBuffer, 0, cbSent);
                    }
                    fileStream.Close();
                }
            }
            
            catch (Exception ex)
            {
                // Any failure, including a reset connection mid-transfer, is logged with its full
                // exception text through OnMessage.
                parent.WriteLog(ex.ToString());
            }
            finally
            {
                ns.Close();
                tcpClient.Close();
                // This also closes the file when an exception interrupted streaming before the
                // close above.
                if (this.fileStream != null)
                {
                    this.fileStream.Close();
                }
                Thread.CurrentThread.Abort();
            }
        }
    }
}
