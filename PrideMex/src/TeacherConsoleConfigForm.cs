/*
 * A WinForms dialog edits one TeacherConsoleOptions object on three tabs: autostart and language,
 * license key with HTTP proxy, and remote gate host and port. When a full 20-character key is
 * entered, it is checked locally through GALDEVEX9CheckNewSerial. Keys that need online
 * confirmation start a one-second timer. Its tick builds an activation request, sends it through
 * the configured proxy and checks the returned bytes locally; on success the key is stored with
 * that answer. Load copies the options into the controls, and the OK button writes them back,
 * encrypting the proxy credentials, and calls Save.
 */
using System;
using RdtSharedFunctionality;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using PrideMex.Properties;
using LanreRix;
using System.Runtime.InteropServices;
using static LanreRix.ClassVALVIVOComDLL;

namespace PrideMex
{
    public class TeacherConsoleConfigForm : Form
    {
#region private variables
        /// <summary>
        /// Holds the full stored key while the box shows only its first five characters followed by
        /// circles. It stays null until Load finds a stored license, and is set to "" once the user
        /// edits the masked text.
        /// </summary>
        private string maskedTextBox1Lizenz = null;
        #endregion

        #region readonly variables
        /// <summary>
		/// Darin werden alle Einstellungen gehalten.
		/// </summary>
		private readonly TeacherConsoleOptions MainTCOptions;
        #endregion

        #region instanced visual objects
#pragma warning disable IDE1006 // Benennungsstile
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox maskedTextBox_Serial;
        private System.Windows.Forms.RadioButton radioButton1;
        internal System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.GroupBox groupBox3;
		internal System.Windows.Forms.TextBox gateHostTextBox;
		internal System.Windows.Forms.TextBox gatePortTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.PictureBox pictureBox_Loading;
        private System.Windows.Forms.Label label_ActivationResult;
        private System.Windows.Forms.Label label_LicenseType;
        private System.Windows.Forms.PictureBox pictureBox_OK;
        private System.Windows.Forms.PictureBox pictureBox_Error;
        private System.Windows.Forms.Timer timer_Onlineaktivierung;
        private System.Windows.Forms.GroupBox groupBox_Proxy;
        private System.Windows.Forms.Label label_HTTPProxyPWD;
        private System.Windows.Forms.Label label_HTTPProxyUsername;
        private System.Windows.Forms.Label label_HTTPProxyPort;
        internal System.Windows.Forms.TextBox textBox_HTTPProxyPWD;
        internal System.Windows.Forms.TextBox textBox_HTTPProxyUserName;
        private System.Windows.Forms.TextBox textBox_HTTPProxyPort;
        private System.Windows.Forms.TextBox textBox_HTTPProxyServer;
        private System.Windows.Forms.CheckBox checkBox_HTTPProxyNeedPWD;
        private System.Windows.Forms.Label label_HTTPProxy;
        /// <summary>
        /// Its DataSource is the options type at design time and becomes MainTCOptions in Load;
        /// checkBox2 and three proxy controls bind through it.
        /// </summary>
        private System.Windows.Forms.BindingSource teacherConsoleOptionsBindingSource;
        private RadioButton radioButton_Proxy;
        private RadioButton radioButton_NoProxy;
#pragma warning restore IDE1006 // Benennungsstile

        /// <summary>
        /// Owns the binding source and the timer created in InitializeComponent, so disposing it in
        /// Dispose releases both.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
        #region constructor/destructor
		/// <param name="inTCOptions">Mit diesen Optionen wird gearbeitet (das originale TeacherConsoleOptions-Objekt hier ersetzen; gegebenenfalls neue Instanz erstellen)</param>
		public TeacherConsoleConfigForm( TeacherConsoleOptions inTCOptions )
        {
            // Assigned before InitializeComponent, but the binding source is pointed at it only in
            // Load, so no control shows option values until the form loads.
            MainTCOptions = inTCOptions;

            InitializeComponent();
        }

        /// <summary>
        /// Releases the components container only on an explicit dispose, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Runs on every edit of the serial box and starts by hiding all result indicators, so a
        /// stale OK or error icon never stays next to changed text. It handles the sender only when
        /// its type is exactly MaskedTextBox.
        /// </summary>
        private void maskedTextBox1_TextChanged(object sender, EventArgs e)
        {
            pictureBox_Loading.Visible = false;
            pictureBox_Error.Visible = false;
            pictureBox_OK.Visible = false;
            label_ActivationResult.Visible = false;
            label_LicenseType.Visible = false;

            MaskedTextBox senaMTB = null;
            if (sender != null && sender.GetType() == typeof(MaskedTextBox))
            {
                senaMTB = (MaskedTextBox) sender;
                // 23 characters means four groups of five plus three dashes. The text is accepted
                // if it holds no circle, or if it is the untouched masked form of the stored key,
                // where the first five characters match and the remaining 18 are
                // "-●●●●●-●●●●●-●●●●●".
                if (senaMTB.Text.Length == 23
                    && (
                        !senaMTB.Text.Contains("●")
                        || (
                            maskedTextBox1Lizenz != null
                            && maskedTextBox1Lizenz.Length == 20
                            && senaMTB.Text.Substring(0, 5) == maskedTextBox1Lizenz.Substring(0, 5)
                            && senaMTB.Text.Substring(5) == "-●●●●●-●●●●●-●●●●●"
                        )
                       )
                   )
                {
                    string _tmpsnow = null;
                    // A typed key is used with its dashes removed; the masked form is replaced by
                    // the stored full key so the hidden part is checked too.
                    if (!senaMTB.Text.Contains("●"))
                        _tmpsnow = senaMTB.Text.Replace("-", "");
                    else if (senaMTB == maskedTextBox_Serial)
                        _tmpsnow = maskedTextBox1Lizenz.Replace("-", "");

                    if (_tmpsnow != null && _tmpsnow.Length == 20)
                    {
                        SERIAL_INFO _tmp_sistr = new SERIAL_INFO();
                        uint _tmp_checkresult = 0;
                        // Only a key the local check accepts reaches the indicator logic, with
                        // online validation allowed. A rejected key returns here with every
                        // indicator still hidden.
                        if (GALDEVEX9CheckNewSerial(_tmpsnow.ToCharArray(), ref _tmp_sistr, ref _tmp_checkresult, 1))
                        {
                            SetFormularControlsDependingEnteredKey(_tmp_sistr, true);
                            return;
                        }
                    }
                    return;
                }
                else if (senaMTB.Text.Contains("●"))
                {
                    // Editing the masked key drops the stored key entirely, so the user must type
                    // the whole key. Assigning Text raises this handler again; the new text has no
                    // circle, so that nested call ends in the reset steps below.
                    maskedTextBox1Lizenz = "";
                    senaMTB.Text = senaMTB.Text.Replace("●", " ").TrimEnd(new char[] { ' ', '_', '-' });
                }

                pictureBox_Error.Visible = false;
                pictureBox_OK.Visible = false;
                label_LicenseType.Visible = false;
                pictureBox_Loading.Visible = false;
                // Stopping the timer cancels an online activation queued for the text that was
                // just changed.
                timer_Onlineaktivierung.Stop();
            }
        }

        /// <summary>
        /// Sets the indicators from a result code: the error icon for any nonzero code, the OK icon
        /// only for zero. The license-type label stays visible only for the four codes that
        /// SetFormularControlsDependingEnteredKey(SERIAL_INFO, bool) fills it for.
        /// </summary>
        private void SetFormularControlsDependingEnteredKey(uint inSerialCheckResult)
        {
            pictureBox_Error.Visible = inSerialCheckResult != 0;
            pictureBox_OK.Visible = inSerialCheckResult == 0;
            pictureBox_Loading.Visible = false;
            label_LicenseType.Visible =
                inSerialCheckResult == (uint)VALVIVOAppCode.HDGNOERROR ||
                inSerialCheckResult == (uint)VALVIVOAppCode.SERIALFROMOTHERPROD ||
                inSerialCheckResult == (uint)VALVIVOAppCode.HDGNOERROR_ACCEPTDELAYED ||
                inSerialCheckResult == (uint)VALVIVOAppCode.SERIALEXPIRED;
        }

        /// <summary>
        /// Shared by radioButton1 and radioButton2: it keeps the pair exclusive and enables the
        /// gate host and port controls in groupBox3 only while radioButton2 is checked.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.Equals(radioButton1) && radioButton1.Checked)
                radioButton2.Checked = false;
            if (sender.Equals(radioButton2) && radioButton2.Checked)
                radioButton1.Checked = false;
            foreach (Control item in groupBox3.Controls)
            {
                if (!item.Equals(radioButton2))
                    item.Enabled = radioButton2.Checked;
            }
        }

        /// <summary>
        /// Shared by radioButton4 (English) and radioButton3 (German). The Focused test means only
        /// a button the user is operating writes Language, so the Checked assignments made in Load
        /// without focus leave the option unchanged.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.Equals(radioButton4) && radioButton4.Focused &&
                ((TeacherConsoleOptions)teacherConsoleOptionsBindingSource.DataSource).Language != "en")
                ((TeacherConsoleOptions)teacherConsoleOptionsBindingSource.DataSource).Language = "en";
            if (sender.Equals(radioButton3) && radioButton3.Focused &&
                ((TeacherConsoleOptions)teacherConsoleOptionsBindingSource.DataSource).Language != "de")
                ((TeacherConsoleOptions)teacherConsoleOptionsBindingSource.DataSource).Language = "de";
        }

        private void timer_Onlineaktivierung_Tick(object sender, EventArgs e)
        {
            // Stopped first so each start of the timer yields exactly one activation attempt, one
            // second after the key was accepted.
            timer_Onlineaktivierung.Stop();
            string _tmpsnow;
            if (!maskedTextBox_Serial.Text.Contains("●"))
                _tmpsnow = maskedTextBox_Serial.Text.Replace("-", "");
            else
                _tmpsnow = maskedTextBox1Lizenz.Replace("-", "");

            // If the user cleared the masked key, maskedTextBox1Lizenz is "" here, and the length
            // test skips activation.
            if (_tmpsnow.Length == 20)
                ValidateLicenseAndSoftwareActivation(_tmpsnow);
        }

        /// <summary>
        /// Classifies a decoded serial, writes the license-type label and returns a result code.
        /// The tests run in order: expired, foreign product type, then for product type 0, no
        /// master, master with VersionNumber below 12, and otherwise success. Only the expired case
        /// and the product-type-0 cases request online validation.
        /// </summary>
        private uint SetFormularControlsDependingEnteredKey(SERIAL_INFO inSerStrk, bool inShouldValidateOnline)
		{
			bool needvonline = false;
			uint _retval;
			if (SerialIsExpired(inSerStrk))
            {
                _retval = (uint)VALVIVOAppCode.SERIALEXPIRED;
                label_LicenseType.ForeColor = Color.OrangeRed;
                // An expired serial wins over every other test, so an expired key from another
                // product still reports expiry.
                label_LicenseType.Text = TeacherConsole.instance.TCTranslatedRessources.GetString("ErrorLicenseKeyRunOut");
                needvonline = true;
            }
			else if (inSerStrk.ProductType != 0)
			{
                _retval = (uint)VALVIVOAppCode.SERIALFROMOTHERPROD;
                label_LicenseType.ForeColor = Color.OrangeRed;
                switch (inSerStrk.ProductType)
				{
					case (int)VALVIVOAppCode.WINSCHOOL:
						label_LicenseType.Text = "WinSCHOOL";
						break;
					case (int)VALVIVOAppCode.RENLETIAKLAUSUR:
						label_LicenseType.Text = "KlausurManager";
						break;
					default:
						label_LicenseType.Text = "[unknown]";
						break;
				}
				label_LicenseType.Text += " " + TeacherConsole.instance.TCTranslatedRessources.GetString("LicenseKey");
			}
			else//ProdType ist 0
            {
                needvonline = true;

                // Without a master the count shown is ClientCount alone; the two master branches
                // add MasterOldClientCount.
                if ( !Convert.ToBoolean(inSerStrk.WithMaster) ) // kein master - kann klient sein
				{
                    _retval = (uint)VALVIVOAppCode.SERIALFROMOTHERPROD;
                    label_LicenseType.ForeColor = Color.OrangeRed;
                    // The version byte is VersionNumber + 11; for example, VersionNumber 12 gives
                    // 23 for RENLETIAReleases.asString. A sum outside 0 to 255 makes
                    // Convert.ToByte throw. Each & is doubled so the Label prints it instead of
                    // treating it as a mnemonic marker.
                    label_LicenseType.Text = RENLETIAReleases.asString( Convert.ToByte( inSerStrk.VersionNumber + 20 - 9 ) ).Replace("&", "&&") + " - " + inSerStrk.ClientCount.ToString() + " " + TeacherConsole.instance.TCTranslatedRessources.GetString("User");
                }
                else if (inSerStrk.VersionNumber < 12)
                {
                    _retval = (uint)VALVIVOAppCode.SERIALFROMOTHERPROD;
                    label_LicenseType.ForeColor = Color.OrangeRed;
                    label_LicenseType.Text = RENLETIAReleases.asString(Convert.ToByte(inSerStrk.VersionNumber + 20 - 9)).Replace("&", "&&") + " " + TeacherConsole.instance.TCTranslatedRessources.GetString("LicenseWithRENLETIAmaster") + " - " + (inSerStrk.ClientCount + inSerStrk.MasterOldClientCount).ToString() + " " + TeacherConsole.instance.TCTranslatedRessources.GetString("User");
                }
                else
                {
                    _retval = (uint)VALVIVOAppCode.HDGNOERROR;
                    label_LicenseType.ForeColor = Color.ForestGreen;
                    label_LicenseType.Text = RENLETIAReleases.asString(Convert.ToByte(inSerStrk.VersionNumber + 20 - 9)).Replace("&", "&&") + " " + TeacherConsole.instance.TCTranslatedRessources.GetString("LicenseWithRENLETIAmaster") + " - " + (inSerStrk.ClientCount + inSerStrk.MasterOldClientCount).ToString() + " " + TeacherConsole.instance.TCTranslatedRessources.GetString("User");
                }
            }

            // When validating online, the code computed here is parked in the timer's Tag. The
            // failure paths of ValidateLicenseAndSoftwareActivation restore the icons from it;
            // until then only the loading picture shows.
            if (needvonline && inShouldValidateOnline)
            {
                pictureBox_Loading.Visible = true;
                timer_Onlineaktivierung.Tag = _retval;
                timer_Onlineaktivierung.Start();
            }
            else
                SetFormularControlsDependingEnteredKey(_retval);

            return _retval;
        }

        /// <summary>
        /// Performs online activation for a 20-character key. The key is written into a fixed
        /// 20-byte request, turned into an activation structure locally, and sent to the server
        /// with MainTCOptions.Proxy. The answer is checked locally and decoded into a serial. Each
        /// of the three failure points restores the offline icons from the timer Tag and shows its
        /// own message.
        /// </summary>
        private void ValidateLicenseAndSoftwareActivation( string inLicense )
        {
            byte[] _tmp_reqstrg;
            AllShared.InsertStringWithFixedLength(out _tmp_reqstrg, inLicense, 20);
            _DALSANO_PRODUCTACTIVATION_ANSWER _tmp_preanswstrg = new _DALSANO_PRODUCTACTIVATION_ANSWER();
            if (Convert.ToBoolean(VALVIVO9LocalGenerateActivationRequest(_tmp_reqstrg, ref _tmp_preanswstrg)))
            {
                byte[] _tmp_retvb;
                string _tmp_serrmsg;
                if (SharedFunctions.SendActivationStrkToOnlineServer(_tmp_preanswstrg, out _tmp_retvb, out _tmp_serrmsg, MainTCOptions.Proxy) == (uint)VALVIVOAppCode.HDGNOERROR)
                {
                    // The answer buffer is pinned so its address stays fixed while the native
                    // check reads it.
                    GCHandle _tmp_pinned = GCHandle.Alloc(_tmp_retvb, GCHandleType.Pinned);
                    IntPtr _tmp_pinned_adr = _tmp_pinned.AddrOfPinnedObject();
                    SERIAL_INFO _tmp_localserial = new SERIAL_INFO();
                    if (VALVIVO9LocalCheckActivationAnswer(_tmp_pinned_adr, _tmp_retvb.Length, _tmp_reqstrg, ref _tmp_localserial) > 0)
                    {
                        label_ActivationResult.Text = TeacherConsole.instance.TCTranslatedRessources.GetString("SoftwareActivationCompleted");
                        label_ActivationResult.ForeColor = Color.ForestGreen;
                        label_ActivationResult.Visible = true;
                        // Passing false re-evaluates the activated serial without starting the
                        // timer again, which would otherwise repeat activation for the same key.
                        if (SetFormularControlsDependingEnteredKey(_tmp_localserial, false) == (uint)VALVIVOAppCode.HDGNOERROR)
                        {
                            string _tmpsnow;
                            if (!maskedTextBox_Serial.Text.Contains("●"))
                                _tmpsnow = maskedTextBox_Serial.Text.Replace("-", "");
                            else
                                _tmpsnow = maskedTextBox1Lizenz.Replace("-", "");

                            if (_tmpsnow.Length == 20)
                            {
                                // Only a fully valid result stores the key, and it is stored
                                // together with the raw server answer.
                                MainTCOptions.AddLicense(_tmpsnow, _tmp_retvb);
                            }
                        }
                    }
                    else
                    {
                        SetFormularControlsDependingEnteredKey((uint)timer_Onlineaktivierung.Tag);
                        label_ActivationResult.Text = TeacherConsole.instance.TCTranslatedRessources.GetString("SoftwareActivationFailed_InvalidData");
                        label_ActivationResult.ForeColor = Color.OrangeRed;
                        label_ActivationResult.Visible = true;
                    }
                }
                else
                {
                    SetFormularControlsDependingEnteredKey((uint)timer_Onlineaktivierung.Tag);
                    label_ActivationResult.Text = TeacherConsole.instance.TCTranslatedRessources.GetString("SoftwareActivationFailed_ConnectionRefused");
                    label_ActivationResult.ForeColor = Color.OrangeRed;
                    label_ActivationResult.Visible = true;
                    // Only the connection failure also shows the server's error text in a message
                    // box titled with the form caption.
                    MessageBox.Show(_tmp_serrmsg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                SetFormularControlsDependingEnteredKey((uint)timer_Onlineaktivierung.Tag);
                label_ActivationResult.Text = TeacherConsole.instance.TCTranslatedRessources.GetString("SoftwareActivationFailed_LocalInvalidData");
                label_ActivationResult.ForeColor = Color.OrangeRed;
                label_ActivationResult.Visible = true;
            }
        }

        /// <summary>
        /// This button has DialogResult OK and is the AcceptButton, so clicking it or pressing
        /// Enter closes the dialog after these writes. Empty credentials are saved as "" and
        /// non-empty ones encrypted; UseHTTPProxy is not written here because
        /// radioButton_Proxy_CheckedChanged already stores it as it changes.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // written back here as well as bound: Mono's bindings do not follow the nested Proxy members
            MainTCOptions.Autostart = checkBox2.Checked;
            MainTCOptions.Proxy.HTTPProxyServer = textBox_HTTPProxyServer.Text;
            MainTCOptions.Proxy.HTTPProxyPort = textBox_HTTPProxyPort.Text;
            MainTCOptions.Proxy.HTTPProxyNeedPassword = checkBox_HTTPProxyNeedPWD.Checked;
            MainTCOptions.Proxy.HTTPProxyUsername = String.IsNullOrEmpty(textBox_HTTPProxyUserName.Text) ? "" : RijndaelSimple.Encrypt(textBox_HTTPProxyUserName.Text, "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256);
            MainTCOptions.Proxy.HTTPProxyPassword = String.IsNullOrEmpty(textBox_HTTPProxyPWD.Text) ? "" : RijndaelSimple.Encrypt(textBox_HTTPProxyPWD.Text, "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256);
            MainTCOptions.UseRemoteGate = radioButton2.Checked;
            MainTCOptions.GateHost = gateHostTextBox.Text;
            MainTCOptions.GatePort = gatePortTextBox.Text;
            MainTCOptions.Save();
        }

        /// <summary>
        /// The credential fields are usable only when a password is required and the proxy option
        /// is selected; radioButton_Proxy_CheckedChanged repeats the same rule.
        /// </summary>
        private void checkBox_HTTPProxyNeedPWD_CheckedChanged(object sender, EventArgs e)
        {
            textBox_HTTPProxyUserName.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            textBox_HTTPProxyPWD.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            label_HTTPProxyUsername.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            label_HTTPProxyPWD.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
        }

        private void TeacherConsoleConfigForm_Load(object sender, EventArgs e)
        {
            // Replacing the design-time type with the live instance and calling
            // ResetBindings(false) refreshes the bound values without rebuilding bindings, since
            // the schema is unchanged.
            teacherConsoleOptionsBindingSource.DataSource = MainTCOptions;
            teacherConsoleOptionsBindingSource.ResetBindings( false );
            teacherConsoleOptionsBindingSource.ResumeBinding();
            // Exactly one language button is checked only for "en" or "de"; any other value leaves
            // both unchecked.
            radioButton4.Checked = MainTCOptions.Language == "en";
            radioButton3.Checked = MainTCOptions.Language == "de";
            if (!String.IsNullOrWhiteSpace(MainTCOptions.GetLicense()))
            {
                maskedTextBox1Lizenz = MainTCOptions.GetLicense();
                // Setting Text raises maskedTextBox1_TextChanged, so a stored key is checked
                // again, and may be activated online, each time the form opens.
                maskedTextBox_Serial.Text = maskedTextBox1Lizenz.Substring(0, 5) + "-●●●●●-●●●●●-●●●●●";
            }

            // Decryption failures are swallowed, leaving the field empty rather than stopping the
            // form from loading.
            if (!String.IsNullOrWhiteSpace(MainTCOptions.Proxy.HTTPProxyUsername))
                try
                {
                    textBox_HTTPProxyUserName.Text = RijndaelSimple.Decrypt(MainTCOptions.Proxy.HTTPProxyUsername, "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256);
                }
                catch
                { }
            if (!String.IsNullOrWhiteSpace(MainTCOptions.Proxy.HTTPProxyPassword))
                try
                {
                    textBox_HTTPProxyPWD.Text = RijndaelSimple.Decrypt(MainTCOptions.Proxy.HTTPProxyPassword, "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256);
                }
                catch
                { }

            textBox_HTTPProxyServer.Text = MainTCOptions.Proxy.HTTPProxyServer;
            textBox_HTTPProxyPort.Text = MainTCOptions.Proxy.HTTPProxyPort;
            checkBox_HTTPProxyNeedPWD.Checked = MainTCOptions.Proxy.HTTPProxyNeedPassword;
            radioButton_NoProxy.Checked = !MainTCOptions.Proxy.UseHTTPProxy;
            // This assignment raises radioButton_Proxy_CheckedChanged whenever it changes the
            // value, which applies the enabled state to the proxy fields.
            radioButton_Proxy.Checked = MainTCOptions.Proxy.UseHTTPProxy;

            gateHostTextBox.Text = MainTCOptions.GateHost;
            gatePortTextBox.Text = MainTCOptions.GatePort;
            // Raises radioButton2_CheckedChanged when the value changes, enabling or disabling the
            // gate fields to match.
            radioButton2.Checked = MainTCOptions.UseRemoteGate;
        }

        /// <summary>
        /// Wired only to radioButton_Proxy; checking radioButton_NoProxy unchecks this button and
        /// so reaches here too. It writes UseHTTPProxy into the options at once, before
        /// button2_Click, and enables the server, port and password checkbox only while a proxy is
        /// used.
        /// </summary>
        private void radioButton_Proxy_CheckedChanged(object sender, EventArgs e)
        {
            MainTCOptions.Proxy.UseHTTPProxy = radioButton_Proxy.Checked;
            label_HTTPProxy.Enabled = radioButton_Proxy.Checked;
            textBox_HTTPProxyServer.Enabled = radioButton_Proxy.Checked;
            label_HTTPProxyPort.Enabled = radioButton_Proxy.Checked;
            textBox_HTTPProxyPort.Enabled = radioButton_Proxy.Checked;

            checkBox_HTTPProxyNeedPWD.Enabled = radioButton_Proxy.Checked;
            textBox_HTTPProxyUserName.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            textBox_HTTPProxyPWD.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            label_HTTPProxyUsername.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            label_HTTPProxyPWD.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
        }

        #region Designer generated code


        /// <summary>
        /// Builds the three tab pages and applies localized texts and layout from the form's
        /// resources. It binds Autostart and three proxy fields to the binding source, wires the
        /// event handlers and sets the activation timer to 1000 ms. Layout is suspended during
        /// construction and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeacherConsoleConfigForm));
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.teacherConsoleOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox_Proxy = new System.Windows.Forms.GroupBox();
            this.radioButton_Proxy = new System.Windows.Forms.RadioButton();
            this.radioButton_NoProxy = new System.Windows.Forms.RadioButton();
            this.label_HTTPProxyPWD = new System.Windows.Forms.Label();
            this.label_HTTPProxyUsername = new System.Windows.Forms.Label();
            this.label_HTTPProxyPort = new System.Windows.Forms.Label();
            this.textBox_HTTPProxyPWD = new System.Windows.Forms.TextBox();
            this.textBox_HTTPProxyUserName = new System.Windows.Forms.TextBox();
            this.textBox_HTTPProxyPort = new System.Windows.Forms.TextBox();
            this.textBox_HTTPProxyServer = new System.Windows.Forms.TextBox();
            this.checkBox_HTTPProxyNeedPWD = new System.Windows.Forms.CheckBox();
            this.label_HTTPProxy = new System.Windows.Forms.Label();
            this.pictureBox_Error = new System.Windows.Forms.PictureBox();
            this.pictureBox_OK = new System.Windows.Forms.PictureBox();
            this.pictureBox_Loading = new System.Windows.Forms.PictureBox();
            this.label_ActivationResult = new System.Windows.Forms.Label();
            this.label_LicenseType = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.maskedTextBox_Serial = new System.Windows.Forms.MaskedTextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gateHostTextBox = new System.Windows.Forms.TextBox();
            this.gatePortTextBox = new System.Windows.Forms.TextBox();
            this.timer_Onlineaktivierung = new System.Windows.Forms.Timer(this.components);
            System.Windows.Forms.Label gateHostLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label gatePortLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label languageLabel = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teacherConsoleOptionsBindingSource)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox_Proxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_OK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Loading)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gateHostLabel
            // 
            resources.ApplyResources(gateHostLabel, "gateHostLabel");
            gateHostLabel.Name = "gateHostLabel";
            // 
            // gatePortLabel
            // 
            resources.ApplyResources(gatePortLabel, "gatePortLabel");
            gatePortLabel.Name = "gatePortLabel";
            // 
            // languageLabel
            // 
            resources.ApplyResources(languageLabel, "languageLabel");
            languageLabel.Name = "languageLabel";
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.checkBox2);
            this.tabPage1.Controls.Add(this.radioButton3);
            this.tabPage1.Controls.Add(this.radioButton4);
            this.tabPage1.Controls.Add(languageLabel);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.LightCoral;
            this.label5.Name = "label5";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.teacherConsoleOptionsBindingSource, "Autostart", true));
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // teacherConsoleOptionsBindingSource
            // 
            this.teacherConsoleOptionsBindingSource.DataSource = typeof(LanreRix.TeacherConsoleOptions);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Checked = true;
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.TabStop = true;
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox_Proxy);
            this.tabPage2.Controls.Add(this.pictureBox_Error);
            this.tabPage2.Controls.Add(this.pictureBox_OK);
            this.tabPage2.Controls.Add(this.pictureBox_Loading);
            this.tabPage2.Controls.Add(this.label_ActivationResult);
            this.tabPage2.Controls.Add(this.label_LicenseType);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.maskedTextBox_Serial);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox_Proxy
            // 
            this.groupBox_Proxy.Controls.Add(this.radioButton_Proxy);
            this.groupBox_Proxy.Controls.Add(this.radioButton_NoProxy);
            this.groupBox_Proxy.Controls.Add(this.label_HTTPProxyPWD);
            this.groupBox_Proxy.Controls.Add(this.label_HTTPProxyUsername);
            this.groupBox_Proxy.Controls.Add(this.label_HTTPProxyPort);
            this.groupBox_Proxy.Controls.Add(this.textBox_HTTPProxyPWD);
            this.groupBox_Proxy.Controls.Add(this.textBox_HTTPProxyUserName);
            this.groupBox_Proxy.Controls.Add(this.textBox_HTTPProxyPort);
            this.groupBox_Proxy.Controls.Add(this.textBox_HTTPProxyServer);
            this.groupBox_Proxy.Controls.Add(this.checkBox_HTTPProxyNeedPWD);
            this.groupBox_Proxy.Controls.Add(this.label_HTTPProxy);
            resources.ApplyResources(this.groupBox_Proxy, "groupBox_Proxy");
            this.groupBox_Proxy.Name = "groupBox_Proxy";
            this.groupBox_Proxy.TabStop = false;
            // 
            // radioButton_Proxy
            // 
            resources.ApplyResources(this.radioButton_Proxy, "radioButton_Proxy");
            this.radioButton_Proxy.Name = "radioButton_Proxy";
            this.radioButton_Proxy.UseVisualStyleBackColor = true;
            this.radioButton_Proxy.CheckedChanged += new System.EventHandler(this.radioButton_Proxy_CheckedChanged);
            // 
            // radioButton_NoProxy
            // 
            resources.ApplyResources(this.radioButton_NoProxy, "radioButton_NoProxy");
            this.radioButton_NoProxy.Checked = true;
            this.radioButton_NoProxy.Name = "radioButton_NoProxy";
            this.radioButton_NoProxy.TabStop = true;
            this.radioButton_NoProxy.UseVisualStyleBackColor = true;
            // 
            // label_HTTPProxyPWD
            // 
            resources.ApplyResources(this.label_HTTPProxyPWD, "label_HTTPProxyPWD");
            this.label_HTTPProxyPWD.Name = "label_HTTPProxyPWD";
            // 
            // label_HTTPProxyUsername
            // 
            resources.ApplyResources(this.label_HTTPProxyUsername, "label_HTTPProxyUsername");
            this.label_HTTPProxyUsername.Name = "label_HTTPProxyUsername";
            // 
            // label_HTTPProxyPort
            // 
            resources.ApplyResources(this.label_HTTPProxyPort, "label_HTTPProxyPort");
            this.label_HTTPProxyPort.Name = "label_HTTPProxyPort";
            // 
            // textBox_HTTPProxyPWD
            // 
            resources.ApplyResources(this.textBox_HTTPProxyPWD, "textBox_HTTPProxyPWD");
            this.textBox_HTTPProxyPWD.Name = "textBox_HTTPProxyPWD";
            this.textBox_HTTPProxyPWD.UseSystemPasswordChar = true;
            // 
            // textBox_HTTPProxyUserName
            // 
            resources.ApplyResources(this.textBox_HTTPProxyUserName, "textBox_HTTPProxyUserName");
            this.textBox_HTTPProxyUserName.Name = "textBox_HTTPProxyUserName";
            // 
            // textBox_HTTPProxyPort
            // 
            this.textBox_HTTPProxyPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.teacherConsoleOptionsBindingSource, "Proxy.HTTPProxyPort", true));
            resources.ApplyResources(this.textBox_HTTPProxyPort, "textBox_HTTPProxyPort");
            this.textBox_HTTPProxyPort.Name = "textBox_HTTPProxyPort";
            // 
            // textBox_HTTPProxyServer
            // 
            this.textBox_HTTPProxyServer.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.teacherConsoleOptionsBindingSource, "Proxy.HTTPProxyServer", true));
            resources.ApplyResources(this.textBox_HTTPProxyServer, "textBox_HTTPProxyServer");
            this.textBox_HTTPProxyServer.Name = "textBox_HTTPProxyServer";
            // 
            // checkBox_HTTPProxyNeedPWD
            // 
            resources.ApplyResources(this.checkBox_HTTPProxyNeedPWD, "checkBox_HTTPProxyNeedPWD");
            this.checkBox_HTTPProxyNeedPWD.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.teacherConsoleOptionsBindingSource, "Proxy.HTTPProxyNeedPassword", true));
            this.checkBox_HTTPProxyNeedPWD.Name = "checkBox_HTTPProxyNeedPWD";
            this.checkBox_HTTPProxyNeedPWD.UseVisualStyleBackColor = true;
            this.checkBox_HTTPProxyNeedPWD.CheckedChanged += new System.EventHandler(this.checkBox_HTTPProxyNeedPWD_CheckedChanged);
            // 
            // label_HTTPProxy
            // 
            resources.ApplyResources(this.label_HTTPProxy, "label_HTTPProxy");
            this.label_HTTPProxy.Name = "label_HTTPProxy";
            // 
            // pictureBox_Error
            // 
            resources.ApplyResources(this.pictureBox_Error, "pictureBox_Error");
            this.pictureBox_Error.Name = "pictureBox_Error";
            this.pictureBox_Error.TabStop = false;
            // 
            // pictureBox_OK
            // 
            resources.ApplyResources(this.pictureBox_OK, "pictureBox_OK");
            this.pictureBox_OK.Name = "pictureBox_OK";
            this.pictureBox_OK.TabStop = false;
            // 
            // pictureBox_Loading
            // 
            resources.ApplyResources(this.pictureBox_Loading, "pictureBox_Loading");
            this.pictureBox_Loading.Name = "pictureBox_Loading";
            this.pictureBox_Loading.TabStop = false;
            // 
            // label_ActivationResult
            // 
            resources.ApplyResources(this.label_ActivationResult, "label_ActivationResult");
            this.label_ActivationResult.Name = "label_ActivationResult";
            // 
            // label_LicenseType
            // 
            resources.ApplyResources(this.label_LicenseType, "label_LicenseType");
            this.label_LicenseType.Name = "label_LicenseType";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // maskedTextBox_Serial
            // 
            resources.ApplyResources(this.maskedTextBox_Serial, "maskedTextBox_Serial");
            this.maskedTextBox_Serial.Name = "maskedTextBox_Serial";
            this.maskedTextBox_Serial.TextChanged += new System.EventHandler(this.maskedTextBox1_TextChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.radioButton1);
            this.tabPage3.Controls.Add(this.radioButton2);
            this.tabPage3.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(gateHostLabel);
            this.groupBox3.Controls.Add(gatePortLabel);
            this.groupBox3.Controls.Add(this.gateHostTextBox);
            this.groupBox3.Controls.Add(this.gatePortTextBox);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // gateHostTextBox
            // 
            resources.ApplyResources(this.gateHostTextBox, "gateHostTextBox");
            this.gateHostTextBox.Name = "gateHostTextBox";
            // 
            // gatePortTextBox
            // 
            resources.ApplyResources(this.gatePortTextBox, "gatePortTextBox");
            this.gatePortTextBox.Name = "gatePortTextBox";
            // 
            // timer_Onlineaktivierung
            // 
            this.timer_Onlineaktivierung.Interval = 1000;
            this.timer_Onlineaktivierung.Tick += new System.EventHandler(this.timer_Onlineaktivierung_Tick);
            // 
            // TeacherConsoleConfigForm
            // 
            this.AcceptButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TeacherConsoleConfigForm";
            this.MaximumSizeChanged += new System.EventHandler(this.TeacherConsoleConfigForm_MaximumSizeChanged);
            this.Load += new System.EventHandler(this.TeacherConsoleConfigForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teacherConsoleOptionsBindingSource)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox_Proxy.ResumeLayout(false);
            this.groupBox_Proxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_OK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Loading)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion

        /// <summary>
        /// Subscribed to MaximumSizeChanged in InitializeComponent; its body is empty, so the event
        /// changes nothing.
        /// </summary>
        private void TeacherConsoleConfigForm_MaximumSizeChanged(object sender, EventArgs e)
        {

        }
    }
}
