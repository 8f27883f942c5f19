/*
 * Tests how RdtGateConfig is stored as gzip-compressed XML in a gateconfig folder next to the test
 * binaries. NewPath deletes the file and its .bak sibling so that every test starts without
 * either. WriteGzip and ReadGzip plant or inspect the raw file content. The tests cover a round
 * trip through init and save, and a partial file whose absent elements keep their defaults. They
 * also cover a file that fails to parse, which is moved to .bak before the defaults are written.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using RdtGate;
using Xunit;

namespace Tests.RdtGate
{
    public class GateConfigTests
    {
        static string NewPath(string name)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gateconfig");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.Delete(path);
            // The .bak is deleted too, because the bad-file test reads it and a copy left from an
            // earlier run could make that check pass on old content.
            File.Delete(Path.ChangeExtension(path, ".bak"));
            return path;
        }

        static void WriteGzip(string path, string text)
        {
            // GetByteCount gives the length because UTF-8 can produce more bytes than there are
            // characters.
            using (GZipStream zip = new GZipStream(File.Create(path), CompressionMode.Compress))
                zip.Write(Encoding.UTF8.GetBytes(text), 0, Encoding.UTF8.GetByteCount(text));
        }

        static string ReadGzip(string path)
        {
            using (StreamReader reader = new StreamReader(new GZipStream(File.OpenRead(path), CompressionMode.Decompress)))
                return reader.ReadToEnd();
        }

        [Fact]
        public void WriteAccessSavesGzipXmlThatLoadsBack()
        {
            string path = NewPath("saved.bin");
            RdtGateConfig config = new RdtGateConfig(true);
            // The file was deleted beforehand, so init writes the defaults at once, and the next
            // line reads them back.
            config.init(path);
            Assert.Contains("<GateName>GaldevexProxy</GateName>", ReadGzip(path));
            config.GateName = "Room 12";
            config.RemoteHost = "gate.school.lan";
            config.MemoryManagement = GateMemoryManagement.FlushToDisk;
            // save writes to the path given to init, and a second config then loads the new values
            // from it.
            config.save();

            RdtGateConfig loaded = new RdtGateConfig(true);
            loaded.init(path);
            Assert.Equal("Room 12", loaded.GateName);
            Assert.Equal("gate.school.lan", loaded.RemoteHost);
            Assert.Equal(GateMemoryManagement.FlushToDisk, loaded.MemoryManagement);

            // A config that was never given a path through init cannot be saved.
            Assert.Throws<RdtException>(() => new RdtGateConfig().save());

            // a save that fails when the finalizer runs must not throw on the finalizer thread
            typeof(RdtGateConfig).GetField("myPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(loaded, Path.GetDirectoryName(path));
            typeof(RdtGateConfig).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(loaded, null);
            // The finalizer has already been run by hand, so the garbage collector must not run it
            // again.
            GC.SuppressFinalize(loaded);
        }

        [Fact]
        public void MissingValuesKeepDefaultsAndTheFlushIntervalIsFlooredAtOne()
        {
            string path = NewPath("partial.bin");
            // MemoryFlushInterval is negative to test the floor, and RemoteHost and RemotePort are
            // left out.
            WriteGzip(path, "<?xml version=\"1.0\"?><RdtGateConfig><GateName>Library</GateName><MemoryFlushInterval>-5</MemoryFlushInterval></RdtGateConfig>");
            RdtGateConfig config = new RdtGateConfig(true);
            config.init(path);
            Assert.Equal("Library", config.GateName);
            // Absent elements keep the constructor's defaults: the port string and a null host.
            Assert.Equal("25652", config.RemotePort);
            Assert.Null(config.RemoteHost);
            // The value -5 is raised to 1, the lowest interval kept.
            Assert.Equal(1, config.MemoryFlushInterval);
        }

        [Fact]
        public void ABadFileIsMovedToBakAndTheDefaultsAreKeptAndWritten()
        {
            string path = NewPath("bad.bin");
            WriteGzip(path, "this is no config");
            RdtGateConfig config = new RdtGateConfig(true);
            config.init(path);
            // The unparsable file is kept unchanged and still compressed under the .bak name.
            Assert.Equal("this is no config", ReadGzip(Path.ChangeExtension(path, ".bak")));
            Assert.Equal("GaldevexProxy", config.GateName);
            Assert.Contains("<GateName>GaldevexProxy</GateName>", ReadGzip(path));
        }
    }
}
