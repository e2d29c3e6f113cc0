namespace AxVSPortLib
{
    /// <summary>
    /// Each OnX event pairs a handler delegate with an argument class of the same name; the handler
    /// gets the sender and that argument.
    /// </summary>
    public delegate void _IVSPortAxEvents_OnRxCharEventHandler(object sender, _IVSPortAxEvents_OnRxCharEvent e);

    public class _IVSPortAxEvents_OnRxCharEvent
    {
        public int count;

        /// <summary>
        /// count is stored exactly as passed; nothing here checks its range or sign.
        /// </summary>
        public _IVSPortAxEvents_OnRxCharEvent(int count)
        {
            this.count = count;
        }
    }

    public delegate void _IVSPortAxEvents_OnDTREventHandler(object sender, _IVSPortAxEvents_OnDTREvent e);

    /// <summary>
    /// Argument classes with no fields carry no data, so the event being raised is the whole
    /// message.
    /// </summary>
    public class _IVSPortAxEvents_OnDTREvent
    {
    }

    public delegate void _IVSPortAxEvents_OnRTSEventHandler(object sender, _IVSPortAxEvents_OnRTSEvent e);

    public class _IVSPortAxEvents_OnRTSEvent
    {
    }

    public delegate void _IVSPortAxEvents_OnRINGEventHandler(object sender, _IVSPortAxEvents_OnRINGEvent e);

    public class _IVSPortAxEvents_OnRINGEvent
    {
    }

    public delegate void _IVSPortAxEvents_OnOpenCloseEventHandler(object sender, _IVSPortAxEvents_OnOpenCloseEvent e);

    public class _IVSPortAxEvents_OnOpenCloseEvent
    {
        public bool opened;

        /// <summary>
        /// opened holds the state the constructor was given, with no further check.
        /// </summary>
        public _IVSPortAxEvents_OnOpenCloseEvent(bool opened)
        {
            this.opened = opened;
        }
    }

    public delegate void _IVSPortAxEvents_OnTimeoutsEventHandler(object sender, _IVSPortAxEvents_OnTimeoutsEvent e);

    public class _IVSPortAxEvents_OnTimeoutsEvent
    {
    }

    public delegate void _IVSPortAxEvents_OnLineControlEventHandler(object sender, _IVSPortAxEvents_OnLineControlEvent e);

    public class _IVSPortAxEvents_OnLineControlEvent
    {
        public int stopBits;
        public int parity;
        public int wordLength;

        /// <summary>
        /// The three line settings are kept as plain ints exactly as passed, with no validation or
        /// mapping to named values.
        /// </summary>
        public _IVSPortAxEvents_OnLineControlEvent(int stopBits, int parity, int wordLength)
        {
            this.stopBits = stopBits;
            this.parity = parity;
            this.wordLength = wordLength;
        }
    }

    public delegate void _IVSPortAxEvents_OnHandflowEventHandler(object sender, _IVSPortAxEvents_OnHandflowEvent e);

    public class _IVSPortAxEvents_OnHandflowEvent
    {
        public uint controlHandShake;
        public uint flowReplace;
        public int xOnLimit;
        public int xOffLimit;

        /// <summary>
        /// The two handshake words are unsigned and the XOn/XOff limits are signed, matching the
        /// constructor's parameter types; all four are stored unchanged.
        /// </summary>
        public _IVSPortAxEvents_OnHandflowEvent(uint controlHandShake, uint flowReplace, int xOnLimit, int xOffLimit)
        {
            this.controlHandShake = controlHandShake;
            this.flowReplace = flowReplace;
            this.xOnLimit = xOnLimit;
            this.xOffLimit = xOffLimit;
        }
    }

    public delegate void _IVSPortAxEvents_OnSpecialCharsEventHandler(object sender, _IVSPortAxEvents_OnSpecialCharsEvent e);

    public class _IVSPortAxEvents_OnSpecialCharsEvent
    {
    }

    public delegate void _IVSPortAxEvents_OnBaudRateEventHandler(object sender, _IVSPortAxEvents_OnBaudRateEvent e);

    public class _IVSPortAxEvents_OnBaudRateEvent
    {
    }

    public delegate void _IVSPortAxEvents_OnEventEventHandler(object sender, _IVSPortAxEvents_OnEventEvent e);

    public class _IVSPortAxEvents_OnEventEvent
    {
    }

    public delegate void _IVSPortAxEvents_OnBreakEventHandler(object sender, _IVSPortAxEvents_OnBreakEvent e);

    public class _IVSPortAxEvents_OnBreakEvent
    {
    }
}
