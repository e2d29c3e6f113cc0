using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace VallaRex
{
    public static class myFunGetIP
    {
        /// <summary>
        /// 所有已连接网卡的 IPv4 地址："W#a.b.c.d" 为无线网卡，"E#a.b.c.d" 为其他网卡（不含回环）。
        /// </summary>
        public static String[] getAllIp()
        {
            List<String> all = new List<String>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if ((nic.OperationalStatus != OperationalStatus.Up) || (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback))
                {
                    continue;
                }
                String kind = (nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) ? "W" : "E";
                foreach (UnicastIPAddressInformation ip in nic.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        all.Add(kind + "#" + ip.Address.ToString());
                    }
                }
            }
            return all.ToArray();
        }

        /// <summary>
        /// 两个地址都有效，且在同一个 /24 网段。
        /// </summary>
        public static bool checkTwoIPIsOn(String ipA, String ipB)
        {
            if (!CheckIP_IsRight(ipA) || !CheckIP_IsRight(ipB))
            {
                return false;
            }
            String[] a = ipA.Split('.');
            String[] b = ipB.Split('.');
            for (int fi = 0; fi < 3; fi++)
            {
                if (Convert.ToInt32(a[fi]) != Convert.ToInt32(b[fi]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 每个主机 PING 一次，任何一个应答即为 true；avgTime 为应答的平均时间（毫秒）。
        /// </summary>
        public static bool MyPing(String[] hosts, out int avgTime)
        {
            int okCnt = 0;
            long allTime = 0;
            foreach (String host in hosts)
            {
                try
                {
                    using (Ping ping = new Ping())
                    {
                        PingReply reply = ping.Send(host, 1000);
                        if (reply.Status == IPStatus.Success)
                        {
                            okCnt++;
                            allTime += reply.RoundtripTime;
                        }
                    }
                }
                catch (Exception)
                {
                    //域名无法解析等，视为无应答
                }
            }
            avgTime = (okCnt > 0) ? (int)(allTime / okCnt) : 0;
            return okCnt > 0;
        }

        /// <summary>
        /// 四段，每段 0~255。
        /// </summary>
        public static bool CheckIP_IsRight(String ip)
        {
            if (ip == null)
            {
                return false;
            }
            String[] parts = ip.Split('.');
            if (parts.Length != 4)
            {
                return false;
            }
            foreach (String part in parts)
            {
                int value;
                if ((part.Length == 0) || (part.Length > 3) || !int.TryParse(part, out value) || (value < 0) || (value > 255))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 本机第一个 IPv4 地址（不含回环），没有时为 null。
        /// </summary>
        public static String GetLocalIP()
        {
            foreach (String one in getAllIp())
            {
                return one.Split('#')[1];
            }
            return null;
        }
    }
}
