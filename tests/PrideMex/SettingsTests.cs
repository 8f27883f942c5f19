/*
 * Exercises the settings dialog: saving the language, the gate connection, autostart and the
 * proxy, and judging licence keys. Private controls and methods of TeacherConsoleConfigForm are
 * reached by reflection, controls by field name and methods by name, parameter count and first
 * parameter type. WithSettingsDialog opens the dialog as the tray does and fills it in from a
 * timer tick, whereas OpenForm builds the form directly. Saved results are read back through
 * TeacherConsoleOptions.Load, and one test starts a second TeacherConsole to see them take effect.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanreRix;
using Microsoft.Win32;
using PrideMex;
using Xunit;

namespace Tests.PrideMex
{
    [Collection("StartupPath")]
    public class SettingsTests : ConsoleTestBase
    {
        static T Field<T>(TeacherConsoleConfigForm form, string name)
        {
            // An unknown field name makes GetField return null, so GetValue then throws a
            // NullReferenceException.
            return (T)typeof(TeacherConsoleConfigForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static object Call(TeacherConsoleConfigForm form, string method, params object[] args)
        {
            // Overloads are told apart by parameter count and the exact runtime type of the first
            // argument, so a null or derived first argument matches nothing and Single throws; for
            // example (SERIAL_INFO, bool) picks the two-parameter
            // SetFormularControlsDependingEnteredKey.
            return typeof(TeacherConsoleConfigForm).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length && (args.Length == 0 || m.GetParameters()[0].ParameterType == args[0].GetType()))
                .Invoke(form, args);
        }

        /// <summary>Opens the dialog from the tray's Settings item, lets the test fill it in and closes it with OK.</summary>
        void WithSettingsDialog(Action<TeacherConsoleConfigForm> fillIn)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while the dialog
            // opened by the click runs; the timer is stopped before fillIn, so the filling in
            // happens only once.
            Timer poll = new Timer { Interval = 50 };
            poll.Tick += (s, e) => {
                TeacherConsoleConfigForm form = Application.OpenForms.OfType<TeacherConsoleConfigForm>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                poll.Stop();
                fillIn(form);
                Field<Button>(form, "button2").PerformClick();
            };
            poll.Start();
            Click("settingsToolStripMenuItem");
            // The timer is disposed once the click returns, after the dialog has closed.
            poll.Dispose();
        }

        TeacherConsoleConfigForm OpenForm()
        {
            // The form is built over the console's live options object.
            TeacherConsoleConfigForm form = new TeacherConsoleConfigForm(console.MainTCOptions);
            form.Show();
            Pump(50);
            return form;
        }

        [Fact]
        public void OkSavesTheLanguageAndConnectionAndTheNextStartUsesThem()
        {
            WithSettingsDialog(form => {
                RadioButton german = Field<RadioButton>(form, "radioButton3");
                german.Focus();
                german.Checked = true;
                Field<RadioButton>(form, "radioButton2").Checked = true;
                // Choosing radioButton2 enables the gate host box, which is what allows the host
                // and port to be entered.
                Assert.True(Field<TextBox>(form, "gateHostTextBox").Enabled);
                Field<TextBox>(form, "gateHostTextBox").Text = "127.0.0.1";
                Field<TextBox>(form, "gatePortTextBox").Text = "25700";
            });
            TeacherConsoleOptions saved = TeacherConsoleOptions.Load();
            Assert.Equal(new object[] { "de", true, "127.0.0.1", "25700" }, new object[] { saved.Language, saved.UseRemoteGate, saved.GateHost, saved.GatePort });
            // The running console still shows English text, so the saved language is expected to
            // apply from the next start.
            Assert.Equal("Lock internet", Get<CheckBox>("checkBox_LockInternet").Text);

            // A fresh console reads the saved options: its controls, resource strings, row states
            // and settings dialog all come up in German with the saved choices.
            using (TeacherConsole next = new TeacherConsole()) {
                CheckBox lockInternet = (CheckBox)typeof(TeacherConsole).GetField("checkBox_LockInternet", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(next);
                Assert.Equal("Internet sperren", lockInternet.Text);
                Assert.Equal("Die ausgewählten Client-PCs herunterfahren?", next.TCTranslatedRessources.GetString("ShutdownQuestion"));
                next.Show();
                Pump(100);
                ListView rows = (ListView)typeof(TeacherConsole).GetField("listView_Clients", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(next);
                Assert.Equal("Nicht aktiv", rows.Items["PC02"].SubItems[1].Text);
                using (TeacherConsoleConfigForm form = new TeacherConsoleConfigForm(next.MainTCOptions)) {
                    form.Show();
                    Pump(50);
                    Assert.Equal("Einstellungen", form.Text);
                    Assert.True(Field<RadioButton>(form, "radioButton3").Checked);
                    Assert.True(Field<RadioButton>(form, "radioButton2").Checked);
                    Assert.Equal("127.0.0.1", Field<TextBox>(form, "gateHostTextBox").Text);
                }
            }

            // Choosing radioButton1 and confirming turns UseRemoteGate off again.
            WithSettingsDialog(form => Field<RadioButton>(form, "radioButton1").Checked = true);
            Assert.False(TeacherConsoleOptions.Load().UseRemoteGate);
        }

        [Fact]
        public void AutostartRegistersTheConsoleWithTheUsersSession()
        {
            // CreateSubKey opens the user's Run key, creating it if needed; the value is read
            // afresh on each call.
            Func<object> registered = () => Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run").GetValue("RENLETIA TeacherConsole");
            WithSettingsDialog(form => Field<CheckBox>(form, "checkBox2").Checked = true);
            Assert.True(TeacherConsoleOptions.Load().Autostart);
            // Turning autostart on stores the quoted executable path, and turning it off removes
            // the value, so reading it then gives null.
            Assert.Equal("\"" + Application.ExecutablePath + "\"", registered());
            WithSettingsDialog(form => Field<CheckBox>(form, "checkBox2").Checked = false);
            Assert.Null(registered());
        }

        [Fact]
        public void ProxyFieldsEnableAsTheFormSaysAndTheCredentialsStayEncrypted()
        {
            ProxySettings proxy = console.MainTCOptions.Proxy;
            proxy.UseHTTPProxy = true;
            proxy.HTTPProxyNeedPassword = true;
            proxy.HTTPProxyServer = "proxy.school";
            proxy.HTTPProxyPort = "3128";
            // The user name is stored encrypted with the same parameters used to decrypt it below,
            // and the form shows it decrypted.
            proxy.HTTPProxyUsername = RijndaelSimple.Encrypt("teacher", "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256);
            using (TeacherConsoleConfigForm form = OpenForm()) {
                Assert.Equal("teacher", Field<TextBox>(form, "textBox_HTTPProxyUserName").Text);
                Assert.Equal("proxy.school", Field<TextBox>(form, "textBox_HTTPProxyServer").Text);
                Assert.Equal("3128", Field<TextBox>(form, "textBox_HTTPProxyPort").Text);
                Assert.True(Field<TextBox>(form, "textBox_HTTPProxyPWD").Enabled);
                Field<CheckBox>(form, "checkBox_HTTPProxyNeedPWD").Checked = false;
                // The password box follows the need-password check, while the server box stays
                // enabled.
                Assert.False(Field<TextBox>(form, "textBox_HTTPProxyPWD").Enabled);
                Assert.True(Field<TextBox>(form, "textBox_HTTPProxyServer").Enabled);
                Field<RadioButton>(form, "radioButton_NoProxy").Checked = true;
                // No proxy disables both the server box and the need-password check, and choosing
                // the proxy again re-enables them.
                Assert.False(Field<TextBox>(form, "textBox_HTTPProxyServer").Enabled || Field<CheckBox>(form, "checkBox_HTTPProxyNeedPWD").Enabled);
                Field<RadioButton>(form, "radioButton_Proxy").Checked = true;
                Field<CheckBox>(form, "checkBox_HTTPProxyNeedPWD").Checked = true;
                Field<TextBox>(form, "textBox_HTTPProxyServer").Text = "gateway.school";
                Field<TextBox>(form, "textBox_HTTPProxyPWD").Text = "s3cret";
                Field<Button>(form, "button2").PerformClick();
            }
            ProxySettings saved = TeacherConsoleOptions.Load().Proxy;
            Assert.Equal("gateway.school", saved.HTTPProxyServer);
            Assert.True(saved.UseHTTPProxy && saved.HTTPProxyNeedPassword);
            // The saved password is not the plain text; decrypting it with the same parameters
            // gives it back, and the user name round-trips too.
            Assert.NotEqual("s3cret", saved.HTTPProxyPassword);
            Assert.Equal("s3cret", RijndaelSimple.Decrypt(saved.HTTPProxyPassword, "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256));
            Assert.Equal("teacher", RijndaelSimple.Decrypt(saved.HTTPProxyUsername, "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256));
        }

        [Fact]
        public void AnEnteredKeyIsCheckedAndTheStandInRefusesIt()
        {
            WithSettingsDialog(form => {
                Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
                MaskedTextBox serial = Field<MaskedTextBox>(form, "maskedTextBox_Serial");
                // The mask inserts a dash after every five characters, so 20 letters read
                // "ABCDE-FGHIJ-KLMNO-PQRST".
                serial.Text = "ABCDEFGHIJKLMNOPQRST";
                Assert.Equal("ABCDE-FGHIJ-KLMNO-PQRST", serial.Text);
                Assert.False(Field<Label>(form, "label_LicenseType").Visible || Field<PictureBox>(form, "pictureBox_OK").Visible);
            });
            // The key is refused: no licence is stored and the not-licensed warning stays visible.
            Assert.Equal("", console.MainTCOptions.GetLicense());
            Assert.True(Get<Panel>("panel_WarningNotLicensed").Visible);
        }

        static ClassVALVIVOComDLL.SERIAL_INFO Serial(byte productType, byte withMaster, byte version, int year)
        {
            // Month, counts and a 72-byte alignment buffer are fixed, so only product, master
            // flag, version and end year vary between cases.
            return new ClassVALVIVOComDLL.SERIAL_INFO { ProductType = productType, WithMaster = withMaster, VersionNumber = version, EndYear = (ushort)year, EndMonth = 6, ClientCount = 20, MasterOldClientCount = 5, AllignmentBuffer = new byte[72] };
        }

        [Fact]
        public void BehindTheCheckTheFormJudgesSerialInfosAndActivationAnswers()
        {
            // Two years ahead keeps these keys unexpired whatever the current date.
            int future = DateTime.Now.Year + 2;
            using (TeacherConsoleConfigForm form = OpenForm()) {
                Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
                Label type = Field<Label>(form, "label_LicenseType");
                // Passing false judges the key without starting an activation.
                Func<ClassVALVIVOComDLL.SERIAL_INFO, uint> judge = s => (uint)Call(form, "SetFormularControlsDependingEnteredKey", s, false);

                // An end year of 2001 gives SERIALEXPIRED.
                Assert.Equal((uint)VALVIVOAppCode.SERIALEXPIRED, judge(Serial(0, 1, 12, 2001)));
                Assert.Equal("The licence key has run out", type.Text);
                // A key from the other product, a key without the master flag and a version-11 key
                // are all refused as SERIALFROMOTHERPROD, each with its own label text or colour.
                Assert.Equal((uint)VALVIVOAppCode.SERIALFROMOTHERPROD, judge(Serial((byte)VALVIVOAppCode.WINSCHOOL, 1, 12, future)));
                Assert.Equal("WinSCHOOL licence key", type.Text);
                Assert.Equal((uint)VALVIVOAppCode.SERIALFROMOTHERPROD, judge(Serial(0, 0, 12, future)));
                Assert.Equal("RENLETIA 23 - 20 users", type.Text);
                Assert.Equal((uint)VALVIVOAppCode.SERIALFROMOTHERPROD, judge(Serial(0, 1, 11, future)));
                Assert.Equal(Color.OrangeRed, type.ForeColor);
                // Only product 0, master flag 1, version 12 and a future year pass, and the 25
                // users shown match ClientCount 20 plus MasterOldClientCount 5.
                Assert.Equal((uint)VALVIVOAppCode.HDGNOERROR, judge(Serial(0, 1, 12, future)));
                Assert.Equal("RENLETIA 23 with RENLETIA master - 25 users", type.Text);
                Assert.Equal(Color.ForestGreen, type.ForeColor);
                Assert.True(Field<PictureBox>(form, "pictureBox_OK").Visible);
                Assert.False(Field<PictureBox>(form, "pictureBox_Error").Visible);

                // a key that needs online activation: the stand-in makes no activation request
                Field<MaskedTextBox>(form, "maskedTextBox_Serial").Text = "ABCDEFGHIJKLMNOPQRST";
                // Passing true starts an activation, which first shows the loading icon and later
                // replaces it with a failure message.
                Call(form, "SetFormularControlsDependingEnteredKey", Serial(0, 1, 12, future), true);
                Assert.True(Field<PictureBox>(form, "pictureBox_Loading").Visible);
                Pump(1300);
                Label result = Field<Label>(form, "label_ActivationResult");
                Assert.True(result.Visible);
                Assert.Equal("Software activation failed: no activation request could be made for this key", result.Text);
                Assert.False(Field<PictureBox>(form, "pictureBox_Loading").Visible);
            }
            // A failed activation stores no licence.
            Assert.Equal("", console.MainTCOptions.GetLicense());
        }
    }
}
