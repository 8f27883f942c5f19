/*
 * Drives the teacher console form through its own controls and checks what it shows and does: the
 * client list at start, the per-client lock flags, wake and shutdown, list views and sorting, the
 * queue of failed-call warnings, and the window's tray behaviour. Every class derives from
 * ConsoleTestBase, which supplies the form as console and the helpers used here to pump messages,
 * reach private controls by name, click, select rows and read a client's lock string. All classes
 * join the StartupPath collection, so xUnit runs them one after another rather than in parallel. A
 * lock string has five characters, and the assertions here tie its positions, in order, to
 * internet, USB, screen darkening, audio muting and printers.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanreRix;
using Xunit;

namespace Tests.PrideMex
{
    [Collection("StartupPath")]
    public class ConsoleStartTests : ConsoleTestBase
    {
        [Fact]
        public void StartListsEveryClientAndShowsTheWindow()
        {
            // Pump runs before any assertion because the rows, states and tray icon are all
            // expected to be filled in by then.
            Pump(1200);
            Assert.Equal(FormWindowState.Normal, console.WindowState);
            Assert.Equal(1.0, console.Opacity);
            Assert.NotNull(Get<NotifyIcon>("notifyIcon1").Icon);
            // The names are sorted before they are compared, so this check holds whatever order
            // the list happens to show; sorting by column is checked in ConsoleViewTests.
            Assert.Equal(new[] { "PC01", "PC02", "PC03" }, List.Items.Cast<ListViewItem>().Select(r => r.Text).OrderBy(t => t));
            // The sub-items come in column order: name, state, the third column, IP, MAC and
            // version.
            Assert.Equal(new[] { "PC02", "Not active", "ABCDE", "192.168.10.12", "00:1A:2B:3C:4D:02", "12.3.7" }, Row("PC02").SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Equal("Active", Row("PC01").SubItems[1].Text);
            Assert.Equal("Offline", Row("PC03").SubItems[1].Text);
            // Each of the three states has its own image key: active, not active and offline.
            Assert.Equal(new[] { "NetworkPCActive", "NetworkPCInactive", "Offline" }, new[] { Row("PC01").ImageKey, Row("PC02").ImageKey, Row("PC03").ImageKey });
            // Assert.Same proves the row carries the very object held in the Clients singleton, so
            // a change to one is seen through the other.
            Assert.Same(Clients.GetInstance().Clientlist["PC02"], Row("PC02").Data);
            Assert.Equal(1002ul, Row("PC02").Data.ClientReference);
            // The lock registry holds one entry per listed client.
            Assert.Equal(3, TeacherConsoleLocks.GetInstance().ClientLocks.Count);
            Assert.True(Get<Panel>("panel_WarningNotLicensed").Visible);
            // None of the default sample clients raises the INiS warning, so only the licence
            // warning is visible.
            Assert.False(Get<Panel>("panel_WarningINiSClients").Visible);
        }
    }

    [Collection("StartupPath")]
    public class ConsoleInisTests : ConsoleTestBase
    {
        /// <summary>
        /// Appends a fourth client line, PC04, to the sample data given to the base constructor, so
        /// that a listed client raises the INiS warning from the start.
        /// </summary>
        public ConsoleInisTests() : base(SampleClients + "PC04 192.168.10.14 00:1A:2B:3C:4D:04 1 - 12001000 1004 carla 10000000\n") { }

        [Fact]
        public void TheInisPanelShowsWhileAListedClientHasInis()
        {
            Assert.True(Get<Panel>("panel_WarningINiSClients").Visible);
            // The panel hides as soon as the only client that raised it is removed, so its
            // visibility follows the rows that are currently listed.
            console.RemoveClient("PC04");
            Assert.False(Get<Panel>("panel_WarningINiSClients").Visible);
        }
    }

    [Collection("StartupPath")]
    public class ConsoleLockTests : ConsoleTestBase
    {
        [Fact]
        public void CheckBoxesToggleTheLocksOfAllClientsWhenNoneIsSelected()
        {
            // With no row selected the check box acts on every client, so both 1001 and 1002 get
            // the internet flag.
            Click("checkBox_LockInternet");
            Assert.Equal("10000", Locks(1001));
            Assert.Equal("10000", Locks(1002));
            Assert.True(Checked("checkBox_LockInternet"));
            Assert.True(TeacherConsoleLocks.GetInstance().ClientLocks["PC02"].InternetLocked.CurrentState);
            // A second lock is added without clearing the first: "10000" becomes "10001".
            Click("checkBox_DisablePrinters");
            Assert.Equal("10001", Locks(1002));
            // Unticking internet clears only that flag on every client, leaving "00001".
            Click("checkBox_LockInternet");
            Assert.Equal("00001", Locks(1001));
            Assert.False(Checked("checkBox_LockInternet"));
            Assert.True(Checked("checkBox_DisablePrinters"));
        }

        [Fact]
        public void MenuItemsLockAndUnlockButtonsUnlockTheSelectedClients()
        {
            // With PC02 selected, the menu items touch only PC02, so 1001 stays "00000" while the
            // check boxes show PC02's state.
            Select("PC02");
            Click("toolStripMenuItem_DisableUSB_rightClick");
            Click("toolStripMenuItem_MuteAudio_rightClick");
            Assert.Equal("01010", Locks(1002));
            Assert.Equal("00000", Locks(1001));
            Assert.True(Checked("checkBox_DisableUSB") && Checked("checkBox_MuteAudio"));
            // The enable button and the unmute item each clear only their own flag, and together
            // they bring PC02 back to "00000".
            Click("button_EnableUSB");
            Click("toolStripMenuItem_UnmuteAudio_rightClick");
            Assert.Equal("00000", Locks(1002));
        }

        [Fact]
        public void TheTrayMenuActsOnAllClientsWhateverIsSelected()
        {
            // PC01 is selected, yet the tray item also darkens PC02, because tray commands ignore
            // the selection.
            Select("PC01");
            Click("ToolStripMenuItem_darkenScreen");
            Assert.Equal("00100", Locks(1002));
            Click("ToolStripMenuItem_lockInternet");
            // Unlocking screens clears the darkening but keeps the internet lock, so both clients
            // end at "10000".
            Click("ToolStripMenuItem_unlockScreens");
            Assert.Equal("10000", Locks(1001));
            Assert.Equal("10000", Locks(1002));
        }

        [Fact]
        public void AttentionDarkensAndMutesTogether()
        {
            // Attention sets the darken and mute flags together ("00110") and ticks all three
            // boxes; a second click clears both flags again.
            Click("checkBox_Attention");
            Assert.Equal("00110", Locks(1001));
            Assert.Equal("00110", Locks(1002));
            Assert.True(Checked("checkBox_DarkenScreen") && Checked("checkBox_MuteAudio") && Checked("checkBox_Attention"));
            Click("checkBox_Attention");
            Assert.Equal("00000", Locks(1002));
            Assert.False(Checked("checkBox_Attention"));
        }
    }

    [Collection("StartupPath")]
    public class ConsolePowerTests : ConsoleTestBase
    {
        [Fact]
        public void WakeOnLanWakesOfflineClientsAndShutdownAsksFirst()
        {
            // Only PC03 was offline; waking it makes it online but still "Not active", and
            // selecting the online PC02 along with it does no harm.
            Select("PC03", "PC02");
            Click("button_WakeOnLAN");
            Assert.Equal("Not active", Row("PC03").SubItems[1].Text);
            Assert.True(Row("PC03").Data.Online);

            string asked = null;
            // AskUser is replaced so the confirmation can be answered without a dialog; answering
            // No records the question and leaves PC01 online.
            console.AskUser = (text, caption) => { asked = text; return DialogResult.No; };
            Select("PC01");
            Click("button_Shutdown");
            Assert.Equal("Shut down the selected client PCs?", asked);
            Assert.True(Row("PC01").Data.Online);
            console.AskUser = (text, caption) => DialogResult.Yes;
            // With Yes, the right-click item shuts down only the selected PC01, and PC02 stays
            // online.
            Click("toolStripMenuItem_Shutdown_rightClick");
            Assert.False(Row("PC01").Data.Online);
            Assert.Equal("Offline", Row("PC01").SubItems[1].Text);
            Assert.True(Row("PC02").Data.Online);
        }
    }

    [Collection("StartupPath")]
    public class ConsoleViewTests : ConsoleTestBase
    {
        [Fact]
        public void ViewItemsSetTheViewAndTheMenuChecksIt()
        {
            ContextMenuStrip menu = Get<ContextMenuStrip>("ListViewContextMenuStrip");
            string[] items = { "ToolStripMenuItem_Thumbnail", "ToolStripMenuItem_Icons", "ToolStripMenuItem_Tiles", "ToolStripMenuItem_List", "ToolStripMenuItem_Details" };
            // Thumbnail and Icons both map to LargeIcon, so the menu's check must come from the
            // item last chosen and not from the View value alone.
            View[] views = { View.LargeIcon, View.LargeIcon, View.Tile, View.List, View.Details };
            for (int i = 0; i < items.Length; i++) {
                Click(items[i]);
                Assert.Equal(views[i], List.View);
                // The Opening handler is invoked directly to refresh the checks, and Single also
                // proves that exactly one item is checked.
                Invoke("ListViewContextMenuStrip_Opening", menu, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(items[i], menu.Items.Cast<ToolStripMenuItem>().Single(m => m.Checked).Name);
            }
        }

        [Fact]
        public void ThumbnailsShowEachOnlineClientsScreen()
        {
            // Darkening before the switch to thumbnails makes PC01's screen image dark, with its
            // centre pixel below 20 in every channel.
            Click("checkBox_DarkenScreen");
            Click("ToolStripMenuItem_Thumbnail");
            ImageList screens = Get<ImageList>("imageList_dynamic");
            Assert.Equal("Screen_PC01", Row("PC01").ImageKey);
            // An offline client keeps its state icon, because only online clients get a screen
            // image.
            Assert.Equal("Offline", Row("PC03").ImageKey);
            Bitmap screen = (Bitmap)screens.Images["Screen_PC01"];
            Color pixel = screen.GetPixel(screen.Width / 2, screen.Height / 2);
            Assert.True(pixel.R < 20 && pixel.G < 20 && pixel.B < 20);
            // After unlocking, the image under the same key is replaced by a non-dark one whose
            // centre pixel has blue above 100.
            Click("button_UnlockScreens");
            screen = (Bitmap)screens.Images["Screen_PC01"];
            Assert.True(screen.GetPixel(screen.Width / 2, screen.Height / 2).B > 100);
            // Leaving the thumbnail view restores the state icons.
            Click("ToolStripMenuItem_Details");
            Assert.Equal("NetworkPCActive", Row("PC01").ImageKey);
        }

        [Fact]
        public void ColumnClicksSortAndASecondClickReverses()
        {
            // Column 5 holds the version: the first click sorts ascending (PC03, PC01, PC02) and a
            // second click on the same column reverses the order.
            Invoke("listView1_ColumnClick", List, new ColumnClickEventArgs(5));
            Assert.Equal(new[] { "PC03", "PC01", "PC02" }, List.Items.Cast<ListViewItem>().Select(r => r.Text));
            Invoke("listView1_ColumnClick", List, new ColumnClickEventArgs(5));
            Assert.Equal(new[] { "PC02", "PC01", "PC03" }, List.Items.Cast<ListViewItem>().Select(r => r.Text));
            // Clicking a different column starts again in ascending order, here by name.
            Invoke("listView1_ColumnClick", List, new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "PC01", "PC02", "PC03" }, List.Items.Cast<ListViewItem>().Select(r => r.Text));
        }

        [Fact]
        public void ARightClickOnAClientOpensTheClientMenuElsewhereTheViewMenu()
        {
            Rectangle row = Row("PC02").Bounds;
            // A right-click inside PC02's bounds opens the client menu, while one near the
            // bottom-left corner, below the rows, opens the view menu.
            Invoke("listView_Clients_MouseUp", List, new MouseEventArgs(MouseButtons.Right, 1, row.X + 5, row.Y + row.Height / 2, 0));
            Pump(50);
            Assert.True(Get<ContextMenuStrip>("contextMenuStrip_ListViewRightClick").Visible);
            // Each menu is closed before the next check so that an open menu cannot affect the
            // following right-click.
            Get<ContextMenuStrip>("contextMenuStrip_ListViewRightClick").Close();
            Invoke("listView_Clients_MouseUp", List, new MouseEventArgs(MouseButtons.Right, 1, 5, List.ClientSize.Height - 5, 0));
            Pump(50);
            Assert.True(Get<ContextMenuStrip>("ListViewContextMenuStrip").Visible);
            Get<ContextMenuStrip>("ListViewContextMenuStrip").Close();
        }
    }

    [Collection("StartupPath")]
    public class ConsoleWarningTests : ConsoleTestBase
    {
        [Fact]
        public void FailedCallsAreQueuedInTheWarningPanel()
        {
            // A lock sent to the offline PC03 fails and is queued: label1 shows the client, label2
            // the reason, and the error icon is shown.
            Select("PC03");
            Click("checkBox_LockInternet");
            Panel warnings = Get<Panel>("WarningPanel");
            Assert.True(warnings.Visible);
            Assert.Equal("PC03", Get<Label>("label1").Text);
            Assert.Equal("PC03 is not online", Get<Label>("label2").Text);
            Assert.True(Get<PictureBox>("pictureBox_HintError").Visible);

            // PC99 is added with a MAC and IP so that waking it fails with a different error,
            // which becomes a second warning.
            console.UpdateClient(new ClientStrk("PC99") { MAC = "00:00:00:00:00:99", IP = "10.0.0.99" });
            Select("PC99");
            Click("button_WakeOnLAN");
            // The panel keeps showing the oldest warning until button_Next moves on; after the
            // last warning, Next hides the panel.
            Assert.Equal("PC03", Get<Label>("label1").Text);
            Click("button_Next");
            Assert.Equal("PC99", Get<Label>("label1").Text);
            Assert.Equal("Client action error: Ressource not found", Get<Label>("label2").Text);
            Click("button_Next");
            Assert.False(warnings.Visible);
        }
    }

    [Collection("StartupPath")]
    public class ConsoleWindowTests : ConsoleTestBase
    {
        [Fact]
        public void CtrlASelectsAllClients()
        {
            // Ctrl+A is fed straight into the KeyDown handler and selects all three rows.
            Invoke("TeacherConsole_KeyDown", console, new KeyEventArgs(Keys.Control | Keys.A));
            Assert.Equal(3, List.SelectedItems.Count);
        }

        [Fact]
        public void ClosingHidesToTheTrayAndTheTrayShowsAndEnds()
        {
            // Closing only hides the form to the tray and does not dispose it.
            console.Close();
            Pump(50);
            Assert.False(console.Visible);
            Assert.False(console.IsDisposed);
            Click("openTeacherConsoleToolStripMenuItem");
            Pump(50);
            Assert.True(console.Visible);
            // The tray's close item disposes the form and hides the tray icon.
            Click("closeToolStripMenuItem");
            Assert.True(console.IsDisposed);
            Assert.False(Get<NotifyIcon>("notifyIcon1").Visible);
        }

        [Fact]
        public void ResizingKeepsThePanelsFitted()
        {
            console.Size = new Size(900, 600);
            Pump(50);
            Panel content = Get<Panel>("ContentPanel");
            Panel warnings = Get<Panel>("WarningPanel");
            // The warning panel spans the full width of ContentPanel and sits flush with its
            // bottom.
            Assert.Equal(content.ClientSize.Width, warnings.Width);
            Assert.Equal(content.ClientSize.Height, warnings.Bottom);
            console.Width = 450;
            Pump(50);
            // At a width of 450 the check box shrinks so that it fits inside the flow panel.
            Assert.True(Get<CheckBox>("checkBox_DisableUSB").Width < Get<FlowLayoutPanel>("flowLayoutPanel_Functions").ClientSize.Width);
            console.Width = 1200;
            Pump(50);
            // At a width of 1200 the check box keeps a width of 205.
            Assert.Equal(205, Get<CheckBox>("checkBox_DisableUSB").Width);
        }
    }
}
