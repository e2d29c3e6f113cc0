using System;
using System.Net.NetworkInformation;
using System.Threading;

namespace VallaRex
{
    public delegate void PingResultEventHandler(String result);

    /// <summary>
    /// 后台线程每秒 PING 一次：模式 "idle" 下有应答报 "OK"；模式 "xx_OK" 下无应答报 "NO"。
    /// 线程启动报 "ON"，停止报 "OFF"。
    /// </summary>
    public class NetPingCheck
    {
        public event PingResultEventHandler PingResultEventCallback;

        /// <summary>
        /// These fields are volatile so that the worker sees changes made on other threads without
        /// locking.
        /// </summary>
        private volatile String sPingIp = null;
        private volatile String sPingMode = "idle";
        private volatile Thread sPingThread = null;

        public void update_NetPingIpValue(String ip)
        {
            sPingIp = ip;
        }

        public void set_NetPingThreadMode(String mode)
        {
            sPingMode = mode;
        }

        public void set_StartNetPingThread(String ip)
        {
            sPingIp = ip;
            set_StartNetPingThread();
        }

        public void set_StartNetPingThread()
        {
            // Only one worker runs at a time. A second start is ignored, though the ip overload
            // still updates the address.
            if (sPingThread != null)
            {
                return;
            }
            sPingThread = new Thread(new ThreadStart(pingThreadTask));
            sPingThread.IsBackground = true;
            // ON is raised on the caller's thread before the worker begins.
            sendResult("ON");
            sPingThread.Start();
        }

        public void set_StopNetPingThread()
        {
            if (sPingThread != null)
            {
                // Clearing the field is the stop signal. OFF is raised here on the caller's
                // thread, and the worker exits within about 2 s (1 s ping timeout plus 1 s sleep).
                sPingThread = null;
                sendResult("OFF");
            }
        }

        private void pingThreadTask()
        {
            // The loop checks identity, not just null, so a quick stop and restart ends the old
            // thread instead of leaving two.
            while (sPingThread == Thread.CurrentThread)
            {
                String fIp = sPingIp;
                if (fIp != null)
                {
                    bool fOk = false;
                    try
                    {
                        using (Ping ping = new Ping())
                        {
                            // Any exception from Send counts as no reply.
                            fOk = (ping.Send(fIp, 1000).Status == IPStatus.Success);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    String fMode = sPingMode;
                    // This re-check after the blocking ping keeps a stop made during Send from
                    // being followed by a result.
                    if (sPingThread != Thread.CurrentThread)
                    {
                        break;
                    }
                    // Any other mode reports nothing.
                    if (fOk && fMode.Equals("idle"))
                    {
                        sendResult("OK");
                    }
                    else if (!fOk && fMode.EndsWith("_OK"))
                    {
                        sendResult("NO");
                    }
                }
                // The loop sleeps even when no address is set, so it keeps polling once per
                // second.
                Thread.Sleep(1000);
            }
        }

        private void sendResult(String result)
        {
            PingResultEventHandler handler = PingResultEventCallback;
            if (handler != null)
            {
                handler(result);
            }
        }
    }
}
