/*
 * Base class for the user-interface tests. The constructor writes the client list to
 * test-clients.txt, points VALVIVO_CLIENTS at it, deletes the console options file and clears the
 * shared client and lock lists. It then shows a new TeacherConsole and pumps messages for 300 ms.
 * Helpers reach the console's private fields and handlers by reflection, click controls, select
 * rows, and read the lock state reported for a client. Dispose closes the console through its
 * menu.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LanreRix;
using PrideMex;

namespace Tests.PrideMex
{
    /// <summary>
    /// Builds the real TeacherConsole on the stand-in client library with three clients (PC03 offline)
    /// and clicks its controls.
    /// </summary>
    public abstract class ConsoleTestBase : IDisposable
    {
        /// <summary>
        /// One client per line in space-separated fields; PC01's line has nine fields and the other
        /// two have eight.
        /// </summary>
        public const string SampleClients =
            "PC01 192.168.10.11 00:1A:2B:3C:4D:01 1 - 12001000 1001 anna 1\n" +
            "PC02 192.168.10.12 00:1A:2B:3C:4D:02 1 ABCDE 12003007 1002 ben\n" +
            "PC03 192.168.10.13 00:1A:2B:3C:4D:03 0 - 11005000 1003 -\n";

        protected readonly TeacherConsole console;

        protected ConsoleTestBase() : this(SampleClients) { }

        protected ConsoleTestBase(string clients)
        {
            string file = Path.Combine(Application.StartupPath, "test-clients.txt");
            File.WriteAllText(file, clients);
            // The variable is set before the console is created, so it is in place when the
            // console starts.
            Environment.SetEnvironmentVariable("VALVIVO_CLIENTS", file);
            // Deleting the options file keeps an earlier test's settings from being loaded.
            File.Delete(TeacherConsoleOptions.OptionsFile);
            Clients.GetInstance().Clientlist.Clear();
            TeacherConsoleLocks.GetInstance().ClientLocks.Clear();
            console = new TeacherConsole();
            console.Show();
            Pump(300);
        }

        public virtual void Dispose()
        {
            // A test may already have closed the console, so the menu close runs only while it is
            // still undisposed.
            if (!console.IsDisposed) {
                Click("closeToolStripMenuItem");
                console.Dispose();
            }
            Pump(50);
        }

        protected T Get<T>(string field)
        {
            return (T)typeof(TeacherConsole).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(console);
        }

        protected void Invoke(string handler, params object[] args)
        {
            typeof(TeacherConsole).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(console, args);
        }

        /// <summary>Clicks a control or menu item of the console by its field name.</summary>
        protected void Click(string field)
        {
            object target = typeof(TeacherConsole).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(console);
            // Tool-strip items have PerformClick. For other controls the protected OnClick is
            // called through reflection with EventArgs.Empty.
            if (target is ToolStripItem)
                ((ToolStripItem)target).PerformClick();
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { EventArgs.Empty });
            Pump(20);
        }

        protected static void Pump(int milliseconds)
        {
            // Runs DoEvents at least once, sleeping 5 ms between rounds until the time is up, so
            // queued messages and timers get processed.
            Stopwatch watch = Stopwatch.StartNew();
            do {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (watch.ElapsedMilliseconds < milliseconds);
        }

        protected ListView List { get { return Get<ListView>("listView_Clients"); } }

        protected VALVIVOClientListViewItem Row(string name)
        {
            // The string indexer finds the row whose Name matches.
            return (VALVIVOClientListViewItem)List.Items[name];
        }

        protected void Select(params string[] names)
        {
            // Selects exactly the named rows and deselects all the others.
            foreach (ListViewItem row in List.Items)
                row.Selected = names.Contains(row.Name);
            Pump(20);
        }

        protected bool Checked(string checkBox)
        {
            return Get<CheckBox>(checkBox).Checked;
        }

        /// <summary>What the stand-in reports for a client: internet, USB, screen, audio, printers (0 or 1 each).</summary>
        protected static string Locks(ulong reference)
        {
            // def only receives the default values, which are discarded; each reported state
            // becomes one digit, so "10000" means only internet is blocked.
            int internet = 0, screen = 0, audio = 0, printers = 0, def = 0;
            ClassVALVIVOComDLL.USB_MODE usb = 0, usbDefault = 0;
            ClassVALVIVOComDLL.VALVIVO9GetInternetBlock(reference, ref internet, ref def);
            ClassVALVIVOComDLL.VALVIVO9GetUSBMode(reference, ref usb, ref usbDefault);
            ClassVALVIVOComDLL.VALVIVO9GetDarkenScreen(reference, ref screen, ref def);
            ClassVALVIVOComDLL.VALVIVO9GetMute(reference, ref audio, ref def);
            ClassVALVIVOComDLL.VALVIVO9GetPrintersBlock(reference, ref printers, ref def);
            // Any non-zero USB mode is written as 1.
            return new StringBuilder().Append(internet).Append(usb == 0 ? 0 : 1).Append(screen).Append(audio).Append(printers).ToString();
        }
    }
}
