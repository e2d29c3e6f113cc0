namespace VallaRex
{
    public static class PPI_Find
    {
        /// <summary>
        /// 主站 0 向站号 addr 发出的 PPI 状态请求：10 addr 00 49 FCS 16，FCS = addr + 0x49。
        /// </summary>
        public static byte[] getFindMsgBuf(byte addr)
        {
            return new byte[] { 0x10, addr, 0x00, 0x49, (byte)(addr + 0x49), 0x16 };
        }
    }
}
