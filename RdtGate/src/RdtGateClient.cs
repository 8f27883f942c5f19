using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.IO;
using System.Linq;

namespace RdtGate {
    public delegate bool GateConnectionReceiver(GateConnection Con);

    //! Connection with an RdtGate Proxy
    public class GateConnection {
        static List<Int32> _GateConnectionNumbers = new List<Int32>();

        static Int32 iConnectionIDCounter = 0;
        public Int32 ID;
        public String Product = "";

        public Boolean isRemote;
        public IPEndPoint IpAndPort;
        public TcpClient _Client;
        public GateConnectionReceiver Receiver;
        public List<String> NamespaceList;
        public Dictionary<String, Dictionary<String, GatePackage>> KnownPackages = new Dictionary<String, Dictionary<String, GatePackage>>();
        object TransactionLock = new object();
        Rijndael myEncryptor = Rijndael.Create();

        public Int64 RemoteTimeDelta;
        public static TimeSpan TimeStampFuzziness = new TimeSpan(0, 0, 20);
        StringBuilder SendBuffer = new StringBuilder();
        StringBuilder SendBufferPacket = new StringBuilder();
        Int32 SendBufferSizeMax = 134217728;
        Int32 SendBufferSizeMin = 16384;

        Boolean _isActionHandler;
        Boolean _isClient;
        String mySecurity;
        Byte[] cryptoKey, cryptoIV;
        Boolean _highSecurity;

        Int32 IdleCount = 0;
        Int32 IdleCountMax = 1000;
        Int32 ReadSleepTime = 10;
        Byte[] DZT = new Byte[2];

        public TcpClient Client {
            get { return _Client; }
            set {
                if (value == null) {
                    lock (TransactionLock) {
                        if (isConnected) {
                            Flush();
                        }
                        try {
                            if (_Client != null) {
                                _Client.Client.Close();
                                _Client.Close();
                            }
                        } finally {
                            _Client = null;
                        }
                    }
                    return;
                }
                _Client = value;

                _Client.ReceiveTimeout = 0;
                _Client.SendTimeout = 0;
                _Client.NoDelay = true;
                _Client.LingerState = new LingerOption(true, 1);
            }
        }
        public Boolean isConnected {
            get { return Client != null; }
        }
        public Boolean HighSecurity {
            get { return _highSecurity; }
            set {
                if (value) {
                    if (_isClient) {
                        enableHighSecurity();
                    } else {
                        _highSecurity = true;
                    }
                } else {
                    if (_highSecurity) {
                        throw new RdtException("Disabling HighSecurity while connected is not allowed.");
                    }
                }
            }
        }

        public Boolean isActionHandler {
            get { return _isActionHandler; }
            set {
                if (!_isActionHandler) {
                    _isActionHandler = value;
                } else {
                    throw new RdtException("isActionHandler is locked once it has been set. To reset an ActionHandler, call disconnect() and reconnect.");
                }
            }
        }

        //! Galacctic deconstructor
        ~GateConnection() {
            lock (_GateConnectionNumbers) {
                if (_GateConnectionNumbers.Contains(ID)) {
                    _GateConnectionNumbers.Remove(ID);
                }
            }
        }

        //! Galactic Constructor (ugly) for RdtGate proxy (admin and local)
        /*!
         * \param IpAndPort endpoint this connection to RdtGate (proxy) shall have
         * \param ReceiverCallback package receiver callback routine of type GateConnectionReceiver
         * \param doConnect if true, connect to endpoint on construction
         */
        public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, Boolean doConnect) : this(IpAndPort, ReceiverCallback, doConnect, "") { }

        //! Simple constructor for RdtGate proxy
        /*!
         * \param IpAndPort endpoint this connection to RdtGate (proxy) shall have
         * \param ReceiverCallback package receiver callback routine of type GateConnectionReceiver
         * \param doConnect if true, connect to endpoint on construction
         * \param Security encryption string to use for low security connection encryption
         */
        public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, Boolean doConnect, String Security) {
            lock (_GateConnectionNumbers) {
                do {
                    ID = ++iConnectionIDCounter;
                } while (_GateConnectionNumbers.Contains(ID));
                _GateConnectionNumbers.Add(iConnectionIDCounter);
            }

            this.IpAndPort = IpAndPort;
            this.Receiver = ReceiverCallback;
            this.NamespaceList = new List<String>();

            if (doConnect) {
                if (Client == null) {
                    Client = new TcpClient(IpAndPort != null ? IpAndPort.AddressFamily : AddressFamily.InterNetwork);
                }
                _isClient = true;
                Client.Connect(IpAndPort);
            }

            if (Security != "" && Security != null) {
                mySecurity = Security;

                if (Client != null) {
                    if (!enableEncryption()) {
                        throw new RdtException("Encryption of network stream failed");
                    }
                }
            }
            Receiver.BeginInvoke(this, null, null);
        }

        //! Complex constructor for remote debugging symbol server
        /*!
         * \param IpAndPort endpoint this connection to RdtGate (proxy) shall have
         * \param ReceiverCallback package receiver callback routine of type GateConnectionReceiver
         * \param Product product name to authenticate with to RdtGate
         * \param receiveActions indicate receiving actions with boolean
         * \param CustomNamespaceList namespace list to be used by this connection
         */
        public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, String Product, Boolean receiveActions,
                              ref List<String> CustomNamespaceList)
            : this(IpAndPort, ReceiverCallback, Product, receiveActions, ref CustomNamespaceList, "") {
        }

        //! Complex constructor for possible low security connection
        /*!
         * \param IpAndPort endpoint this connection to RdtGate (proxy) shall have
         * \param ReceiverCallback package receiver callback routine of type GateConnectionReceiver
         * \param Product product name to authenticate with to RdtGate
         * \param receiveActions indicate receiving actions with boolean
         * \param CustomNamespaceList namespace list to be used by this connection
         * \param Security encryption string to use for low security connection encryption
         */
        public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, String Product, Boolean receiveActions,
                              ref List<String> CustomNamespaceList, String Security)
            : this(IpAndPort, ReceiverCallback, Product, receiveActions, Security) {
            this.NamespaceList = CustomNamespaceList;
        }

        //! Complex constructor (ugly) for RdtGate proxy (admin and local)
        /*!
         * \param IpAndPort endpoint this connection to RdtGate (proxy) shall have
         * \param ReceiverCallback package receiver callback routine of type GateConnectionReceiver
         * \param Product product name to authenticate with to RdtGate
         * \param receiveActions if this connection is a remote debugging symbol server, indicate receiving actions with boolean
         * \param Security encryption string to use for low security connection encryption
         */
        public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, String Product, Boolean receiveActions, String Security) : this(IpAndPort, ReceiverCallback, true, Security) {
            lock (TransactionLock) {
                if (receiveActions) {
                    _isActionHandler = true;
                    sendString("AUTHFORACTIONS " + Product);
                } else {
                    _isActionHandler = false;
                    sendString("AUTH " + Product);
                }
                sendEnd();
            }
        }

        //! Initialize low security connection cryptos
        public Boolean enableEncryption() {
            if (cryptoKey != null) {
                throw new RdtException("Cryptos already initialized!");
            }
            int blockSizeBytes;

            if (mySecurity != null) {
                blockSizeBytes = (myEncryptor.BlockSize / 8);
                while (mySecurity.Length < blockSizeBytes) {
                    mySecurity = mySecurity + mySecurity;
                }
                cryptoIV = Encoding.ASCII.GetBytes(mySecurity.Substring(0, myEncryptor.BlockSize / 8));
                cryptoKey = cryptoIV;
                return true;
            }
            return false;
        }

        public void enableHighSecurity() {
            if (HighSecurity) {
                return;
            }
            lock (TransactionLock) {
                sendString("HS");
                sendEnd();
                _highSecurity = true;
            }
        }

        void modifyIV(String seed, ref Byte[] IV) {
            if (!_highSecurity) {
                return;
            }
            Int32 i;
            Byte[] sBytes = Encoding.ASCII.GetBytes(seed);
            Int32 si = seed.Length / 2;

            for (i = 0; i < IV.Length; i++) {
                IV[i] = (Byte)(IV[i] ^ sBytes[si++]);
                if (si >= seed.Length) {
                    si = 0;
                }
            }
        }

        public NetworkStream GetStream() {
            if (Client != null && Client.Connected) {
                NetworkStream st;
                try {
                    st = Client.GetStream();
                } catch {
                    return null;
                }
                return st;
            }
            return null;
        }

        //! Disconnect
        /*
         * Disconnect from remote proxy and deconstruct connection
         */
        public void disconnect() {
            if (!isConnected) {
                Client = null;
                return;
            }
            lock (TransactionLock) {
                try {
                    sendString("DISCONNECT");
                    sendEnd();
                } catch {
                }
                Client = null;
            }
        }

        //! Disconnect and (Galactic) reconnect
        /*
         * reconnect connection to remote proxy
         */
        public void reconnect() {
            if (!isConnected) {
                Client = null;
                return;
            }
            lock (TransactionLock) {
                try {
                    sendString("RECONNECT");
                    sendEnd();
                } catch {
                }
                Client = null;
            }
        }

        //! Internal Read method
        /*!
         * Read method is called from Receiver worker thread
         * \param NetworkData data buffer to be filled with incoming package
         * \return returns the total size of the network package
         */
        public Int32 Read(ref String NetworkData) {
            MemoryStream ms = new MemoryStream();
            Int32 len, brTotal;
            Int32 bytes_short = 0;

            lock (TransactionLock) {
                try {
                    if (!GetStream().DataAvailable) {
                        Flush();
                        if (isRemote) {
                            IdleCount++;
                        }
                        if (isRemote && IdleCount > IdleCountMax) {
                            sendString(".");
                            sendEnd();
                            IdleCount = 0;
                        }
                        Client.SendBufferSize = SendBufferSizeMin;

                        Thread.Sleep(ReadSleepTime);
                        return 0;
                    }
                } catch (Exception e) {
                    throw new RdtException("Connection lost.", e);
                }

                Byte[] buffer = new Byte[Client.ReceiveBufferSize];
                Byte[] tmpbuffer;
                String tmpstr = "";

                tmpbuffer = new Byte[1];
                //! This do while reads the size header of the network package...
                try {
                    while (bytes_short == 0 || ms.Length < bytes_short) {
                        if (bytes_short == 0) { //! (re-)read size header from network stream
                            while (true) {
                                len = GetStream().Read(tmpbuffer, 0, 1);
                                if (len == 0) { //! the remote side closed the connection
                                    throw new RdtException("Connection closed by remote side.");
                                }
                                if (tmpbuffer[0] == 0) {
                                    break;
                                }
                                tmpstr = tmpstr + Encoding.ASCII.GetString(tmpbuffer);
                            }
                            bytes_short = Int32.Parse(tmpstr);
                            if (bytes_short == 0) {
                                throw new RdtException("Bad size header for network datagram");
                            }
                        }
                        len = GetStream().Read(buffer, 0, Math.Min(bytes_short - (Int32)ms.Length, Client.ReceiveBufferSize));
                        if (len == 0) {
                            throw new RdtException("Connection closed by remote side.");
                        }
                        ms.Write(buffer, 0, len);
                    }
                    brTotal = 2;
                    while (brTotal > 0) { //! "read" away the terminating 00 00
                        if (!GetStream().DataAvailable) {
                            Thread.Sleep(ReadSleepTime);
                            continue;
                        }
                        len = GetStream().Read(buffer, 0, 1);
                        brTotal--;
                        if (buffer[0] != 0) {
                            throw new RdtException("Connection packet is not terminated with DZT");
                        }
                    }
                } catch (Exception e) {
                    throw new RdtException("Connection lost", e);
                }
            }
            ms.Position = 0;

            //! Full network packet is now read. Decrypt if necessary and return.
            if (cryptoKey == null) {
                NetworkData += Encoding.ASCII.GetString(ms.GetBuffer(), 0, (Int32)ms.Length);
            } else {
                lock (cryptoIV) {
                    CryptoStream cStream = new CryptoStream(ms, myEncryptor.CreateDecryptor(cryptoKey, cryptoIV),
                                                            CryptoStreamMode.Read);
                    Byte[] buffer = new Byte[bytes_short];

                    while ((len = cStream.Read(buffer, 0, bytes_short - NetworkData.Length)) > 0) {
                        NetworkData += Encoding.ASCII.GetString(buffer, 0, len);
                    }
                    if (!_isClient) {
                        modifyIV(NetworkData, ref cryptoIV);
                    }
                }
            }
            return NetworkData.Length;
        }

        //! Flush output buffer to network
        /*!
         * flushes SendBuffer to network.
         * \return returns true, if more data was written to the network, or false.
         */
        bool Flush() {
            NetworkStream st = GetStream();
            String strSend;

            if (SendBuffer.Length > 0) {
                strSend = SendBuffer.ToString();
                SendBuffer.Length = 0;
            } else {
                return false;
            }
            MemoryStream ms = new MemoryStream();
            CryptoStream cStream = new CryptoStream(ms, myEncryptor.CreateEncryptor(cryptoKey,
                                                                                    cryptoIV),
                                                    CryptoStreamMode.Write);
            Byte[] buffer;

            if (cryptoKey == null) {
                buffer = Encoding.ASCII.GetBytes(strSend);
            } else {
                cStream.Write(Encoding.ASCII.GetBytes(strSend), 0, strSend.Length);
                cStream.FlushFinalBlock();
                cStream.Close();
                buffer = ms.ToArray();
                ms.Close();
            }

            String xlen = buffer.Length.ToString() + "\0";
            int totallen = xlen.Length + buffer.Length + DZT.Length;

            if (Client.SendBufferSize < totallen && totallen < SendBufferSizeMax) {
                Client.SendBufferSize = totallen;
            }
            try {
                st.Write(Encoding.ASCII.GetBytes(xlen), 0, xlen.Length);
                st.Write(buffer, 0, buffer.Length);
                st.Write(DZT, 0, DZT.Length);
                st.Flush();
            } catch (Exception) {
                return false;
            }
            if (_isClient) {
                modifyIV(strSend, ref cryptoIV);
            }
            SendBuffer.Length = 0;
            return true;
        }

        //! Send string to network
        /*!
         * Buffers String and sends it to the network in case it thinks that the network package must be prepared to be sent.
         * \param str line to be send
         */
        void sendString(String str) {
            //! Checks for non-connected client
            if (Client == null) {
                throw new RdtException("GateClient not connected to RdtGate.");
            }
            IdleCount = 0;
            sendString(str, Client);
        }

        void sendString(String str, TcpClient Client) {
            if (str.Length == 0) {
                try {
                    SendBuffer.AppendFormat("{0}\0", SendBufferPacket);
                } catch (ArgumentOutOfRangeException e) {
                    SendBufferPacket.Length = 0;
                    disconnect();
                    throw new RdtException("Send buffer overfilled.", e);
                }
                SendBufferPacket.Length = 0;
                return;
            }
            try {
                SendBufferPacket.AppendFormat("{0}\0", str);
            } catch (ArgumentOutOfRangeException e) {
                SendBufferPacket.Length = 0;
                disconnect();
                throw new RdtException("Send buffer overfilled.", e);
            }
        }

        //! Send empty string, minimalistic flush-trigger for sendString
        void sendEnd() {
            if (Client == null) {
                throw new RdtException("GateClient not connected to RdtGate.");
            }
            sendEnd(Client);
        }
        void sendEnd(TcpClient Client) {
            sendString("", Client);
        }

        //! Shut down Gate
        /*!
         * Sends SHUTDOWN command to RdtGate (Proxy) to request termination.
         * Does not disconnect or exit worker thread!
         */
        public void shutGate() {
            lock (TransactionLock) {
                sendString("TERMINATE");
                sendEnd();
            }
        }

        //! Initialize remote RdtGate
        /*!
         * Sends INIT_REMOTE command to RdtGate over this.Client.
         */
        public void initRemote() {
            if (Client == null) {
                throw new RdtException("GateClient not connected to RdtGate.");
            }
            lock (TransactionLock) {
                sendString("INIT_REMOTE", Client);
                sendEnd(Client);
            }
        }

        //! Retrieve bunch of packages
        /*!
         * Get fully populated packages
         * \param Client TcpClient control available network connection to be used for communication
         * \param PackageList List<> of packages with all fields being neccessary to da2a (requires Namespace and Name only)
         */
        public void queryPackages(List<GatePackage> PackageList, TcpClient Client) {
            if (PackageList.Count == 0) {
                return;
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            lock (TransactionLock) {
                sendString("GET " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks.ToString(), Client);
                foreach (GatePackage p in PackageList) {
                    sendString(p.serialize(false), Client);
                }
                sendEnd(Client);
            }
        }

        //! Retrieve bunch of package header information
        /*!
         * Get fields from packages. List<> must contain populated fields Namespace and Name.
         * \param Client TcpClient control available network connection to be used for communication
         * \param PackageList List<> of packages with Namespace and Name set. The remaining fields will be filled with current values.
         */
        public void headPackages(List<GatePackage> PackageList, TcpClient Client) {
            if (PackageList.Count == 0) {
                return;
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            lock (TransactionLock) {
                sendString("HEAD " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks.ToString(), Client);
                foreach (GatePackage p in PackageList) {
                    sendString(p.serialize(false), Client);
                }
                sendEnd(Client);
            }
        }

        //! Send package (set) to RdtGate
        /*!
         * Sets packages in local RdtGate or remote RdtGate (client only)
         * \param PackageList List of packages to be sent
         * \param Client Client to be used for transmission. If null is used, this.Client is instead.
         */
        public void putPackages(List<GatePackage> PackageList, TcpClient Client) {
            putPackages(PackageList, Client, false);
        }

        //! Send package (set) to RdtGate without TCP echo
        /*!
         * Sets packages in local RdtGate or remote RdtGate (client only). A Put call without echo may not change the
         * local package (RdtClient)
         * \param PackageList List of packages to be sent
         * \param Client Client to be used for transmission. If null is used, this.Client is instead.
         */
        public void putPackagesEcholess(List<GatePackage> PackageList, TcpClient Client) {
            putPackages(PackageList, Client, true);
        }

        public void putPackages(List<GatePackage> PackageList, TcpClient Client, Boolean echoless) {
            if (PackageList == null || PackageList.Count == 0) {
                return;
            }
            List<GatePackage> packList = new List<GatePackage>();
            Int32 i = 0;

            //! split huge lists in chunks of SendBuffer.MaxCapacity and send it.
            foreach (GatePackage p in PackageList) {
                i += p.serialize().Length;         //! very cpu cycle consuming, therefore top blocker
                ++i;

                if (i + 100 > SendBuffer.MaxCapacity) {
                    _putPackages(packList, Client, echoless);
                    packList.Clear();
                    i = 0;
                }
                packList.Add(p);
            }

            _putPackages(packList, Client, echoless);
        }

        void _putPackages(List<GatePackage> PackageList, TcpClient Client, Boolean echoless) {
            if (PackageList.Count == 0) {
                return;
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            lock (TransactionLock) {
                if (!echoless) {
                    sendString("PUT " + PackageList.Count.ToString(), Client);
                } else {
                    sendString("PUT_ECHOLESS " + PackageList.Count.ToString(), Client);
                }
                foreach (GatePackage p in PackageList) {
                    sendString(p.serialize(), Client);
                    p.clearSerialCache();
                }
                sendEnd(Client);
            }
        }

        //! Send a single Action to RdtGate
        /*!
         * Send an Action to remote RdtGate. Package will be filled with received test system data.
         * \param ActionString The command to the test system, will be appended to action package name.
         * \param Package the GatePackage with all fields populated that shall identify the action.
         * \param Client Client to be used for transmission. If null is used, this.Client is instead.
         */
        public void sendAction(String ActionString, GatePackage Package, TcpClient Client) {
            List<GatePackage> pList = new List<GatePackage>(1);
            pList.Add(Package);
            sendActions(ActionString, pList, Client);
        }

        //! Send a bunch of Actions to RdtGate
        /*!
         * Send an Action to remote RdtGate. Packages will be filled with received test system data.
         * \param ActionString The command to the test system, will be appended to action package name.
         * \param PackageList List of packages to be sent
         * \param Client Client to be used for transmission. If null is used, this.Client is instead.
         */
        public void sendActions(String ActionString, List<GatePackage> PackageList, TcpClient Client) {
            if (PackageList.Count == 0 || ActionString.Length == 0) {
                return;
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            lock (TransactionLock) {
                sendString("ACTION " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks.ToString() + " " + ActionString, Client);
                foreach (GatePackage p in PackageList) {
                    sendString(p.serialize(false), Client);
                }
                sendEnd(Client);
            }
        }

        //! Request product name change
        /*
         * changes product name this connection was created with. Affects filter in remote proxy.
         * \param ProductNew new product name to be set. 
         * \param Client the TcpClient over which the command shall be sent (i.e. this.Client)
         */
        public void renameProduct(String ProductNew, TcpClient Client) {
            if (ProductNew.Length == 0) {
                throw new RdtException("Caller sets empty product name: ignored!");
            }
            if (ProductNew == Product) {
                return;
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            lock (TransactionLock) {
                sendString("RENAMEPRODUCT " + ProductNew);
                sendEnd(Client);
            }
        }

        //! Add new local namespaces; useful in Proxies and mobile apps to control memory usage
        /*
         * Adds a number of new namespaces to this connection.
         * \param newNamespaces the new namespaces to add
         * \return returns number of actually added namespaces
         */
        public int addNamespaces(List<String> newNamespaces) {
            if (newNamespaces.Count == 0) {
                return 0;
            }
            int addedNamespaces = 0;

            lock (this) {
                if (NamespaceList.Count != 0) {
                    List<String> ns2 = new List<String>();

                    foreach (String nspace in newNamespaces) {
                        if (!NamespaceList.Contains(nspace)) {
                            ns2.Add(nspace);
                        }
                    }
                    if (ns2.Count > 0) {
                        NamespaceList.AddRange(ns2);
                        setNamespaces(NamespaceList, null);
                        addedNamespaces = ns2.Count;
                    }
                } else {
                    setNamespaces(newNamespaces, null);
                    addedNamespaces = newNamespaces.Count;
                }
            }

            return addedNamespaces;
        }

        //! Set list of namespaces
        /*
         * This causes local objects to be deleted if namespaces are removed and exceptions are raised if new namespaces do
         * not come with required objects.
         * \param NsList the new namespace list
         * \param Client the TcpClient over which the command shall be sent (i.e. this.Client)
         */
        public void setNamespaces(List<String> NsList, TcpClient Client) {
            List<String> nsListCopy;

            lock (this) {
                NsList.RemoveAll(smatch => smatch.Length == 0 || smatch.Contains("\0") || smatch == "_gui_");
                if (NsList.Count == 0) {
                    return;
                }
                NamespaceList = NsList;
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            nsListCopy = new List<string>(NsList);

            lock (TransactionLock) {
                sendString("SETNS " + nsListCopy.Count.ToString());
                foreach (String nsl in nsListCopy) {
                    sendString(nsl, Client);
                }
                sendEnd(Client);
            }
        }

        //! Set config for RdtGate Proxy
        /*
         * Currently only for remote connections to RdtGate, does nothing for Local GateConnection
         * \param RdtGateConfig Config Config to be set
         * \param Client to be used for transmission. If null is used, this.Client is instead.
         */
        public void setConfig(RdtGateConfig Config, TcpClient Client) {
            if (Config == null) {
                return;
            }
            if (isRemote) {
                return;
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            lock (TransactionLock) {
                sendString("SET_CONFIG 10");
                sendString(String.Format("acceptRemoteIncoming={0}", Config.acceptRemoteIncoming));
                sendString(String.Format("GateName={0}", Config.GateName));
                sendString(String.Format("isPrivateProxy={0}", Config.isPrivateProxy));
                sendString(String.Format("LocalPort={0}", Config.LocalPort));
                sendString(String.Format("LocalSecurity={0}", Config.LocalSecurity));
                sendString(String.Format("MemoryFlushInterval={0}", Config.MemoryFlushInterval));
                sendString(String.Format("MemoryManagement={0}", (Int32)Config.MemoryManagement));
                sendString(String.Format("RemoteHost={0}", Config.RemoteHost));
                sendString(String.Format("RemotePort={0}", Config.RemotePort));
                sendString(String.Format("RemoteSecurity={0}", Config.RemoteSecurity));
                sendEnd(Client);
            }
        }

        //! Set remote RdtGate connection status
        /*
         * Sets remote RdtGate connection status
         * \param status status to be set
         * \param Client the TcpClient over which the command shall be sent (i.e. this.Client)
         */
        public void putRemoteStatus(RdtGateConnectionState status, TcpClient Client) {
            if (isRemote) {
                return;
            }
            if (status != RdtGateConnectionState.RemoteEstablished && status != RdtGateConnectionState.RemoteClosed) {
                throw new RdtException("Invalid remote status.");
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            lock (TransactionLock) {
                sendString("PUT_REMOTE_STATUS " + ((Int32)status).ToString());
                sendEnd(Client);
            }
        }

        //! Delete package(s) on remote RdtGate
        /*
         * Remove package on remote RdtGate. Package also gets locally removed, if affected by operation.
         * \param PackageList the list of packages to be removed. Needs to contain all identifying fields (namespace, name, tag, ref)
         * \param Client the TcpClient over which the command shall be sent (i.e. this.Client)
         */
        public void delPackages(List<GatePackage> PackageList, TcpClient Client) {
            delPackages(PackageList, Client, false);
        }

        //! Delete package(s) on remote RdtGate without echo
        /*
         * Remove package on remote RdtGate. Package also gets locally removed, if affected by operation. The echoless
         * part means that local packages do not get removed in case the remote RdtGate is the local one, as it
         * is the case with Clients connected to local proxy.
         * \param PackageList the list of packages to be removed. Needs to contain all identifying fields (namespace, name, tag, ref)
         * \param Client the TcpClient over which the command shall be sent (i.e. this.Client)
         */
        public void delPackagesEcholess(List<GatePackage> PackageList, TcpClient Client) {
            delPackages(PackageList, Client, true);
        }

        public void delPackages(List<GatePackage> PackageList, TcpClient Client, Boolean echoless) {
            if (PackageList.Count == 0) {
                return;
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            lock (TransactionLock) {
                if (echoless) {
                    sendString("DEL_ECHOLESS " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks.ToString());
                } else {
                    sendString("DEL " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks.ToString());
                }
                foreach (GatePackage p in PackageList) {
                    sendString(p.serialize(false), Client);
                }
                sendEnd(Client);
            }
        }

        //! Change namespace list
        /*
         * Change namespace list for connection. This affects filtering.
         * \param NsList list with all namespaces to be deleted
         * \param Client the TcpClient over which the command shall be sent (i.e. this.Client)
         */
        public void delNamespaces(List<String> NsList, TcpClient Client) {
            if (NsList.Count == 0) {
                return;
            }
            if (Client == null) {
                if (this.Client == null) {
                    throw new RdtException("GateClient not connected to RdtGate.");
                }
                Client = this.Client;
            }
            NsList.RemoveAll(smatch => smatch.Length == 0 || smatch.Contains("\0"));
            lock (TransactionLock) {
                sendString("DELNS " + NsList.Count.ToString());
                foreach (String nsl in NsList) {
                    sendString(nsl, Client);
                }
                sendEnd(Client);
            }
        }

        //! Check, if this connection knows an object
        /*!
         * Checks KnownPackages for existance. KnownPackages is populated with Object namespace and name on PUT and GET
         * if a package connection is used. Populating is done by the OnReceive() routines.
         * \param Namespace
         * \param Name
         * \return returns true if this connection knows the package and false otherwise.
         */
        public Boolean knowsPackage(String Namespace, String Name) {
            if (KnownPackages.ContainsKey(Namespace)) {
                if (KnownPackages[Namespace].ContainsKey(Name)) {
                    return true;
                }
            }
            return false;
        }
    } //class GateConnection

    //! GatePackage - contains any data present in local RdtGate instance
    public class GatePackage {
        String _namespace;
        String _name;
        public Int64 TimeStamp;
        Byte[] _data;
        Boolean _isLocal = true;
        public Boolean isOnline;
        Int32 _version;
        String _serialCache;

        public Byte[] MD5;

        //! Name of the RdtGate package
        /*!
         * Sets Name for data package. Mandatory for each package.
         */
        public String Name {
            get {    return _name; }
            set {
                if (value.Contains("\0") || value.Length == 0) {
                    throw new RdtException("Invalid package name");
                }
                _name = value;
                TimeStamp = DateTime.UtcNow.Ticks;
                _serialCache = "";
            }
        }

        //! Namespace of RdtGate package
        /*!
         * Sets Namespace for data package. Mandatory for each package.
         */
        public String Namespace {
            get { return _namespace; }
            set {
                if (value.Contains("\0") || value.Length == 0) {
                    throw new RdtException("Invalid package namespace");
                }
                _namespace = value;
                TimeStamp = DateTime.UtcNow.Ticks;
                _serialCache = "";
            }
        }

        public Int32 Version {
            get { return _version; }
            set {
                _version = value;
                TimeStamp = DateTime.UtcNow.Ticks;
                _serialCache = "";
            }
        }
        //! Data of package
        /*!
         * Sets the (binary) data for a package.
         */
        public Byte[] Data {
            get { return _data; }
            set {
                _data = value;
                MD5 = new MD5CryptoServiceProvider().ComputeHash(value);
                TimeStamp = DateTime.UtcNow.Ticks;
                _serialCache = "";
            }
        }

        //! isLocal checks, if package was changed by the (local) GateClient instead of received
        /*!
         * isLocal is false if package was received by any network task, i.e. local proxy or remote client. It can be
         * explicitly set to ignore echo.
         */
        public Boolean isLocal {
            get { return _isLocal; }
            set { _isLocal = value; }
        }

        public Boolean matches(GatePackage gp) {
            for (Int32 i = 0; i < gp.MD5.Length; i++) {
                if (MD5[i] != gp.MD5[i]) {
                    return false;
                }
            }
            return true;
        }

        //! Standard constructor..
        public GatePackage() {
        }

        //! Copy constructor..
        /*!
         * \param GatePackage other package to copy
         */
        public GatePackage(GatePackage gp) {
            _data = new Byte[gp._data.Length];
            gp._data.CopyTo(_data, 0);
            this.MD5 = gp.MD5;
            this.Name = gp.Name;
            this.Namespace = gp.Namespace;
            this.isLocal = gp.isLocal;
            this.isOnline = gp.isOnline;
            this.Version = gp.Version;
            this.TimeStamp = gp.TimeStamp;
        }

        //! Serialize instance of GatePackage
        /*! \return returns string with serialized representation of instance of GatePackage */
        public String serialize() {
            return serialize(this, true);
        }
        public String serialize(Boolean withData) {
            return serialize(this, withData);
        }
        public static String serialize(GatePackage wPackage, Boolean withData) {
            if (withData && wPackage._serialCache.Length != 0) {
                return wPackage._serialCache;
            }
            if (wPackage.Data == null) {
                wPackage.Data = new Byte[0];
            }
            wPackage._serialCache = wPackage.Namespace + "\r\n" + wPackage.Name + "\r\n" + wPackage.TimeStamp.ToString() + "\r\n" + wPackage.isLocal.ToString() + "\r\n" + wPackage.isOnline.ToString() + "\r\n" + wPackage.Version + "\r\n" + Convert.ToBase64String(wPackage.MD5) + "\r\n";

            if (withData) {
                wPackage._serialCache += Convert.ToBase64String(wPackage.Data);
               return wPackage._serialCache;
            } else {
                String sb = wPackage._serialCache;
                wPackage._serialCache = "";
                return sb;
            }
        }

        public void clearSerialCache() { _serialCache = ""; }

        //! (Re-)deserialize given string representation
        /*!
         * The given string is deserialized. Mainly used as normal constructors..
         * \param InitValue a string representation of a (valid) GatePackage object
         * \return returns a GatePackage instance or null. Do not rely on returned object, unchecked!
         */
        public static GatePackage deserialize(String InitValue) {
            GatePackage wPackage = new GatePackage();
            //! try to process data with exception handling 
            try {
                string[] loc = InitValue.Split(new String[] { "\r\n" }, StringSplitOptions.None);

                wPackage.Namespace = loc[0];
                wPackage.Name = loc[1];
                wPackage.isLocal = Boolean.Parse(loc[3]);
                wPackage.isOnline = Boolean.Parse(loc[4]);
                wPackage.Version = Int32.Parse(loc[5]);
                wPackage.MD5 = Convert.FromBase64String(loc[6]);
                if (loc[7].Length > 0) {
                    wPackage._data = Convert.FromBase64String(loc[7]);
                } else {
                    wPackage._data = new Byte[0];
                }
                wPackage.TimeStamp = Int64.Parse(loc[2]);

                //! ok, no exception thrown, return instance of GatePackage
                return wPackage;
            } catch {
                //! exception thrown. Abort and return null.
                return null;
            }
        }

        public static void escapeString(String[] eChars, ref String eString) {
            eString = eString.Replace("\\", "\\\\");
            int i = 1;
            foreach (String ch in eChars) {
                eString = eString.Replace(ch, "\\" + i.ToString());
                i++;
            }
        }

        public static void unescapeString(String[] eChars, ref String eString) {
            int i;
            eChars = (String[])eChars.Clone(); // the caller's list stays in its order
            Array.Reverse(eChars);
            i = eChars.Length;
            foreach (String ch in eChars) {
                eString = eString.Replace("\\" + i, ch);
                i--;
            }
            eString = eString.Replace("\\\\", "\\");
        }


    } //class GatePackage
}
