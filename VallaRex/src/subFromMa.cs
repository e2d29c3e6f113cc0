/*
 * Bridges a virtual serial port on the PC and a TCP link, in both directions. Serial bytes from
 * the VSPort ActiveX control collect in a locked buffer until a 1 ms worker thread sees a quiet
 * gap, and then dealUartMsg forwards the frame raw to a local module or wrapped in
 * CALLABEX_IOT_Pro packets to a remote server; socketMaBReceived carries replies back to the port.
 * A second TCP link on port 102 carries configuration commands, UDP finds the module address in ST
 * mode, and a ping checker opens or drops links. A 5 ms timer drives heartbeats, reconnects,
 * delayed replies and the PPI state kept in gPpiStepReg and gPlcProReg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace VallaRex
{
    /// <summary>
    /// The UI thread, three System.Timers callbacks, the serial worker thread and the socket reader
    /// threads all share this form's fields. Only nowUartRxBuffer is guarded by a lock; the other
    /// flags are plain fields, so the order in which they are set matters.
    /// </summary>
    public class subFromMa : Form
    {
        //////////////////////////////////////////////////////////////////////////
        //  静态10ms电缆串口解析
        //////////////////////////////////////////////////////////////////////////
        private const UInt32 PPILOCAL_MAXOVERTIME = 200;
        /// <summary>
        /// This constant and the one above count 5 ms ticks of myTime5ms_Task. 200 ticks is about 1
        /// s before a pending local wait is dropped, and 40 ticks is about 200 ms before a delayed
        /// 0xE5 byte is written.
        /// </summary>
        private const UInt32 PPILOCAL_MAXWAITTIME = 40;

        /// <summary>
        /// Makes startSocketB choose between a blocking Connect (true) and BeginConnect with a 4 s
        /// wait (false).
        /// </summary>
        private bool sTcpConnectMode = false;
        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //  WINDWOS CONTROL DEFINE
        //////////////////////////////////////////////////////////////////////////
        const int WM_SYSCOMMAND = 0x0112;
        const int SC_CLOSE = 0xF060;
        const int SC_MINIMIZE = 0xF020;
        const int SC_MAXIMIZE = 0xF030;

        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //  分包定时器
        //////////////////////////////////////////////////////////////////////////
        public const int CON_UARTPACKAGETHR = 500;
        
        /// <summary>
        /// Runs ThreadUartTask. subFromMa_FormClosed aborts it before it clears myThreadRunning.
        /// </summary>
        private Thread timerUartThread;

        public long gUartRxTicksOld = 0;
        public long gUartRxTicksNew = 0;

        public double gUartGapMsOld = 0;
        public double gUartGapMsNew = 0;

        /// <summary>
        /// button_setDelay_Click keeps this value between 5 and 1000. A frame is closed once the
        /// measured quiet time exceeds it, so a larger value merges bursts that are separated by
        /// short pauses into one frame.
        /// </summary>
        private UInt32 gUartDelayTime = 5;   //串口接收分包节拍timer间隔，毫秒MS
        /// <summary>
        /// Frame assembly buffer, and also the lock object shared by axVSPortAx1_OnRxChar and
        /// dealUartMsg. Bytes beyond 2050 in one frame are dropped.
        /// </summary>
        private byte[] nowUartRxBuffer = new byte[2050];
        /// <summary>
        /// Number of valid bytes in nowUartRxBuffer. ThreadUartTask treats any nonzero value as a
        /// pending frame.
        /// </summary>
        private UInt32 nowUartRxMsgLen = 0;

        /// <summary>
        /// 0 while no frame is being collected and 1 after the first chunk arrives. dealUartMsg
        /// sets it back to 0 when it takes the frame, so the next chunk starts at offset 0.
        /// </summary>
        private int gUartRxStep = 0;

        private int gUartPackageThr = CON_UARTPACKAGETHR;

        /// <summary>
        /// C_LOCALSERVER_IP is the target of the data link and C_LOCALSETSERVER_IP the target of
        /// the configuration link. Both start at the configured local address, return to it when AP
        /// mode is chosen, and are replaced by the address learned over UDP in ST mode.
        /// </summary>
        private static readonly String C_MLOCALSERVER_IP = MyApp.Default.zLocalServerIP;
        private static String C_LOCALSERVER_IP = C_MLOCALSERVER_IP;
        private static String C_LOCALSETSERVER_IP = C_MLOCALSERVER_IP;
        
        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //定义幻数
        //////////////////////////////////////////////////////////////////////////
        
        private static readonly String C_REMOTESERVER_IP = MyApp.Default.zRemoteServerIP;
        /// <summary>
        /// Ports are kept as text and converted with Convert.ToInt32 at connect time: 6666 for the
        /// remote server, 6688 for the local data server and 102 for the local configuration
        /// server.
        /// </summary>
        private const String C_REMOTESERVER_PORT = "6666";
        private const String C_LOCALSERVER_PORT = "6688";

        private const String C_LOCALSETSERVER_PORT = "102";


        /// <summary>
        /// Values for gNowTcpServerMode. UDPserver_ReciveMsg switches it to L_ST once the expected
        /// module answers.
        /// </summary>
        private const String C_TCPMODE_LAP = "L_AP";       // LOCAL AP MODE
        private const String C_TCPMODE_LST = "L_ST";       // LOCAL ST MODE
        private const String C_TCPMODE_RST = "R_ST";       // REMOTE MODE

        /// <summary>
        /// The data link. It goes to the remote server when sRemoteClientM is true and to the local
        /// module otherwise. startSocketB creates a new socket on every call.
        /// </summary>
        private Socket socketMaB;                       //接收数据的SOCKET套接字
        /// <summary>
        /// Set only after a connect succeeds, and cleared on any send or receive failure.
        /// socketMaBReceived loops while it is true, so clearing it ends the reader thread.
        /// </summary>
        bool socketMaBConnected;                      //标志位，指示开关的状态
        private bool socketMaBReCon;                     //本地端口1，重连
        private int socketMaBReConTime;                 //本地端口1，重连时间计时
        /// <summary>
        /// Heartbeat counter in 5 ms ticks. startSocketB presets it close to the threshold so the
        /// first heartbeat follows soon after connecting.
        /// </summary>
        private UInt32 socketMaB_HeartTime;                //本地端口1，服务器连接后，发送心跳包

        /// <summary>
        /// Also decides, in dealUartMsg and socketMaBReceived, whether serial data is wrapped in
        /// CALLABEX_IOT_Pro packets or passed through raw.
        /// </summary>
        private bool sRemoteClientM;                   //远程与本地模式，0：本地，1：远程

        /// <summary>
        /// Set by socketMaBReceived on a zero-length read. myTime5ms_Task closes the socket when it
        /// finds this flag set while the socket still reports Connected.
        /// </summary>
        private bool sSocketM_Err;                         //本地链接错误

        /// <summary>
        /// The configuration link to C_LOCALSETSERVER_IP on port 102. Commands go out through
        /// SendMsgA, and ReceivedA reads the replies.
        /// </summary>
        private Socket socketSendA;                     //接收数据的SOCKET套接字
        bool socketAConnected;                        //标志位，指示开关的状态
        /// <summary>
        /// Every command sender sets this to 81. ReceivedA parses a reply only while it is 81 and
        /// then sets it to 0, so each command gets one parsed reply.
        /// </summary>
        int socketAStep;                              //流程步骤
        private bool socketAReCon;                       //本地端口1，重连
        private int socketAReconTime;                   //本地端口1，重连时间计时
        private bool sSocketT_Err;                         //本地链接错误

        private int gPPILocalWaitAck;           //WAIT ACK
        private int gPPILocalWaitTime;           //WAIT ACK
        private int gPPILocalWaitToSendE5;           //WAIT ACK
        private bool gPPILocalTxE5_Enable;           //远程模式下，收E5来控制发送

        /// <summary>
        /// Counters shown by displayForm('T'): type-35 data packets accepted from the server, and
        /// packets sent to it.
        /// </summary>
        public UInt32 sHowManyTcpRx;
        public UInt32 sHowManyTcpTx;

        private int sTimerTestCnt = 0;

        /// <summary>
        /// The virtual serial port control. It is null if creation failed in initMyAxVSPort, and
        /// openCom checks for that before using it.
        /// </summary>
        private AxVSPortLib.AxVSPortAx axVSPortAx1;

        /// <summary>
        /// Used to reparent the settings dialogs into this form's window; the window handles are
        /// passed as int.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetParent")]
        public static extern int SetParent(int hWndChild, int hWndNewParent);

        /// <summary>
        /// InitializeComponent must run first, because initMyAxVSPort adds the VSPort control to
        /// this.Controls and reads its state from the same form resources.
        /// </summary>
        public subFromMa()
        {
            InitializeComponent();
            initMyAxVSPort();
        }

        /// <summary>
        /// Clears both first-work flags whenever either is nonzero and saves them. It then creates
        /// the VSPort control from its stored OcxState and hooks OnRxChar. Any exception during
        /// creation is only written to the console.
        /// </summary>
        private void initMyAxVSPort()
        {
            if ((MyApp.Default.bFirstWork > 0)   || (MyApp.Default.aFirstWork > 0))
            {
                MyApp.Default.bFirstWork = 0;
                MyApp.Default.aFirstWork = 0;
                MyApp.Default.Save();
            }
            try
            {
                axVSPortAx1 = new AxVSPortLib.AxVSPortAx();
                ((System.ComponentModel.ISupportInitialize)(this.axVSPortAx1)).BeginInit();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(subFromMa));
                axVSPortAx1.Enabled = true;
                axVSPortAx1.Name = "axVSPortAx1";
                axVSPortAx1.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("axVSPortAx1.OcxState"));
                axVSPortAx1.TabIndex = 1;
                this.Controls.Add(this.axVSPortAx1);
                // OnRxChar is the only way serial data enters the program; without this
                // subscription no frames are ever assembled.
                axVSPortAx1.OnRxChar += new AxVSPortLib._IVSPortAxEvents_OnRxCharEventHandler(this.axVSPortAx1_OnRxChar);
                ((System.ComponentModel.ISupportInitialize)(this.axVSPortAx1)).EndInit();
            }
            catch
            {
                Console.WriteLine("实例化虚拟串口失败！");
            }
        }

        /// <summary>
        /// Remote-side serial settings as baud,bits,parity,stop. Device type index 0 uses them as
        /// its preset, and they are refreshed after a configuration is sent.
        /// </summary>
        private string deviceComReg = "9600,8,None,1";

        /// <summary>
        /// Local port settings in the form port,baud,bits,parity,stop. DataChangedMyCom updates
        /// them.
        /// </summary>
        private string myComReg = "COM2,9600,8,None,1";

        //////////////////////////////////////////////////////////////////////////
        //  读XML配置数据一起处理
        //////////////////////////////////////////////////////////////////////////
        private void readConfigMesFromXML()
        {
            // Reads device node 0. If either the registration state or the COM-enable state is
            // false, bFirstWork becomes 1000; otherwise it becomes 0. aFirstWork is not changed
            // and nothing is saved here.
            amsIOTClient.DeviceNode  xgNode = new amsIOTClient.DeviceNode("", "", "", "");
            amsIOTClient.ReadWriteXML xgRWXml = new amsIOTClient.ReadWriteXML();
            xgNode = xgRWXml.getFromXml_devices(0);
            if (xgNode != null)
            {
                if((xgNode.xRegsvr32State == false) || (xgNode.xEnableAxCOMstate == false))
                {
                    MyApp.Default.bFirstWork = 1000;
                }
                else
                {
                    MyApp.Default.bFirstWork = 0;
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////
        //  保存数据到XML文件
        //////////////////////////////////////////////////////////////////////////
        private void saveConfigMesToXML()
        {
            // Stores the reverse mapping for each of the two flags: a zero flag is written as
            // true, and any other value as false.
            amsIOTClient.DeviceNode xgNode = new amsIOTClient.DeviceNode("", "", "", "");
            amsIOTClient.ReadWriteXML xgRWXml = new amsIOTClient.ReadWriteXML();
            if (MyApp.Default.bFirstWork == 0)
            {
                xgNode.xRegsvr32State = true;
            }
            else
            {
                xgNode.xRegsvr32State = false;
            }
            if (MyApp.Default.aFirstWork == 0)
            {
                xgNode.xEnableAxCOMstate = true;
            }
            else
            {
                xgNode.xEnableAxCOMstate = false;
            }
            xgRWXml.saveToXml_devices(xgNode, 0);
        }





        //////////////////////////////////////////////////////////////////////////
        //
        //IP 
        private String gMyIP_Now = "";

        /// <summary>
        /// Entries are expected as tag#address. Entries that do not split into exactly two parts
        /// are skipped.
        /// </summary>
        private String[] strAllIP;
        /// <summary>
        /// Set just before getMyPCIP writes textBox_PC, so that textBox_PC_TextChanged ignores that
        /// one change instead of rebinding the UDP socket.
        /// </summary>
        private bool sPcIpSet = false;

        /// <summary>
        /// Picks the PC address the UDP socket will bind to and shows it in textBox_PC. A warning
        /// is shown if no address fits. In AP mode the chosen address must also have "1" as its
        /// third octet.
        /// </summary>
        private void getMyPCIP()
        {
            strAllIP = myFunGetIP.getAllIp();
            String fPingIp = null;
            int i;
            // In AP mode, only a W entry that checkTwoIPIsOn accepts against C_LOCALSERVER_IP is
            // taken. In other modes, the first W entry is taken, and non-W addresses are
            // remembered in fPingIp, with the last one winning.
            for (i = 0; i < strAllIP.Length; i++)
            {
                if (strAllIP[i] != null)
                {
                    String[] xtStr = strAllIP[i].Split('#');
                    if(xtStr.Length == 2)
                    {
                        if (MyApp.Default.zLocalMode.Equals("AP"))
                        {
                            if((xtStr[0].Equals("W")) && myFunGetIP.checkTwoIPIsOn(C_LOCALSERVER_IP, xtStr[1]))
                            {
                                gMyIP_Now = xtStr[1];
                                break;
                            }
                        }
                        else
                        {
                            if (xtStr[0].Equals("W"))
                            {
                                gMyIP_Now = xtStr[1];
                                break;
                            }
                            else
                            {
                                fPingIp = xtStr[1];
                            }
                        }
                    }
                    
                }
            }
            // i equals the array length only when the loop ended without a break, meaning no
            // address was chosen.
            if (i == strAllIP.Length)
            {

                if (MyApp.Default.zLocalMode.Equals("AP"))
                { 
                    System.Windows.Forms.MessageBox.Show("电脑没有连接到WIFI模块！", "警告：");
                }
                else
                {
                    int fAvgTime;
                    // Outside AP mode, whether a fixed public host answers a ping decides if the
                    // last non-W address is used instead.
                    if (myFunGetIP.MyPing(new String[] { "www.baidu.com", "www.baidu.com" }, out fAvgTime) == true)
                    {
                        gMyIP_Now = fPingIp;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("电脑没有有效的网络！", "警告：");
                    }
                }

            }
            // gMyIP_Now can be null here when the ping succeeded but no non-W address was seen; in
            // that case nothing is shown.
            if (gMyIP_Now != null)
            {
                if(myFunGetIP.CheckIP_IsRight(gMyIP_Now))
                {
                    sPcIpSet = true;
                    textBox_PC.Text = gMyIP_Now;
                    if (MyApp.Default.zLocalMode.Equals("AP"))         //绑定有效网卡
                    {
                        String[] strTsString = gMyIP_Now.Split('.');
                        if (strTsString[2].Equals("1") == false)
                        {
                            System.Windows.Forms.MessageBox.Show("模块的IP地址与电脑的IP不在同一网段！", "退出子窗体！");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Load order matters. The device type, PPI registers and mode checkboxes are set first,
        /// then the timers, settings, serial thread and port. The PC address is found before the
        /// UDP timer starts, and the ping checker starts last because its results open links.
        /// </summary>
        private void subFromMa_Load(object sender, EventArgs e)
        {
            // Setting index 0 fires comboBox_PLCxz_SelectedIndexChanged. That handler sets
            // gWorkMode to 'N' and fills both port labels from deviceComReg.
            comboBox_PLCxz.SelectedIndex = 0;

            //初始化PLC数据区处理
            gPlcProReg = new _PlcProReg();
            gPlcProReg.busy = false;
            // 300 bytes is only the starting size; socketMaBReceived replaces the array with a
            // larger one when a longer PLC reply arrives.
            gPlcProReg.ydMsg = new byte[300];
            gPlcProReg.txPackageNumOld = 0;
            gPlcProReg.txPackageNumNow = -1;
            checkBox_RMpass.Visible = false;

            // Setting Checked below fires the mode checkbox handlers, which save settings and
            // close links. If ST is stored but there is no 8-character id,
            // checkBox_ST_CheckedChanged unchecks itself, the fallback checks AP, and the form
            // starts in AP mode.
            if (MyApp.Default.zLocalMode.Equals("ST"))
            {
                if ((MyApp.Default.zLocalDeviceId != null) && (MyApp.Default.zLocalDeviceId.Length == 8))
                {
                    // Writing an 8-character id fires textBox_Mid_TextChanged. In ST mode that
                    // handler closes the links and starts the 50 ms UDP timer before the ST box is
                    // checked.
                    textBox_Mid.Text = MyApp.Default.zLocalDeviceId;
                    checkBox_AP.Checked = false;
                    checkBox_ST.Checked = true;
                    checkBox_RM.Checked = false;
                }
                else
                {
                    textBox_Mid.Text = "";
                    checkBox_AP.Checked = false;
                    checkBox_ST.Checked = true;
                    checkBox_RM.Checked = false;
                }
            }
            else if (MyApp.Default.zLocalMode.Equals("AP"))
            {
                checkBox_AP.Checked = true;
                checkBox_ST.Checked = false;
                checkBox_RM.Checked = false;
            }
            else
            {
                checkBox_RM.Checked = true;
                checkBox_AP.Checked = false;
                checkBox_ST.Checked = false;
            }

            // The 5 ms timer started next reads gPpiStepReg, so the registers are cleared first.
            resetPpiWorkReg();

            initTimer();
            pictureBox1.Visible = false;
            pictureBox2.Visible = false;

            pictureBox4.Visible = true;
            pictureBox5.Visible = true;
            pictureBox6.Visible = true;

            initPPIBlock(false);

            // A stored device password of exactly 6 characters is restored into the login box and
            // becomes the active password; anything else clears the active password.
            if(MyApp.Default.devPassword.Length == 6)
            {
                checkBox_RMpass.Checked = true;
                TB_passwordLG.Text = MyApp.Default.devPassword;
                MyApp.Default.zPassword = MyApp.Default.devPassword;

            }
            else
            {
                checkBox_RMpass.Checked = false;
                MyApp.Default.zPassword = "";
            }
            MyApp.Default.Save();
            // Starts the serial framing thread, which runs until the form closes.
            ThreadUartInit();

            if (MyApp.Default.zLocalMode.Equals("RM") && (MyApp.Default.zDeviceId.Length == 8))
            {
                softID_Text.Text = MyApp.Default.zDeviceId;
            }

            // Restores the device type, the option checkboxes and the port text. It may create the
            // virtual port when auto-open is enabled.
            InitMyAppCfg();     

            // May hold this handler for 15 s when the program was started by the auto-run entry.
            ChkAutoRun();
            // gMyIP_Now has to be known before UDPServer_TimerTask can bind the UDP socket. The
            // ping checker is created only once; after that its results drive connecting.
            getMyPCIP();
            initUDPServertask_Timer();
            if (sNetPingCheck == null)
            {
                pingThreadCreate();
            }
        }
        /// <summary>
        /// Creates the reachability checker and subscribes pingResultDealCallback. The ping target
        /// follows the stored mode: the remote server in RM, the configured local server in AP, and
        /// none in ST, where UDPServer_TimerTask supplies the module address once it is found.
        /// </summary>
        private void pingThreadCreate()
        {
            sNetPingCheck = new NetPingCheck();
            sNetPingCheck.PingResultEventCallback += pingResultDealCallback;
            if (MyApp.Default.zLocalMode.Equals("RM"))
            {
                
                sNetPingCheck.update_NetPingIpValue(C_REMOTESERVER_IP);
                sNetPingCheck.set_StartNetPingThread(C_REMOTESERVER_IP);
            }
            else if (MyApp.Default.zLocalMode.Equals("AP"))
            {
                sNetPingCheck.update_NetPingIpValue(C_MLOCALSERVER_IP);
                sNetPingCheck.set_StartNetPingThread(C_MLOCALSERVER_IP);
            }
            else
            {
                sNetPingCheck.update_NetPingIpValue(null);
                sNetPingCheck.set_StartNetPingThread(null);
            }


        }
        /// <summary>
        /// Both branches put the checker into "idle" mode; they differ only in the target, and null
        /// clears it.
        /// </summary>
        private void pingWorkModeSet(String nowIP)
        {
            String fNowModeReg = "idle";
            if(sNetPingCheck != null)
            {
                if(nowIP == null)
                {
                    
                    sNetPingCheck.update_NetPingIpValue(null);
                    sNetPingCheck.set_NetPingThreadMode(fNowModeReg);
                }
                else
                {
                    sNetPingCheck.update_NetPingIpValue(nowIP);
                    sNetPingCheck.set_NetPingThreadMode(fNowModeReg);
                }
            }
        }
        /// <summary>
        /// Handles the four result strings from NetPingCheck. NO drops all local links if any is
        /// up. OK records a mode string and opens the data link for the current mode if it is down:
        /// remote for RM, local for AP and ST. OFF and ON only record whether the checker thread is
        /// running.
        /// </summary>
        private void pingResultDealCallback(String result)
        {
            if(String.Equals(result, "NO"))
            {
                Console.WriteLine("PING 失败！");
                if ((socketMaBConnected == true) || (socketAConnected == true))
                {
                    // closeAllLocalTcpConnect may arm a new ping start about one second later when
                    // auto-connect is enabled.
                    sNetPingCheck.set_NetPingThreadMode("idle");
                    closeAllLocalTcpConnect();
                }
            }
            else if(String.Equals(result, "OK"))
            {
                Console.WriteLine("PING 成功！");
                if (MyApp.Default.zLocalMode.Equals("RM"))
                {
                    sNetPingCheck.set_NetPingThreadMode("RM_OK");
                    if (socketMaBConnected == false)
                    {
                        remoteServerOPen();
                    }
                        
                }
                else if (MyApp.Default.zLocalMode.Equals("AP"))
                {
                    sNetPingCheck.set_NetPingThreadMode("AP_OK");
                    if (socketMaBConnected == false)
                    {
                        localServerOPen();
                    }
                }
                else
                {
                    sNetPingCheck.set_NetPingThreadMode("ST_OK");
                    if (socketMaBConnected == false)
                    {
                        localServerOPen();
                    }
                }
                
            }
            else if(String.Equals(result, "OFF"))
            {
                gAutoPingThreadOn = false;
            }
            else if (String.Equals(result, "ON"))
            {
                gAutoPingThreadOn = true;
            }

        }
        /// <summary>
        /// Makes sure the checker exists and points it at the server for the current mode; ST keeps
        /// its current target. It restarts the checker thread if the last report was OFF.
        /// myTime5ms_Task calls this one second after closeAllLocalTcpConnect when auto-connect is
        /// on.
        /// </summary>
        private void startLocalServerTask()
        {
            if(sNetPingCheck == null)
            {
                pingThreadCreate();
            }
            if (MyApp.Default.zLocalMode.Equals("RM"))
            {
                sNetPingCheck.update_NetPingIpValue(C_REMOTESERVER_IP);
                
            }
            else if (MyApp.Default.zLocalMode.Equals("AP"))
            {
                sNetPingCheck.update_NetPingIpValue(C_LOCALSERVER_IP);
            }

            if(gAutoPingThreadOn == false)
            {
                Console.WriteLine("重新启动PING线程！");
                sNetPingCheck.set_StartNetPingThread();
            }

        }
        /// <summary>
        /// Opens the remote data link. It requires an 8-character stored device id and an
        /// 8-character id in softID_Text, and writes the id into sSoftDeviceId before connecting.
        /// </summary>
        private void remoteServerOPen()
        {
            if(MyApp.Default.zDeviceId.Length != 8)
            {
                return;
            }
            sRemoteClientM = true;
            sHowManyTcpRx = 0;
            if(softID_Text.Text.Length != 8)
            {
                return;
            }
            int fNowValue = Convert.ToInt32(softID_Text.Text);
            byte ft0, ft1;
            // Packs the 8 digits as BCD into bytes 4–7, two digits per byte. For example, 12345678
            // gives 0x12 0x34 0x56 0x78, and the loop fills byte 7 first. Convert.ToInt32 throws
            // if the text is not a number.
            for (int fi = 7; fi >= 4; fi--)
            {
                ft0 = (byte)(fNowValue % 10);
                fNowValue = fNowValue / 10;
                ft1 = (byte)(fNowValue % 10);
                fNowValue = fNowValue / 10;
                sSoftDeviceId[fi] = (byte)((ft1 << 4) + ft0);
            }

            startSocketB();
        }
        /// <summary>
        /// Opens the data link to the local module. The address comes from C_LOCALSERVER_IP and
        /// port 6688.
        /// </summary>
        private void localServerOPen()
        {
            sRemoteClientM = false;
            sHowManyTcpRx = 0;
            startSocketB();
        }


        /// <summary>
        /// zMyUartMode is applied only when it is a valid combo index, so a stale value leaves
        /// index 0. Assigning the checkbox states fires their handlers; a true auto-connect value
        /// can start the ping task here. openCom(0) runs without any dialogs.
        /// </summary>
        private void InitMyAppCfg()
        {
            if(MyApp.Default.zMyUartMode < comboBox_PLCxz.Items.Count)
            {
                comboBox_PLCxz.SelectedIndex = (int)MyApp.Default.zMyUartMode;
            }
            checkBox_AutoRun.Checked = MyApp.Default.zAutoRunEn;
            checkBox_OpenCom.Checked = MyApp.Default.zAutoOpenComEn;
            checkBox_ConnServer.Checked = MyApp.Default.zAutoConnectServer;
 
            String fOldMyCom = myComMsg.Text;
            // The label is replaced only when a saved configuration exists and differs from the
            // current text.
            if((MyApp.Default.zMyComCfg != null) && (!fOldMyCom.Equals(MyApp.Default.zMyComCfg)))
            {
                myComMsg.Text = MyApp.Default.zMyComCfg;
            }
            if (MyApp.Default.zAutoOpenComEn == true)
            {
                openCom(0);
            }
        }
        /// <summary>
        /// The device type is saved only while the virtual port exists. Closing without a created
        /// port keeps the previously saved type.
        /// </summary>
        private void SaveMyAppCfg()
        {
            if((axVSPortAx1 != null) && (axVSPortAx1.IsCreated))
            {
                MyApp.Default.zMyUartMode = (uint)comboBox_PLCxz.SelectedIndex;
            }
            if (sRemoteClientM == true)
            {
                MyApp.Default.zAutoServerMode = "Remote";
            }
            else
            {
                MyApp.Default.zAutoServerMode = "Local";
            }
            MyApp.Default.Save();
        }
        private void subFromMa_FormClosing(object sender, FormClosingEventArgs e)
        {
            MessageBox.Show("提示:" , "退出子窗体！");
        }
        
        /// <summary>
        /// When the form is deactivated while minimized, it hides to the tray. The tray icon's
        /// click handlers bring it back.
        /// </summary>
        private void subFromMa_Deactivate(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Visible = false;
                this.Hide();
                this.notifyIcon1.Visible = true;
            }
        }

        private PcCfigComFrom myComCfgForm = null;
        /// <summary>
        /// Opens the local port settings dialog as an MDI child. SendMsgChange is subscribed only
        /// when a dialog object is created, so showing the same dialog again does not add a second
        /// handler. A disposed dialog is replaced by a new one.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (myComCfgForm == null)
            {
                myComCfgForm = new PcCfigComFrom(myComMsg.Text);
                myComCfgForm.SendMsgChange += new DataChangeHandler(this.DataChangedMyCom);
                myComCfgForm.MdiParent = this;
                myComCfgForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                myComCfgForm.Show();

                myComCfgForm.Focus();

                // 将子窗体的桌面上的句柄放置到父窗体的桌面上
                SetParent(myComCfgForm.Handle.ToInt32(), this.Handle.ToInt32());
            }
            else
            {
                if (myComCfgForm.IsDisposed)
                {
                    myComCfgForm = new PcCfigComFrom(myComMsg.Text);
                    myComCfgForm.SendMsgChange += new DataChangeHandler(this.DataChangedMyCom);
                }
                myComCfgForm.MdiParent = this;

                myComCfgForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                myComCfgForm.Show();
                myComCfgForm.Focus();

                // 将子窗体的桌面上的句柄放置到父窗体的桌面上
                SetParent(myComCfgForm.Handle.ToInt32(), this.Handle.ToInt32());
            }
        }
        /// <summary>
        /// Receives the dialog's port,baud,bits,parity,stop text. openCom later reads it back from
        /// the label.
        /// </summary>
        public void DataChangedMyCom(String msg)
        {
            myComReg = msg;
            this.myComMsg.Text = myComReg;
        }


        private PcCfigComFrom deviceComCfgForm = null;
        /// <summary>
        /// Same pattern as button7_Click, but for the remote device settings. The extra constructor
        /// argument 1 selects that variant of the dialog.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            if (deviceComCfgForm == null)
            {
                deviceComCfgForm = new PcCfigComFrom(1, deviceComMsg.Text);
                deviceComCfgForm.SendMsgChange += new DataChangeHandler(this.DataChangedDeviceCom);
                deviceComCfgForm.MdiParent = this;
                deviceComCfgForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                deviceComCfgForm.Show();

                deviceComCfgForm.Focus();

                // 将子窗体的桌面上的句柄放置到父窗体的桌面上
                SetParent(deviceComCfgForm.Handle.ToInt32(), this.Handle.ToInt32());
            }
            else
            {
                if (deviceComCfgForm.IsDisposed)
                {
                    deviceComCfgForm = new PcCfigComFrom(1, deviceComMsg.Text);
                    deviceComCfgForm.SendMsgChange += new DataChangeHandler(this.DataChangedDeviceCom);
                }
                deviceComCfgForm.MdiParent = this;

                deviceComCfgForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                deviceComCfgForm.Show();
                deviceComCfgForm.Focus();

                // 将子窗体的桌面上的句柄放置到父窗体的桌面上
                SetParent(deviceComCfgForm.Handle.ToInt32(), this.Handle.ToInt32());
            }
        }
        /// <summary>
        /// deviceComReg takes the label's old text before the new value is shown, so it holds the
        /// settings that applied before this change. A null message changes nothing.
        /// </summary>
        public void DataChangedDeviceCom(String msg)
        {
            if(msg != null)
            {
                deviceComReg = deviceComMsg.Text;
                deviceComMsg.Text = msg;
            }

        }
        /// <summary>
        /// Frames the text as 0x2A, 0x31, one byte per character, then 0x2A, and sends it on the
        /// configuration link. For example, "9600" gives 2A 31 39 36 30 30 2A. Each char is
        /// narrowed to its low byte. Nothing is sent while the configuration link is down.
        /// </summary>
        private void setBuadDeal(String yParament)
        {
            int fLen = yParament.Length;
            byte[] fbuf = new byte[fLen + 3];
            fbuf[0] = 0x2A;
            fbuf[1] = 0x31;
            int fi;
            for (fi = 0; fi < fLen; fi++)
            {
                fbuf[2 + fi] = (byte)yParament[fi];
            }
            fbuf[2 + fi] = 0x2A;
            SendMsgA(fbuf, 0);
        }


        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //ping
        //////////////////////////////////////////////////////////////////////////
        private Boolean gAutoPingThreadOn = false;


        /// <summary>
        /// Created once, by subFromMa_Load or startLocalServerTask. Callers that run earlier check
        /// it for null.
        /// </summary>
        private NetPingCheck sNetPingCheck = null;
        /// <summary>
        /// Armed by closeAllLocalTcpConnect. myTime5ms_Task counts gAutoPingTimeCnt up past 200
        /// ticks (about 1 s) and then calls startLocalServerTask.
        /// </summary>
        private Boolean gAutoPingThreadReOn = false;
        private int gAutoPingTimeCnt = 0;

        /// <summary>
        /// State of PPI_TimerTask, held as character codes 'A', 'B' and '0' to '5'. After a
        /// successful find it is set to the integer 0, which is not the code for '0'.
        /// </summary>
        private int sPPIFind_Step = 0;
        /// <summary>
        /// Counts the baud switches made in state '2': 1 is 19200, 2 is 187500, and 3 returns to
        /// 9600. updatePPI_AddrText turns it into combo index Cnt + 1.
        /// </summary>
        private int sPPIFind_Cnt = 0;

        //for PPI find 
        private int ssFindTmr = 0;
        /// <summary>
        /// Station address being probed, from 1 to 6.
        /// </summary>
        private int ssFindNum = 1;
        /// <summary>
        /// The station address found or typed. 255 means none; it fails every "&lt; 8" test, so the
        /// PPI shortcuts stay off.
        /// </summary>
        private int ssRealDeviceAddr = 255;

        /// <summary>
        /// LocalSocketRxDeal_PPI sets this to 'J' when it has consumed a TCP frame.
        /// socketMaBReceived then does not write that frame to the port.
        /// </summary>
        private int ssTcpAckType = 0;

        private int ssMustAckTmr = 0;
        /// <summary>
        /// Six-byte reply built by dealUartMsg and written to the port by myTime5ms_Task on its
        /// next tick.
        /// </summary>
        private byte[] sAckSynPPIMsg = new byte[6];

        /// <summary>
        /// ssAutoFindEn enables PPI_TimerTask. ssGetAckmsg tells it that sNowPPIMsg holds a new
        /// reply.
        /// </summary>
        private Boolean ssAutoFindEn = false;
        private Boolean ssGetAckmsg = false;

        private Boolean ssTimerPPI_En = false;

        private Boolean ssMustAckSyn_En = false;

        /// <summary>
        /// Copy of the TCP frame received while PPI_TimerTask is in state '1'.
        /// </summary>
        private byte[] sNowPPIMsg;

        /// <summary>
        /// Starts the 10 ms search timer only once. The timer keeps firing afterwards, and
        /// PPI_TimerTask returns at once while ssAutoFindEn is false.
        /// </summary>
        public void initPPI_Timer()
        {
            if(ssTimerPPI_En == true)
            {
                return;
            }
            System.Timers.Timer timerX1 = new System.Timers.Timer(10);//实例化Timer类，设置间隔时间为10毫秒；
            timerX1.Elapsed += new System.Timers.ElapsedEventHandler(PPI_TimerTask);//到达时间的时候执行事件；
            timerX1.AutoReset = true;//设置是执行一次（false）还是一直执行(true)；
            timerX1.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件；
            ssTimerPPI_En = true;
        }



        /// <summary>
        /// Searches for the PLC station address and baud rate. At each rate it sends a find request
        /// for addresses 1 to 6 over the data link and waits for a six-byte reply. If none answers,
        /// it tries 19200 and then 187500, and finally sets 9600 again and gives up. A valid reply
        /// stores the address and reports the rate.
        /// </summary>
        private void PPI_TimerTask(object source, System.Timers.ElapsedEventArgs e)
        {
            if (ssAutoFindEn == false)
            {
                return;
            }


            {
                // The counter is incremented before the switch. At 10 ms per tick, "> 30" ends a
                // wait after about 310 ms.
                ssFindTmr++;
                switch (sPPIFind_Step)
                {
                    // 'A' asks the module for 9600 baud over the configuration link; 'B' then
                    // waits 26 ticks.
                    case 'A':
                        setBuadDeal("9600");
                        ssFindTmr = 0;
                        sPPIFind_Step = 'B';
                        break;
                    case 'B':
                        if (ssFindTmr > 25)
                        {
                            sPPIFind_Step = '0';
                        }
                        break;
                    // '0' sends once at least 5 ticks have passed since the counter was last
                    // reset. Coming from 'B', which does not reset it, that is the very next tick.
                    // The reply reaches sNowPPIMsg through socketMaBReceived and
                    // LocalSocketRxDeal_PPI.
                    case '0':
                        if (ssFindTmr >= 5)
                        {
                            sPPIFind_Step = '1';
                            ssFindTmr = 0;

                            byte[] nowMsg = PPI_Find.getFindMsgBuf((byte)ssFindNum);

                            socketMaB.Send(nowMsg);    
                        }
                        break;
                    // '1' waits up to 30 ticks for a reply. A timeout moves to the next address;
                    // after address 6 it moves to '2' to change the baud rate.
                    case '1':
                        {
                            if(ssFindTmr > 30)
                            {
                                ssFindNum++;
                                if(ssFindNum <= 6)
                                {
                                    ssFindTmr = 0;
                                    sPPIFind_Step = '0';
                                    break;
                                }

                                sPPIFind_Step = '2';
                                break;
                            }
                            if(ssGetAckmsg == true)
                            {
                                ssGetAckmsg = false;
                                // A valid reply has 6 bytes, starts with 0x10 0x00 and ends with
                                // 0x16, and its byte 2 is taken as the station address. Anything
                                // else sends the same address again from '0'.
                                if(sNowPPIMsg.Length != 6)
                                {
                                    ssFindTmr = 0;
                                    sPPIFind_Step = '0';
                                    break;
                                }
                                if((sNowPPIMsg[0] != 0x10) || (sNowPPIMsg[1] != 0x00) || (sNowPPIMsg[5] != 0x16))
                                {
                                    ssFindTmr = 0;
                                    sPPIFind_Step = '0';
                                    break;
                                }
                                ssRealDeviceAddr = sNowPPIMsg[2];
                                //设置西门子PLC站号
                                updatePPI_AddrText(Convert.ToString(ssRealDeviceAddr));
                                sPPIFind_Step = 0;
                                ssAutoFindEn = false;
                            }
                        }
                        break;
                    // '2' switches the baud rate: first to 19200, then to 187500. Each is followed
                    // by '3', which after 31 ticks restarts the scan at address 1. On the third
                    // pass it sets 9600 and ends through '4' and '5' with no result.
                    case '2':
                        sPPIFind_Cnt++;
                        switch (sPPIFind_Cnt)
                        {
                            case 1:
                                ssFindTmr = 0;
                                sPPIFind_Step = '3';
                                setBuadDeal("19200");
                                break;
                            case 2:
                                ssFindTmr = 0;
                                sPPIFind_Step = '3';
                                setBuadDeal("187500");
                                break;
                            default:
                                ssFindTmr = 0;
                                sPPIFind_Step = '4';
                                setBuadDeal("9600");
                                break;

                        }
                        break;
                    case '3':
                        {
                            if(ssFindTmr > 30)
                            {
                                ssGetAckmsg = false;
                                ssFindNum = 1;
                                ssFindTmr = 0;
                                sPPIFind_Step = '0';
                                break;
                            }
                        }
                        break;
                    case '4':
                        if(ssFindTmr > 30)
                        {
                            sPPIFind_Step = '5';
                        }
                        break;
                    case '5':
                        ssAutoFindEn = false;
                        break;

                }

            }
        }


        /// <summary>
        /// Bound to gMyIP_Now port 8686. It is used for the discovery broadcast and for replies to
        /// modules.
        /// </summary>
        private Socket serverUDP;                       //接收数据的SOCKET套接字
        /// <summary>
        /// True while the UDP socket is bound. Clearing it makes UDPServer_TimerTask bind a new
        /// socket on its next tick in ST mode.
        /// </summary>
        bool sUDPServerEn = false;                        //标志位，指示开关的状态
        EndPoint pointNow;
        /// <summary>
        /// Set once a module has answered; it stops the periodic rebroadcast.
        /// </summary>
        Boolean sUDP_BroadcastEn = false;

        bool sTcpApServerEn = false;//记录AP 模式是否是本地AP 还连接其他路由器

        private String gNowTcpServerMode = C_TCPMODE_LAP;


        /// <summary>
        /// Reader thread for the UDP socket. In ST mode each datagram is checked as a module
        /// announcement, and the matching module's address becomes the local server target. Any
        /// socket error ends the thread, and the finally block clears the UDP flags.
        /// </summary>
        private void UDPserver_ReciveMsg()
        {
            try
            {
                while (true)
                {
                    if(MyApp.Default.zLocalMode.Equals("ST"))
                    {
                        EndPoint point = new IPEndPoint(IPAddress.Any, 0);
                        //用来保存发送过来的数据
                        byte[] buffer = new byte[1024 * 1024];
                        // Blocks until a datagram arrives. The sender's endpoint is kept so
                        // UDPserver_SendMsg can reply to it.
                        int length = serverUDP.ReceiveFrom(buffer, ref point);//接收数据报
                        pointNow = point;

                        // Bytes 0–3 hold the module address in reverse order, and bytes 4–11 its
                        // eight-character id. For example, 14 01 A8 C0 followed by the id gives
                        // 192.168.1.20.
                        if (length == 12)
                        {
                            string ip = "";
                            string calStr = "";
                            char[] msgUnit = new char[8];
                            ip += Convert.ToString(buffer[3]);
                            ip += ".";
                            ip += Convert.ToString(buffer[2]);
                            ip += ".";
                            ip += Convert.ToString(buffer[1]);
                            ip += ".";
                            ip += Convert.ToString(buffer[0]);
                            for (int i = 0; i < 8; i++)
                            {
                                msgUnit[i] = (char)buffer[4 + i];
                            }
                            calStr = new string(msgUnit);
                            // Only the module whose id is typed in textBox_Mid is accepted.
                            // Setting the three flags hands the address to UDPServer_TimerTask.
                            if (textBox_Mid.Text.Equals(calStr))
                            {
                                updateWIFIIP_AddrText(ip, calStr);
                                gRemoteL_IP = ip;
                                UDPserver_SendMsg("ip GetOK");

                                gNowTcpServerMode = C_TCPMODE_LST;
                                sTcpApServerEn = true;
                                sUDP_BroadcastEn = true;

                            }
                        }
                    }
                    


                }
            }
            catch
            {
                // Also reached when closeUDP_BroadcastThread closes the socket under a blocked
                // ReceiveFrom. That is how the socket is closed and the thread ends.
                return;
            }
            finally
            {
                closeUDP_BroadcastThread();
            }
        }
        /// <summary>
        /// Clearing sUDPServerEn lets the 50 ms timer bind a new socket in ST mode.
        /// </summary>
        private void closeUDP_BroadcastThread()
        {
            sUDP_BroadcastEn = false;
            sUDPServerEn = false;
            if (serverUDP != null)
            {
                serverUDP.Close();
            }

        }
        /// <summary>
        /// Replies to the endpoint of the last datagram received. Send errors are ignored.
        /// </summary>
        private void UDPserver_SendMsg(string msgAck)
        {
            EndPoint point = pointNow;

            //发送数据
            try
            {
                byte[] buffer;

                buffer = Encoding.UTF8.GetBytes(msgAck);
                serverUDP.SendTo(buffer, point);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Binds to gMyIP_Now port 8686. A bad address or a busy port closes the socket and returns
        /// with sUDPServerEn still false, so the 50 ms timer tries again on each tick. On success
        /// it starts the reader thread, waits 500 ms on the calling thread and sends the first
        /// broadcast.
        /// </summary>
        private void StartUDP_Server()
        {
            serverUDP = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            try
            {
                //添加IP地址，端口
                IPEndPoint point = new IPEndPoint(IPAddress.Parse(gMyIP_Now), 8686);
                serverUDP.Bind(point);//绑定端口号和IP
            }
            catch
            {
                serverUDP.Close();
                return;
            }
            sUDPServerEn = true;


            //开启线程
            Thread threadReceive = new Thread(new ThreadStart(this.UDPserver_ReciveMsg));
            threadReceive.IsBackground = true;
            threadReceive.Start();

            // The wait reuses CON_UARTPACKAGETHR (500 ms) as a pause before the first broadcast.
            Thread.Sleep(CON_UARTPACKAGETHR);
            broadcastMsgToPort9070();
        }
        /// <summary>
        /// Broadcasts "ID" followed by the module id to port 9070 and restarts the rebroadcast
        /// counter.
        /// </summary>
        private void broadcastMsgToPort9070()
        {
            if (serverUDP != null)
            {
                IPEndPoint broadcastEndPoint = new IPEndPoint(IPAddress.Broadcast, 9070);

                serverUDP.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                byte[] buffer;

                buffer = Encoding.UTF8.GetBytes("ID" + textBox_Mid.Text);
                serverUDP.SendTo(buffer, broadcastEndPoint);
                sUDP_SendTimer = 0;
            }
        }

        private Boolean ssTimerUDP_En = false;
        private static int sUDP_SendTimer = 0;
        String gRemoteL_IP = "";

        /// <summary>
        /// Creates the timer only once; later calls do nothing. Callers that need a restart clear
        /// sUDPServerEn instead.
        /// </summary>
        public void initUDPServertask_Timer()
        {
            if (ssTimerUDP_En == true)
            {
                return;
            }
            System.Timers.Timer timerX1 = new System.Timers.Timer(50);//实例化Timer类，设置间隔时间为50毫秒；
            timerX1.Elapsed += new System.Timers.ElapsedEventHandler(UDPServer_TimerTask);//到达时间的时候执行事件；
            timerX1.AutoReset = true;//设置是执行一次（false）还是一直执行(true)；
            timerX1.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件；
            ssTimerUDP_En = true;
        }

        private static String sNowDeviceId = "";
        /// <summary>
        /// Does nothing outside ST mode. In ST mode it binds the UDP socket as soon as a PC address
        /// is known, moves a learned module address into the link targets, and repeats the
        /// broadcast until a module answers.
        /// </summary>
        private void UDPServer_TimerTask(object source, System.Timers.ElapsedEventArgs e)
        {
            if(MyApp.Default.zLocalMode.Equals("ST") == false)
            {
                return;
            }
            if((gMyIP_Now != null) && (gMyIP_Now.Length > 0))
            {
                if (sUDPServerEn == false)
                {
                    StartUDP_Server();
                }
            }

            // Runs once per discovered module. The learned address becomes the target of both
            // local links and of the ping checker, and sTcpApServerEn is cleared so this does not
            // repeat.
            if ((sTcpApServerEn == true) && (gNowTcpServerMode.Equals(C_TCPMODE_LST)))
            {
                if ((gRemoteL_IP != null) && (gRemoteL_IP.Length > 4))
                {
                    C_LOCALSERVER_IP = gRemoteL_IP;
                    sTcpApServerEn = false;              //禁止AP下发了
                    C_LOCALSETSERVER_IP = gRemoteL_IP;
                    if (sNetPingCheck != null)
                    {
                        sNetPingCheck.update_NetPingIpValue(gRemoteL_IP);
                    }
                }
            }
            // Until a module answers, the broadcast repeats every 61 ticks, about 3 s at 50 ms per
            // tick.
            if (sUDP_BroadcastEn == false)
            {
                sUDP_SendTimer++;
                if (sUDP_SendTimer > 60)
                {
                    sUDP_SendTimer = 0;
                    broadcastMsgToPort9070();
                }
            }

        }
        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //  启动内部端口
        //////////////////////////////////////////////////////////////////////////
        private void openCom(int Mode)
        {
            // Fields of myComMsg are port, baud, data bits, parity and stop bits, for example
            // COM2,9600,8,None,1. With fewer than five fields, an index exception is thrown before
            // any check. Mode 0 is the quiet startup call; Mode > 0 comes from the button and
            // shows message boxes.
            String[] strComReg = myComMsg.Text.Split(',');
            if (axVSPortAx1 == null)
            {
                MessageBox.Show("请先注册本软件！", "错误提示：", MessageBoxButtons.OK);
                return;
            }
            // Works as a toggle. If a port exists, it is deleted and the method returns without
            // creating a new one, in both modes. If the delete fails, the old port is left as it
            // is.
            if (axVSPortAx1.IsCreated)
            {
                if (axVSPortAx1.Delete())
                {
                    if (Mode == 0)
                    {
                        return;
                    }
                    button10.Text = "打开串口";
                }
                else
                {
                    if (Mode > 0)
                    {
                        MessageBox.Show("无法打开，虚拟串口已存在！", "警告：", MessageBoxButtons.OK);
                    }
                    return;
                }
            }
            else
            {
                // Matching is exact and case-sensitive. An unknown stop-bit text leaves StopBits
                // unchanged, and an unknown parity text sets 0. An error box appears only when
                // Mode > 0.
                switch (strComReg[4])
                {
                    case "1":
                        axVSPortAx1.StopBits = 0; //VSPORTSTOPBITS_1 = 0 One stop bit.
                        break;
                    case "1.5":
                        axVSPortAx1.StopBits = 1; //VSPORTSTOPBITS_1_5 = 1 One and a half stop bits.  
                        break;
                    case "2":
                        axVSPortAx1.StopBits = 2; //VSPORTSTOPBITS_2 = 2 Two stop bits.  
                        break;
                    default:
                        if (Mode > 0)
                        {
                            MessageBox.Show("ERROR:打开串口失败！", "Error");
                        }
                        break;
                }
                switch (strComReg[3])
                {
                    case "None":
                        axVSPortAx1.Parity = 0; //VSPORTPARITY_NONE = 0 No parity.   
                        break;
                    case "Odd":
                        axVSPortAx1.Parity = 1; //VSPORTPARITY_ODD = 1 Odd parity.     
                        break;
                    case "Even":
                        axVSPortAx1.Parity = 2; //VSPORTPARITY_EVEN = 2 Even parity.    
                        break;
                    case "Mark":
                        axVSPortAx1.Parity = 3; //VSPORTPARITY_MARK = 3 Mark parity.    
                        break;
                    case "Space":
                        axVSPortAx1.Parity = 4; //VSPORTPARITY_SPACE = 4 Space parity.  
                        break;
                    default:
                        axVSPortAx1.Parity = 0;
                        if (Mode > 0)
                        {
                            MessageBox.Show("ERROR:打开串口失败！", "Error");
                        }
                        break;
                }
                // Convert.ToInt32 throws if the baud rate or data bits are not numeric.
                axVSPortAx1.Baudrate = Convert.ToInt32(strComReg[1]);
                axVSPortAx1.Databits = Convert.ToInt32(strComReg[2]);
                axVSPortAx1.ControlHandShake = 1;
                axVSPortAx1.FlowReplace = 0x00000040;
                // Creates the named virtual port, or attaches to an existing one with that name if
                // creation fails.
                if (axVSPortAx1.CreatePortEx(strComReg[0], null) || axVSPortAx1.AttachEx(strComReg[0], null))
                {
                    axVSPortAx1.SetStrictBaudrate(false);
                    axVSPortAx1.SetWiring(0x00000020, 0x00000010, 0x00000000, 0x00000000);
                    axVSPortAx1.SetTimeouts(0, 4, 0, 0, 0);
                    BuildPortSettings();

                    if (Mode > 0)
                    {
                        MessageBox.Show("创建虚拟串口成功", "提示：", MessageBoxButtons.OK);
                    }
                    // The configuration is saved only after a successful create or attach.
                    MyApp.Default.zMyComCfg = myComMsg.Text;
                    button10.Text = "关闭串口";
                }
                else
                {
                    if (Mode > 0)
                    {
                        MessageBox.Show("无法创建虚拟串口！", "警告：", MessageBoxButtons.OK);
                    }
                }
            }
        }
        //打开串口
        private void button10_Click(object sender, EventArgs e)
        {
            openCom(1);
        }

        // Helper function to build a string representing the current port settings
        private void BuildPortSettings()
        {
            // Builds a text summary only while an application has the port open. Stop bits show
            // "1" for 0 and "2" for any other value, so 1.5 stop bits also reads as 2.
            if (axVSPortAx1.IsOpened)
            {
                //////////////////////////////////////////////////////////////////////////
                //  正常工作时的数据格式
                string s = "Current port settings: " + Convert.ToString(axVSPortAx1.Baudrate);

                // Parity
                switch (axVSPortAx1.Parity)
                {
                    case 0:
                        s = s + ",N";
                        break;
                    case 1:
                        s = s + ",O";
                        break;
                    case 2:
                        s = s + ",E";
                        break;
                    case 3:
                        s = s + ",M";
                        break;
                    case 4:
                        s = s + ",S";
                        break;
                }

                // Byte size
                s = s + "," + axVSPortAx1.Databits;

                // Stop Bits
                s = s + "," + (axVSPortAx1.StopBits == 0 ? "1" : "2");

                // Handshake/Flow control
                long chs = axVSPortAx1.ControlHandShake;
                long fr = axVSPortAx1.FlowReplace;

                // Flow control
                if ((chs & 0x00000001) == 0x00000001 &&
                    (fr & 0x00000043) == 0x00000043)
                    s = s + ",X";

                // RTS control
                else if ((chs & 0x0000001A) == 0x0000001A &&
                         (fr & 0x00000080) == 0x00000080 &&
                         (fr & 0x00000003) != 0x00000003)
                    s = s + ",P";
                //////////////////////////////////////////////////////////////////////////
            }
        }

        

        /// <summary>
        /// 'A' makes the log panes show only timestamps. Any other value, set by a fixed text in
        /// localComSend_Click, makes them show hex dumps of each frame.
        /// </summary>
        private int ConModeDisplay = 'A';
        /// <summary>
        /// 'N' passes frames through unchanged; 'P' runs the PPI handling.
        /// comboBox_PLCxz_SelectedIndexChanged sets it.
        /// </summary>
        private int gWorkMode = 'N';

        /// <summary>
        /// sDeviceId is given to the decoder in socketMaBReceived, and sSoftDeviceId is used for
        /// every packet sent. The last four bytes of sSoftDeviceId are overwritten with the BCD
        /// form of the 8-digit id.
        /// </summary>
        private byte[] sProductId = new byte[] { 0x17, 0x09, 0xA0, 0x00, 0x01 };
        private byte[] sDeviceId = new byte[] { 0x20, 0x00, 0x00, 0x00, 0x20, 0x19, 0x00, 0x00 };
        private byte[] sSoftDeviceId = new byte[] { 0x10, 0x00, 0x00, 0x00, 0x20, 0x19, 0x00, 0x00 };

        /// <summary>
        /// Fixed frames that the PPI handling compares incoming frames against or writes back.
        /// sDeviceMsg5Df is the single byte 0xE5, which is written while a reply is still pending.
        /// </summary>
        private byte[] sDeviceMsgDf = new byte[] { 0x10, 0x00, 0x02, 0x00, 0x02, 0x16 };
        private byte[] sDeviceMsg0Df = new byte[] { 0x10, 0x01, 0x00, 0x49, 0x4A, 0x16 };
        private byte[] sDeviceMsg2Df = new byte[] { 0x10, 0x02, 0x00, 0x49, 0x4B, 0x16 };
        private byte[] sDeviceMsg3Df = new byte[] { 0x10, 0x02, 0x00, 0x5C, 0x5E, 0x16 };
        private byte[] sDeviceMsg4Df = new byte[] { 0x10, 0x02, 0x00, 0x7C, 0x7E, 0x16 };
        private byte[] sDeviceMsg5Df = new byte[] { 0xE5 };

        /// <summary>
        /// Preset chosen by the device type combo, written to both port labels.
        /// </summary>
        private string sUartParamentNow = "9600,8,Even,1";

        private EventWaitHandle _waitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Restarted by each chunk in axVSPortAx1_OnRxChar and read by ThreadUartTask.
        /// </summary>
        private PerformanceTimer uartGapTimer = new PerformanceTimer();


        /// <summary>
        /// Reads the chunk the control reports and appends it to the frame under the lock. Each
        /// chunk also restarts uartGapTimer, so the frame stays open while data keeps arriving.
        /// </summary>
        private void axVSPortAx1_OnRxChar(object sender, AxVSPortLib._IVSPortAxEvents_OnRxCharEvent e)
        {

            byte[] fBuffer = axVSPortAx1.ReadArray(e.count) as byte[];        //读出数据
            int fBufferLen = fBuffer.Length;
            if(fBufferLen == 0)
            {
                return;
            }
            lock (nowUartRxBuffer)
            {
                // The first chunk of a frame starts at offset 0, and later chunks append. For
                // example, with 2000 bytes held, a 100-byte chunk copies only 50 bytes, and later
                // chunks copy nothing until dealUartMsg empties the buffer.
                if (gUartRxStep == 0)       //空闲
                {
                    gUartRxTicksOld = DateTime.Now.Ticks;
                    gUartRxStep = 1;
                    uartGapTimer.Start();    //开启一个分段定时器
                    int fCopyLen = Math.Min(fBufferLen, nowUartRxBuffer.Length);
                    Array.Copy(fBuffer, nowUartRxBuffer, fCopyLen);
                    nowUartRxMsgLen = (uint)fCopyLen;
                }
                else
                {
                    gUartRxTicksOld = DateTime.Now.Ticks;
                    uartGapTimer.Start();          //开启一个分段定时器
                    int fOffset = (int)nowUartRxMsgLen;
                    int fCopyLen = Math.Min(fBufferLen, nowUartRxBuffer.Length - fOffset);
                    if (fCopyLen > 0)
                    {
                        Array.Copy(fBuffer, 0, nowUartRxBuffer, fOffset, fCopyLen);
                        nowUartRxMsgLen = (uint)(fOffset + fCopyLen);
                    }
                }
            }

        }

        //失能接收线程
        private bool myThreadRunning = true;

        /// <summary>
        /// Returns an empty string for null.
        /// </summary>
        private static string ToHexString(byte[] bytes) // 0xae00cf => "AE00CF"
        {
            string hexString = string.Empty;
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    strB.Append(bytes[i].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }

        /// <summary>
        /// Returns false when either array is null or the lengths differ; otherwise compares byte
        /// by byte.
        /// </summary>
        private bool BytesEquals(byte[] b1, byte[] b2)
        {
            if (b1 == null || b2 == null)
            {
                return false;
            }
            if (b1.Length != b2.Length)
            {
                return false;
            }
            for (int fi = 0; fi < b1.Length; fi++)
            {
                if (b1[fi] != b2[fi])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// maxWaitToSendE5 is not cleared here. The code paths that enable the E5 timer set it to 0
        /// themselves.
        /// </summary>
        private void resetPpiWorkReg()
        {
            gPpiStepReg.mStep = 0;
            gPpiStepReg.sStep = 0;
            gPpiStepReg.maxAckCnt = 0;
            gPpiStepReg.maxOverTime = 0;
            gPpiStepReg.SendE5_Enable = false;
            gPpiStepReg.plcAckMsg = false;
            gPpiStepReg.maxSendE5Cnt = 0;
            gPpiStepReg.synCnt = 0;
        }

        /// <summary>
        /// The PPI station controls are shown only when mode is true and the data link is in remote
        /// mode.
        /// </summary>
        private void initPPIBlock(bool mode)
        {
            if ((sRemoteClientM == false) || (mode == false))
            {
                BT_PPIM_NUM.Visible = false;
                TB_PPIM_NUM.Visible = false;
                TB_PPIS_NUM.Visible = false;
                BT_PPIS_NUM.Visible = false;
                return;
            }
            BT_PPIM_NUM.Visible = true;
            TB_PPIM_NUM.Visible = true;
            TB_PPIS_NUM.Visible = true;
            BT_PPIS_NUM.Visible = true;
        }

        private void axVSPortAx1_OnBaudRate(object sender, AxVSPortLib._IVSPortAxEvents_OnBaudRateEvent e)
        {
            // Simply build a string illustrating the current settings
            BuildPortSettings();
        }
        
       
        private void axVSPortAx1_OnDTR(object sender, AxVSPortLib._IVSPortAxEvents_OnDTREvent e)
        {
        }

        private void axVSPortAx1_OnEvent(object sender, AxVSPortLib._IVSPortAxEvents_OnEventEvent e)
        {
        }

        private void axVSPortAx1_OnHandflow(object sender, AxVSPortLib._IVSPortAxEvents_OnHandflowEvent e)
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat("Flow control changed to CHSh:0x{0:X}, FR:0x{1:X}, XOnL:0x{2:X}, XOffL:0x{3:X}", e.controlHandShake, e.flowReplace, e.xOnLimit, e.xOffLimit);

            // Simply build a string illustrating the current port settings  
            BuildPortSettings();
        }

        private void axVSPortAx1_OnLineControl(object sender, AxVSPortLib._IVSPortAxEvents_OnLineControlEvent e)
        {
            // Simply build a string illustrating the current port settings  
            StringBuilder s = new StringBuilder();
            s.AppendFormat("Line control changed to StpBts:0x{0:X}, Prty:0x{1:X}, WrdLen:0x{2:x}", e.stopBits, e.parity, e.wordLength);

            BuildPortSettings();
        }

        private void axVSPortAx1_OnOpenClose(object sender, AxVSPortLib._IVSPortAxEvents_OnOpenCloseEvent e)
        {
            if (e.opened)
            {
                string s = "";
                if (axVSPortAx1.PortOpenAppPath.Length > 0)
                {
                    s = axVSPortAx1.PortOpenAppPath;
                }
            }
        }

        private void axVSPortAx1_OnRTS(object sender, AxVSPortLib._IVSPortAxEvents_OnRTSEvent e)
        {
        }

        private void axVSPortAx1_OnBreak(object sender, AxVSPortLib._IVSPortAxEvents_OnBreakEvent e)
        {
        }

        private void axVSPortAx1_OnRING(object sender, AxVSPortLib._IVSPortAxEvents_OnRINGEvent e)
        {
        }

        private void axVSPortAx1_OnSpecialChars(object sender, AxVSPortLib._IVSPortAxEvents_OnSpecialCharsEvent e)
        {
            StringBuilder s = new StringBuilder();
        }

        private void axVSPortAx1_OnTimeouts(object sender, AxVSPortLib._IVSPortAxEvents_OnTimeoutsEvent e)
        {
            StringBuilder s = new StringBuilder();
        }

        /// <summary>
        /// Each call creates a new 5 ms timer; subFromMa_Load calls it once.
        /// </summary>
        public void initTimer()
        {
            System.Timers.Timer timerX1 = new System.Timers.Timer(5);//实例化Timer类，设置间隔时间为5毫秒；
            timerX1.Elapsed += new System.Timers.ElapsedEventHandler(myTime5ms_Task);//到达时间的时候执行事件；
            timerX1.AutoReset = true;//设置是执行一次（false）还是一直执行(true)；
            timerX1.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件；
        }

       

        /// <summary>
        /// Runs every 5 ms on a timer thread. It restarts the ping task, writes delayed PPI
        /// replies, supervises the data link (status, heartbeat, reconnect), ages PPI exchanges,
        /// and after the first 50 ticks supervises the configuration link. Tick counts below assume
        /// the nominal 5 ms interval.
        /// </summary>
        public void myTime5ms_Task(object source, System.Timers.ElapsedEventArgs e)
        {
            if (gAutoPingThreadReOn == true)
            {
                gAutoPingTimeCnt++;
                if (gAutoPingTimeCnt > 200)        //1000MS
                {
                    gAutoPingThreadReOn = false;
                    gAutoPingTimeCnt = 0;
                    startLocalServerTask();
                }
            }



            // Sends the prepared sync reply on the tick after dealUartMsg armed it, when
            // ssMustAckTmr goes from 0 to 1.
            if (ssMustAckSyn_En == true)
            {
                ssMustAckTmr++;
                if(ssMustAckTmr > 0)
                {
                    ssMustAckSyn_En = false;
                    axVSPortAx1.WriteArray(sAckSynPPIMsg);
                    if (ConModeDisplay == 'A')
                    {
                        AddContentTestB("COMTx:" + DateTime.Now.ToString() + "\r\n");
                    }
                    else
                    {
                        AddContentTestB("COMTx:" + ToHexString(sAckSynPPIMsg) + "\r\n");
                    }
                }
            }

            // socketMaBReConTime counts every tick and is reset while connected, so it measures
            // how long the link has been down.
            if (socketMaB != null)
            {
                socketMaBReConTime++;
                if (socketMaB.Connected)
                {
                    // A zero-length read reported by the reader thread is handled here by closing
                    // the socket. The reader's next Receive then fails and ends its loop.
                    if (sSocketM_Err == true)
                    {
                        sSocketM_Err = false;
                        socketMaBConnected = false;
                        socketMaB.Close();
                    }
                    if (sRemoteClientM == true)
                    {
                        displayForm('E', "已连接");
                    }
                    else
                    {
                        displayForm('L', "已连接");
                    }

                    socketMaBReConTime = 0;
                    // With the preset of 1790 from startSocketB, the first heartbeat goes out on
                    // the 11th tick (about 55 ms), and then every 1801 ticks (about 9 s). The
                    // counter restarts only when a packet was actually built.
                    if (sRemoteClientM == true)
                    {
                        socketMaB_HeartTime++;
                        if (socketMaB_HeartTime > CON_MIN_HEARTTIMETHR)
                        {
                            CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);
                            byte[] hMsg = xProcess.makeCALLABEX_IOT_Packaget(1);
                            if (hMsg != null)
                            {
                                socketMaB_SendMsg(hMsg, hMsg.Length);
                                socketMaB_HeartTime = 0;
                            }

                        }
                    }
                    displayForm('T', "");
                }
                else
                {
                    if (sRemoteClientM == true)
                    {
                        displayForm('E', "未连接");
                    }
                    else
                    {
                        displayForm('L', "未连接");
                    }

                    // Reconnects after more than 60 ticks (about 305 ms) down, but only if
                    // socketMaBReCon is set.
                    if ((socketMaBReCon == true) && (socketMaBReConTime > 60))
                    {
                        socketMaBReConTime = 0;
                        startSocketB();
                    }

                }
            }
            //PPI从站处理
            if(gPpiStepReg.SendE5_Enable == true)
            {
                // Armed by dealUartMsg after it forwards a PPI data frame. After 13 ticks (about
                // 65 ms) it writes 0xE5 to the port once. In 'M' it moves sStep from 1 to 2, so
                // the next poll can deliver the reply. In 'N' with sStep 3 it ends the exchange.
                gPpiStepReg.maxWaitToSendE5++;
                if(gPpiStepReg.maxWaitToSendE5 > 12)        // >50mS
                {
                    gPpiStepReg.SendE5_Enable = false;
                    axVSPortAx1.WriteArray(sDeviceMsg5Df);
                    if (ConModeDisplay == 'A')
                    {
                        AddContentTestB("COMTx:" + DateTime.Now.ToString() + "\r\n");
                    }
                    else
                    {
                        AddContentTestB("COMTx:" + ToHexString(sDeviceMsg5Df) + "\r\n");
                    }

                    switch (gPpiStepReg.mStep)
                    {
                        //PPI配置处理
                        case 'M':
                            switch (gPpiStepReg.sStep)
                            {
                                case 1:
                                    gPpiStepReg.sStep = 2;
                                    break;
                            }
                            break;
                            //PPI地址处理	
                        case 'N':
                            if (gPpiStepReg.sStep == 3)
                            {
                                gPpiStepReg.mStep = 0;
                            }
                            break;
                    }
                }
 
            }
            // A pending local wait is dropped after more than PPILOCAL_MAXOVERTIME ticks, and any
            // delayed 0xE5 with it.
            if (gPPILocalWaitAck > 0)
            {
                gPPILocalWaitTime++;
                if (gPPILocalWaitTime > PPILOCAL_MAXOVERTIME)    //1S
                {
                    gPPILocalWaitAck = 0;
                    gPPILocalTxE5_Enable = false;
                }
            }
            // Writes 0xE5 once after more than PPILOCAL_MAXWAITTIME ticks.
            if(gPPILocalTxE5_Enable == true)
            {
                gPPILocalWaitToSendE5++;
                if(gPPILocalWaitToSendE5 > PPILOCAL_MAXWAITTIME)
                {
                    gPPILocalTxE5_Enable = false;
                    axVSPortAx1.WriteArray(sDeviceMsg5Df);
                    if (ConModeDisplay == 'A')
                    {
                        AddContentTestB("COMTx:" + DateTime.Now.ToString() + "\r\n");
                    }
                    else
                    {
                        AddContentTestB("COMTx:" + ToHexString(sDeviceMsg5Df) + "\r\n");
                    }
                }
            }
            // A PPI exchange left open longer than 20000 ticks (about 100 s) is abandoned by
            // clearing mStep.
            if (gPpiStepReg.mStep > 0)
            {
                gPpiStepReg.maxOverTime++;
                if (gPpiStepReg.maxOverTime > 20000)
                {
                    gPpiStepReg.mStep = 0;
                }
            }
            // The counter is never reset. The configuration link section below is skipped for the
            // first 50 ticks (about 250 ms) and then runs on every tick.
            sTimerTestCnt++;
            if (sTimerTestCnt < 50)
            {
                return;
            }
            

            // displayForm('W') takes its text from socketAConnected, not from the label argument.
            if (socketSendA != null)
            {
                if (sSocketT_Err == true)
                {
                    sSocketT_Err = false;
                    socketAConnected = false;
                    socketSendA.Close();
                }
                displayForm('W', "已连接");

                if (socketSendA.Connected)
                {
                    socketAReconTime = 0;
                }
                else
                {
                    if ((socketAReCon == true) && (socketAReconTime > 70))
                    {
                        socketAReconTime = 0;
                        startSocketA();
                    }
                }
            }
        }


        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //  PPI变量
        //////////////////////////////////////////////////////////////////////////
        private struct _PpiStepReg
        {
            /// <summary>
            /// 0 means no exchange is open. 'M' follows a forwarded data frame, and 'N' follows a
            /// forwarded short poll frame. gPpiStepReg is a struct stored in a field, so its
            /// members are changed in place; copying it into a local would detach those changes.
            /// </summary>
            public int mStep;
            /// <summary>
            /// Sub-step inside mStep. In 'M': 1 waits for the timed 0xE5, and 2 delivers the stored
            /// reply on the next poll. In 'N': 1 waits for the reply, 2 waits for the next data
            /// frame, and 3 ends after the timed 0xE5.
            /// </summary>
            public int sStep;
            public int maxAckCnt;
            /// <summary>
            /// Counts ticks while mStep is nonzero; above 20000 the exchange is dropped.
            /// </summary>
            public int maxOverTime;
            /// <summary>
            /// Ticks since the E5 timer was armed; the byte is written after more than 12.
            /// </summary>
            public int maxWaitToSendE5;
            public Boolean SendE5_Enable;
            /// <summary>
            /// Set by socketMaBReceived when a PLC reply longer than 12 bytes has been stored in
            /// gPlcProReg.ydMsg.
            /// </summary>
            public Boolean plcAckMsg;
            /// <summary>
            /// Counts 0xE5 bytes written while no reply is available. The limits are
            /// CON_MAX_AGAIN_E5 in 'M' and CON_MAX_AGAIN_SE5 in 'N'.
            /// </summary>
            public int maxSendE5Cnt;
            public int synCnt;          //放出去几个配置请求后，开启远程应答处理
        }

        /// <summary>
        /// Holds the last PLC reply from the server and the repeat detection for data frames coming
        /// from the local master.
        /// </summary>
        public struct _PlcProReg
        {
            public Boolean busy;             //阻塞
            /// <summary>
            /// Byte 12 of the latest data frame. It is compared with txPackageNumOld to detect a
            /// repeated frame.
            /// </summary>
            public int txPackageNumNow;
            public int txPackageNumOld;
            /// <summary>
            /// Latest PLC reply from the server, with ydMsgLen giving its valid length. dealUartMsg
            /// writes exactly that many bytes to the port.
            /// </summary>
            public byte[] ydMsg;             //原始数据
            public int ydMsgLen;
            public int txCcStep;
            /// <summary>
            /// 1 after a new frame, and one more per repeat. Reaching 6, on the fifth repeat in a
            /// row, sets sModeChange.
            /// </summary>
            public int rxAgainMaxErr;
            public int workMode;              //工作模式
            public int plcRealState;         //远程PLC状态数据
        }

        //PPI从站参数
        private _PpiStepReg gPpiStepReg;
        /// <summary>
        /// Starts zeroed; subFromMa_Load fills in the reply buffer and packet numbers.
        /// </summary>
        private _PlcProReg gPlcProReg;
        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////

        private void displayForm(char mode, String des)
        {
            // Each case runs its update on the UI thread with Invoke, which waits until the UI
            // thread has run it. A busy UI therefore also holds up the calling timer or socket
            // thread. des is used by 'A', 'C', 'E', 'H' and 'v'; 'E', 'L' and 'W' choose icons and
            // captions from the connection flags.
            switch (mode)
            {
                case 'A':
                    uartRxText.Invoke((MethodInvoker)delegate
                    {
                        uartRxText.Text = des;
                    });
                    break;
                case 'C':
                    textBox_ServerIP.Invoke((MethodInvoker)delegate
                    {
                        textBox_ServerIP.Text = des;
                    });
                    break;
                case 'E':
                    labelServerR.Invoke((MethodInvoker)delegate
                    {
                        labelServerR.Text = des;
                        if (socketMaBConnected == true)
                        {
                            if (sRemoteClientM == true)
                            {
                                pictureBox1.Visible = true;
                                pictureBox6.Visible = false;
                                button4.Text = "关闭远程服务器";
                            }
                        }
                        else
                        {
                            pictureBox1.Visible = false;
                            pictureBox6.Visible = true;
                            button4.Text = "启动远程服务器";
                        }
                    });
                    break;
                case 'H':
                    uartRxText.Invoke((MethodInvoker)delegate
                    {
                        uartRxText.Text = "";
                        uartRxText.Text = des;
                    });
                    break;
                case 'L':
                    labelServerL.Invoke((MethodInvoker)delegate
                    {
                        if (socketMaBConnected == true)
                        {
                            if (sRemoteClientM == false)
                            {
                                pictureBox2.Visible = true;
                                pictureBox5.Visible = false;
                                button5.Text = "关闭本地服务器";
                                labelServerL.Text = "已连接";
                            }
                        }
                        else
                        {
                            pictureBox2.Visible = false;
                            pictureBox5.Visible = true;
                            button5.Text = "启动本地服务器";
                            labelServerL.Text = "未连接";
                        }

                    });

                    break;
                case 'T':
                    tb_TestR00.Invoke((MethodInvoker)delegate
                    {
                        tb_TestR00.Text = Convert.ToString(sHowManyTcpRx);
                    });
                    tb_TestR11.Invoke((MethodInvoker)delegate
                    {
                        tb_TestR11.Text = Convert.ToString(sHowManyTcpTx);
                    });
                    break;
                case 'W':
                    labelServerL.Invoke((MethodInvoker)delegate
                    {
                        if (socketAConnected == true)
                        {
                            button_startServerA.Text = "关闭配置服务器";
                            pictureBox4.Visible = false;
                            pictureBox3.Visible = true;
                        }
                        else
                        {
                            button_startServerA.Text = "启动配置服务器";
                            pictureBox4.Visible = true;
                            pictureBox3.Visible = false;
                        }
                    });

                    break;
                case 'v':
                    deviceComMsg.Invoke((MethodInvoker)delegate
                    {
                        deviceComMsg.Text = des;
                        String ccText = myComMsg.Text;
                        int ccLen = ccText.Length;
                        // Drops exactly five characters, the port name and comma for a name like
                        // COM2, and compares the rest with the remote settings. For example,
                        // COM2,9600,8,None,1 against 9600,8,None,1 matches.
                        String ccNewText = ccText.Substring(5, ccLen - 5);
                        if (!deviceComMsg.Text.Equals(ccNewText))
                        {
                            MessageBox.Show("本机串口与远程串口通信参数不一致！", "警告：");
                        }
                    });
                    break;
                case '?':
                    break;
                case '@':
                    break;
                case 'B':
                    break;
                case ':':
                    
                    // Shows or hides the PPI station controls according to the current device
                    // type.
                    BT_PPIM_NUM.Invoke((MethodInvoker)delegate
                    {
                        if (gWorkMode == 'P')
                        {
                            initPPIBlock(true);
                        }
                        else
                        {
                            initPPIBlock(false);
                        }
                    });
                    break;
                case 'D':

                    break;
            }
        }
        /// <summary>
        /// Queued with BeginInvoke, so the socket and timer threads do not wait. Once the log
        /// passes 40960 characters it is cleared instead of trimmed.
        /// </summary>
        private void AddContentTestB(string content)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (testtextBoxB.Text.Length > 40960)
                {
                    testtextBoxB.Text = "";
                }
                testtextBoxB.AppendText(content);
            }));

        }
        private void AddContentTest(string content)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (testTextBoxA.Text.Length > 40960)
                {
                    testTextBoxA.Text = "";
                }
                testTextBoxA.AppendText(content);
            }));

        }
        /// <summary>
        /// Runs on the UI thread. It selects the combo entry for the rate found: Cnt 0 gives index
        /// 1 (9.6K), 1 gives index 2, and 2 gives index 3. That also fires SelectedIndexChanged,
        /// which deletes an existing virtual port. It then shows the rate and writes the station
        /// number, whose TextChanged handler sets ssRealDeviceAddr.
        /// </summary>
        private void updatePPI_AddrText(string content)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if(this.comboBox_PLCxz.SelectedIndex != (sPPIFind_Cnt+1))
                {
                    this.comboBox_PLCxz.SelectedIndex = sPPIFind_Cnt + 1;
                }
                String fBaudText = "";
                switch(sPPIFind_Cnt)
                {
                    case 1:
                        fBaudText = "PLC波特率为19.2K!";
                        break;
                    case 2:
                        fBaudText = "PLC波特率为187.5K!";
                        break;
                    default:
                        fBaudText = "PLC波特率为9.6K!";
                        break;
                }
                MessageBox.Show(fBaudText, "成功提示：");
                this.localPLC_SNum.Text = content;
            }));
        }
        /// <summary>
        /// Queued to the UI thread because the UDP reader thread calls it.
        /// </summary>
        private void updateWIFIIP_AddrText(string ip, string id)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                this.textBox_Mid.Text = id;
                this.textBox_Mip.Text = ip;
            }));
        }
        /// <summary>
        /// Closes both TCP links and the UDP socket. The data link is judged by its own flag and
        /// the configuration link by Socket.Connected. With auto-connect on, it arms
        /// gAutoPingThreadReOn so the 5 ms timer restarts the ping task about one second later.
        /// </summary>
        private void closeAllLocalTcpConnect()
        {
            if (socketMaB != null)
            {
                if (socketMaBConnected == true)
                {
                    textBox_Mip.Text = "";
                    socketMaBConnected = false;
                    socketMaB.Close();
                }
            }
            if (socketSendA != null)
            {
                if (socketSendA.Connected == true)
                {
                    textBox_Mip.Text = "";
                    socketAConnected = false;
                    socketSendA.Close();
                }

            }

            if((serverUDP != null) && (sUDPServerEn == true))
            {
                closeUDP_BroadcastThread();
            }
            if (MyApp.Default.zAutoConnectServer == true)
            {
                gAutoPingThreadReOn = true;
                gAutoPingTimeCnt = 0;
            }
        }

        /// <summary>
        /// Sends the server IP text with command byte 0x36 and sets socketAStep so the reply is
        /// parsed.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (socketAConnected == false)
            {
                MessageBox.Show("无法连接设备!", "错误提示：");
                return;
            }
            string StrText = textBox_ServerIP.Text;
            int fLen = textBox_ServerIP.TextLength;
            byte[] fbuf = new byte[fLen + 3];
            fbuf[0] = 0x2A;
            fbuf[1] = 0x36;
            int fi;
            for (fi = 0; fi < fLen; fi++)
            {
                fbuf[2 + fi] = (byte)StrText[fi];
            }
            fbuf[2 + fi] = 0x2A;
            SendMsgA(fbuf, 0);
            socketAStep = 81;
        }

        /// <summary>
        /// Toggles the remote data link. It requires an 8-digit id, refuses while a local link is
        /// up, closes the link if it is connected, and otherwise requires RM mode. It then stores
        /// the BCD id and connects.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            textBox_Mip.Text = "";
            if (softID_Text.Text.Length != 8)
            {
                MessageBox.Show("请输入8为设备ID，限数字!", "错误提示：");
                return;
            }
            if (sRemoteClientM == false)
            {
                if (socketMaBConnected == true)
                {
                    MessageBox.Show("请先关闭本地服务器！", "错误提示");
                    return;
                }

            }
            if (socketMaB != null)
            {
                if (socketMaBConnected == true)
                {
                    socketMaBConnected = false;
                    socketMaB.Close();
                    return;
                }
            }

            if (checkBox_RM.Checked == false)
            {
                MessageBox.Show("请先选择：远程模式！", "错误提示");
                return;
            }
                
            int fNowValue = Convert.ToInt32(softID_Text.Text);
            byte ft0, ft1;
            for (int fi = 7; fi >= 4; fi--)
            {
                ft0 = (byte)(fNowValue % 10);
                fNowValue = fNowValue / 10;
                ft1 = (byte)(fNowValue % 10);
                fNowValue = fNowValue / 10;
                sSoftDeviceId[fi] = (byte)((ft1 << 4) + ft0);
            }
            // The RM box must already be checked to get here, so setting it again raises no
            // CheckedChanged.
            setModeCheckBoxes("RM");

            sRemoteClientM = true;

            if (gWorkMode == 'P')
            {
                initPPIBlock(true);
            }
            else
            {
                initPPIBlock(false);
            }

            startSocketB();

            MyApp.Default.Save();
            checkBox_AP.Checked = false;
            checkBox_ST.Checked = false;
            MyApp.Default.zDeviceId = softID_Text.Text;
        }

        /// <summary>
        /// Toggles the local data link. It refuses while the remote link is up or RM is selected.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (sRemoteClientM == true)
            {
                if (socketMaBConnected == true)
                {
                    MessageBox.Show("请先关闭远程服务器！", "错误提示");
                    return;
                }

            }
            
            if (socketMaB != null)
            {
                if (socketMaBConnected == true)
                {
                    textBox_Mip.Text = "";
                    socketMaBConnected = false;
                    socketMaB.Close();
                    return;
                }
            }

            if (checkBox_RM.Checked == true)
            {
                MessageBox.Show("请先关闭：远程模式！", "错误提示");
                return;
            }


            sRemoteClientM = false;

            initPPIBlock(false);

            startSocketB();
        }

        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //配置参数处理函数：读模块的串口参数
        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        private void checkDeviceUartParament(byte[] paraBuf)
        {
            // Parses payloads of packet type 37. The first byte selects the kind: 'F' is a
            // two-digit station number, 'M' is a password reply, and anything else is a settings
            // list.
            String strBuf = System.Text.Encoding.Default.GetString(paraBuf);//配置的读到的参数，如：19200,8,Odd,2
            String[] strZw;
            // Two ASCII digits give the station number. For example, F12 gives (0x31−0x30)×10 +
            // (0x32−0x30) = 12.
            if (paraBuf[0] == 'F')
            {
                int fStation = ((paraBuf[1] - 0x30) * 10);
                fStation += (paraBuf[2] - 0x30);
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    TB_PPIS_NUM.Text = Convert.ToString(fStation);
                }));
                
            }
            else if(paraBuf[0] == 'M')
            {
                // The rest of the text must equal the login box text to be saved as the device
                // password. The exact reply "NO password" clears it. Either way, the text is shown
                // in uartRxText.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    strBuf = strBuf.Remove(0, 1);
                    if(strBuf.Equals(TB_passwordLG.Text))
                    {
                        MyApp.Default.devPassword = strBuf;
                        MyApp.Default.zPassword = strBuf;
                        MyApp.Default.Save();
                        checkBox_RMpass.Checked = true;
                    }
                    else if(strBuf.Equals("NO password"))
                    {
                        MyApp.Default.devPassword = "";
                        MyApp.Default.zPassword = "";
                        MyApp.Default.Save();
                        checkBox_RMpass.Checked = false;
                    }

                    uartRxText.Text = strBuf;
                }));


            }
            else
            {
                // Converts codes back to names. For example, "19200,8,1,1" becomes
                // "19200,8,Odd,2". An unknown code appends nothing, and fewer than four fields
                // throw.
                strZw = strBuf.Split(',');
                strBuf = strZw[0] + "," + strZw[1] + ",";
                switch (strZw[2])
                {
                    case "0":
                        strBuf += "None,";
                        break;
                    case "2":
                        strBuf += "Even,";
                        break;
                    case "1":
                        strBuf += "Odd,";
                        break;
                }
                // Only the first character of the stop field is used, so trailing characters such
                // as line ends are ignored.
                switch(strZw[3].Substring(0,1))
                {
                    case "0":
                        strBuf += "1";
                        break;
                    case "2":
                        strBuf += "1.5";
                        break;
                    case "1":
                        strBuf += "2";
                        break;
                }
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    deviceComMsg.Text = strBuf;
                }));
                displayForm('A', strBuf);
            }
            return;
        }


        /// <summary>
        /// Handles a TCP frame in local PPI mode before it reaches the port. During the search
        /// state '1', it keeps the frame for PPI_TimerTask. A six-byte frame starting 0x10 whose
        /// byte 4 equals the known station is only logged. Both cases are marked as consumed.
        /// </summary>
        private void LocalSocketRxDeal_PPI(byte[] msgBuf)
        {
            int fLen = msgBuf.Length;
            // For example, with station 2, the frame 10 xx xx xx 02 16 is swallowed and never
            // written to the port.
            if ((ssAutoFindEn == true) && (sPPIFind_Step == '1'))
            {
                sNowPPIMsg = new byte[fLen];
                Array.Copy(msgBuf, sNowPPIMsg, fLen);
                ssGetAckmsg = true;
                ssTcpAckType = 'J';         //不用转发
            }
            else if ((gWorkMode == 'P') && (fLen == 6) && (ssRealDeviceAddr < 8) && (msgBuf[4] == ssRealDeviceAddr))
            {
                if (msgBuf[0] == 0x10)
                {
                    if (ConModeDisplay == 'A')
                    {
                        AddContentTest("TCPrx:" + DateTime.Now.ToString() + "\r\n");
                    }
                    else
                    {
                        AddContentTest("TCPrx:" + ToHexString(msgBuf) + "\r\n");
                    }
                    ssTcpAckType = 'J';         //不用转发
                }
            }

        }

        /// <summary>
        /// Reader thread for the data link, running while socketMaBConnected is true. In remote
        /// mode it decodes each read as a CALLABEX_IOT_Pro packet and acts on its type. In local
        /// mode it hands raw frames to the PPI check and writes the rest to the virtual port.
        /// </summary>
        private void socketMaBReceived()
        {
            while (socketMaBConnected)
            {
                try
                {
                    byte[] recContent = new byte[1024 * 10];
                    int recLen = socketMaB.Receive(recContent);
                    // A zero-length read only sets a flag here. The 5 ms timer closes the socket,
                    // and the Receive after that throws and ends the loop.
                    if (recLen == 0)
                    {
                        sSocketM_Err = true;
                        continue;
                    }
                    if (sRemoteClientM == true)
                    {


                        // The decoder is built with sDeviceId, while outgoing packets elsewhere
                        // use sSoftDeviceId.
                        CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sDeviceId);

                        byte[] recContentCalCallabexIot = new byte[recLen];
                        Array.Copy(recContent, recContentCalCallabexIot, recLen);

                        if (ConModeDisplay == 'A')
                        {
                            //显示LOCAL接收
                            AddContentTest("TCPrx:" + DateTime.Now.ToString() + "\r\n");

                        }
                        else
                        {
                            //显示LOCAL接收
                            AddContentTest("TCPrx:" + ToHexString(recContentCalCallabexIot) + "\r\n");
                        }

                        //过滤底层协议
                        UInt16 nowDealType = xProcess.decodeCALLABEX_IOT_Packaget(recContentCalCallabexIot);
                        // Type 37 carries replies about remote settings, password and station
                        // number. Type 35 carries data for the serial port. Types 1 and 36 are
                        // accepted and ignored.
                        switch (nowDealType)
                        {
                            

                            case 1:
                                break;
                            case 36:
                                break;
                            case 37:
                                checkDeviceUartParament(xProcess.msgDataBuffer);
                                break;
                            case 35:      //应答正确的处理
                                gPlcProReg.busy = false;
                                sHowManyTcpRx++;
                                int pWorkMode;
                                if (sRemoteClientM == true)
                                {
                                    pWorkMode = gWorkMode;
                                }
                                else
                                {
                                    pWorkMode = 'N';
                                }

                                // In pass-through mode the data goes straight to the virtual port.
                                if (pWorkMode == 'N')     //透传
                                {
                                    axVSPortAx1.WriteArray(xProcess.msgDataBuffer);
                                    if (ConModeDisplay == 'A')
                                    {
                                        AddContentTestB("COMtx:" + DateTime.Now.ToString() + "\r\n");
                                    }
                                    else
                                    {
                                        AddContentTestB("COMtx:" + ToHexString(xProcess.msgDataBuffer) + "\r\n");
                                    }
                                }
                                else if (pWorkMode == 'P')
                                {
                                    // In PPI mode, data is written directly only when plcRealState
                                    // or workMode select that. Otherwise PLC replies are stored
                                    // for dealUartMsg, which writes them when the local master
                                    // next polls.
                                    if (gPlcProReg.plcRealState == 'C')
                                    {
                                        gPlcProReg.plcRealState = 0;
                                        if (BytesEquals(sDeviceMsgDf, xProcess.msgDataBuffer) == true)
                                        {
                                            gPlcProReg.plcRealState = 'Y';
                                        }
                                        break;
                                    }
                                    else if (gPlcProReg.workMode == 'Y')
                                    {
                                        axVSPortAx1.WriteArray(xProcess.msgDataBuffer);
                                        if (ConModeDisplay == 'A')
                                        {
                                            AddContentTestB("COMTx:" + DateTime.Now.ToString() + "\r\n");
                                        }
                                        else
                                        {
                                            AddContentTestB("COMTx:" + ToHexString(xProcess.msgDataBuffer) + "\r\n");
                                        }
                                        break;
                                    }

                                    ////////////////////////////PPI 从站状态机
                                    if (xProcess.msgDataBuffer.Length > 12)       //PLC应答包，它本身处理
                                    {
                                        // Replies longer than 12 bytes are kept in ydMsg for
                                        // dealUartMsg. The array is replaced by a larger one when
                                        // needed.
                                        gPlcProReg.txCcStep = 3;
                                        gPpiStepReg.plcAckMsg = true;
                                        if (xProcess.msgDataBuffer.Length > gPlcProReg.ydMsg.Length)
                                        {
                                            gPlcProReg.ydMsg = new byte[xProcess.msgDataBuffer.Length];
                                        }
                                        gPlcProReg.ydMsgLen = xProcess.msgDataBuffer.Length;
                                        Array.Copy(xProcess.msgDataBuffer, gPlcProReg.ydMsg, xProcess.msgDataBuffer.Length);
                                    }
                                    else if (xProcess.msgDataBuffer.Length == 6)  //频繁组　BB202014020D0C，后续可能仍需处理
                                    {
                                        // Six-byte replies are stored, but plcAckMsg stays false,
                                        // so dealUartMsg keeps answering polls with 0xE5.
                                        gPlcProReg.txCcStep = 3;
                                        gPlcProReg.ydMsgLen = xProcess.msgDataBuffer.Length;
                                        Array.Copy(xProcess.msgDataBuffer, gPlcProReg.ydMsg, xProcess.msgDataBuffer.Length);
                                        Console.WriteLine("_ERR001_\r\n");
                                        break;
                                    }

                                }
                                break;
                            default:
                                break;

                        }

                    }
                    else
                    {
                        // In local mode, only the PPI check can keep a frame from reaching the
                        // port.
                        byte[] recMsg = new byte[recLen];
                        Array.Copy(recContent, recMsg, recLen);
                        ssTcpAckType = 0;
                        switch (gWorkMode)
                        {
                            case 'P':
                                LocalSocketRxDeal_PPI(recMsg);
                                break;
                            default:
                                break;
                        }
                        // Anything LocalSocketRxDeal_PPI did not consume goes to the port
                        // unchanged.
                        if (ssTcpAckType == 0)
                        {
                            axVSPortAx1.WriteArray(recMsg);
                            if (ConModeDisplay == 'A')
                            {
                                AddContentTest("TCPrx:" + DateTime.Now.ToString() + "\r\n");
                                AddContentTestB("COMtx:" + DateTime.Now.ToString() + "\r\n");
                            }
                            else
                            {
                                AddContentTest("TCPrx:" + ToHexString(recMsg) + "\r\n");
                                AddContentTestB("COMtx:" + ToHexString(recMsg) + "\r\n");
                            }
                        }


                    }




                }
                catch (Exception ex)
                {
                    // Any receive error ends the link: the ping checker goes idle, and clearing
                    // the flag stops this loop.
                    Console.WriteLine("Error:" + ex.Message);
                    if (socketMaBConnected == true)
                    {
                        sNetPingCheck.set_NetPingThreadMode("idle");
                        socketMaBConnected = false;
                        socketMaB.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Sends the whole array, or nothing while the link flag is clear. A failure closes the
        /// link the same way a receive error does.
        /// </summary>
        private void socketMaB_SendMsg(byte[] msg, int len)
        {

            if (socketMaBConnected == false)
            {
                return;
            }
            try
            {
                {
                    socketMaB.Send(msg);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error:" + ex.Message);
                if (socketMaBConnected == true)
                {
                    sNetPingCheck.set_NetPingThreadMode("idle");
                    socketMaBConnected = false;
                    socketMaB.Close();
                }
            }
        }

        private const UInt32 CON_MIN_HEARTTIMETHR = 1800; //1.8K*5ms=9
        /// <summary>
        /// startSocketB presets the heartbeat counter to 1800 − 10, so the first heartbeat goes out
        /// about 11 ticks after connecting.
        /// </summary>
        private const uint CON_FIRST_HEARTTHR = 10;
        /// <summary>
        /// Limits on 0xE5 answers while waiting for a reply: above 80 in 'M' the count restarts,
        /// and above 200 in 'N' the whole PPI state is reset.
        /// </summary>
        private const uint CON_MAX_AGAIN_E5 = 80;
        private const uint CON_MAX_AGAIN_SE5 = 200;



        /// <summary>
        /// Set after five repeats of the same data frame in 'M'. The next poll then resets the PPI
        /// registers instead of answering.
        /// </summary>
        private bool sModeChange = false;           //模式变化

        /// <summary>
        /// Opens the data link to the remote or local server, depending on sRemoteClientM, and
        /// starts the reader thread. Any failure closes the socket and shows an error box. Both
        /// connect paths block the calling thread, which is the UI thread when a button starts it.
        /// </summary>
        private void startSocketB()
        {
            try
            {
                socketMaB = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (sTcpConnectMode == true)
                {
                    IPEndPoint fEndPoint;
                    if (sRemoteClientM == true)
                    {
                        fEndPoint = new IPEndPoint(IPAddress.Parse(C_REMOTESERVER_IP), Convert.ToInt32(C_REMOTESERVER_PORT));
                    }
                    else
                    {
                        fEndPoint = new IPEndPoint(IPAddress.Parse(C_LOCALSERVER_IP), Convert.ToInt32(C_LOCALSERVER_PORT));
                    }
                    // The heartbeat counter is preset before connecting, so the timer sees a value
                    // near the threshold as soon as Connected becomes true.
                    socketMaB_HeartTime = CON_MIN_HEARTTIMETHR - CON_FIRST_HEARTTHR;
                    socketMaB.Connect(fEndPoint);
                    socketMaBConnected = true;

                    Thread t1 = new Thread(new ThreadStart(socketMaBReceived));
                    t1.Priority = ThreadPriority.Highest;
                    t1.IsBackground = true;
                    t1.Start();
                }
                else
                {
                    IPAddress fIP;
                    Int32 fPort;
                    if (sRemoteClientM == true)
                    {
                        fIP = IPAddress.Parse(C_REMOTESERVER_IP);
                        fPort = Convert.ToInt32(C_REMOTESERVER_PORT);
                    }
                    else
                    {
                        fIP = IPAddress.Parse(C_LOCALSERVER_IP);
                        fPort = Convert.ToInt32(C_LOCALSERVER_PORT);
                    }

                    socketMaB_HeartTime = CON_MIN_HEARTTIMETHR - CON_FIRST_HEARTTHR;

                    // Waits at most 4 s. If the connect has not completed by then, the socket is
                    // closed and an error box is shown.
                    IAsyncResult asyncr = socketMaB.BeginConnect(fIP, fPort, null, socketMaB);
                    asyncr.AsyncWaitHandle.WaitOne(4000, true);
                    if (!asyncr.IsCompleted)
                    {
                        socketMaB.Close();
                        MessageBox.Show("IP或者端口号错误...", "错误提示：");
                    }
                    else
                    {
                        ((Socket)asyncr.AsyncState).EndConnect(asyncr);
                        socketMaBConnected = true;


                        // The reader runs at highest priority as a background thread, so it does
                        // not keep the process alive.
                        Thread t1 = new Thread(new ThreadStart(this.socketMaBReceived));
                        t1.Priority = ThreadPriority.Highest;
                        t1.IsBackground = true;
                        t1.Start();
                    }
                }
            }
            catch (Exception)
            {
                socketMaB.Close();
                MessageBox.Show("IP或者端口号错误...", "错误提示：");
            }

        }

        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //串口数据分包
        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        private void ThreadUartTask()
        {
            // Checks every 1 ms whether a pending frame has been quiet long enough to be
            // forwarded.
            while (myThreadRunning == true)     //接受
            {
                Thread.Sleep(1);  //延时1MS
                // Every chunk in OnRxChar calls Start again, so steady traffic keeps pushing back
                // the point where Duration, read after Stop, exceeds gUartDelayTime and the frame
                // is dispatched.
                uartGapTimer.Stop();

                if (nowUartRxMsgLen > 0)
                {
                    gUartGapMsNew = uartGapTimer.Duration;
                    if (gUartGapMsNew > gUartDelayTime)
                    {
                        dealUartMsg();
                    }

                }
            }
        }

        /// <summary>
        /// Clamps gUartPackageThr to 5000 and starts the framing thread.
        /// </summary>
        private void ThreadUartInit()
        {
            myThreadRunning = true;
            if (gUartPackageThr > 5000)
            {
                gUartPackageThr = CON_UARTPACKAGETHR;
            }

            ThreadUartStart();
        }
        /// <summary>
        /// The thread is not marked as a background thread, so it keeps the process alive until
        /// myThreadRunning is cleared or FormClosed aborts it.
        /// </summary>
        private void ThreadUartStart()
        {
            myThreadRunning = true;

            // ThreadUartStart creates a new thread on each call; it is called once from
            // subFromMa_Load.
            timerUartThread = new Thread(ThreadUartTask);
            timerUartThread.Priority = ThreadPriority.Highest;
            timerUartThread.Start();
        }
        private void ThreadUartStop()
        {
            myThreadRunning = false;
        }

        /// <summary>
        /// Takes the finished serial frame and forwards it on the data link. In remote 'N' mode it
        /// wraps the frame as packet type 36. Remote 'P' mode runs the PPI state machine, which
        /// answers the local master from stored replies or with 0xE5. Local mode sends the frame
        /// raw, after an optional sync reply. With no link, the frame is dropped.
        /// </summary>
        private void dealUartMsg()
        {
            int fLen;
            bool rebootFlag = false;

            byte[] fmsgBuf;
            // The copy and the reset happen in one locked step, so a chunk arriving meanwhile
            // starts a new frame instead of being lost or counted twice.
            lock (nowUartRxBuffer)
            {
                fLen = (int)nowUartRxMsgLen;
                fmsgBuf = new byte[fLen];
                nowUartRxMsgLen = 0;
                Array.Copy(nowUartRxBuffer, fmsgBuf, fLen);
                gUartRxStep = 0;
            }

            // With no data link, the frame taken above is discarded.
            if (socketMaBConnected == true)
            {
                if (sRemoteClientM == true)
                {
                    //////////////////////////////////////////////////////////////////////////
                    //  增加串口转接转发，防止本机串口配置
                    //////////////////////////////////////////////////////////////////////////
                    if (ConModeDisplay == 'A')
                    {
                        AddContentTestB("COMrx:" + DateTime.Now.ToString() + "\r\n");
                    }
                    else
                    {
                        AddContentTestB("COMrx:" + ToHexString(fmsgBuf) + "\r\n");
                    }
                    //////////////////////////////////////////////////////////////////////////
                    int fNowMode;
                    if (sRemoteClientM == true)
                    {
                        fNowMode = gWorkMode;
                    }
                    else
                    {
                        fNowMode = 'N';
                    }

                    displayForm('?', "--（001）----");
                    switch (fNowMode)
                    {
                        // Pass-through: the whole frame becomes one type-36 packet.
                        case 'N':
                            {
                                CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);     //已经缓存好一帧的数据
                                xProcess.setMsgBuffer(fmsgBuf, (UInt16)fLen);
                                byte[] oMsg = xProcess.makeCALLABEX_IOT_Packaget(36);
                                if (oMsg != null)
                                {
                                    socketMaB_SendMsg(oMsg, oMsg.Length);
                                    if (ConModeDisplay == 'A')
                                    {
                                        AddContentTest("TCPtx:" + DateTime.Now.ToString() + "\r\n");
                                    }
                                    else
                                    {
                                        AddContentTest("TCPtx:" + ToHexString(oMsg) + "\r\n");
                                    }
                                    sHowManyTcpTx++;
                                }
                                break;
                            }
                        case 'P':
                            {
                                // Six-byte frames from the local master are polls or syncs. Only
                                // those starting 0x10 0x02 are handled; any other six-byte start
                                // cancels the current exchange.
                                if (fLen == 6)     //synack
                                {
                                    if ((fmsgBuf[0] != 0x10) || (fmsgBuf[1] != 0x02))
                                    {
                                        gPpiStepReg.mStep = 0;
                                        break;
                                    }
                                    else if (BytesEquals(sDeviceMsg2Df, fmsgBuf) == true)
                                    {
                                        // A frame equal to sDeviceMsg2Df is answered locally at
                                        // once with sDeviceMsgDf. Only the first of a run is
                                        // forwarded to the server; synCnt blocks the rest until
                                        // another kind of frame resets it.
                                        axVSPortAx1.WriteArray(sDeviceMsgDf);
                                        if (ConModeDisplay == 'A')
                                        {
                                            AddContentTestB("COMTx:" + DateTime.Now.ToString() + "\r\n");
                                        }
                                        else
                                        {
                                            AddContentTestB("COMTx:" + ToHexString(sDeviceMsgDf) + "\r\n");
                                        }
                                        if (gPpiStepReg.synCnt == 0)
                                        {
                                            CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);
                                            xProcess.setMsgBuffer(fmsgBuf, (UInt16)fLen);
                                            byte[] oMsg = xProcess.makeCALLABEX_IOT_Packaget(36);
                                            if (oMsg != null)
                                            {
                                                socketMaB_SendMsg(oMsg, 0);
                                                if (ConModeDisplay == 'A')
                                                {
                                                    AddContentTest("TCPTx:" + DateTime.Now.ToString() + "\r\n");
                                                }
                                                else
                                                {
                                                    AddContentTest("TCPTx:" + ToHexString(oMsg) + "\r\n");
                                                }
                                                sHowManyTcpTx++;
                                            }
                                        }
                                        gPpiStepReg.synCnt = 1;
                                        break;
                                    }
                                    else if ((fmsgBuf[3] != 0x5C) && (fmsgBuf[3] != 0x7C))
                                    {
                                        break;
                                    }
                                    // Only polls with byte 3 equal to 0x5C or 0x7C get this far;
                                    // other six-byte frames were ignored just above.
                                    gPpiStepReg.synCnt = 0;

                                    switch (gPpiStepReg.mStep)
                                    {
                                        //PPI [MOD_CFG]     配置主站侦测从站的波特率
                                        case 'M':
                                            // Polls that follow a five-times repeated data frame
                                            // only reset the state.
                                            if (sModeChange == true) //发送了从站配置后，不接受应答帧
                                            {
                                                sModeChange = false;
                                                resetPpiWorkReg();
                                                break;
                                            }
                                            // In sStep 2 the stored PLC reply is written if one
                                            // has arrived; otherwise 0xE5 is written.
                                            if (gPpiStepReg.sStep == 2)
                                            {
                                                //应答帧情况
                                                if (gPpiStepReg.plcAckMsg == true)
                                                {
                                                    byte[] oOut = new byte[gPlcProReg.ydMsgLen];
                                                    Array.Copy(gPlcProReg.ydMsg, oOut, gPlcProReg.ydMsgLen);
                                                    axVSPortAx1.WriteArray(oOut);
                                                    if (ConModeDisplay == 'A')
                                                    {
                                                        AddContentTestB("COMTx:" + DateTime.Now.ToString() + "\r\n");
                                                    }
                                                    else
                                                    {
                                                        AddContentTestB("COMTx:" + ToHexString(oOut) + "\r\n");
                                                    }
                                                    gPpiStepReg.mStep = 0;
                                                    gPpiStepReg.sStep = 0;
                                                    gPlcProReg.txCcStep = 0;
                                                    gPpiStepReg.plcAckMsg = false;
                                                    break;
                                                }
                                                else    //未收到应答继续处理
                                                {
                                                    // Trace: the counter starts at 0 and one byte is
                                                    // written per poll up to a count of 81. The next
                                                    // poll writes nothing and sets the count to 0, and
                                                    // the cycle repeats.
                                                    if (gPpiStepReg.maxSendE5Cnt > CON_MAX_AGAIN_E5)
                                                    {
                                                        gPpiStepReg.maxSendE5Cnt = 0;
                                                        break;
                                                    }
                                                    axVSPortAx1.WriteArray(sDeviceMsg5Df);
                                                    if (ConModeDisplay == 'A')
                                                    {
                                                        AddContentTestB("COMTx:" + DateTime.Now.ToString() + "\r\n");
                                                    }
                                                    else
                                                    {
                                                        AddContentTestB("COMTx:" + ToHexString(sDeviceMsg5Df) + "\r\n");
                                                    }
                                                    gPpiStepReg.maxSendE5Cnt++;
                                                    break;
                                                }
                                            }
                                            break;
                                        //PPI [DAT_ADD] 寻找从站地址
                                        case 'N':
                                            // Same delivery as in 'M', but after delivering it
                                            // moves to sStep 2 to wait for the data frame that
                                            // follows. After more than 200 unanswered polls it
                                            // resets all PPI state.
                                            if (gPpiStepReg.sStep == 1)
                                            {
                                                //应答帧情况
                                                if (gPpiStepReg.plcAckMsg == true)
                                                {
                                                    byte[] oOut = new byte[gPlcProReg.ydMsgLen];
                                                    Array.Copy(gPlcProReg.ydMsg, oOut, gPlcProReg.ydMsgLen);
                                                    axVSPortAx1.WriteArray(oOut);
                                                    if (ConModeDisplay == 'A')
                                                    {
                                                        AddContentTestB("COMTx:" + DateTime.Now.ToString() + "\r\n");
                                                    }
                                                    else
                                                    {
                                                        AddContentTestB("COMTx:" + ToHexString(oOut) + "\r\n");
                                                    }
                                                    gPpiStepReg.plcAckMsg = false;
                                                    gPpiStepReg.sStep = 2;

                                                    break;
                                                }
                                                else    //未收到应答继续处理
                                                {
                                                    if (gPpiStepReg.maxSendE5Cnt > CON_MAX_AGAIN_SE5)
                                                    {
                                                        gPpiStepReg.maxSendE5Cnt = 0;
                                                        resetPpiWorkReg();
                                                        break;
                                                    }
                                                    axVSPortAx1.WriteArray(sDeviceMsg5Df);
                                                    if (ConModeDisplay == 'A')
                                                    {
                                                        AddContentTestB("COMTx:" + DateTime.Now.ToString() + "\r\n");
                                                    }
                                                    else
                                                    {
                                                        AddContentTestB("COMTx:" + ToHexString(sDeviceMsg5Df) + "\r\n");
                                                    }
                                                    gPpiStepReg.maxSendE5Cnt++;
                                                    break;
                                                }
                                            }
                                            break;
                                        default:
                                            {
                                                // With no exchange open, the poll is forwarded and
                                                // an 'N' exchange starts, waiting for the server's
                                                // reply.
                                                CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);
                                                xProcess.setMsgBuffer(fmsgBuf, (UInt16)fLen);
                                                byte[] oMsg = xProcess.makeCALLABEX_IOT_Packaget(36);
                                                if (oMsg != null)
                                                {
                                                    socketMaB_SendMsg(oMsg, 0);
                                                    if (ConModeDisplay == 'A')
                                                    {
                                                        AddContentTest("TCPTx:" + DateTime.Now.ToString() + "\r\n");
                                                    }
                                                    else
                                                    {
                                                        AddContentTest("TCPTx:" + ToHexString(oMsg) + "\r\n");
                                                    }
                                                    sHowManyTcpTx++;
                                                }
                                                gPpiStepReg.mStep = 'N';
                                                gPpiStepReg.SendE5_Enable = false;
                                                gPpiStepReg.sStep = 1;
                                                gPpiStepReg.plcAckMsg = false;
                                                gPpiStepReg.maxOverTime = 0;
                                                gPpiStepReg.maxSendE5Cnt = 0;
                                                break;
                                            }
                                    }
                                    break;

                                }
                                else if (fLen > 12)      //数据帧
                                {
                                    // Frames longer than 12 bytes are data frames from the local
                                    // master; byte 12 is used to detect repeats.
                                    gPpiStepReg.synCnt = 0;
                                    switch (gPpiStepReg.mStep)
                                    {
                                        //PPI [MOD_CFG]
                                        case 'M':
                                            // Trace: a new frame leaves the count at 1, and
                                            // repeats raise it through 2 to 6. At 6 the method
                                            // returns without forwarding, and sModeChange is set.
                                            // Falling out of this case forwards the frame again
                                            // through the common code below.
                                            gPlcProReg.txPackageNumNow = fmsgBuf[12];
                                            if (gPlcProReg.txPackageNumNow == gPlcProReg.txPackageNumOld)
                                            {
                                                rebootFlag = true;
                                                gPlcProReg.rxAgainMaxErr++;
                                                if (gPlcProReg.rxAgainMaxErr == 6) //5 PPI从站连续不认，则修改波特率
                                                {
                                                    sModeChange = true;
                                                    return;
                                                }
                                            }
                                            resetPpiWorkReg();
                                            break;
                                        //PPI [DAT_ADD] 成功获得从站地址，向上转发
                                        case 'N':
                                            // In sStep 2, the data frame that follows the poll is
                                            // forwarded, and the timed 0xE5 closes the exchange.
                                            // Any other sStep drops the frame.
                                            if (gPpiStepReg.sStep == 2)
                                            {
                                                CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);
                                                xProcess.setMsgBuffer(fmsgBuf, (UInt16)fLen);
                                                byte[] oMsg = xProcess.makeCALLABEX_IOT_Packaget(36);
                                                if (oMsg != null)
                                                {
                                                    socketMaB_SendMsg(oMsg, 0);
                                                    if (ConModeDisplay == 'A')
                                                    {
                                                        AddContentTest("TCPTx:" + DateTime.Now.ToString() + "\r\n");
                                                    }
                                                    else
                                                    {
                                                        AddContentTest("TCPTx:" + ToHexString(oMsg) + "\r\n");
                                                    }
                                                    sHowManyTcpTx++;
                                                }
                                                gPpiStepReg.sStep = 3;
                                                gPpiStepReg.maxWaitToSendE5 = 0;
                                                gPpiStepReg.SendE5_Enable = true;
                                            }
                                            return;
                                    }
                                    // Common path: remember byte 12, forward the frame as type 36,
                                    // and open an 'M' exchange with the E5 timer armed.
                                    gPlcProReg.txPackageNumNow = fmsgBuf[12];
                                    gPlcProReg.txPackageNumOld = gPlcProReg.txPackageNumNow;
                                    CALLABEX_IOT_Pro xProcessM = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);
                                    xProcessM.setMsgBuffer(fmsgBuf, (UInt16)fLen);
                                    byte[] mMsg = xProcessM.makeCALLABEX_IOT_Packaget(36);
                                    if (mMsg != null)
                                    {
                                        socketMaB_SendMsg(mMsg, 0);
                                        if (ConModeDisplay == 'A')
                                        {
                                            AddContentTest("TCPTx:" + DateTime.Now.ToString() + "\r\n");
                                        }
                                        else
                                        {
                                            AddContentTest("TCPTx:" + ToHexString(mMsg) + "\r\n");
                                        }
                                        sHowManyTcpTx++;
                                    }
                                    gPpiStepReg.mStep = 'M';
                                    gPpiStepReg.maxWaitToSendE5 = 0;
                                    gPpiStepReg.SendE5_Enable = true;
                                    gPpiStepReg.sStep = 1;
                                    gPpiStepReg.plcAckMsg = false;
                                    gPpiStepReg.maxOverTime = 0;
                                    // A repeated frame keeps its count, and a new frame resets it
                                    // to 1.
                                    if (!rebootFlag)
                                    {
                                        gPlcProReg.rxAgainMaxErr = 1;
                                    }
                                    rebootFlag = false;
                                    gPpiStepReg.maxSendE5Cnt = 0;
                                    break;
                                }
                                break;
                            }
                    }
                }
                else
                {
                    //PPI从站配置，处理静态地址的时候没有话用
                    if ((gWorkMode == 'P') && (fLen == 6) && (ssRealDeviceAddr < 8) && (fmsgBuf[3] == 0x49))
                    {
                        // Local PPI mode with a known station: a six-byte frame starting 0x10 with
                        // byte 3 equal to 0x49 is checked. If its byte 1 is the station, a reply
                        // is prepared for the 5 ms timer, and the frame is still forwarded.
                        if (fmsgBuf[0] == 0x10)
                        {
                            if (fmsgBuf[1] == ssRealDeviceAddr)
                            {
                                // For example, with station 2 the frame 10 02 00 49 4B 16 produces
                                // the reply 10 00 02 00 02 16.
                                sAckSynPPIMsg[0] = fmsgBuf[0];
                                sAckSynPPIMsg[1] = fmsgBuf[2];
                                sAckSynPPIMsg[2] = (byte)ssRealDeviceAddr;
                                sAckSynPPIMsg[3] = sAckSynPPIMsg[1];
                                sAckSynPPIMsg[4] = sAckSynPPIMsg[2];
                                sAckSynPPIMsg[5] = fmsgBuf[5];
                                ssMustAckTmr = 0;
                                ssMustAckSyn_En = true;
                            }
                            else
                            {
                                // Frames of this form addressed to another station are dropped
                                // without forwarding.
                                return;
                            }
                        }
                    }

                    // In local mode the raw frame is sent unchanged.
                    socketMaB_SendMsg(fmsgBuf, 0);       //发送帧
                    if (ConModeDisplay == 'A')
                    {
                        AddContentTestB("COMrx:" + DateTime.Now.ToString() + "\r\n");
                        AddContentTest("TCPtx:" + DateTime.Now.ToString() + "\r\n");
                    }
                    else
                    {
                        AddContentTestB("COMrx:" + ToHexString(fmsgBuf) + "\r\n");
                        AddContentTest("TCPtx:" + ToHexString(fmsgBuf) + "\r\n");
                    }
                }
            }

        }
        /// <summary>
        /// Reader thread for the configuration link. A zero-length read sets sSocketT_Err and ends
        /// the loop; an exception closes the link and the loop stops because the flag is cleared.
        /// </summary>
        private void ReceivedA()
        {
            while (socketAConnected)
            {
                try
                {
                    byte[] recContent = new byte[1024];
                    int recLen = socketSendA.Receive(recContent);
                    if (recLen == 0)
                    {
                        sSocketT_Err = true;
                        break;
                    }

                    // Only the first reply after a command is parsed; socketAStep returns to 0
                    // afterwards.
                    if (socketAStep == 81)
                    {
                        socketAStep = 0;
                        displayDeviceMsg(recContent, recLen);

                        byte[] recMsg = new byte[recLen];
                        Array.Copy(recContent, recMsg, recLen);
                        String recText = System.Text.Encoding.Default.GetString(recMsg);
                        String[] strZw = recText.Split('\n');

                        String ccComCfg = "";
                        if (strZw.Length >= 5)
                        {
                            ccComCfg = strZw[1].Substring(0, strZw[1].Length - 1);
                            ccComCfg += ",";
                            ccComCfg += strZw[2].Substring(0, strZw[2].Length - 1);
                            ccComCfg += ",";
                            ccComCfg += strZw[3].Substring(0, strZw[3].Length - 1);
                            ccComCfg += ",";
                            ccComCfg += strZw[4].Substring(0, strZw[4].Length - 1);
                            displayForm('v', ccComCfg);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine("ERROR_102:" + ex.Message);
                    if (socketAConnected == true)
                    {
                        sNetPingCheck.set_NetPingThreadMode("idle");
                        socketAConnected = false;
                        socketSendA.Close();
                    }
                }
            }
        }



        /// <summary>
        /// Shows the raw reply as UTF-8 text in uartRxText.
        /// </summary>
        private void displayDeviceMsg(byte[] fMsg, int len)
        {
            byte[] fBytes = new byte[len];
            for (int fi = 0; fi < len; fi++)
            {
                fBytes[fi] = fMsg[fi];
            }
            String strZw = System.Text.Encoding.UTF8.GetString(fBytes);
            displayForm('H', strZw);
        }



        //////////////////////////////////////////////////////////////////////
        //back config


        private void SendMsgA(byte[] msg, int len)
        {
            // Sends the whole array, or nothing while the configuration link is down. A failure
            // closes the link.
            if (socketAConnected == false)
            {
                return;
            }
            try
            {
                socketSendA.Send(msg);
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR:" + ex.Message);
                if (socketAConnected == true)
                {
                    sNetPingCheck.set_NetPingThreadMode("idle");
                    socketAConnected = false;
                    socketSendA.Close();
                }
            }
        }
        /// <summary>
        /// Connects synchronously to C_LOCALSETSERVER_IP port 102 and starts ReceivedA. Any failure
        /// closes the socket and shows an error box.
        /// </summary>
        private void startSocketA()
        {
            try
            {
                socketSendA = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPEndPoint port = new IPEndPoint(IPAddress.Parse(C_LOCALSETSERVER_IP), Convert.ToInt32(C_LOCALSETSERVER_PORT));

                socketSendA.Connect(port);
                socketAConnected = true;

                Thread t1 = new Thread(new ThreadStart(this.ReceivedA));
                t1.IsBackground = true;
                t1.Start();

            }
            catch (Exception)
            {
                socketSendA.Close();
                MessageBox.Show("IP或者端口号错误...", "错误提示：");
            }

        }
        /// <summary>
        /// Toggles the configuration link. It refuses while the remote data link is up, and it
        /// relies on socketAConnected rather than Socket.Connected.
        /// </summary>
        private void button_startServerA_Click(object sender, EventArgs e)
        {
            if (sRemoteClientM == true)
            {
                if (socketMaBConnected == true)
                {
                    MessageBox.Show("请先关闭远程服务器！", "错误提示");
                    return;
                }

            }

            if (socketSendA == null)
            {
                startSocketA();
            }
            else
            {
                //Mono 中，接收线程阻塞时关闭的套接字仍报 Connected，以本程序的连接标志为准
                if (socketAConnected == true)
                {
                    socketAConnected = false;
                    socketSendA.Close();
                }
                else
                {
                    startSocketA();
                }
            }

        }

        /// <summary>
        /// Stops the framing thread, saves settings and deletes the virtual port if it exists.
        /// </summary>
        private void subFromMa_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerUartThread.Abort();
            SaveMyAppCfg();
            ThreadUartStop();
            if (axVSPortAx1 != null)
            {
                if (axVSPortAx1.IsCreated == true)
                {
                    axVSPortAx1.Delete();
                }
            }
        }

        /// <summary>
        /// Sends the remote serial settings. With the configuration link up, it sends four
        /// commands, 0x31 to 0x34, carrying baud, data bits, parity code and stop code. Otherwise
        /// it builds one text and sends it as a type-38 packet to the remote server.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (socketMaB == null)
            {
                if (socketMaBConnected == false)
                {
                    MessageBox.Show("请先启动本地服务器！", "错误提示");
                    return;
                }
            }
            String[] strZw = deviceComMsg.Text.Split(',');

            if (socketAConnected == true)
            {
                if (strZw.Length != 4)
                {
                    return;
                }
                // All four bits are set, so all four commands are sent.
                int fSendMask = 0x0F;
                if ((fSendMask & (0x00000001)) > 0)
                {
                    String fText = strZw[0];
                    int fLen = fText.Length;
                    byte[] fbuf = new byte[fLen + 3];
                    fbuf[0] = 0x2A;
                    fbuf[1] = 0x31;
                    int fi;
                    for (fi = 0; fi < fLen; fi++)
                    {
                        fbuf[2 + fi] = (byte)fText[fi];
                    }
                    fbuf[2 + fi] = 0x2A;
                    SendMsgA(fbuf, 0);
                    socketAStep = 81;
                }
                // 300 ms pauses on the UI thread separate the commands.
                System.Threading.Thread.Sleep(300);
                if ((fSendMask & (0x00000002)) > 0)
                {
                    String fText = strZw[1];
                    int fLen = fText.Length;
                    byte[] fbuf = new byte[fLen + 3];
                    fbuf[0] = 0x2A;
                    fbuf[1] = 0x32;
                    int fi;
                    for (fi = 0; fi < fLen; fi++)
                    {
                        fbuf[2 + fi] = (byte)fText[fi];
                    }
                    fbuf[2 + fi] = 0x2A;
                    SendMsgA(fbuf, 0);
                    socketAStep = 81;
                }
                System.Threading.Thread.Sleep(300);
                if ((fSendMask & (0x00000004)) > 0)
                {
                    // Parity names become codes 0–4; any other name becomes 0.
                    String fText;
                    switch (strZw[2])
                    {
                        case "None":
                            fText = "0";
                            break;
                        case "Odd":
                            fText = "1";
                            break;
                        case "Even":
                            fText = "2";
                            break;
                        case "Mark":
                            fText = "3";
                            break;
                        case "Space":
                            fText = "4";
                            break;
                        default:
                            fText = "0";
                            break;
                    }
                    int fLen = fText.Length;
                    byte[] fbuf = new byte[fLen + 3];
                    fbuf[0] = 0x2A;
                    fbuf[1] = 0x33;
                    int fi;
                    for (fi = 0; fi < fLen; fi++)
                    {
                        fbuf[2 + fi] = (byte)fText[fi];
                    }
                    fbuf[2 + fi] = 0x2A;
                    SendMsgA(fbuf, 0);
                    socketAStep = 81;
                }
                System.Threading.Thread.Sleep(300);
                if ((fSendMask & (0x00000008)) > 0)
                {
                    // Stop bits 1, 1.5 and 2 become 0, 2 and 1. checkDeviceUartParament reverses
                    // this mapping.
                    String fText;
                    switch (strZw[3])
                    {
                        case "1":
                            fText = "0";
                            break;
                        case "1.5":
                            fText = "2";
                            break;
                        case "2":
                            fText = "1";
                            break;
                        default:
                            fText = "0";
                            break;
                    }
                    int fLen = fText.Length;
                    byte[] fbuf = new byte[fLen + 3];
                    fbuf[0] = 0x2A;
                    fbuf[1] = 0x34;
                    int fi;
                    for (fi = 0; fi < fLen; fi++)
                    {
                        fbuf[2 + fi] = (byte)fText[fi];
                    }
                    fbuf[2 + fi] = 0x2A;
                    SendMsgA(fbuf, 0);
                    socketAStep = 81;
                }

                deviceComReg = deviceComMsg.Text;
            }
            else
            {
                // Without the configuration link, a data-link socket object is required.
                if (socketMaB != null)
                {
                    // For example, "9600,8,Even,1" becomes "9600,8,2,0". Only None, Odd and Even
                    // have codes here; any other parity name becomes 0.
                    String cText = strZw[0];
                    cText += ",";
                    cText += strZw[1];
                    cText += ",";
                    switch (strZw[2])
                    {
                        case "None":
                            cText += "0";
                            break;
                        case "Odd":
                            cText += "1";
                            break;
                        case "Even":
                            cText += "2";
                            break;
                        default:
                            cText += "0";
                            break;
                    }
                    cText += ",";
                    switch (strZw[3])
                    {
                        case "1":
                            cText += "0";
                            break;
                        case "1.5":
                            cText += "2";
                            break;
                        case "2":
                            cText += "1";
                            break;
                        default:
                            cText += "0";
                            break;
                    }
                    byte[] fbuf = System.Text.Encoding.ASCII.GetBytes(cText);
                    // Sent only in remote mode with the link up; deviceComReg is updated either
                    // way.
                    if ((sRemoteClientM == true) && (socketMaBConnected == true))
                    {
                        CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);     //已经缓存好一帧的数据
                        xProcess.setMsgBuffer(fbuf, (UInt16)fbuf.Length);
                        byte[] aMsg = xProcess.makeCALLABEX_IOT_Packaget(38);
                        if (aMsg != null)
                        {
                            socketMaB_SendMsg(aMsg, aMsg.Length);
                            if (ConModeDisplay == 'A')
                            {
                                AddContentTest("TCPtx:" + DateTime.Now.ToString() + "\r\n");
                            }
                            else
                            {
                                AddContentTest("TCPtx:" + ToHexString(aMsg) + "\r\n");
                            }
                        }
                    }
                    deviceComReg = deviceComMsg.Text;
                }
                else
                {
                    MessageBox.Show("无法连接设备!", "错误提示：");
                }
            }
        }

        /// <summary>
        /// Queries the remote settings. Over the configuration link it sends 2A 51 2A; in remote
        /// mode it sends the single byte 0x53 as packet type 38. The reply arrives in ReceivedA or
        /// as type 37.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (socketMaB == null)
            {
                if (socketMaBConnected == false)
                {
                    MessageBox.Show("请先启动本地服务器！", "错误提示");
                    return;
                }
            }

            if (socketAConnected == true)
            {
                byte[] fbuf = new byte[3];
                fbuf[0] = 0x2A;
                fbuf[1] = 0x51;
                fbuf[2] = 0x2A;
                SendMsgA(fbuf, 0);
                socketAStep = 81;
            }
            else
            {
                if(sRemoteClientM == true)
                {
                    if(socketMaBConnected == true)
                    {
                        CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);
                        byte[] fbuf = new byte[1] { 0x53 };
                        xProcess.setMsgBuffer(fbuf, 1);
                        byte[] dMsg = xProcess.makeCALLABEX_IOT_Packaget(38);
                        if (dMsg != null)
                        {
                            socketMaB_SendMsg(dMsg, dMsg.Length);
                            if (ConModeDisplay == 'A')
                            {
                                AddContentTest("TCPtx:" + DateTime.Now.ToString() + "\r\n");
                            }
                            else
                            {
                                AddContentTest("TCPtx:" + ToHexString(dMsg) + "\r\n");
                            }

                        }
                    }

                }
            }


        }

        /// <summary>
        /// Owner-drawn list entry: background, focus box, then the item text 3 pixels below the top
        /// of the bounds.
        /// </summary>
        private void comboBox_PLCxz_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;

            // 背景
            e.DrawBackground();
            // 拟定的背景
            e.DrawFocusRectangle();
            // 找到对应列表项并打印文字
            e.Graphics.DrawString(this.comboBox_PLCxz.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds.X, e.Bounds.Y + 3);
        }
        /// <summary>
        /// Maps the device type index to fixed serial settings and a work mode. Indices 1–3 select
        /// 'P'. Index 0 and any unknown index use deviceComReg. The virtual port is deleted so the
        /// new settings apply when it is opened again.
        /// </summary>
        private void comboBox_PLCxz_SelectedIndexChanged(object sender, EventArgs e)
        {

            switch (this.comboBox_PLCxz.SelectedIndex)
            {
                case 0:
                    sUartParamentNow = deviceComReg;
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 1:
                    sUartParamentNow = "9600,8,Even,1";
                    gWorkMode = 'P';
                    initPPIBlock(true);
                    break;
                case 2:
                    sUartParamentNow = "19200,8,Even,1";
                    gWorkMode = 'P';
                    initPPIBlock(true);
                    break;
                case 3:
                    sUartParamentNow = "187500,8,Even,1";
                    gWorkMode = 'P';
                    initPPIBlock(true);
                    break;
                case 4:
                    sUartParamentNow = "9600,7,Even,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 5:
                    sUartParamentNow = "9600,7,Even,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 6:
                    sUartParamentNow = "19200,7,Even,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 7:
                    sUartParamentNow = "9600,7,Even,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 8:
                    sUartParamentNow = "19200,8,Odd,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 9:
                    sUartParamentNow = "9600,7,Even,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 10:
                    sUartParamentNow = "9600,7,Even,2";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 11:
                    sUartParamentNow = "19200,8,None,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 12:
                    sUartParamentNow = "19200,8,None,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 13:
                    sUartParamentNow = "9600,8,Odd,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 14:
                    sUartParamentNow = "9600,8,Odd,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 15:
                    sUartParamentNow = "9600,7,Even,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 16:
                    sUartParamentNow = "19200,8,None,2";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                case 17:
                    sUartParamentNow = "19200,8,Even,1";
                    gWorkMode = 'N';
                    initPPIBlock(false);
                    break;
                default:
                    gWorkMode = 'N';
                    sUartParamentNow = deviceComReg;
                    initPPIBlock(false);
                    break;
            }
            // If an application holds the port open, the delete fails and the old port stays.
            if (axVSPortAx1 != null)
            {
                if (axVSPortAx1.IsCreated == true)
                {
                    if (axVSPortAx1.Delete() == true)
                    {
                        button10.Text = "打开串口";
                    }
                    else
                    {
                        MessageBox.Show("Port cannot be deleted: the ports is open.", "警告：", MessageBoxButtons.OK);
                    }
                }
            }
            // The port name is kept and the settings are replaced. For example, COM2,9600,8,None,1
            // with index 2 becomes COM2,19200,8,Even,1.
            deviceComMsg.Text = sUartParamentNow;
            string[] strText = myComMsg.Text.Split(',');
            myComMsg.Text = strText[0] + "," + sUartParamentNow;
        }



        /// <summary>
        /// Sends the hotspot name with command byte 0x41 on the configuration link.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if (socketAConnected == false)
            {
                MessageBox.Show("无法连接设备!", "错误提示：");
                return;
            }
            String StrText = ssidnameText.Text;
            int fLen = StrText.Length;
            byte[] fbuf = new byte[fLen + 3];
            fbuf[0] = 0x2A;
            fbuf[1] = 0x41;
            int fi;
            for (fi = 0; fi < fLen; fi++)
            {
                fbuf[2 + fi] = (byte)StrText[fi];
            }
            fbuf[2 + fi] = 0x2A;
            SendMsgA(fbuf, 0);
            socketAStep = 81;
        }

        /// <summary>
        /// Sends the hotspot password with command byte 0x42 on the configuration link.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (socketAConnected == false)
            {
                MessageBox.Show("无法连接设备!", "错误提示：");
                return;
            }
            String StrText = ssidpassText.Text;
            int fLen = StrText.Length;
            byte[] fbuf = new byte[fLen + 3];
            fbuf[0] = 0x2A;
            fbuf[1] = 0x42;
            int fi;
            for (fi = 0; fi < fLen; fi++)
            {
                fbuf[2 + fi] = (byte)StrText[fi];
            }
            fbuf[2 + fi] = 0x2A;
            SendMsgA(fbuf, 0);
            socketAStep = 81;
        }

 


        /// <summary>
        /// Sends the remote port text with command byte 0x37.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (socketAConnected == false)
            {
                MessageBox.Show("无法连接设备!", "错误提示：");
                return;
            }
            string StrText = textBox_ServerPort.Text;
            int fLen = textBox_ServerPort.TextLength;

            // Only the length is checked: 3 to 5 characters, so "80" is rejected and "6666"
            // passes.
            if ((fLen < 3) || (fLen > 5))
            {
                MessageBox.Show("端口号设置错误!", "错误提示：");
                return;
            }

            byte[] fbuf = new byte[fLen + 3];
            fbuf[0] = 0x2A;
            fbuf[1] = 0x37;
            int fi;
            for (fi = 0; fi < fLen; fi++)
            {
                fbuf[2 + fi] = (byte)StrText[fi];
            }
            fbuf[2 + fi] = 0x2A;
            SendMsgA(fbuf, 0);
            socketAStep = 81;
        }

        /// <summary>
        /// Sends the local port text with command byte 0x50, after the same 3–5 character check.
        /// </summary>
        private void button_ServerPort_Click(object sender, EventArgs e)
        {
            if (socketAConnected == false)
            {
                MessageBox.Show("无法连接设备!", "错误提示：");
                return;
            }
            string StrText = textBox_LocalPort.Text;
            int fLen = textBox_LocalPort.TextLength;

            if ((fLen < 3) || (fLen > 5))
            {
                MessageBox.Show("端口号设置错误!", "错误提示：");
                return;
            }

            byte[] fbuf = new byte[fLen + 3];
            fbuf[0] = 0x2A;
            fbuf[1] = 0x50;
            int fi;
            for (fi = 0; fi < fLen; fi++)
            {
                fbuf[2 + fi] = (byte)StrText[fi];
            }
            fbuf[2 + fi] = 0x2A;
            SendMsgA(fbuf, 0);
            socketAStep = 81;
        }

        /// <summary>
        /// Sends the local IP text with command byte 0x49; the text is not validated.
        /// </summary>
        private void button_ServerIP_Click(object sender, EventArgs e)
        {
            if (socketAConnected == false)
            {
                MessageBox.Show("无法连接设备!", "错误提示：");
                return;
            }
            string StrText = textBox_LocalIP.Text;
            int fLen = textBox_LocalIP.TextLength;
            byte[] fbuf = new byte[fLen + 3];
            fbuf[0] = 0x2A;
            fbuf[1] = 0x49;
            int fi;
            for (fi = 0; fi < fLen; fi++)
            {
                fbuf[2 + fi] = (byte)StrText[fi];
            }
            fbuf[2 + fi] = 0x2A;
            SendMsgA(fbuf, 0);
            socketAStep = 81;
        }

        /// <summary>
        /// Two fixed texts act as commands instead of being sent. One sets both first-work flags to
        /// 1000 and saves them; the other switches the logs to hex mode. Any other text is written
        /// to the virtual port if it exists.
        /// </summary>
        private void localComSend_Click(object sender, EventArgs e)
        {
            if (localComTx.Text.ToString().Equals("+++^^^%%%"))
            {
                MyApp.Default.aFirstWork = 1000;
                MyApp.Default.bFirstWork = 1000;
                MyApp.Default.Save();
                return;
            }
            if(localComTx.Text.ToString().Equals("CALLABEX^^^IOT"))
            {
                ConModeDisplay = 0;
                return;
            }
            if (axVSPortAx1.IsCreated)
            {
                axVSPortAx1.WriteStr(localComTx.Text.ToString());
            }
        }

        private void BT_PPIM_NUM_Click(object sender, EventArgs e)
        {
            int fSetNum = Convert.ToInt32(TB_PPIM_NUM.Text);
        }

        /// <summary>
        /// Sends the single byte 0x73 as packet type 38. socketMaB_SendMsg drops it when the link
        /// is down.
        /// </summary>
        private void BT_PPIS_NUM_Click(object sender, EventArgs e)
        {
            CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);
            byte[] fbuf = new byte[1] { 0x73 };
            xProcess.setMsgBuffer(fbuf, 1);
            byte[] dMsg = xProcess.makeCALLABEX_IOT_Packaget(38);
            if (dMsg != null)
            {
                socketMaB_SendMsg(dMsg, dMsg.Length);
                if (ConModeDisplay == 'A')
                {
                    AddContentTest("TCPtx:" + DateTime.Now.ToString() + "\r\n");
                }
                else
                {
                    AddContentTest("TCPtx:" + ToHexString(dMsg) + "\r\n");
                }

            }
        }

        /// <summary>
        /// Sends the two bytes 0x4D 0x43 as packet type 38.
        /// </summary>
        private void clrPassWordOfDevice()
        {
            byte[] fbuf = new byte[2];
            fbuf[0] = 0x4D;
            fbuf[1] = 0x43;
            CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);
            xProcess.setMsgBuffer(fbuf, 2);
            byte[] dMsg = xProcess.makeCALLABEX_IOT_Packaget(38);
            if (dMsg != null)
            {
                socketMaB_SendMsg(dMsg, dMsg.Length);
                if (ConModeDisplay == 'A')
                {
                    AddContentTest("TCPtx:" + DateTime.Now.ToString() + "\r\n");
                }
                else
                {
                    AddContentTest("TCPtx:" + ToHexString(dMsg) + "\r\n");
                }

            }
        }
        /// <summary>
        /// Checks and stores the local password only. An empty box clears it. Otherwise the text
        /// must be exactly six characters from 0–9, A–F or a–f.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            if (TB_passwordLG.Text.Length == 0)
            {
                MyApp.Default.zPassword = "";
                MyApp.Default.Save();
                return;
            }
            if (TB_passwordLG.Text.Length != 6)
            {
                MessageBox.Show("密码只能为6位数字或字符A~F！", "错误提示：");
                return;
            }
            for (int fi = 0; fi < 6; fi++)
            {
                if ((TB_passwordLG.Text[fi] >= '0') && (TB_passwordLG.Text[fi] <= '9'))
                {

                }
                else if ((TB_passwordLG.Text[fi] >= 'A') && (TB_passwordLG.Text[fi] <= 'F'))
                {

                }
                else if ((TB_passwordLG.Text[fi] >= 'a') && (TB_passwordLG.Text[fi] <= 'f'))
                {

                }
                else
                {
                    MessageBox.Show("密码只能为6位数字或字符A~F！", "错误提示：");
                    return;
                }
            }
            MyApp.Default.zPassword = TB_passwordLG.Text;
            MyApp.Default.Save();
        }

        /// <summary>
        /// Pushes the password to the device over the remote link. An empty box sends the clear
        /// command instead; otherwise the same six-character check applies.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            if (socketMaBConnected == false)
            {
                MessageBox.Show("请先连接远程服务器！", "错误提示");
                return;
            }
            if (TB_passwordLG.Text.Length == 0)
            {
                clrPassWordOfDevice();
                return;
            }
            if (TB_passwordLG.Text.Length != 6)
            {
                MessageBox.Show("密码只能为6位数字或字符A~F！", "错误提示：");
                return;
            }
            // Byte 0 is 0x4D, and bytes 1–6 are the password characters as typed, lowercase
            // letters included.
            byte[] SaveP = new byte[7];
            for (int fi = 0; fi < 6; fi++)
            {
                if ((TB_passwordLG.Text[fi] >= '0') && (TB_passwordLG.Text[fi] <= '9'))
                {
                    SaveP[fi + 1] = (byte)TB_passwordLG.Text[fi];
                }
                else if ((TB_passwordLG.Text[fi] >= 'A') && (TB_passwordLG.Text[fi] <= 'F'))
                {
                    SaveP[fi + 1] = (byte)(TB_passwordLG.Text[fi]);
                }
                else if ((TB_passwordLG.Text[fi] >= 'a') && (TB_passwordLG.Text[fi] <= 'f'))
                {
                    SaveP[fi + 1] = (byte)(TB_passwordLG.Text[fi]);
                }
                else
                {
                    MessageBox.Show("密码只能为6位数字或字符A~F！", "错误提示：");
                    return;
                }
            }
            SaveP[0] = 0x4D;
            CALLABEX_IOT_Pro xProcess = new CALLABEX_IOT_Pro(sProductId, sSoftDeviceId);
            xProcess.setMsgBuffer(SaveP, 7);
            byte[] dMsg = xProcess.makeCALLABEX_IOT_Packaget(38);
            if (dMsg != null)
            {
                socketMaB_SendMsg(dMsg, dMsg.Length);
                if (ConModeDisplay == 'A')
                {
                    AddContentTest("TCPtx:" + DateTime.Now.ToString() + "\r\n");
                }
                else
                {
                    AddContentTest("TCPtx:" + ToHexString(dMsg) + "\r\n");
                }

            }
        }

        /// <summary>
        /// Clears both log panes.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            testTextBoxA.Text = "";
            testtextBoxB.Text = "";
        }

        /// <summary>
        /// Restores the window from the tray.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// A left click restores the window.
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case System.Windows.Forms.MouseButtons.Left: 
                    this.Show();
                    this.WindowState = FormWindowState.Normal;
                    break;
                    
                case System.Windows.Forms.MouseButtons.None:
                    this.notifyIcon1.ContextMenuStrip = null;
                    break;
                case System.Windows.Forms.MouseButtons.Right:
                    break;
            }
        }

        /// <summary>
        /// Hides to the tray when the window is minimized.
        /// </summary>
        private void subFromMa_MinimumSizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                this.notifyIcon1.Visible = true;
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Items are matched by text: the first item restores the window and the second closes the
        /// form.
        /// </summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
             
            if (e.ClickedItem.Text==((ContextMenuStrip)sender).Items[0].Text)
            {
                Show();
                this.WindowState = FormWindowState.Normal;
            }
             else if (e.ClickedItem.Text == ((ContextMenuStrip)sender).Items[1].Text)
            {
                this.Close();
            }
        }

        private void button15_Click(object sender, EventArgs e)
        {
            uartRxText.Text = "";
        }

        /// <summary>
        /// Sets the frame gap. Values outside 5–1000 fall back to 5; for example, "3" gives 5 and
        /// "20" gives 20.
        /// </summary>
        private void button_setDelay_Click(object sender, EventArgs e)
        {
            // Convert.ToUInt16 throws on empty or non-numeric text and on values above 65535.
            UInt32 fNewValue = Convert.ToUInt16(textBoxDelay.Text);
            if ((fNewValue > 1000) || (fNewValue < 5))
            {
                gUartDelayTime = 5;
                return;
            }
            gUartDelayTime = fNewValue;
        }

        //////////////////////////////////////////////////////////////////////////
        //  定时开机自启动
        //////////////////////////////////////////////////////////////////////////
        private void ChkAutoRun()
        {
            //获取当前执行文件的完整路径和文件名
            string strName = Application.ExecutablePath;
            //获取当前执行文件的文件名
            string fileName = Path.GetFileName(strName);

            //检查是否，开机自启动

            if (SystemAutoRun.IsAutoRun(strName + " -autostart", fileName) == true)
            {
                // Waits 15 s only when the auto-run entry exists and the first argument is
                // -autostart. This runs inside subFromMa_Load on the UI thread.
                string[] arguments = Environment.GetCommandLineArgs();
                if (arguments.Length >= 2)
                {
                    if (arguments[1].Equals("-autostart"))
                    {
                        Thread.Sleep(15000);             //开机自启动正常工作时间等待
                    }
                }
            }
        }
        /// <summary>
        /// Adds or removes the auto-run entry "&lt;exe path&gt; -autostart". The flag is changed in
        /// settings here and written to storage on a later Save.
        /// </summary>
        private void checkBox_AutoRun_CheckedChanged(object sender, EventArgs e)
        {
            //获取当前执行文件的完整路径和文件名
            string strName = Application.ExecutablePath;
            //获取当前执行文件的文件名
            string fileName = Path.GetFileName(strName);

            try
            {
                //设置或取消开机自动启动
                if (checkBox_AutoRun.Checked)
                {
                    MyApp.Default.zAutoRunEn = true;
                }
                else
                {
                    MyApp.Default.zAutoRunEn = false;
                }
                SystemAutoRun.SetAutoRun(strName + " -autostart", fileName, MyApp.Default.zAutoRunEn);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Records the auto-open choice for the next start; openCom(0) reads it in InitMyAppCfg.
        /// </summary>
        private void checkBox_OpenCom_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_OpenCom.Checked)
            {
                MyApp.Default.zAutoOpenComEn = true;
            }
            else
            {
                MyApp.Default.zAutoOpenComEn = false;
            }
        }

        /// <summary>
        /// Turning auto-connect on starts the ping task if its thread is off; turning it off stops
        /// that thread.
        /// </summary>
        private void checkBox_ConnServer_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_ConnServer.Checked)
            {
                MyApp.Default.zAutoConnectServer = true;
                if (gAutoPingThreadOn == false)
                {
                    startLocalServerTask();
                }
            }
            else
            {
                MyApp.Default.zAutoConnectServer = false;
                if (gAutoPingThreadOn == true)
                {
                    sNetPingCheck.set_StopNetPingThread();
                }
            }
        }

        /// <summary>
        /// Starts the PPI address search. It requires a 9.6K or 19.2K PPI device type, local mode,
        /// a data link and a configuration link.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)     //PPI find
        {
            if ((comboBox_PLCxz.SelectedIndex != 1) && (comboBox_PLCxz.SelectedIndex != 2))
            {
                MessageBox.Show("当前仅支持西门子PLC!", "错误提示");
                return;
            }
            if (sRemoteClientM == true)
            {
                MessageBox.Show("当前仅支持西门子的现场版本!", "错误提示");
                return;
            }

            if (socketMaB == null)
            {
                if (socketMaBConnected == false)
                {
                    MessageBox.Show("请先启动本地服务器！", "错误提示");
                    return;
                }
            }
            if(socketSendA == null)
            {
                if(socketAConnected == false)
                {
                    MessageBox.Show("请先配置本地服务器！", "错误提示");
                    return;
                }
            }
            // Resets the search to state 'A' at address 1 with no baud switches, then enables the
            // 10 ms timer.
            sPPIFind_Cnt = 0;
            sPPIFind_Step = 'A';
            ssFindTmr = 0;
            ssFindNum = 1;
            ssGetAckmsg = false;
            ssAutoFindEn = true;
            initPPI_Timer();
        }



        /// <summary>
        /// Empty text sets 255, which disables the station checks. Convert.ToInt16 throws on
        /// non-numeric text.
        /// </summary>
        private void localPLC_SNum_TextChanged(object sender, EventArgs e)
        {
            if(localPLC_SNum.Text.Length > 0)
            {
                ssRealDeviceAddr = Convert.ToInt16(localPLC_SNum.Text);
            }
            else
            {
                ssRealDeviceAddr = 255;
            }
        }

        /// <summary>
        /// Checks the box for the given mode and clears the other two. Any value other than ST or
        /// RM selects AP. Each change fires that box's handler.
        /// </summary>
        private void setModeCheckBoxes(String mode)
        {
            switch(mode)
            {
                case "ST":
                    checkBox_AP.Checked = false;
                    checkBox_ST.Checked = true;
                    checkBox_RM.Checked = false;
                    break;
                case "RM":
                    checkBox_AP.Checked = false;
                    checkBox_ST.Checked = false;
                    checkBox_RM.Checked = true;
                    break;
                default:
                    checkBox_AP.Checked = true;
                    checkBox_ST.Checked = false;
                    checkBox_RM.Checked = false;
                    break;
            }
        }
        /// <summary>
        /// AP mode points both local links back at the configured address, saves the mode, puts the
        /// ping checker in idle and closes all links.
        /// </summary>
        private void checkBox_AP_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_AP.Checked == true)
            {
                C_LOCALSERVER_IP = C_MLOCALSERVER_IP;
                C_LOCALSETSERVER_IP = C_MLOCALSERVER_IP;
                MyApp.Default.zServerMode = "Local";
                MyApp.Default.zAutoServerMode = "Local";
                MyApp.Default.zLocalMode = "AP";

                checkBox_ST.Checked = false;
                checkBox_RM.Checked = false;
                pingWorkModeSet(null);
				closeAllLocalTcpConnect();
                MyApp.Default.Save();
            }
            else
            {
                // The three boxes behave like radio buttons. When the last one is cleared, AP is
                // checked again, so exactly one mode stays selected.
                if ((checkBox_ST.Checked == false) && (checkBox_RM.Checked == false))
                {
                    checkBox_AP.Checked = true;
                }
            }
        }
        
        /// <summary>
        /// ST mode needs an 8-character module id; without one the box unchecks itself. It then
        /// closes the links, picks the PC address from textBox_PC or the system, and lets the UDP
        /// timer rebind.
        /// </summary>
        private void checkBox_ST_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBox_ST.Checked == true)
            {
                if((textBox_Mid.Text == null) || (textBox_Mid.Text.Length != 8))
                {
                    checkBox_ST.Checked = false;
                    MessageBox.Show("请输入模块的ID!", "错误提示");
                    return;
                }
                MyApp.Default.zServerMode = "Local";
                MyApp.Default.zLocalMode = "ST";
                MyApp.Default.Save();
                checkBox_AP.Checked = false;
                checkBox_RM.Checked = false;
                pingWorkModeSet(null);
                closeAllLocalTcpConnect();
                // Clearing sUDPServerEn makes the running 50 ms timer bind a new UDP socket on its
                // next tick.
                if (myFunGetIP.CheckIP_IsRight(textBox_PC.Text))
                {
                    
                    gMyIP_Now = textBox_PC.Text;
                    sUDPServerEn = false;
                }
                else
                {
                    gMyIP_Now = myFunGetIP.GetLocalIP();
                    sUDPServerEn = false;
                }
                initUDPServertask_Timer();
            }
            else
            {
                if((checkBox_AP.Checked == false) && (checkBox_RM.Checked == false))
                {
                    checkBox_AP.Checked = true;
                }
            }
        }




        /// <summary>
        /// An 8-character id is always saved. In ST mode a changed id also closes the links and
        /// restarts discovery.
        /// </summary>
        private void textBox_Mid_TextChanged(object sender, EventArgs e)
        {
            if (textBox_Mid.Text.Length == 8)
            {
                if ((MyApp.Default.zLocalMode.Equals("ST"))
                    && (!sNowDeviceId.Equals(textBox_Mid.Text)))
                {
                    sNowDeviceId = textBox_Mid.Text;
                    pingWorkModeSet(null);
                    closeAllLocalTcpConnect();
                    initUDPServertask_Timer();
                }
                MyApp.Default.zLocalDeviceId = textBox_Mid.Text;
                MyApp.Default.Save();
            }
        }

        /// <summary>
        /// RM mode saves the mode, puts the ping checker in idle and closes all local links.
        /// </summary>
        private void checkBox_RM_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_RM.Checked == true)
            {
                MyApp.Default.zLocalMode = "RM";
                MyApp.Default.Save();
                checkBox_AP.Checked = false;
                checkBox_ST.Checked = false;
                pingWorkModeSet(null);
                closeAllLocalTcpConnect();
            }
            else
            {
                if ((checkBox_ST.Checked == false) && (checkBox_AP.Checked == false))
                {
                    checkBox_AP.Checked = true;
                }
            }
        }

        /// <summary>
        /// Rebinds the UDP socket when the user types a complete address. The change made by
        /// getMyPCIP itself is skipped through sPcIpSet.
        /// </summary>
        private void textBox_PC_TextChanged(object sender, EventArgs e)
        {
            if(sPcIpSet == true)
            {
                sPcIpSet = false;
                return;
            }
            


            if (textBox_PC.Text.Length > 7)
            {
                string[] fNewText = textBox_PC.Text.Split('.');
                if (fNewText.Length == 4)
                {
                    for (int fNi = 0; fNi < 4; fNi++)
                    {
                        Int16 fPart;
                        // A part that does not parse yet means the user is still typing. For
                        // example, "192.168.1." has an empty last part, so nothing happens.
                        if (Int16.TryParse(fNewText[fNi], out fPart) == false)      //还在输入中
                        {
                            return;
                        }
                        if (fPart > 255)
                        {
                            MessageBox.Show("请输入本机电脑无线网络连接的IP!", "错误提示");
                            return;
                        }
                    }
                    gMyIP_Now = textBox_PC.Text;
                    StartUDP_Server();
                }
            }

        }

        private void checkBox_RMpass_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void textBox_Mip_TextChanged(object sender, EventArgs e)
        {

        }
        #region 全局异常处理(可抓非主线程异常)
        /// <summary>
        /// 全局异常处理(可抓非主线程异常)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Writes the exception message and stack trace to the Application event log under the
            // source ThreadException, creating the source if it is missing. If logging fails, it
            // shows a message box and exits the application.
            try
            {
                Exception ex = (Exception)e.ExceptionObject;
                string errorMsg = "An application error occurred. Please contact the adminstrator with the following information:\r\n";

                // Since we can't prevent the app from terminating, log this to the event log.
                if (!EventLog.SourceExists("ThreadException"))
                {
                    EventLog.CreateEventSource("ThreadException", "Application");
                }

                // Create an EventLog instance and assign its source.
                EventLog myLog = new EventLog();
                myLog.Source = "ThreadException";
                myLog.WriteEntry(errorMsg + ex.Message + "\r\nStack Trace:\r\n" + ex.StackTrace);
            }
            catch (Exception exc)
            {
                try
                {
                    MessageBox.Show("Fatal Non-UI Error. Could not write the error to the event log. Reason: "
                        + exc.Message, "Fatal Non-UI Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }
        }
        #endregion
        #region 全局异常处理(只捕获主线程的异常)
        /// <summary>
        /// 全局异常处理(只捕获主线程的异常)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="t"></param>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs t)
        {
            // Shows an Abort/Retry/Ignore box. Abort exits, and the other choices return so the
            // message loop continues. If the box itself fails, a fallback box is shown and the
            // application exits.
            DialogResult result = DialogResult.Cancel;
            try
            {
                result = ShowThreadExceptionDialog("Windows Forms Error", t.Exception);
            }
            catch
            {
                try
                {
                    MessageBox.Show("Fatal Windows Forms Error", "Fatal Windows Forms Error",
                        MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }

            // Exits the program when the user clicks Abort.
            if (result == DialogResult.Abort)
            {
                Application.Exit();
            }
        }
        /// <summary>
        /// 创建异常提示对话框
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static DialogResult ShowThreadExceptionDialog(string title, Exception e)
        {
            // Builds the text from the exception message and stack trace and returns the button
            // the user chose.
            string errorMsg = "An application error occurred. Please contact the adminstrator with the following information:\r\n";
            errorMsg = errorMsg + e.Message + "\r\nnStack Trace:\r\n" + e.StackTrace;
            return MessageBox.Show(errorMsg, title, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
        }
        #endregion

        /// <summary>
        /// ST mode only: closes the UDP socket. The running 50 ms timer then binds a new one and
        /// broadcasts again.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            if(MyApp.Default.zLocalMode == "ST")
            {
                closeUDP_BroadcastThread();
                initUDPServertask_Timer();
            }
            else
            {
                MessageBox.Show("仅现场ST模式下，才允许搜索模块IP!", "错误提示");
            }
        }

        /// <summary>
        /// Runs the PC address discovery again on demand.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            getMyPCIP();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order of the comboBox_PLCxz items defines the indices used by
        /// comboBox_PLCxz_SelectedIndexChanged, button16_Click (1 and 2) and updatePPI_AddrText, so
        /// reordering them changes behavior.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(subFromMa));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button10 = new System.Windows.Forms.Button();
            this.myComMsg = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button16 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.deviceComMsg = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.button_setDelay = new System.Windows.Forms.Button();
            this.textBoxDelay = new System.Windows.Forms.TextBox();
            this.button15 = new System.Windows.Forms.Button();
            this.localComSend = new System.Windows.Forms.Button();
            this.localComTx = new System.Windows.Forms.TextBox();
            this.uartRxText = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_PLCxz = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button14 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.TB_passwordLG = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label14 = new System.Windows.Forms.Label();
            this.softID_Text = new System.Windows.Forms.TextBox();
            this.labelServerR = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBox_LocalPort = new System.Windows.Forms.TextBox();
            this.textBox_LocalIP = new System.Windows.Forms.TextBox();
            this.button_ServerPort = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.textBox_ServerPort = new System.Windows.Forms.TextBox();
            this.textBox_ServerIP = new System.Windows.Forms.TextBox();
            this.button_ServerIP = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.button_startServerA = new System.Windows.Forms.Button();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.ssidnameText = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.button6 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.ssidpassText = new System.Windows.Forms.TextBox();
            this.labelServerL = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.button5 = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.BT_PPIS_NUM = new System.Windows.Forms.Button();
            this.TB_PPIS_NUM = new System.Windows.Forms.TextBox();
            this.BT_PPIM_NUM = new System.Windows.Forms.Button();
            this.TB_PPIM_NUM = new System.Windows.Forms.TextBox();
            this.tb_TestR11 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tb_TestR00 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.button11 = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.testtextBoxB = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.testTextBoxA = new System.Windows.Forms.TextBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.open = new System.Windows.Forms.ToolStripMenuItem();
            this.close = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBox_AutoRun = new System.Windows.Forms.CheckBox();
            this.checkBox_OpenCom = new System.Windows.Forms.CheckBox();
            this.checkBox_ConnServer = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.localPLC_SNum = new System.Windows.Forms.TextBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.textBox_PC = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_Mid = new System.Windows.Forms.TextBox();
            this.textBox_Mip = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox_AP = new System.Windows.Forms.CheckBox();
            this.checkBox_ST = new System.Windows.Forms.CheckBox();
            this.checkBox_RM = new System.Windows.Forms.CheckBox();
            this.checkBox_RMpass = new System.Windows.Forms.CheckBox();
            this.toolTip_CB = new System.Windows.Forms.ToolTip(this.components);
            this.button17 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox11.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.Menu.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button10);
            this.groupBox1.Controls.Add(this.myComMsg);
            this.groupBox1.Controls.Add(this.button7);
            this.groupBox1.Location = new System.Drawing.Point(7, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(165, 58);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "本机串口";
            // 
            // button10
            // 
            this.button10.BackColor = System.Drawing.Color.Blue;
            this.button10.ForeColor = System.Drawing.SystemColors.Control;
            this.button10.Location = new System.Drawing.Point(91, 29);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(69, 23);
            this.button10.TabIndex = 31;
            this.button10.Text = "创建串口";
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // myComMsg
            // 
            this.myComMsg.AutoSize = true;
            this.myComMsg.ForeColor = System.Drawing.Color.Blue;
            this.myComMsg.Location = new System.Drawing.Point(10, 16);
            this.myComMsg.Name = "myComMsg";
            this.myComMsg.Size = new System.Drawing.Size(113, 12);
            this.myComMsg.TabIndex = 2;
            this.myComMsg.Text = "COM2,9600,8,EVEN,1";
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(7, 29);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(63, 23);
            this.button7.TabIndex = 30;
            this.button7.Text = "设置串口";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button16);
            this.groupBox2.Controls.Add(this.button12);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.deviceComMsg);
            this.groupBox2.Location = new System.Drawing.Point(7, 138);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(165, 87);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "远程串口";
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(8, 61);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(61, 23);
            this.button16.TabIndex = 33;
            this.button16.Text = "搜索";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(9, 36);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(61, 23);
            this.button12.TabIndex = 32;
            this.button12.Text = "设置串口";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(69, 61);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 23);
            this.button2.TabIndex = 31;
            this.button2.Text = "查询串口参数";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(69, 36);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 23);
            this.button1.TabIndex = 31;
            this.button1.Text = "配置串口参数";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // deviceComMsg
            // 
            this.deviceComMsg.AutoSize = true;
            this.deviceComMsg.ForeColor = System.Drawing.Color.Blue;
            this.deviceComMsg.Location = new System.Drawing.Point(6, 20);
            this.deviceComMsg.Name = "deviceComMsg";
            this.deviceComMsg.Size = new System.Drawing.Size(83, 12);
            this.deviceComMsg.TabIndex = 3;
            this.deviceComMsg.Text = "9600,8,EVEN,1";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Silver;
            this.groupBox3.Controls.Add(this.groupBox12);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Location = new System.Drawing.Point(232, -6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(178, 465);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.button_setDelay);
            this.groupBox12.Controls.Add(this.textBoxDelay);
            this.groupBox12.Controls.Add(this.button15);
            this.groupBox12.Controls.Add(this.localComSend);
            this.groupBox12.Controls.Add(this.localComTx);
            this.groupBox12.Controls.Add(this.uartRxText);
            this.groupBox12.Location = new System.Drawing.Point(6, 226);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(166, 233);
            this.groupBox12.TabIndex = 31;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "参数显示";
            // 
            // button_setDelay
            // 
            this.button_setDelay.Location = new System.Drawing.Point(92, 203);
            this.button_setDelay.Name = "button_setDelay";
            this.button_setDelay.Size = new System.Drawing.Size(61, 23);
            this.button_setDelay.TabIndex = 45;
            this.button_setDelay.Text = "配置";
            this.button_setDelay.UseVisualStyleBackColor = true;
            this.button_setDelay.Click += new System.EventHandler(this.button_setDelay_Click);
            // 
            // textBoxDelay
            // 
            this.textBoxDelay.Location = new System.Drawing.Point(5, 205);
            this.textBoxDelay.Name = "textBoxDelay";
            this.textBoxDelay.Size = new System.Drawing.Size(85, 21);
            this.textBoxDelay.TabIndex = 44;
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(92, 168);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(61, 23);
            this.button15.TabIndex = 43;
            this.button15.Text = "清空";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // localComSend
            // 
            this.localComSend.Location = new System.Drawing.Point(4, 167);
            this.localComSend.Name = "localComSend";
            this.localComSend.Size = new System.Drawing.Size(61, 23);
            this.localComSend.TabIndex = 42;
            this.localComSend.Text = "发送";
            this.localComSend.UseVisualStyleBackColor = true;
            this.localComSend.Click += new System.EventHandler(this.localComSend_Click);
            // 
            // localComTx
            // 
            this.localComTx.Location = new System.Drawing.Point(4, 146);
            this.localComTx.Name = "localComTx";
            this.localComTx.Size = new System.Drawing.Size(156, 21);
            this.localComTx.TabIndex = 41;
            // 
            // uartRxText
            // 
            this.uartRxText.Location = new System.Drawing.Point(4, 17);
            this.uartRxText.Multiline = true;
            this.uartRxText.Name = "uartRxText";
            this.uartRxText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.uartRxText.Size = new System.Drawing.Size(157, 125);
            this.uartRxText.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.comboBox_PLCxz);
            this.groupBox4.Location = new System.Drawing.Point(9, 13);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(163, 58);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "设备类型";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("楷体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label3.Location = new System.Drawing.Point(9, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 14);
            this.label3.TabIndex = 27;
            this.label3.Text = "PLC/触摸屏选择";
            // 
            // comboBox_PLCxz
            // 
            this.comboBox_PLCxz.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox_PLCxz.FormattingEnabled = true;
            this.comboBox_PLCxz.ItemHeight = 16;
            this.comboBox_PLCxz.Items.AddRange(new object[] {
            "自定义",
            "西门子PPI-9.6K",
            "西门子PPI-19.2K",
            "西门子PPI-187.5K",
            "三菱FX1S",
            "三菱FX2N-9.6K",
            "三菱FX2N-19.2K",
            "三菱FX3U",
            "富士NB0-19.2K",
            "台达DVP系列",
            "欧姆龙-9.6K",
            "AB-19.2K",
            "施耐德-19.2K",
            "松下-9.6K",
            "光阳-9.6K",
            "永宏-9.6K",
            "海为-19.2K",
            "信捷-19.2K"});
            this.comboBox_PLCxz.Location = new System.Drawing.Point(8, 32);
            this.comboBox_PLCxz.Name = "comboBox_PLCxz";
            this.comboBox_PLCxz.Size = new System.Drawing.Size(145, 22);
            this.comboBox_PLCxz.TabIndex = 28;
            this.comboBox_PLCxz.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_PLCxz_DrawItem);
            this.comboBox_PLCxz.SelectedIndexChanged += new System.EventHandler(this.comboBox_PLCxz_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Silver;
            this.groupBox5.Controls.Add(this.button14);
            this.groupBox5.Controls.Add(this.button13);
            this.groupBox5.Controls.Add(this.TB_passwordLG);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.pictureBox6);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.softID_Text);
            this.groupBox5.Controls.Add(this.labelServerR);
            this.groupBox5.Controls.Add(this.pictureBox1);
            this.groupBox5.Controls.Add(this.button4);
            this.groupBox5.Location = new System.Drawing.Point(5, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(221, 91);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "远程电缆模式";
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(115, 64);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(50, 23);
            this.button14.TabIndex = 45;
            this.button14.Text = "同步";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(167, 64);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(50, 23);
            this.button13.TabIndex = 44;
            this.button13.Text = "确定";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // TB_passwordLG
            // 
            this.TB_passwordLG.Location = new System.Drawing.Point(48, 65);
            this.TB_passwordLG.Name = "TB_passwordLG";
            this.TB_passwordLG.Size = new System.Drawing.Size(61, 21);
            this.TB_passwordLG.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(3, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 40;
            this.label1.Text = "密码:";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(10, 40);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(29, 29);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 39;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label14.Location = new System.Drawing.Point(7, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 16);
            this.label14.TabIndex = 36;
            this.label14.Text = "本机ID";
            // 
            // softID_Text
            // 
            this.softID_Text.Location = new System.Drawing.Point(76, 13);
            this.softID_Text.Name = "softID_Text";
            this.softID_Text.Size = new System.Drawing.Size(87, 21);
            this.softID_Text.TabIndex = 37;
            // 
            // labelServerR
            // 
            this.labelServerR.AutoSize = true;
            this.labelServerR.Font = new System.Drawing.Font("楷体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelServerR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.labelServerR.Location = new System.Drawing.Point(45, 41);
            this.labelServerR.Name = "labelServerR";
            this.labelServerR.Size = new System.Drawing.Size(72, 19);
            this.labelServerR.TabIndex = 30;
            this.labelServerR.Text = "未连接";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 42);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 24);
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.Blue;
            this.button4.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.button4.Location = new System.Drawing.Point(114, 36);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(104, 28);
            this.button4.TabIndex = 26;
            this.button4.Text = "启动远程服务";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textBox_LocalPort);
            this.groupBox6.Controls.Add(this.textBox_LocalIP);
            this.groupBox6.Controls.Add(this.button_ServerPort);
            this.groupBox6.Controls.Add(this.button8);
            this.groupBox6.Controls.Add(this.textBox_ServerPort);
            this.groupBox6.Controls.Add(this.textBox_ServerIP);
            this.groupBox6.Controls.Add(this.button_ServerIP);
            this.groupBox6.Controls.Add(this.button3);
            this.groupBox6.Location = new System.Drawing.Point(6, 240);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(216, 106);
            this.groupBox6.TabIndex = 28;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "服务器配置";
            // 
            // textBox_LocalPort
            // 
            this.textBox_LocalPort.Location = new System.Drawing.Point(93, 80);
            this.textBox_LocalPort.Name = "textBox_LocalPort";
            this.textBox_LocalPort.Size = new System.Drawing.Size(117, 21);
            this.textBox_LocalPort.TabIndex = 37;
            // 
            // textBox_LocalIP
            // 
            this.textBox_LocalIP.Location = new System.Drawing.Point(93, 58);
            this.textBox_LocalIP.Name = "textBox_LocalIP";
            this.textBox_LocalIP.Size = new System.Drawing.Size(117, 21);
            this.textBox_LocalIP.TabIndex = 36;
            // 
            // button_ServerPort
            // 
            this.button_ServerPort.Location = new System.Drawing.Point(3, 80);
            this.button_ServerPort.Name = "button_ServerPort";
            this.button_ServerPort.Size = new System.Drawing.Size(84, 23);
            this.button_ServerPort.TabIndex = 35;
            this.button_ServerPort.Text = "设置本机端口";
            this.button_ServerPort.UseVisualStyleBackColor = true;
            this.button_ServerPort.Click += new System.EventHandler(this.button_ServerPort_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(3, 36);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(84, 23);
            this.button8.TabIndex = 34;
            this.button8.Text = "设置远程端口";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // textBox_ServerPort
            // 
            this.textBox_ServerPort.Location = new System.Drawing.Point(93, 36);
            this.textBox_ServerPort.Name = "textBox_ServerPort";
            this.textBox_ServerPort.Size = new System.Drawing.Size(117, 21);
            this.textBox_ServerPort.TabIndex = 33;
            // 
            // textBox_ServerIP
            // 
            this.textBox_ServerIP.Location = new System.Drawing.Point(93, 14);
            this.textBox_ServerIP.Name = "textBox_ServerIP";
            this.textBox_ServerIP.Size = new System.Drawing.Size(117, 21);
            this.textBox_ServerIP.TabIndex = 32;
            // 
            // button_ServerIP
            // 
            this.button_ServerIP.Location = new System.Drawing.Point(3, 58);
            this.button_ServerIP.Name = "button_ServerIP";
            this.button_ServerIP.Size = new System.Drawing.Size(84, 23);
            this.button_ServerIP.TabIndex = 31;
            this.button_ServerIP.Text = "设置本机IP";
            this.button_ServerIP.UseVisualStyleBackColor = true;
            this.button_ServerIP.Click += new System.EventHandler(this.button_ServerIP_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(2, 14);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(85, 23);
            this.button3.TabIndex = 30;
            this.button3.Text = "设置远程IP";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.Silver;
            this.groupBox7.Controls.Add(this.groupBox14);
            this.groupBox7.Controls.Add(this.pictureBox5);
            this.groupBox7.Controls.Add(this.groupBox8);
            this.groupBox7.Controls.Add(this.labelServerL);
            this.groupBox7.Controls.Add(this.groupBox6);
            this.groupBox7.Controls.Add(this.pictureBox2);
            this.groupBox7.Controls.Add(this.button5);
            this.groupBox7.Location = new System.Drawing.Point(0, 109);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(230, 354);
            this.groupBox7.TabIndex = 29;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "现场电缆模式";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.pictureBox4);
            this.groupBox14.Controls.Add(this.pictureBox3);
            this.groupBox14.Controls.Add(this.button_startServerA);
            this.groupBox14.ForeColor = System.Drawing.Color.Black;
            this.groupBox14.Location = new System.Drawing.Point(5, 54);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(219, 53);
            this.groupBox14.TabIndex = 33;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "配置服务";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(8, 18);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(29, 29);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 37;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Visible = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(47, 18);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(29, 29);
            this.pictureBox3.TabIndex = 36;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            // 
            // button_startServerA
            // 
            this.button_startServerA.BackColor = System.Drawing.Color.Blue;
            this.button_startServerA.ForeColor = System.Drawing.Color.White;
            this.button_startServerA.Location = new System.Drawing.Point(117, 19);
            this.button_startServerA.Name = "button_startServerA";
            this.button_startServerA.Size = new System.Drawing.Size(101, 26);
            this.button_startServerA.TabIndex = 35;
            this.button_startServerA.Text = "启动配置服务";
            this.button_startServerA.UseVisualStyleBackColor = false;
            this.button_startServerA.Click += new System.EventHandler(this.button_startServerA_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(13, 22);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(29, 29);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 38;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Visible = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.groupBox10);
            this.groupBox8.Controls.Add(this.groupBox9);
            this.groupBox8.Location = new System.Drawing.Point(3, 114);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(223, 124);
            this.groupBox8.TabIndex = 34;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "WIFI模块配置";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.ssidnameText);
            this.groupBox10.Controls.Add(this.label15);
            this.groupBox10.Controls.Add(this.button9);
            this.groupBox10.Location = new System.Drawing.Point(3, 13);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(218, 56);
            this.groupBox10.TabIndex = 44;
            this.groupBox10.TabStop = false;
            // 
            // ssidnameText
            // 
            this.ssidnameText.Location = new System.Drawing.Point(5, 29);
            this.ssidnameText.Name = "ssidnameText";
            this.ssidnameText.Size = new System.Drawing.Size(157, 21);
            this.ssidnameText.TabIndex = 40;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label15.Location = new System.Drawing.Point(5, 12);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 16);
            this.label15.TabIndex = 39;
            this.label15.Text = "热点名称";
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(161, 28);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(53, 23);
            this.button9.TabIndex = 43;
            this.button9.Text = "确定";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.button6);
            this.groupBox9.Controls.Add(this.label19);
            this.groupBox9.Controls.Add(this.ssidpassText);
            this.groupBox9.Location = new System.Drawing.Point(3, 64);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(218, 56);
            this.groupBox9.TabIndex = 45;
            this.groupBox9.TabStop = false;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(162, 29);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(52, 23);
            this.button6.TabIndex = 44;
            this.button6.Text = "确定";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label19.Location = new System.Drawing.Point(2, 11);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(72, 16);
            this.label19.TabIndex = 41;
            this.label19.Text = "热点密码";
            // 
            // ssidpassText
            // 
            this.ssidpassText.Location = new System.Drawing.Point(5, 30);
            this.ssidpassText.Name = "ssidpassText";
            this.ssidpassText.Size = new System.Drawing.Size(157, 21);
            this.ssidpassText.TabIndex = 42;
            // 
            // labelServerL
            // 
            this.labelServerL.AutoSize = true;
            this.labelServerL.Font = new System.Drawing.Font("楷体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelServerL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.labelServerL.Location = new System.Drawing.Point(45, 25);
            this.labelServerL.Name = "labelServerL";
            this.labelServerL.Size = new System.Drawing.Size(72, 19);
            this.labelServerL.TabIndex = 33;
            this.labelServerL.Text = "未连接";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(13, 22);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(29, 29);
            this.pictureBox2.TabIndex = 32;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.Color.Blue;
            this.button5.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button5.Location = new System.Drawing.Point(123, 22);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(101, 28);
            this.button5.TabIndex = 31;
            this.button5.Text = "启动本地服务";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.groupBox5);
            this.groupBox11.Controls.Add(this.groupBox7);
            this.groupBox11.Location = new System.Drawing.Point(0, -6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(230, 465);
            this.groupBox11.TabIndex = 30;
            this.groupBox11.TabStop = false;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.BT_PPIS_NUM);
            this.groupBox13.Controls.Add(this.TB_PPIS_NUM);
            this.groupBox13.Controls.Add(this.BT_PPIM_NUM);
            this.groupBox13.Controls.Add(this.TB_PPIM_NUM);
            this.groupBox13.Controls.Add(this.tb_TestR11);
            this.groupBox13.Controls.Add(this.label18);
            this.groupBox13.Controls.Add(this.tb_TestR00);
            this.groupBox13.Controls.Add(this.label17);
            this.groupBox13.Controls.Add(this.button11);
            this.groupBox13.Controls.Add(this.label22);
            this.groupBox13.Controls.Add(this.testtextBoxB);
            this.groupBox13.Controls.Add(this.label23);
            this.groupBox13.Controls.Add(this.testTextBoxA);
            this.groupBox13.Location = new System.Drawing.Point(410, -6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(204, 465);
            this.groupBox13.TabIndex = 31;
            this.groupBox13.TabStop = false;
            // 
            // BT_PPIS_NUM
            // 
            this.BT_PPIS_NUM.Location = new System.Drawing.Point(44, 398);
            this.BT_PPIS_NUM.Name = "BT_PPIS_NUM";
            this.BT_PPIS_NUM.Size = new System.Drawing.Size(94, 22);
            this.BT_PPIS_NUM.TabIndex = 52;
            this.BT_PPIS_NUM.Text = "查询PPI从站号";
            this.BT_PPIS_NUM.UseVisualStyleBackColor = true;
            this.BT_PPIS_NUM.Click += new System.EventHandler(this.BT_PPIS_NUM_Click);
            // 
            // TB_PPIS_NUM
            // 
            this.TB_PPIS_NUM.Location = new System.Drawing.Point(6, 399);
            this.TB_PPIS_NUM.Name = "TB_PPIS_NUM";
            this.TB_PPIS_NUM.Size = new System.Drawing.Size(32, 21);
            this.TB_PPIS_NUM.TabIndex = 51;
            this.TB_PPIS_NUM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BT_PPIM_NUM
            // 
            this.BT_PPIM_NUM.Location = new System.Drawing.Point(44, 377);
            this.BT_PPIM_NUM.Name = "BT_PPIM_NUM";
            this.BT_PPIM_NUM.Size = new System.Drawing.Size(94, 22);
            this.BT_PPIM_NUM.TabIndex = 50;
            this.BT_PPIM_NUM.Text = "设置PPI主站号";
            this.BT_PPIM_NUM.UseVisualStyleBackColor = true;
            this.BT_PPIM_NUM.Click += new System.EventHandler(this.BT_PPIM_NUM_Click);
            // 
            // TB_PPIM_NUM
            // 
            this.TB_PPIM_NUM.Location = new System.Drawing.Point(6, 376);
            this.TB_PPIM_NUM.Name = "TB_PPIM_NUM";
            this.TB_PPIM_NUM.Size = new System.Drawing.Size(32, 21);
            this.TB_PPIM_NUM.TabIndex = 49;
            this.TB_PPIM_NUM.Text = "0";
            this.TB_PPIM_NUM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_TestR11
            // 
            this.tb_TestR11.Location = new System.Drawing.Point(144, 427);
            this.tb_TestR11.Name = "tb_TestR11";
            this.tb_TestR11.Size = new System.Drawing.Size(53, 21);
            this.tb_TestR11.TabIndex = 48;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label18.Location = new System.Drawing.Point(106, 430);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(32, 16);
            this.label18.TabIndex = 47;
            this.label18.Text = "TX:";
            // 
            // tb_TestR00
            // 
            this.tb_TestR00.Location = new System.Drawing.Point(34, 427);
            this.tb_TestR00.Name = "tb_TestR00";
            this.tb_TestR00.Size = new System.Drawing.Size(51, 21);
            this.tb_TestR00.TabIndex = 46;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label17.Location = new System.Drawing.Point(6, 429);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(32, 16);
            this.label17.TabIndex = 45;
            this.label17.Text = "RX:";
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(144, 377);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(53, 41);
            this.button11.TabIndex = 43;
            this.button11.Text = "清空";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label22.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label22.Location = new System.Drawing.Point(4, 189);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(96, 16);
            this.label22.TabIndex = 42;
            this.label22.Text = "COM收发数据";
            // 
            // testtextBoxB
            // 
            this.testtextBoxB.Location = new System.Drawing.Point(8, 207);
            this.testtextBoxB.Multiline = true;
            this.testtextBoxB.Name = "testtextBoxB";
            this.testtextBoxB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.testtextBoxB.Size = new System.Drawing.Size(189, 161);
            this.testtextBoxB.TabIndex = 41;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label23.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label23.Location = new System.Drawing.Point(4, 13);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(96, 16);
            this.label23.TabIndex = 40;
            this.label23.Text = "TCP收发数据";
            // 
            // testTextBoxA
            // 
            this.testTextBoxA.Location = new System.Drawing.Point(6, 29);
            this.testTextBoxA.Multiline = true;
            this.testTextBoxA.Name = "testTextBoxA";
            this.testTextBoxA.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.testTextBoxA.Size = new System.Drawing.Size(192, 156);
            this.testTextBoxA.TabIndex = 39;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.Menu;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "VallaRex";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // Menu
            // 
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.open,
            this.close});
            this.Menu.Name = "Menu";
            this.Menu.Size = new System.Drawing.Size(101, 48);
            this.Menu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.Menu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // open
            // 
            this.open.Name = "open";
            this.open.Size = new System.Drawing.Size(100, 22);
            this.open.Text = "打开";
            // 
            // close
            // 
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(100, 22);
            this.close.Text = "退出";
            // 
            // checkBox_AutoRun
            // 
            this.checkBox_AutoRun.AutoSize = true;
            this.checkBox_AutoRun.Location = new System.Drawing.Point(620, 12);
            this.checkBox_AutoRun.Name = "checkBox_AutoRun";
            this.checkBox_AutoRun.Size = new System.Drawing.Size(84, 16);
            this.checkBox_AutoRun.TabIndex = 33;
            this.checkBox_AutoRun.Text = "开机自启动";
            this.checkBox_AutoRun.UseVisualStyleBackColor = true;
            this.checkBox_AutoRun.CheckedChanged += new System.EventHandler(this.checkBox_AutoRun_CheckedChanged);
            // 
            // checkBox_OpenCom
            // 
            this.checkBox_OpenCom.AutoSize = true;
            this.checkBox_OpenCom.Location = new System.Drawing.Point(620, 32);
            this.checkBox_OpenCom.Name = "checkBox_OpenCom";
            this.checkBox_OpenCom.Size = new System.Drawing.Size(96, 16);
            this.checkBox_OpenCom.TabIndex = 34;
            this.checkBox_OpenCom.Text = "自动创建串口";
            this.checkBox_OpenCom.UseVisualStyleBackColor = true;
            this.checkBox_OpenCom.CheckedChanged += new System.EventHandler(this.checkBox_OpenCom_CheckedChanged);
            // 
            // checkBox_ConnServer
            // 
            this.checkBox_ConnServer.AutoSize = true;
            this.checkBox_ConnServer.Location = new System.Drawing.Point(620, 52);
            this.checkBox_ConnServer.Name = "checkBox_ConnServer";
            this.checkBox_ConnServer.Size = new System.Drawing.Size(108, 16);
            this.checkBox_ConnServer.TabIndex = 35;
            this.checkBox_ConnServer.Text = "自动连接服务器";
            this.checkBox_ConnServer.UseVisualStyleBackColor = true;
            this.checkBox_ConnServer.CheckedChanged += new System.EventHandler(this.checkBox_ConnServer_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 37;
            this.label2.Text = "PLC站号：";
            // 
            // localPLC_SNum
            // 
            this.localPLC_SNum.Location = new System.Drawing.Point(61, 84);
            this.localPLC_SNum.Name = "localPLC_SNum";
            this.localPLC_SNum.Size = new System.Drawing.Size(81, 21);
            this.localPLC_SNum.TabIndex = 38;
            this.localPLC_SNum.TextChanged += new System.EventHandler(this.localPLC_SNum_TextChanged);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.button18);
            this.groupBox15.Controls.Add(this.button17);
            this.groupBox15.Controls.Add(this.textBox_PC);
            this.groupBox15.Controls.Add(this.label6);
            this.groupBox15.Controls.Add(this.textBox_Mid);
            this.groupBox15.Controls.Add(this.textBox_Mip);
            this.groupBox15.Controls.Add(this.label5);
            this.groupBox15.Controls.Add(this.label4);
            this.groupBox15.Controls.Add(this.localPLC_SNum);
            this.groupBox15.Controls.Add(this.label2);
            this.groupBox15.Location = new System.Drawing.Point(614, 159);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(148, 300);
            this.groupBox15.TabIndex = 40;
            this.groupBox15.TabStop = false;
            // 
            // textBox_PC
            // 
            this.textBox_PC.Location = new System.Drawing.Point(47, 36);
            this.textBox_PC.Name = "textBox_PC";
            this.textBox_PC.Size = new System.Drawing.Size(95, 21);
            this.textBox_PC.TabIndex = 44;
            this.textBox_PC.TextChanged += new System.EventHandler(this.textBox_PC_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 43;
            this.label6.Text = "电脑IP：";
            // 
            // textBox_Mid
            // 
            this.textBox_Mid.Location = new System.Drawing.Point(47, 13);
            this.textBox_Mid.Name = "textBox_Mid";
            this.textBox_Mid.Size = new System.Drawing.Size(95, 21);
            this.textBox_Mid.TabIndex = 42;
            this.textBox_Mid.TextChanged += new System.EventHandler(this.textBox_Mid_TextChanged);
            // 
            // textBox_Mip
            // 
            this.textBox_Mip.Location = new System.Drawing.Point(47, 60);
            this.textBox_Mip.Name = "textBox_Mip";
            this.textBox_Mip.Size = new System.Drawing.Size(95, 21);
            this.textBox_Mip.TabIndex = 40;
            this.textBox_Mip.TextChanged += new System.EventHandler(this.textBox_Mip_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(2, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 41;
            this.label5.Text = "模块ID：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(2, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 39;
            this.label4.Text = "模块IP：";
            // 
            // checkBox_AP
            // 
            this.checkBox_AP.AutoSize = true;
            this.checkBox_AP.Location = new System.Drawing.Point(620, 72);
            this.checkBox_AP.Name = "checkBox_AP";
            this.checkBox_AP.Size = new System.Drawing.Size(132, 16);
            this.checkBox_AP.TabIndex = 41;
            this.checkBox_AP.Text = "现场版AP模式(热点)";
            this.toolTip_CB.SetToolTip(this.checkBox_AP, "该模式下，模块做热点");
            this.checkBox_AP.UseVisualStyleBackColor = true;
            this.checkBox_AP.CheckedChanged += new System.EventHandler(this.checkBox_AP_CheckedChanged);
            // 
            // checkBox_ST
            // 
            this.checkBox_ST.AutoSize = true;
            this.checkBox_ST.Location = new System.Drawing.Point(620, 92);
            this.checkBox_ST.Name = "checkBox_ST";
            this.checkBox_ST.Size = new System.Drawing.Size(132, 16);
            this.checkBox_ST.TabIndex = 42;
            this.checkBox_ST.Text = "现场版ST模式(路由)";
            this.toolTip_CB.SetToolTip(this.checkBox_ST, "该模式下，模块与电脑要连接同一路由器");
            this.checkBox_ST.UseVisualStyleBackColor = true;
            this.checkBox_ST.CheckedChanged += new System.EventHandler(this.checkBox_ST_CheckedChanged);
            // 
            // checkBox_RM
            // 
            this.checkBox_RM.AutoSize = true;
            this.checkBox_RM.Location = new System.Drawing.Point(620, 113);
            this.checkBox_RM.Name = "checkBox_RM";
            this.checkBox_RM.Size = new System.Drawing.Size(72, 16);
            this.checkBox_RM.TabIndex = 44;
            this.checkBox_RM.Text = "远程模式";
            this.checkBox_RM.UseVisualStyleBackColor = true;
            this.checkBox_RM.CheckedChanged += new System.EventHandler(this.checkBox_RM_CheckedChanged);
            // 
            // checkBox_RMpass
            // 
            this.checkBox_RMpass.AutoSize = true;
            this.checkBox_RMpass.Location = new System.Drawing.Point(620, 134);
            this.checkBox_RMpass.Name = "checkBox_RMpass";
            this.checkBox_RMpass.Size = new System.Drawing.Size(120, 16);
            this.checkBox_RMpass.TabIndex = 46;
            this.checkBox_RMpass.Text = "远程模式启用密码";
            this.checkBox_RMpass.UseVisualStyleBackColor = true;
            this.checkBox_RMpass.CheckedChanged += new System.EventHandler(this.checkBox_RMpass_CheckedChanged);
            // 
            // toolTip_CB
            // 
            this.toolTip_CB.IsBalloon = true;
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(8, 245);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(130, 22);
            this.button17.TabIndex = 53;
            this.button17.Text = "搜索模块IP";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(8, 270);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(130, 22);
            this.button18.TabIndex = 54;
            this.button18.Text = "获取无线网卡IP";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // subFromMa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(766, 466);
            this.Controls.Add(this.checkBox_RMpass);
            this.Controls.Add(this.checkBox_RM);
            this.Controls.Add(this.checkBox_ST);
            this.Controls.Add(this.checkBox_AP);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.checkBox_ConnServer);
            this.Controls.Add(this.checkBox_OpenCom);
            this.Controls.Add(this.checkBox_AutoRun);
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.Name = "subFromMa";
            this.Text = "AMX串口转TCP工具V6.0";
            this.MinimumSizeChanged += new System.EventHandler(this.subFromMa_MinimumSizeChanged);
            this.Deactivate += new System.EventHandler(this.subFromMa_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.subFromMa_FormClosed);
            this.Load += new System.EventHandler(this.subFromMa_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox11.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.Menu.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label myComMsg;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label deviceComMsg;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_PLCxz;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button_ServerIP;
        private System.Windows.Forms.TextBox textBox_ServerPort;
        private System.Windows.Forms.TextBox textBox_ServerIP;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button_ServerPort;
        private System.Windows.Forms.TextBox textBox_LocalPort;
        private System.Windows.Forms.TextBox textBox_LocalIP;
        private System.Windows.Forms.Label labelServerR;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label labelServerL;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox ssidnameText;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox ssidpassText;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TextBox uartRxText;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox testTextBoxA;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox testtextBoxB;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox softID_Text;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Button button_startServerA;
        private System.Windows.Forms.TextBox tb_TestR00;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tb_TestR11;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Button localComSend;
        private System.Windows.Forms.TextBox localComTx;
        private System.Windows.Forms.Button BT_PPIM_NUM;
        private System.Windows.Forms.TextBox TB_PPIM_NUM;
        private System.Windows.Forms.Button BT_PPIS_NUM;
        private System.Windows.Forms.TextBox TB_PPIS_NUM;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.TextBox TB_passwordLG;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip Menu;
        private System.Windows.Forms.ToolStripMenuItem open;
        private System.Windows.Forms.ToolStripMenuItem close;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button_setDelay;
        private System.Windows.Forms.TextBox textBoxDelay;
        private System.Windows.Forms.CheckBox checkBox_AutoRun;
        private System.Windows.Forms.CheckBox checkBox_OpenCom;
        private System.Windows.Forms.CheckBox checkBox_ConnServer;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox localPLC_SNum;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.TextBox textBox_Mip;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_Mid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox_AP;
        private System.Windows.Forms.CheckBox checkBox_ST;
        private System.Windows.Forms.CheckBox checkBox_RM;
        private System.Windows.Forms.TextBox textBox_PC;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBox_RMpass;
        private System.Windows.Forms.ToolTip toolTip_CB;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button17;
    }
}
