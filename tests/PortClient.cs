/*
 * Plays the PLC tool on the virtual port: it opens the link file for reading and writing, and a
 * background thread copies each chunk of up to 1024 bytes it reads into a list under a lock. Write
 * sends and flushes at once; Received hands back a copy taken under the same lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace VallaRex.Tests
{
    /// <summary>The PLC tool's side of the virtual port: opens the link and collects what arrives.</summary>
    public sealed class PortClient : IDisposable
    {
        private readonly FileStream stream;

        private readonly List<byte> received = new List<byte>();

        public PortClient(string link)
        {
            // A buffer size of 1 turns off FileStream buffering, so every write goes straight to
            // the link.
            stream = new FileStream(link, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(() =>
            {
                byte[] buffer = new byte[1024];
                try
                {
                    int n;
                    // The loop ends when a read returns 0; the exception a read raises after
                    // Dispose closes the stream ends it too.
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (received)
                        {
                            for (int i = 0; i < n; i++)
                            {
                                received.Add(buffer[i]);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Write(byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        public byte[] Received
        {
            get { lock (received) { return received.ToArray(); } }
        }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
