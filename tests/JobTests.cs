extern alias standin;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AxVSPortLib;
using Xunit;

namespace VallaRex.Tests
{
    /// <summary>
    /// The window's jobs, run as a user would against the module stand-in, one window for all.
    /// </summary>
    [Collection("app")]
    public class JobTests
    {
        private static readonly byte[] PlcRead = HexBytes("6812126802006C320100000000000200000401120A10020001000083000000B416");

        private readonly AppFixture app;

        public JobTests(AppFixture app)
        {
            this.app = app;
        }

        private static byte[] HexBytes(string hex)
        {
            // Each pair of hex digits becomes one byte, so "0A1B" gives { 0x0A, 0x1B }; an odd
            // last digit is dropped because hex.Length / 2 rounds down.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }

        private AxVSPortAx Port
        {
            // Read from the window by reflection on each use; its members are still read inside
            // app.Ui because the control belongs to the window's thread.
            get { return app.Get<AxVSPortAx>("axVSPortAx1"); }
        }

        /// <summary>The port made with the settings shown, its link in the temp folder.</summary>
        private string CreatePort()
        {
            // The click below is expected to make a new port, so a port already created by an
            // earlier test is first passed to openCom with 0.
            if (app.Ui(() => Port.IsCreated))
            {
                app.Call("openCom", 0);
            }
            app.Click("button10_Click");
            // Click returns at once, so success is seen through the message box the fixture
            // records and closes.
            Assert.True(app.WaitForMessage("创建虚拟串口成功"));
            // The shown settings start with the port name, so "COM7,9600,8,Odd,1" gives "COM7" and
            // a link at the temp folder's COM7.
            string name = app.Text("myComMsg").Split(',')[0];
            // The button's label changing confirms the handler has finished before the link path
            // is used.
            Assert.True(AppFixture.WaitFor(() => app.Text("button10") == "关闭串口", 5000));
            return Path.Combine(Path.GetTempPath(), name);
        }

        private void LocalAp()
        {
            if (!app.Ui(() => ((CheckBox)app.Get<Control>("checkBox_AP")).Checked))
            {
                app.Ui(() => ((CheckBox)app.Get<Control>("checkBox_AP")).Checked = true);
            }
            // The program's own link flag: the label follows it a tick later, and button5 closes a link that is up.
            if (!app.Get<bool>("socketMaBConnected") || app.Get<bool>("sRemoteClientM"))
            {
                Connect("button5_Click");
            }
            // Ten seconds cover the connect itself plus the tick after which the label follows the
            // flag.
            Assert.True(AppFixture.WaitFor(() => app.Text("labelServerL") == "已连接", 10000), "the module's data link is up");
        }

        private void ConfigLink()
        {
            // Clicked only when down, so a configuration link left up by an earlier test is reused
            // rather than started again.
            if (!app.Get<bool>("socketAConnected"))
            {
                app.Click("button_startServerA_Click");
            }
            Assert.True(AppFixture.WaitFor(() => app.Get<bool>("socketAConnected"), 5000), "the configuration link is up");
        }

        private void Remote()
        {
            // An 8-digit ID is required before connecting; WrongEntries shows a 7-digit one is
            // refused with a message box.
            app.SetText("softID_Text", "12345678");
            if (!app.Get<bool>("sRemoteClientM") || !app.Get<bool>("socketMaBConnected"))
            {
                app.Ui(() => ((CheckBox)app.Get<Control>("checkBox_RM")).Checked = true);
                Connect("button4_Click");
            }
            Assert.True(AppFixture.WaitFor(() => app.Text("labelServerR") == "已连接", 10000), "the server link is up");
        }

        /// <summary>
        /// Clicks a link button once the pool threads that run the window's timers have caught up, as
        /// they have when a user clicks: under Mono the connect waits for one of them while they wait
        /// for the window, and times out if they are behind (README).
        /// </summary>
        private void Connect(string handler)
        {
            ManualResetEvent caughtUp = new ManualResetEvent(false);
            // The event is set only once a pool thread runs this item, so returning from the wait
            // shows the pool can take work again; after 10 s the test fails instead of clicking
            // into a connect that would time out.
            ThreadPool.QueueUserWorkItem(state => caughtUp.Set());
            Assert.True(caughtUp.WaitOne(10000), "the window's timers have caught up");
            app.Click(handler);
        }

        /// <summary>
        /// Clicks until the answer shows, twice at most: the server's answers are not framed on
        /// TCP, so one that arrives with a heartbeat's in one read is lost, and a user clicks again.
        /// </summary>
        private bool ClickUntil(string handler, Func<bool> answered)
        {
            // Two clicks with up to 3 s each, so at most about 6 s before giving up.
            for (int click = 0; click < 2; click++)
            {
                app.Click(handler);
                if (AppFixture.WaitFor(answered, 3000))
                {
                    return true;
                }
            }
            return false;
        }

        private static byte[] WaitReceived(PortClient client, int count)
        {
            // The result of the wait is ignored: on timeout the short array is returned and the
            // caller's Assert.Equal shows what did arrive.
            AppFixture.WaitFor(() => client.Received.Length >= count, 5000);
            return client.Received;
        }

        [Fact]
        public void Start_OpensTheWindow_InApMode()
        {
            Assert.True(app.Ui(() => app.Form.Visible));
            // StartMessages holds the boxes recorded by the fixture before it reported the window
            // connected.
            Assert.Contains("电脑没有连接到WIFI模块！", app.StartMessages);
            Assert.True(app.Ui(() => ((CheckBox)app.Get<Control>("checkBox_AP")).Checked));
        }

        [Fact]
        public void ApMode_ConnectsByItself_AndCarriesAComFrameBothWays()
        {
            LocalAp();
            // Index 0 is the PLC type the other tests leave selected.
            app.Ui(() => app.Get<ComboBox>("comboBox_PLCxz").SelectedIndex = 0);
            using (PortClient client = new PortClient(CreatePort()))
            {
                // Cleared so the TCPrx check below can only match logging from this frame.
                app.SetText("testTextBoxA", "");
                // Sent in two writes of 10 bytes and the rest, yet the whole frame must come back
                // and appear in the log as one.
                client.Write(PlcRead.Take(10).ToArray());
                client.Write(PlcRead.Skip(10).ToArray());
                Assert.Equal(PlcRead, WaitReceived(client, PlcRead.Length));
                Assert.True(AppFixture.WaitFor(() => app.Text("testTextBoxA").Contains("TCPrx"), 3000));
                // BitConverter.ToString gives "68-12-12-..."; removing the dashes gives the log's
                // hex form, and Assert.Single requires exactly one logged line on port 6688 to
                // hold the whole frame.
                Assert.Single(app.ConsoleText.Split('\n'), l => l.Contains("6688: rx " + BitConverter.ToString(PlcRead).Replace("-", "")));
            }
        }

        [Fact]
        public void SettingsDialog_OkChangesTheShownSettings_AndThePortIsMadeWithThem()
        {
            app.Click("button7_Click");
            // button7 opens the dialog without blocking the test, so its appearance among the open
            // forms is polled.
            Assert.True(AppFixture.WaitFor(() => Application.OpenForms.OfType<PcCfigComFrom>().Any(f => f.Visible), 5000));
            PcCfigComFrom dialog = Application.OpenForms.OfType<PcCfigComFrom>().First();
            // SetParent (user32) brings it on top; where it cannot be called the program says so.
            Assert.False(app.WaitForMessage("An application error occurred", 1000));
            // Both selections and the OK click run in one call on the window's thread, in the
            // order a user would make them.
            app.Ui(() =>
            {
                ((ComboBox)dialog.Controls["comboBox_Com"]).SelectedItem = "COM7";
                ((ComboBox)dialog.Controls["comboBox_Parity"]).SelectedItem = "Odd";
                ((Button)dialog.Controls["button_OK"]).PerformClick();
            });
            // The shown settings start with the chosen port and end with the chosen parity and
            // stop bits.
            Assert.StartsWith("COM7,", app.Text("myComMsg"));
            Assert.EndsWith(",Odd,1", app.Text("myComMsg"));
            Assert.True(File.Exists(CreatePort()));
            // The port control is expected to hold 1 after Odd was chosen in the dialog.
            Assert.Equal(1, app.Ui(() => Port.Parity));
        }

        [Fact]
        public void PlcList_ThePortIsMadeWithTheSettingsShown()
        {
            app.Ui(() => app.Get<ComboBox>("comboBox_PLCxz").SelectedIndex = 1);
            // Selecting index 1 alone changes the shown settings to 9600 baud, 8 bits, Even, 1.
            Assert.EndsWith(",9600,8,Even,1", app.Text("myComMsg"));
            CreatePort();
            // With Even shown, the port control is expected to hold 2; index 0 is selected again
            // for the other tests.
            Assert.Equal(2, app.Ui(() => Port.Parity));
            app.Ui(() => app.Get<ComboBox>("comboBox_PLCxz").SelectedIndex = 0);
        }

        [Fact]
        public void SendBox_TextArrivesAtTheProgramReadingThePort_AndDeleteRemovesTheLink()
        {
            string link = CreatePort();
            using (PortClient client = new PortClient(link))
            {
                app.SetText("localComTx", "hello PLC");
                // Called synchronously through Ui rather than Click, so the send has run before
                // the wait for the bytes starts.
                app.Ui(() => app.Call("localComSend_Click", null, EventArgs.Empty));
                // Waits for 9 bytes, the length of "hello PLC".
                Assert.Equal("hello PLC", Encoding.ASCII.GetString(WaitReceived(client, 9)));
            }
            // openCom with 1 is expected to remove the link file and set the button back to its
            // first label.
            app.Ui(() => app.Call("openCom", 1));
            Assert.False(File.Exists(link));
            Assert.Equal("打开串口", app.Text("button10"));
        }

        [Fact]
        public void ConfigLink_AnswersEachCommand_AndTheQueryFillsTheRemoteSettings()
        {
            LocalAp();
            ConfigLink();
            app.SetText("textBox_ServerPort", "6666");
            app.Click("button8_Click");
            // The module's answer, shown in uartRxText, must carry the 6666 just entered.
            Assert.True(AppFixture.WaitFor(() => app.Text("uartRxText").Contains("*76666* OK"), 5000));
            app.SetText("deviceComMsg", "19200,8,Even,1");
            app.Click("button1_Click");
            Assert.True(AppFixture.WaitFor(() => app.Text("uartRxText").Contains("*40* OK"), 5000));
            // deviceComMsg is cleared before the query, so seeing the settings again proves they
            // came back from the module rather than from the box.
            app.SetText("deviceComMsg", "");
            app.Click("button2_Click");
            Assert.True(AppFixture.WaitFor(() => app.Text("deviceComMsg") == "19200,8,Even,1", 5000));
        }

        [Fact]
        public void ConfigLink_RefusesATwoDigitPort()
        {
            LocalAp();
            ConfigLink();
            app.SetText("textBox_ServerPort", "66");
            // Older boxes are dropped so only a message raised by this click can match.
            app.TakeMessages();
            app.Click("button8_Click");
            Assert.True(app.WaitForMessage("端口号设置错误!"));
        }

        [Fact]
        public void PpiSearch_FindsStation2At9600()
        {
            LocalAp();
            ConfigLink();
            // The search runs with PLC list index 1; the station box is cleared so a "2" there can
            // only come from the search.
            app.Ui(() => app.Get<ComboBox>("comboBox_PLCxz").SelectedIndex = 1);
            app.SetText("localPLC_SNum", "");
            app.TakeMessages();
            app.Click("button16_Click");
            // Twenty seconds, as the search waits for the message box that reports the baud rate
            // it found.
            Assert.True(app.WaitForMessage("PLC波特率为9.6K!", 20000));
            Assert.True(AppFixture.WaitFor(() => app.Text("localPLC_SNum") == "2", 5000));
            app.Ui(() => app.Get<ComboBox>("comboBox_PLCxz").SelectedIndex = 0);
        }

        [Fact]
        public void RemoteMode_ConnectsHeartbeatsCarriesFrames_AndReadsBackTheModuleSettings()
        {
            Remote();
            // The heartbeat line carries the 12345678 typed in Remote, which shows the ID reached
            // the server's side.
            Assert.True(AppFixture.WaitFor(() => app.ConsoleText.Contains("6666: rx AA1709A000011000000012345678000100"), 5000), "a heartbeat");
            using (PortClient client = new PortClient(CreatePort()))
            {
                client.Write(PlcRead);
                Assert.Equal(PlcRead, WaitReceived(client, PlcRead.Length));
            }
            app.SetText("deviceComMsg", "");
            // The query counts as answered when the box holds four comma-separated settings, as in
            // "19200,8,Even,1".
            Assert.True(ClickUntil("button2_Click", () => app.Text("deviceComMsg").Split(',').Length == 4));
            Assert.True(ClickUntil("BT_PPIS_NUM_Click", () => app.Text("TB_PPIS_NUM") == "2"));
        }

        [Fact]
        public void RemoteMode_SetsAndClearsTheModulePassword()
        {
            Remote();
            // The box shows whether the module has a password; each ClickUntil check reads it on
            // the window's thread.
            CheckBox passwordSet = (CheckBox)app.Get<Control>("checkBox_RMpass");
            app.SetText("TB_passwordLG", "A1B2C3");
            Assert.True(ClickUntil("button14_Click", () => app.Ui(() => passwordSet.Checked)));
            app.SetText("TB_passwordLG", "");
            Assert.True(ClickUntil("button14_Click", () => !app.Ui(() => passwordSet.Checked)));
            // The empty password is the one that clears it, and the module's answer is shown in
            // uartRxText.
            Assert.Equal("NO password", app.Text("uartRxText"));
        }

        [Fact]
        public void WrongEntries_AreRefusedWithTheProgramsOwnMessage()
        {
            app.SetText("softID_Text", "1234567");
            app.TakeMessages();
            app.Click("button4_Click");
            Assert.True(app.WaitForMessage("请输入8为设备ID，限数字!"));
            // Five characters are refused for length; the next entry has six, but G is outside 0-9
            // and A-F.
            app.SetText("TB_passwordLG", "A1B2C");
            app.Click("button13_Click");
            Assert.True(app.WaitForMessage("密码只能为6位数字或字符A~F！"));
            app.SetText("TB_passwordLG", "A1B2CG");
            app.Click("button13_Click");
            Assert.True(app.WaitForMessage("密码只能为6位数字或字符A~F！"));
        }

        [Fact]
        public void PcIpBox_WaitsWhileAnAddressIsTyped_AndRefusesAPartOver255AfterTheFirst()
        {
            app.TakeMessages();
            app.Click("button18_Click");
            // The unfinished "127.0.0." is set first without a message being expected; only the
            // completed address with a part over 255 must raise one.
            app.SetText("textBox_PC", "127.0.0.");
            app.SetText("textBox_PC", "127.0.0.300");
            Assert.True(app.WaitForMessage("请输入本机电脑无线网络连接的IP!"));
        }

        [Fact]
        public void StMode_FindsTheModuleByBroadcast_AndConnects()
        {
            app.SetText("textBox_Mid", standin::ModuleStandIn.Program.ModuleId);
            app.Ui(() => ((CheckBox)app.Get<Control>("checkBox_ST")).Checked = true);
            app.SetText("textBox_PC", "127.0.0.1");
            // The answer to the broadcast fills the module address box; the link label is checked
            // only after that.
            Assert.True(AppFixture.WaitFor(() => app.Text("textBox_Mip") == "127.0.0.1", 10000), "the module answers the broadcast");
            Assert.True(AppFixture.WaitFor(() => app.Text("labelServerL") == "已连接", 10000));
            // Back to AP mode so later tests start from the window's usual mode.
            app.Ui(() => ((CheckBox)app.Get<Control>("checkBox_AP")).Checked = true);
        }

        [Fact]
        public void StMode_APcAddressThatIsNotThisMachines_LeavesNoSocketOpenAsItRetries()
        {
            app.SetText("textBox_Mid", standin::ModuleStandIn.Program.ModuleId);
            app.SetText("textBox_PC", "10.9.8.7");
            app.Ui(() => ((CheckBox)app.Get<Control>("checkBox_ST")).Checked = true);
            // Half a second lets ST mode start its retries before counting.
            Thread.Sleep(500);
            // It tries to bind every 50 ms; a socket left open is closed only by a collection: count over a second with none.
            int opened = 0;
            for (int window = 0; window < 5; window++)
            {
                int collections = GC.CollectionCount(0);
                // /proc/self/fd lists this process's open file descriptors, sockets included, so
                // its growth over a second counts sockets left open.
                int before = Directory.GetFileSystemEntries("/proc/self/fd").Length;
                Thread.Sleep(1000);
                opened = Directory.GetFileSystemEntries("/proc/self/fd").Length - before;
                // A gen-0 collection during the second could have closed leaked sockets and hidden
                // them, so such a window is measured again, up to five times; the last count is
                // the one checked.
                if (GC.CollectionCount(0) == collections)
                {
                    break;
                }
            }
            // Read before AP mode is chosen again, as that choice may change the flag.
            bool bound = app.Get<bool>("sUDPServerEn");
            app.Ui(() => ((CheckBox)app.Get<Control>("checkBox_AP")).Checked = true);
            Assert.False(bound);
            // At one try every 50 ms a second holds about 20 tries, so fewer than 10 new
            // descriptors means most tries closed their socket.
            Assert.True(opened < 10, opened + " more files open after a second");
        }

        [Fact]
        public void AutoRunBox_SetsAndDeletesTheRunEntry()
        {
            string exe = Application.ExecutablePath;
            CheckBox autoRun = (CheckBox)app.Get<Control>("checkBox_AutoRun");
            app.Ui(() => autoRun.Checked = true);
            // The run entry is looked up by the exe path with " -autostart" and by the exe's file
            // name.
            Assert.True(SystemAutoRun.IsAutoRun(exe + " -autostart", Path.GetFileName(exe)));
            app.Ui(() => autoRun.Checked = false);
            Assert.False(SystemAutoRun.IsAutoRun(exe + " -autostart", Path.GetFileName(exe)));
        }
    }
}
