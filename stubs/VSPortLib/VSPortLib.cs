// Stand-in for the VSPortLib type library (the virtual serial port ActiveX control of another
// vendor), which this machine does not have: the control's interface and its event interface, with
// the members that the wrapper in AxVSPortLib calls, in the types it uses.
namespace VSPortLib
{
    using AxVSPortLib;

    public interface IVSPortAx
    {
        bool IsOpened { get; }
        int InCount { get; }
        int HandleControl { get; }
        bool DeleteOnExit { get; set; }
        int CountVirtualPort { get; }
        bool IsCreated { get; }
        int Parity { get; set; }
        int StopBits { get; set; }
        int Databits { get; set; }
        int Baudrate { get; set; }
        int ControlHandShake { get; set; }
        int FlowReplace { get; set; }
        string PortOpenAppPath { get; }
        int AccessMaskCount { get; }
        bool Rts { get; }
        bool Dtr { get; }
        int PortOpenAppId { get; }
        string PortName { get; }
        string IdUserSession { get; }
        bool AutoSettings { get; set; }

        bool CreatePort(string portName);
        bool Delete();
        int Write(ref byte buffer, int count);
        int Read(out byte buffer, ref int count);
        bool SetDSR(bool dsr);
        bool SetCTS(bool cts);
        bool PurgeQueue();
        bool ResetBus();
        bool Attach(string portName);
        bool SetRING(bool ring);
        bool SetDCD(bool dcd);
        bool SetTimeouts(int readIntervalTimeout, int readTotalTimeoutMultiplier, int readTotalTimeoutConstant, int writeTotalTimeoutMultiplier, int writeTotalTimeoutConstant);
        bool SetStrictBaudrate(bool strictBaudrate);
        bool SetBreak(bool @break);
        bool SetWiring(int dtr, int rts, int out1, int out2);
        string EnumVirtualPort(int numberPort);
        int WriteStr(string @string);
        string ReadStr();
        object ReadArray(int count);
        int WriteArray(object buffer);
        bool SetLineControl(int stopBits, int parity, int wordLength);
        bool SetHandflow(uint controlHandShake, uint flowReplace, int xOnLimit, int xOffLimit);
        bool SetChars(sbyte eofChar, sbyte errorChar, sbyte breakChar, sbyte eventChar, sbyte xOnChar, sbyte xOffChar);
        bool AppendAccessMask(string mask, bool access);
        bool InsertAccessMask(string mask, bool access, int pos);
        bool GetAccessMask(int pos, out string mask, out bool access);
        bool DeleteAccessMask(int pos);
        bool ClearAccessMask();
        bool CreatePortEx(string portName, string idUserSession);
        bool AttachEx(string portName, string idUserSession);
    }

    public interface _IVSPortAxEvents
    {
        void OnRxChar(object sender, _IVSPortAxEvents_OnRxCharEvent e);
        void OnDTR(object sender, _IVSPortAxEvents_OnDTREvent e);
        void OnRTS(object sender, _IVSPortAxEvents_OnRTSEvent e);
        void OnRING(object sender, _IVSPortAxEvents_OnRINGEvent e);
        void OnOpenClose(object sender, _IVSPortAxEvents_OnOpenCloseEvent e);
        void OnTimeouts(object sender, _IVSPortAxEvents_OnTimeoutsEvent e);
        void OnLineControl(object sender, _IVSPortAxEvents_OnLineControlEvent e);
        void OnHandflow(object sender, _IVSPortAxEvents_OnHandflowEvent e);
        void OnSpecialChars(object sender, _IVSPortAxEvents_OnSpecialCharsEvent e);
        void OnBaudRate(object sender, _IVSPortAxEvents_OnBaudRateEvent e);
        void OnEvent(object sender, _IVSPortAxEvents_OnEventEvent e);
        void OnBreak(object sender, _IVSPortAxEvents_OnBreakEvent e);
    }
}
