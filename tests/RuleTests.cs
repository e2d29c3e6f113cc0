/*
 * Checks the program's rule classes directly, without the window: the IoT frame as built and
 * decoded, the PPI station request, address checks and the ping watch's callback strings. Frame
 * builds each frame from fixed IDs, so the tests can trace bytes and the checksum by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace VallaRex.Tests
{
    /// <summary>The rules that the links rest on: frames, station requests, addresses and the ping watch.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Five bytes for the product and eight for the device; a 4-byte product or 7-byte device
        /// ID yields no frame.
        /// </summary>
        private static readonly byte[] ProductId = { 0x17, 0x09, 0xA0, 0x00, 0x01 };

        private static readonly byte[] DeviceId = { 0x10, 0x00, 0x00, 0x00, 0x12, 0x34, 0x56, 0x78 };

        private static byte[] Frame(ushort type, byte[] payload)
        {
            CALLABEX_IOT_Pro pro = new CALLABEX_IOT_Pro(ProductId, DeviceId);
            pro.setMsgBuffer(payload, (ushort)payload.Length);
            // The payload's length is passed as set, and the frame is built for the given type.
            return pro.makeCALLABEX_IOT_Packaget(type);
        }

        [Fact]
        public void IotFrame_IsLaidOutAsTheServerReadsIt_AndDecodesToItsPayload()
        {
            byte[] frame = Frame(0x0124, new byte[] { 0x53 });
            // The frame begins 0xAA, then the product ID, device ID, type 0x0124, payload length
            // 0x0001 and the payload 0x53.
            Assert.StartsWith("AA1709A00001100000001234567801240001" + "53", BitConverter.ToString(frame).Replace("-", ""));
            // The checksum is the byte sum after 0xAA, zero bytes adding nothing:
            // 0x17+0x09+0xA0+0x01+0x10+0x12+0x34+0x56+0x78+0x01+0x24+0x01+0x53 = 0x25E, kept as
            // 0x5E.
            Assert.Equal(unchecked((byte)(0x17 + 0x09 + 0xA0 + 0x01 + 0x10 + 0x12 + 0x34 + 0x56 + 0x78 + 0x01 + 0x24 + 0x01 + 0x53)), frame[frame.Length - 2]);
            Assert.Equal(0x55, frame[frame.Length - 1]);
            CALLABEX_IOT_Pro reader = new CALLABEX_IOT_Pro(ProductId, new byte[8]);
            // The type comes back as the result and the payload lands in msgDataBuffer; an empty
            // payload decodes to an empty buffer.
            Assert.Equal(0x0124, reader.decodeCALLABEX_IOT_Packaget(frame));
            Assert.Equal(new byte[] { 0x53 }, reader.msgDataBuffer);
            Assert.Equal(1, reader.decodeCALLABEX_IOT_Packaget(Frame(1, new byte[0])));
            Assert.Empty(reader.msgDataBuffer);
        }

        [Fact]
        public void IotFrame_ThatFailsACheck_DecodesToZero()
        {
            byte[] good = Frame(35, new byte[] { 0x10, 0x00, 0x02, 0x00, 0x02, 0x16 });
            List<byte[]> bad = new List<byte[]>();
            for (int at = 0; at < good.Length; at++)
            {
                byte[] one = (byte[])good.Clone();
                // The low bit of one byte at a time is flipped, so every position, header, IDs,
                // type, length, payload, checksum and end, must be caught.
                one[at] ^= 0x01;
                bad.Add(one);
            }
            // A frame missing its last byte, one with an extra 0x55, and the bare 0xAA 0x55 must
            // also decode to 0.
            bad.Add(good.Take(good.Length - 1).ToArray());
            bad.Add(good.Concat(new byte[] { 0x55 }).ToArray());
            bad.Add(new byte[] { 0xAA, 0x55 });
            foreach (byte[] frame in bad)
            {
                Assert.Equal(0, new CALLABEX_IOT_Pro(ProductId, DeviceId).decodeCALLABEX_IOT_Packaget(frame));
            }
        }

        [Fact]
        public void IotFrame_CannotBeBuiltWithWrongIdsOrTooShortABuffer()
        {
            Assert.Null(new CALLABEX_IOT_Pro(new byte[4], DeviceId).makeCALLABEX_IOT_Packaget(1));
            Assert.Null(new CALLABEX_IOT_Pro(ProductId, new byte[7]).makeCALLABEX_IOT_Packaget(1));
            CALLABEX_IOT_Pro pro = new CALLABEX_IOT_Pro(ProductId, DeviceId);
            // A length of 3 claimed for a 2-byte buffer makes the build return null.
            pro.setMsgBuffer(new byte[2], 3);
            Assert.Null(pro.makeCALLABEX_IOT_Packaget(36));
        }

        [Fact]
        public void PpiStatusRequest_ForStation2_IsTheOneTheSlaveEmulationKnows()
        {
            // Only the station byte and the byte after 0x49 differ between the two requests, and
            // both are compared in full.
            Assert.Equal(new byte[] { 0x10, 0x02, 0x00, 0x49, 0x4B, 0x16 }, PPI_Find.getFindMsgBuf(2));
            Assert.Equal(new byte[] { 0x10, 0x06, 0x00, 0x49, 0x4F, 0x16 }, PPI_Find.getFindMsgBuf(6));
        }

        [Fact]
        public void Addresses_AreCheckedPartByPart_AndOnOneSubnet()
        {
            Assert.True(myFunGetIP.CheckIP_IsRight("192.168.1.15"));
            // Out-of-range parts, too few or too many parts, an empty part, letters, a negative
            // part and null must all be refused.
            foreach (string wrong in new[] { "192.168.1.300", "192.168.1", "192.168.1.1.1", "192.168..1", "a.b.c.d", "-1.0.0.1", null })
            {
                Assert.False(myFunGetIP.CheckIP_IsRight(wrong), wrong);
            }
            // Addresses differing in the last part pass, a different third part fails, and an
            // invalid address fails even on the same first three parts.
            Assert.True(myFunGetIP.checkTwoIPIsOn("192.168.1.15", "192.168.1.100"));
            Assert.False(myFunGetIP.checkTwoIPIsOn("192.168.1.15", "192.168.2.15"));
            Assert.False(myFunGetIP.checkTwoIPIsOn("192.168.1.15", "192.168.1.256"));
        }

        [Fact]
        public void PingWatch_SaysOkWhenIdle_AndNoWhenALinkIsUpAndTheAddressIsGone()
        {
            NetPingCheck watch = new NetPingCheck();
            List<string> said = new List<string>();
            // The callback is raised on the watch's own thread, so the list is locked on every
            // write and read.
            watch.PingResultEventCallback += r => { lock (said) { said.Add(r); } };
            watch.set_StartNetPingThread("127.0.0.1");
            Assert.True(AppFixture.WaitFor(() => { lock (said) { return said.Contains("OK"); } }, 5000));
            watch.set_NetPingThreadMode("AP_OK");
            // The .invalid name never resolves, so once in AP_OK mode with this address the watch
            // must report NO.
            watch.update_NetPingIpValue("module.invalid");
            Assert.True(AppFixture.WaitFor(() => { lock (said) { return said.Contains("NO"); } }, 8000));
            watch.set_StopNetPingThread();
            lock (said)
            {
                // Starting reports ON first and stopping reports OFF last.
                Assert.Equal("ON", said.First());
                Assert.Equal("OFF", said.Last());
            }
        }
    }
}
