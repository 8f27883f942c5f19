/*
 * Keeps a gateway's settings in a gzip-compressed XML file under the machine's common application
 * data folder. The public flag constructor calls init on a fixed path. init deserializes the file
 * into a temporary instance and copies its values over this instance's field defaults. When write
 * access is allowed, init then saves, so a missing file is created with the defaults. save
 * serializes the public fields again, and the finalizer stamps the closing time before a last
 * save.
 */
namespace RdtGate {
    using System;
    using System.Xml.Serialization;
    using System.IO;
    using System.IO.Compression;
    using System.Windows.Forms;
    using System.Security.Cryptography;

    [Serializable]
    public class RdtGateConfig {
        /// <summary>
        /// Set by init; save writes nothing while it is null.
        /// </summary>
        private string myPath = null;
        /// <summary>
        /// Private, so XmlSerializer leaves it out and a loaded file cannot turn write access on.
        /// </summary>
        private bool allowDirectWriteAccess = false;
        /// <summary>
        /// Lets XmlSerializer create instances; write access stays off and no file is read.
        /// </summary>
        public RdtGateConfig() {}
        public RdtGateConfig(bool allowDirectWriteAccess) : this(allowDirectWriteAccess, true) {}
        /// <summary>
        /// With doInit false nothing is read or saved; init uses this form for its placeholder
        /// result.
        /// </summary>
        private RdtGateConfig(bool allowDirectWriteAccess, bool doInit) {
            this.allowDirectWriteAccess = allowDirectWriteAccess;
            if(doInit) init(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\GaldevexProxy\proxy_config.bin");
        }
        /// <summary>
        /// A failure while opening or reading, such as a missing file, is caught by the outer
        /// handler and leaves the field defaults in place; the finally block still saves when
        /// writing is allowed.
        /// </summary>
        public void init(string path) {
            myPath = path;
            XmlSerializer mySerializer;
            try {
                mySerializer = new
         XmlSerializer(typeof(RdtGateConfig));
            } catch(Exception e) { throw new RdtException("mySerializer failed: "+e.ToString()); }
            try{
            FileStream myFileStream =
             new FileStream(myPath,FileMode.Open, FileAccess.Read);
            GZipStream gZipStream =  new GZipStream(myFileStream, CompressionMode.Decompress);
            RdtGateConfig ret = new RdtGateConfig(false,false);
            try {
                 ret  = (RdtGateConfig) mySerializer.Deserialize(gZipStream);
             } catch (Exception e) { 
                // The stream is closed before the rename so the file is free; ".bin" becomes
                // ".bak", e.g. proxy_config.bin turns into proxy_config.bak.
                try { myFileStream.Close(); } catch {}
                 try {  System.IO.File.Move(myPath, myPath.Replace(".bin",".bak")); }
                 finally { throw new RdtException("Bad config file: "+e.ToString()); }
             }
           myFileStream.Close();
            // Null strings from the file keep this instance's defaults, so GateName stays
            // "GaldevexProxy" when the file has none; dates, flags and memory settings are copied
            // as stored.
            if (ret.GateName != null)
                this.GateName = ret.GateName;
            if (ret.RemoteHost != null)
                this.RemoteHost = ret.RemoteHost;
            if (ret.RemotePort != null)
                this.RemotePort = ret.RemotePort;
            if (ret.RemoteSecurity != null)
                this.RemoteSecurity = ret.RemoteSecurity;
            if (ret.LocalPort != null)
                this.LocalPort = ret.LocalPort;
            if (ret.ProductNamespaces != null)
                this.ProductNamespaces = ret.ProductNamespaces;
            this.DateCreated = ret.DateCreated;
            this.DateClosed = ret.DateClosed;
            if (ret.LocalSecurity != null)
                this.LocalSecurity = ret.LocalSecurity;
            this.acceptRemoteIncoming = ret.acceptRemoteIncoming;
            this.isPrivateProxy = ret.isPrivateProxy;
            this.MemoryManagement = ret.MemoryManagement;
                this.MemoryFlushInterval = ret.MemoryFlushInterval;
                // Clamped to at least 1, so a stored 0 or -5 becomes 1.
                if (this.MemoryFlushInterval < 1)
                    this.MemoryFlushInterval = 1;
            // Records this load rather than any stored value.
            this.DateOpened = DateTime.Now;
            } catch {
            }
            finally {

                //if allowed write-access we're saving also if not loading config-file
                if (this.allowDirectWriteAccess) this.save();
            }
        }
        /// <summary>
        /// Writes only with write access and a path from init; without a path it returns without
        /// writing.
        /// </summary>
        public void save() {
	        if(!this.allowDirectWriteAccess)
		         throw new RdtException("Client tried to write config directly.");
	        if(myPath != null) {
                XmlSerializer mySerializer;
                try {
                    mySerializer = new XmlSerializer(typeof(RdtGateConfig));
                } catch(Exception e) { throw new RdtException("mySerializer failed: "+e.ToString()); }

                FileStream myFileStream = null;
                int retryCount = 0;
                try { //Folder existiert ?
                    // The folder created is the fixed GaldevexProxy folder under common
                    // application data, whatever myPath holds.
                    if (!System.IO.Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\GaldevexProxy"))
                        System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\GaldevexProxy");
                } catch(Exception e) { throw new RdtException("Couldn't create Folder for saving config! "+e.ToString()); }
                // Opening is tried up to four times with one-second pauses. Success resets
                // retryCount to 0. Four failures leave it at 4, which leads to the exception
                // below.
                do {
                    try {
                        myFileStream = new FileStream(myPath, FileMode.Create, FileAccess.Write);
                        retryCount = 0;
                    } catch { retryCount++;
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    break;
                } while (retryCount <=3);
                if (retryCount > 0)
                    throw new RdtException(string.Format("Couldn't save config, retried {0} times!", retryCount));

                GZipStream gZipStream =  new GZipStream(myFileStream, CompressionMode.Compress);

                try {
                    mySerializer.Serialize(gZipStream, this);
                } finally {
                    // The gzip stream is closed before the file so its remaining compressed data
                    // is flushed into the file.
                    gZipStream.Close();
                    myFileStream.Close();
                }
            }
        }

        /// <summary>
        /// When the instance is finalized, it records the closing time and persists it if writing
        /// is allowed. A failed save is dropped, as an exception on the finalizer thread would end
        /// the process.
        /// </summary>
        ~RdtGateConfig() {
	        this.DateClosed = DateTime.Now;
            if(this.allowDirectWriteAccess) try { this.save(); } catch {}
        }
        public string GateName = "GaldevexProxy";
        public string RemoteHost;
        public string RemotePort = "25652";
        public string RemoteSecurity;
        public string LocalPort = "25652";
        public GateMemoryManagement MemoryManagement;
        public int MemoryFlushInterval = 60;
        public string LocalSecurity;
        public bool isPrivateProxy = false;
        public bool acceptRemoteIncoming = true;
        public string[] ProductNamespaces = null;
        /// <summary>
        /// The public fields form the serialized content; on load the stored DateCreated replaces
        /// the construction time.
        /// </summary>
        public DateTime DateCreated = DateTime.Now;
        public DateTime DateOpened = DateTime.Now;
        public DateTime DateClosed = DateTime.MinValue;

        private Rijndael RijndaelAlg = Rijndael.Create();
     }
}
