using System;

namespace VallaRex
{
    /// <summary>
    /// CALLABEX IOT 协议帧：
    /// 0xAA, 产品ID(5), 设备ID(8), 类型(2, 高字节在前), 数据长度(2, 高字节在前), 数据, 校验, 0x55
    /// 校验 = 0xAA 之后到数据结束的所有字节之和的低字节。
    /// </summary>
    public class CALLABEX_IOT_Pro
    {
        private const int C_HEAD = 0xAA;
        private const int C_TAIL = 0x55;
        private const int C_PRODUCTID_LEN = 5;
        private const int C_DEVICEID_LEN = 8;
        /// <summary>
        /// Frame overhead with no data is 1 + 5 + 8 + 2 + 2 + 1 + 1 = 20 bytes.
        /// </summary>
        private const int C_MIN_LEN = 1 + C_PRODUCTID_LEN + C_DEVICEID_LEN + 2 + 2 + 1 + 1;

        private byte[] sProductId;
        private byte[] sDeviceId;
        private byte[] sMsgBuffer = new byte[0];
        private UInt16 sMsgLen = 0;

        public byte[] msgDataBuffer;    //解出的数据

        public CALLABEX_IOT_Pro(byte[] productId, byte[] deviceId)
        {
            sProductId = productId;
            sDeviceId = deviceId;
        }

        /// <summary>
        /// The buffer is kept by reference. Only its first len bytes are framed, so len may be
        /// shorter than buf.Length.
        /// </summary>
        public void setMsgBuffer(byte[] buf, UInt16 len)
        {
            sMsgBuffer = buf;
            sMsgLen = len;
        }

        public byte[] makeCALLABEX_IOT_Packaget(UInt16 type)
        {
            // Wrong id lengths, or len beyond the buffer, give null rather than an exception.
            if ((sProductId == null) || (sProductId.Length != C_PRODUCTID_LEN)
                || (sDeviceId == null) || (sDeviceId.Length != C_DEVICEID_LEN)
                || (sMsgBuffer == null) || (sMsgLen > sMsgBuffer.Length))
            {
                return null;
            }
            // For example, 3 data bytes give a 23-byte frame.
            byte[] fFrame = new byte[C_MIN_LEN + sMsgLen];
            int fi = 0;
            fFrame[fi++] = C_HEAD;
            Array.Copy(sProductId, 0, fFrame, fi, C_PRODUCTID_LEN);
            fi += C_PRODUCTID_LEN;
            Array.Copy(sDeviceId, 0, fFrame, fi, C_DEVICEID_LEN);
            fi += C_DEVICEID_LEN;
            fFrame[fi++] = (byte)(type >> 8);
            fFrame[fi++] = (byte)type;
            fFrame[fi++] = (byte)(sMsgLen >> 8);
            fFrame[fi++] = (byte)sMsgLen;
            Array.Copy(sMsgBuffer, 0, fFrame, fi, sMsgLen);
            fi += sMsgLen;
            // fi now points at the checksum slot, so the sum covers byte 1 through the last data
            // byte.
            fFrame[fi] = checkSum(fFrame, fi);
            fFrame[fi + 1] = C_TAIL;
            return fFrame;
        }

        /// <summary>
        /// 返回帧的类型，msgDataBuffer 为其数据；帧头、帧尾、长度或校验不对时返回 0。
        /// </summary>
        public UInt16 decodeCALLABEX_IOT_Packaget(byte[] frame)
        {
            // Frames under 20 bytes are rejected before any fixed-offset read, which keeps those
            // reads in bounds.
            if ((frame == null) || (frame.Length < C_MIN_LEN) || (frame[0] != C_HEAD) || (frame[frame.Length - 1] != C_TAIL))
            {
                return 0;
            }
            int fi = 1 + C_PRODUCTID_LEN + C_DEVICEID_LEN;
            UInt16 fType = (UInt16)((frame[fi] << 8) + frame[fi + 1]);
            int fLen = (frame[fi + 2] << 8) + frame[fi + 3];
            fi += 4;
            // The declared length must match the frame size exactly. A valid frame of type 0
            // returns the same value as a rejected one.
            if ((C_MIN_LEN + fLen != frame.Length) || (checkSum(frame, fi + fLen) != frame[fi + fLen]))
            {
                return 0;
            }
            // msgDataBuffer is replaced only on success; a rejected frame leaves the previous data
            // in place.
            msgDataBuffer = new byte[fLen];
            Array.Copy(frame, fi, msgDataBuffer, 0, fLen);
            return fType;
        }

        /// <summary>
        /// Sums from index 1, skipping 0xAA, up to end exclusive, and keeps the low byte: bytes
        /// summing to 0x1F3 give 0xF3.
        /// </summary>
        private static byte checkSum(byte[] frame, int end)
        {
            int fSum = 0;
            for (int fi = 1; fi < end; fi++)
            {
                fSum += frame[fi];
            }
            return (byte)fSum;
        }
    }
}
