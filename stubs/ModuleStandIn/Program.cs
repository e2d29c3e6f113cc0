// Stand-in for the far ends that VallaRex talks to and that this machine does not have: the WiFi
// serial module, the PLC on its serial side, and the remote server. Plain and in-memory, listening
// on 127.0.0.1 (UDP discovery on every address of the machine, as a broadcast needs):
//   6688 TCP  the module's data port: bytes to and from the PLC;
//   102  TCP  the module's configuration port: *<c><value>* commands, answered with its state;
//   9070 UDP  discovery: "ID<id>" for ModuleId is answered with this address and the id;
//   6666 TCP  the remote server, in CALLABEX IOT frames (heartbeat 1, data 36/35, settings 38/37).
// The PLC is PPI station 2: it answers the status request, stays silent to frames for another
// station, and hands every other message back unchanged, as a loopback on the serial side.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VallaRex;

namespace ModuleStandIn
{
    public static class Program
    {
        public const string ModuleId = "87654321";

        private const byte PlcStation = 2;

        private static readonly object Lock = new object();

        private static string baud = "9600", bits = "8", parity = "0", stop = "0";

        private static readonly Dictionary<char, string> Held = new Dictionary<char, string>();

        private static string password = "";

        public static void Main(string[] args)
        {
            Listen(6688, DataPort);
            Listen(102, ConfigPort);
            Listen(6666, RemoteServer);
            new Thread(Discovery) { IsBackground = true }.Start();
            Console.WriteLine("Module stand-in on 127.0.0.1: data 6688, configuration 102, discovery 9070/udp (id " + ModuleId + "), server 6666");
            Thread.Sleep(Timeout.Infinite);
        }

        private static void Listen(int port, Action<Socket> serve)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Socket client = listener.AcceptSocket();
                    Console.WriteLine(port + ": connected " + client.RemoteEndPoint);
                    new Thread(() => Serve(port, client, serve)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private static void Serve(int port, Socket client, Action<Socket> serve)
        {
            try
            {
                serve(client);
            }
            catch (SocketException)
            {
            }
            client.Close();
            Console.WriteLine(port + ": closed");
        }

        /// <summary>The PLC behind the module: its answer to one message, or null for none.</summary>
        public static byte[] Plc(byte[] msg)
        {
            // Only length, start bytes and addresses are looked at here: the checksum and end byte
            // go unchecked, where a real PPI station drops a frame whose checksum is wrong.
            if (msg.Length == 6 && msg[0] == 0x10)
            {
                if (msg[1] != PlcStation)
                {
                    return null;
                }
                if (msg[3] == 0x49)
                {
                    byte sa = msg[2];
                    return new byte[] { 0x10, sa, PlcStation, 0x00, (byte)(sa + PlcStation), 0x16 };
                }
            }
            if (msg.Length >= 9 && msg[0] == 0x68 && msg[3] == 0x68 && (msg[4] & 0x7F) != PlcStation)
            {
                return null;
            }
            return msg;
        }

        private static void DataPort(Socket client)
        {
            byte[] buffer = new byte[4096];
            int n;
            while ((n = client.Receive(buffer)) > 0)
            {
                byte[] msg = buffer.Take(n).ToArray();
                byte[] answer = Plc(msg);
                Console.WriteLine("6688: rx " + Hex(msg) + (answer == null ? " (no answer)" : ", tx " + Hex(answer)));
                if (answer != null)
                {
                    client.Send(answer);
                }
            }
        }

        private static void ConfigPort(Socket client)
        {
            StringBuilder pending = new StringBuilder();
            byte[] buffer = new byte[1024];
            int n;
            while ((n = client.Receive(buffer)) > 0)
            {
                pending.Append(Encoding.ASCII.GetString(buffer, 0, n));
                int start, end;
                while ((start = pending.ToString().IndexOf('*')) >= 0 && (end = pending.ToString().IndexOf('*', start + 1)) > start)
                {
                    string command = pending.ToString(start + 1, end - start - 1);
                    pending.Remove(0, end + 1);
                    string state = Configure(command);
                    // A module answers after its own work; the window sets its step just after sending.
                    Thread.Sleep(20);
                    Console.WriteLine("102: *" + command + "* -> " + state.Replace("\r\n", "|"));
                    client.Send(Encoding.ASCII.GetBytes(state));
                }
            }
        }

        /// <summary>Carries out one configuration command; returns the module's state as ReceivedA reads it.</summary>
        public static string Configure(string command)
        {
            lock (Lock)
            {
                string value = command.Length > 1 ? command.Substring(1) : "";
                switch (command.Length > 0 ? command[0] : ' ')
                {
                    case '1': baud = value; break;
                    case '2': bits = value; break;
                    case '3': parity = value; break;
                    case '4': stop = value; break;
                    case '6': case '7': case 'P': case 'I': case 'A': case 'B': Held[command[0]] = value; break;
                    case 'Q': break;
                    default: return "*" + command + "* ERROR\r\n" + State("\r\n") + "\r\n";
                }
                return "*" + command + "* OK\r\n" + State("\r\n") + "\r\n";
            }
        }

        private static string State(string separator)
        {
            string[] parityWords = { "None", "Odd", "Even", "Mark", "Space" };
            int p;
            string parityWord = int.TryParse(parity, out p) && p >= 0 && p < parityWords.Length ? parityWords[p] : parity;
            string stopWord = stop == "1" ? "2" : stop == "2" ? "1.5" : "1";
            return baud + separator + bits + separator + parityWord + separator + stopWord;
        }

        private static void Discovery()
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, 9070));
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                string text = Encoding.ASCII.GetString(udp.Receive(ref from));
                Console.WriteLine("9070: " + from + " says " + text);
                if (text == "ID" + ModuleId)
                {
                    byte[] answer = IPAddress.Loopback.GetAddressBytes().Reverse().Concat(Encoding.ASCII.GetBytes(ModuleId)).ToArray();
                    udp.Send(answer, answer.Length, from);
                }
            }
        }

        private static void RemoteServer(Socket client)
        {
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[4096];
            int n;
            while ((n = client.Receive(buffer)) > 0)
            {
                pending.AddRange(buffer.Take(n));
                while (pending.Count >= 20)
                {
                    if (pending[0] != 0xAA)
                    {
                        pending.RemoveAt(0);
                        continue;
                    }
                    int length = 20 + (pending[16] << 8) + pending[17];
                    if (pending.Count < length)
                    {
                        break;
                    }
                    byte[] frame = pending.Take(length).ToArray();
                    pending.RemoveRange(0, length);
                    byte[] answer = Serve(frame);
                    Console.WriteLine("6666: rx " + Hex(frame) + (answer == null ? " (no answer)" : ", tx " + Hex(answer)));
                    if (answer != null)
                    {
                        client.Send(answer);
                    }
                }
            }
        }

        /// <summary>The remote server's answer to one frame, or null for none.</summary>
        public static byte[] Serve(byte[] frame)
        {
            CALLABEX_IOT_Pro pro = new CALLABEX_IOT_Pro(frame.Skip(1).Take(5).ToArray(), frame.Skip(6).Take(8).ToArray());
            ushort type = pro.decodeCALLABEX_IOT_Packaget(frame);
            byte[] payload = pro.msgDataBuffer;
            switch (type)
            {
                case 1:
                    return Frame(pro, 1, new byte[0]);
                case 36:
                    byte[] answer = Plc(payload);
                    return answer == null ? null : Frame(pro, 35, answer);
                case 38:
                    string text = Encoding.ASCII.GetString(payload);
                    string reply = Setting(text);
                    return reply == null ? null : Frame(pro, 37, Encoding.ASCII.GetBytes(reply));
                default:
                    return null;
            }
        }

        private static string Setting(string text)
        {
            lock (Lock)
            {
                string[] parts = text.Split(',');
                if (text == "S")
                {
                    return baud + "," + bits + "," + parity + "," + stop;
                }
                if (parts.Length == 4)
                {
                    baud = parts[0];
                    bits = parts[1];
                    parity = parts[2];
                    stop = parts[3];
                    return text;
                }
                if (text == "s")
                {
                    return "F" + PlcStation.ToString("D2");
                }
                if (text == "MC")
                {
                    password = "";
                    return "MNO password";
                }
                if (text.Length == 7 && text[0] == 'M')
                {
                    password = text.Substring(1);
                    return "M" + password;
                }
                return null;
            }
        }

        private static byte[] Frame(CALLABEX_IOT_Pro pro, ushort type, byte[] payload)
        {
            pro.setMsgBuffer(payload, (ushort)payload.Length);
            return pro.makeCALLABEX_IOT_Packaget(type);
        }

        private static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }
    }
}
