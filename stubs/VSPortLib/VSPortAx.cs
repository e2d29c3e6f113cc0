// Stand-in for the VSPortLib ActiveX control (a virtual serial port driver of another vendor), which
// this machine does not have. The port is a Linux pseudo-terminal: <temp folder>/<name> (e.g.
// /tmp/COM2) links to its other side, which a PLC tool or any serial program opens. Bytes written
// there raise OnRxChar and wait for ReadArray; WriteArray, WriteStr and Write send to that program.
// The line settings keep what they are set to and answer from it; nothing else is simulated.
namespace VSPortLib
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using AxVSPortLib;

    [Guid("e0947e75-cda3-445f-a577-14a3d40efcab")]
    public class VSPortAx : IVSPortAx
    {
        private static readonly Dictionary<string, Pty> Ports = new Dictionary<string, Pty>();

        private readonly List<_IVSPortAxEvents> sinks = new List<_IVSPortAxEvents>();

        private readonly List<KeyValuePair<string, bool>> accessMasks = new List<KeyValuePair<string, bool>>();

        private Pty pty;

        public bool IsOpened { get; private set; }
        public int InCount { get { Pty p = this.pty; return p == null ? 0 : p.Count; } }
        public int HandleControl { get { Pty p = this.pty; return p == null ? 0 : p.Master; } }
        public bool DeleteOnExit { get; set; }
        public int CountVirtualPort { get { lock (Ports) { return Ports.Count; } } }
        public bool IsCreated { get { return this.pty != null; } }
        public int Parity { get; set; }
        public int StopBits { get; set; }
        public int Databits { get; set; } = 8;
        public int Baudrate { get; set; } = 9600;
        public int ControlHandShake { get; set; }
        public int FlowReplace { get; set; }
        public string PortOpenAppPath { get { return ""; } }
        public int AccessMaskCount { get { return this.accessMasks.Count; } }
        public bool Rts { get; private set; }
        public bool Dtr { get; private set; }
        public int PortOpenAppId { get { return 0; } }
        public string PortName { get { Pty p = this.pty; return p == null ? "" : p.Name; } }
        public string IdUserSession { get; private set; }
        public bool AutoSettings { get; set; }

        internal void Advise(_IVSPortAxEvents sink)
        {
            lock (this.sinks)
            {
                this.sinks.Add(sink);
            }
        }

        internal void Unadvise(_IVSPortAxEvents sink)
        {
            lock (this.sinks)
            {
                this.sinks.Remove(sink);
            }
        }

        private void RaiseOnRxChar(int count)
        {
            _IVSPortAxEvents[] now;
            lock (this.sinks)
            {
                now = this.sinks.ToArray();
            }
            foreach (_IVSPortAxEvents sink in now)
            {
                sink.OnRxChar(this, new _IVSPortAxEvents_OnRxCharEvent(count));
            }
        }

        public bool CreatePort(string portName)
        {
            return this.CreatePortEx(portName, null);
        }

        public bool CreatePortEx(string portName, string idUserSession)
        {
            if (this.pty != null || string.IsNullOrEmpty(portName))
            {
                return false;
            }
            string link = Path.Combine(Path.GetTempPath(), portName);
            lock (Ports)
            {
                if (Ports.ContainsKey(portName) || File.Exists(link))
                {
                    return false;
                }
                Pty p = Pty.Open(portName, link);
                if (p == null)
                {
                    return false;
                }
                Ports[portName] = p;
                this.IdUserSession = idUserSession;
                p.Start(this);
                this.pty = p;
            }
            Console.WriteLine("VSPort stand-in: " + portName + " is " + link + " -> " + this.pty.Slave);
            return true;
        }

        public bool Attach(string portName)
        {
            return this.AttachEx(portName, null);
        }

        public bool AttachEx(string portName, string idUserSession)
        {
            lock (Ports)
            {
                Pty p;
                if (portName == null || !Ports.TryGetValue(portName, out p))
                {
                    return false;
                }
                if (p.Owner != this)
                {
                    p.Owner.pty = null;
                    p.Owner = this;
                }
                this.pty = p;
                this.IdUserSession = idUserSession;
                return true;
            }
        }

        public bool Delete()
        {
            Pty p = this.pty;
            if (p == null)
            {
                return false;
            }
            lock (Ports)
            {
                Ports.Remove(p.Name);
                this.pty = null;
            }
            p.Close();
            return true;
        }

        public string EnumVirtualPort(int numberPort)
        {
            lock (Ports)
            {
                return numberPort >= 0 && numberPort < Ports.Count ? Ports.Keys.ElementAt(numberPort) : "";
            }
        }

        public object ReadArray(int count)
        {
            Pty p = this.pty;
            return p == null ? new byte[0] : p.Take(count);
        }

        public string ReadStr()
        {
            return Encoding.Default.GetString((byte[])this.ReadArray(this.InCount));
        }

        public int Read(out byte buffer, ref int count)
        {
            byte[] one = (byte[])this.ReadArray(Math.Min(count, 1));
            buffer = one.Length > 0 ? one[0] : (byte)0;
            count = one.Length;
            return 0;
        }

        public bool PurgeQueue()
        {
            Pty p = this.pty;
            if (p != null)
            {
                p.Take(int.MaxValue);
            }
            return true;
        }

        public int WriteArray(object buffer)
        {
            byte[] bytes = buffer as byte[];
            Pty p = this.pty;
            return (p == null || bytes == null) ? 0 : p.Send(bytes, bytes.Length);
        }

        public int WriteStr(string @string)
        {
            return this.WriteArray(Encoding.Default.GetBytes(@string ?? ""));
        }

        public int Write(ref byte buffer, int count)
        {
            Pty p = this.pty;
            return p == null ? 0 : p.Send(ref buffer, count);
        }

        public bool SetLineControl(int stopBits, int parity, int wordLength)
        {
            this.StopBits = stopBits;
            this.Parity = parity;
            this.Databits = wordLength;
            return true;
        }

        public bool SetHandflow(uint controlHandShake, uint flowReplace, int xOnLimit, int xOffLimit)
        {
            this.ControlHandShake = (int)controlHandShake;
            this.FlowReplace = (int)flowReplace;
            return true;
        }

        public bool SetDSR(bool dsr) { return true; }
        public bool SetCTS(bool cts) { return true; }
        public bool SetRING(bool ring) { return true; }
        public bool SetDCD(bool dcd) { return true; }
        public bool SetBreak(bool @break) { return true; }
        public bool ResetBus() { return true; }
        public bool SetStrictBaudrate(bool strictBaudrate) { return true; }
        public bool SetTimeouts(int readIntervalTimeout, int readTotalTimeoutMultiplier, int readTotalTimeoutConstant, int writeTotalTimeoutMultiplier, int writeTotalTimeoutConstant) { return true; }
        public bool SetChars(sbyte eofChar, sbyte errorChar, sbyte breakChar, sbyte eventChar, sbyte xOnChar, sbyte xOffChar) { return true; }

        public bool SetWiring(int dtr, int rts, int out1, int out2)
        {
            this.Dtr = dtr != 0;
            this.Rts = rts != 0;
            return true;
        }

        public bool AppendAccessMask(string mask, bool access)
        {
            this.accessMasks.Add(new KeyValuePair<string, bool>(mask, access));
            return true;
        }

        public bool InsertAccessMask(string mask, bool access, int pos)
        {
            if (pos < 0 || pos > this.accessMasks.Count)
            {
                return false;
            }
            this.accessMasks.Insert(pos, new KeyValuePair<string, bool>(mask, access));
            return true;
        }

        public bool GetAccessMask(int pos, out string mask, out bool access)
        {
            bool ok = pos >= 0 && pos < this.accessMasks.Count;
            mask = ok ? this.accessMasks[pos].Key : null;
            access = ok && this.accessMasks[pos].Value;
            return ok;
        }

        public bool DeleteAccessMask(int pos)
        {
            if (pos < 0 || pos >= this.accessMasks.Count)
            {
                return false;
            }
            this.accessMasks.RemoveAt(pos);
            return true;
        }

        public bool ClearAccessMask()
        {
            this.accessMasks.Clear();
            return true;
        }

        /// <summary>
        /// One pseudo-terminal: the master side stays here, the slave side is what the link names.
        /// </summary>
        private class Pty
        {
            private const int O_RDWR = 0x2;
            private const int O_NOCTTY = 0x100;
            private const int O_NONBLOCK = 0x800;
            private const short POLLIN = 0x1;

            private readonly Queue<byte> received = new Queue<byte>();

            private int slaveFd = -1;

            private string link;

            private volatile bool running;

            private Thread reader;

            public string Name;

            public string Slave;

            public int Master = -1;

            public VSPortAx Owner;

            public int Count { get { lock (this.received) { return this.received.Count; } } }

            public static Pty Open(string name, string link)
            {
                Pty p = new Pty { Name = name, link = link };
                p.Master = posix_openpt(O_RDWR | O_NOCTTY | O_NONBLOCK);
                if (p.Master < 0 || grantpt(p.Master) != 0 || unlockpt(p.Master) != 0)
                {
                    p.Close();
                    return null;
                }
                p.Slave = Marshal.PtrToStringAnsi(ptsname(p.Master));
                // Kept open here so that the master never sees a hang-up while no program holds the port.
                p.slaveFd = open(p.Slave, O_RDWR | O_NOCTTY);
                byte[] termios = new byte[256];
                if (p.slaveFd < 0 || tcgetattr(p.slaveFd, termios) != 0)
                {
                    p.Close();
                    return null;
                }
                cfmakeraw(termios);
                unlink(link);
                if (tcsetattr(p.slaveFd, 0, termios) != 0 || symlink(p.Slave, link) != 0)
                {
                    p.link = null;
                    p.Close();
                    return null;
                }
                return p;
            }

            public void Start(VSPortAx owner)
            {
                this.Owner = owner;
                this.running = true;
                this.reader = new Thread(this.ReadLoop) { IsBackground = true, Name = "VSPort " + this.Name };
                this.reader.Start();
            }

            private void ReadLoop()
            {
                byte[] buffer = new byte[4096];
                PollFd fd = new PollFd { fd = this.Master, events = POLLIN };
                while (this.running)
                {
                    fd.revents = 0;
                    if (poll(ref fd, 1, 100) <= 0)
                    {
                        continue;
                    }
                    long n = read(this.Master, buffer, (IntPtr)buffer.Length).ToInt64();
                    if (n <= 0 || !this.running)
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    lock (this.received)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            this.received.Enqueue(buffer[i]);
                        }
                    }
                    this.Owner.RaiseOnRxChar((int)n);
                }
            }

            public byte[] Take(int count)
            {
                lock (this.received)
                {
                    byte[] bytes = new byte[Math.Max(0, Math.Min(count, this.received.Count))];
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        bytes[i] = this.received.Dequeue();
                    }
                    return bytes;
                }
            }

            public int Send(byte[] bytes, int count)
            {
                return count <= 0 ? 0 : this.Send(ref bytes[0], count);
            }

            public int Send(ref byte first, int count)
            {
                return (int)Math.Max(0, write(this.Master, ref first, (IntPtr)count).ToInt64());
            }

            public void Close()
            {
                this.running = false;
                if (this.reader != null && this.reader != Thread.CurrentThread)
                {
                    this.reader.Join(1000);
                }
                if (this.link != null)
                {
                    unlink(this.link);
                }
                if (this.slaveFd >= 0)
                {
                    close(this.slaveFd);
                }
                if (this.Master >= 0)
                {
                    close(this.Master);
                }
                this.slaveFd = -1;
                this.Master = -1;
            }

            [StructLayout(LayoutKind.Sequential)]
            private struct PollFd
            {
                public int fd;
                public short events;
                public short revents;
            }

            [DllImport("libc", SetLastError = true)]
            private static extern int posix_openpt(int flags);

            [DllImport("libc", SetLastError = true)]
            private static extern int grantpt(int fd);

            [DllImport("libc", SetLastError = true)]
            private static extern int unlockpt(int fd);

            [DllImport("libc", SetLastError = true)]
            private static extern IntPtr ptsname(int fd);

            [DllImport("libc", SetLastError = true)]
            private static extern int open(string path, int flags);

            [DllImport("libc", SetLastError = true)]
            private static extern int close(int fd);

            [DllImport("libc", SetLastError = true)]
            private static extern int tcgetattr(int fd, byte[] termios);

            [DllImport("libc", SetLastError = true)]
            private static extern int tcsetattr(int fd, int optionalActions, byte[] termios);

            [DllImport("libc")]
            private static extern void cfmakeraw(byte[] termios);

            [DllImport("libc", SetLastError = true)]
            private static extern int poll(ref PollFd fds, uint nfds, int timeout);

            [DllImport("libc", SetLastError = true)]
            private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);

            [DllImport("libc", SetLastError = true)]
            private static extern IntPtr write(int fd, ref byte buffer, IntPtr count);

            [DllImport("libc", SetLastError = true)]
            private static extern int symlink(string target, string linkPath);

            [DllImport("libc", SetLastError = true)]
            private static extern int unlink(string path);
        }
    }
}
