namespace AxVSPortLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
    /// Receives the control's COM events through the connection point and hands each one to the
    /// matching Raise method of the parent AxVSPortAx. One instance is created per sink connection
    /// in CreateSink.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(false)]
    public class AxVSPortAxEventMulticaster : VSPortLib._IVSPortAxEvents
    {
        /// <summary>
        /// The hosting control that receives every event forwarded by this class. It is fixed at
        /// construction and never null when the sink is connected by CreateSink.
        /// </summary>
        private AxVSPortAx parent;

        public AxVSPortAxEventMulticaster(AxVSPortAx parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Each handler forwards the sender and event arguments unchanged, so subscribers on the
        /// form see exactly what the control sent.
        /// </summary>
        public void OnRxChar(object sender, _IVSPortAxEvents_OnRxCharEvent e)
        {
            this.parent.RaiseOnOnRxChar(sender, e);
        }

        public void OnDTR(object sender, _IVSPortAxEvents_OnDTREvent e)
        {
            this.parent.RaiseOnOnDTR(sender, e);
        }

        public void OnRTS(object sender, _IVSPortAxEvents_OnRTSEvent e)
        {
            this.parent.RaiseOnOnRTS(sender, e);
        }

        public void OnRING(object sender, _IVSPortAxEvents_OnRINGEvent e)
        {
            this.parent.RaiseOnOnRING(sender, e);
        }

        public void OnOpenClose(object sender, _IVSPortAxEvents_OnOpenCloseEvent e)
        {
            this.parent.RaiseOnOnOpenClose(sender, e);
        }

        public void OnTimeouts(object sender, _IVSPortAxEvents_OnTimeoutsEvent e)
        {
            this.parent.RaiseOnOnTimeouts(sender, e);
        }

        public void OnLineControl(object sender, _IVSPortAxEvents_OnLineControlEvent e)
        {
            this.parent.RaiseOnOnLineControl(sender, e);
        }

        public void OnHandflow(object sender, _IVSPortAxEvents_OnHandflowEvent e)
        {
            this.parent.RaiseOnOnHandflow(sender, e);
        }

        public void OnSpecialChars(object sender, _IVSPortAxEvents_OnSpecialCharsEvent e)
        {
            this.parent.RaiseOnOnSpecialChars(sender, e);
        }

        public void OnBaudRate(object sender, _IVSPortAxEvents_OnBaudRateEvent e)
        {
            this.parent.RaiseOnOnBaudRate(sender, e);
        }

        public void OnEvent(object sender, _IVSPortAxEvents_OnEventEvent e)
        {
            this.parent.RaiseOnOnEvent(sender, e);
        }

        public void OnBreak(object sender, _IVSPortAxEvents_OnBreakEvent e)
        {
            this.parent.RaiseOnOnBreak(sender, e);
        }
    }

    /// <summary>
    ///This class contains the ActiveX control implementation
    ///This is a ActiveX Control to organize work with virtual serial port
    /// </summary>
    [AxHost.ClsidAttribute("{e0947e75-cda3-445f-a577-14a3d40efcab}")]
    [DefaultEvent("OnRxChar")]
    [DesignTimeVisible(true)]
    public class AxVSPortAx : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds, and null again if the cast there fails. Every
        /// property and method checks this field first and throws InvalidActiveXStateException
        /// while it is null.
        /// </summary>
        private VSPortLib.IVSPortAx ocx = null;

        /// <summary>
        /// Kept in a field so the object handed to the connection point stays referenced for as
        /// long as the sink is connected.
        /// </summary>
        private AxVSPortAxEventMulticaster eventMulticaster = null;

        /// <summary>
        /// Null if CreateSink failed. DetachSink relies on its own try block to cope with that
        /// case.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie = null;

        /// <summary>
        ///Constructor for AxVSPortAx
        ///Contains background symbol for creation AxVSPortAx
        /// </summary>
        public AxVSPortAx()
            : base("e0947e75-cda3-445f-a577-14a3d40efcab")
        {
        }

        /// <summary>
        /// The DispId values must match the dispatch ids of the control's interface. Changing one
        /// would make the attribute disagree with the member the control actually exposes.
        /// </summary>
        [DispId(7)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsOpened
        {
            get
            {
                // This guard appears in every member. Using the wrapper before the control is
                // created, or after the interface cast failed, raises InvalidActiveXStateException
                // rather than a NullReferenceException. The exception also carries the member name
                // and the kind of access.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IsOpened", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsOpened;
            }
        }

        [DispId(8)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int InCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("InCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.InCount;
            }
        }

        /// <summary>
        /// Read only. The value is passed through from the control as an int.
        /// </summary>
        [DispId(15)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int HandleControl
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("HandleControl", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HandleControl;
            }
        }

        /// <summary>
        /// Read and write. Both directions require the control to be attached.
        /// </summary>
        [DispId(17)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DeleteOnExit
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DeleteOnExit", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DeleteOnExit;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DeleteOnExit", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DeleteOnExit = value;
            }
        }

        [DispId(21)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CountVirtualPort
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CountVirtualPort", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CountVirtualPort;
            }
        }

        [DispId(22)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCreated
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IsCreated", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsCreated;
            }
        }

        /// <summary>
        /// Parity, StopBits, Databits and Baudrate are forwarded as plain ints. Any value is passed
        /// through unchanged, so range checks happen only in the control, if at all.
        /// </summary>
        [DispId(27)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Parity
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Parity", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Parity;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Parity", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Parity = value;
            }
        }

        [DispId(28)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int StopBits
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("StopBits", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StopBits;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("StopBits", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.StopBits = value;
            }
        }

        [DispId(29)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Databits
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Databits", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Databits;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Databits", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Databits = value;
            }
        }

        [DispId(30)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Baudrate
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Baudrate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Baudrate;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Baudrate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Baudrate = value;
            }
        }

        [DispId(31)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ControlHandShake
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ControlHandShake", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ControlHandShake;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ControlHandShake", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The int cast has no effect here, since value is already an int.
                this.ocx.ControlHandShake = ((int)(value));
            }
        }

        [DispId(32)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FlowReplace
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FlowReplace", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FlowReplace;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FlowReplace", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FlowReplace = value;
            }
        }

        [DispId(33)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string PortOpenAppPath
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PortOpenAppPath", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PortOpenAppPath;
            }
        }

        /// <summary>
        /// The number of entries in the access list. This is presumably the upper bound for the pos
        /// arguments of GetAccessMask and DeleteAccessMask, though the wrapper itself does not
        /// check it.
        /// </summary>
        [DispId(41)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AccessMaskCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AccessMaskCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AccessMaskCount;
            }
        }

        [DispId(44)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Rts
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Rts", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Rts;
            }
        }

        [DispId(45)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Dtr
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Dtr", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Dtr;
            }
        }

        [DispId(46)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int PortOpenAppId
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PortOpenAppId", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Converted to int because this property is declared as int.
                return ((int)(this.ocx.PortOpenAppId));
            }
        }

        [DispId(47)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string PortName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PortName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PortName;
            }
        }

        [DispId(48)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string IdUserSession
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IdUserSession", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IdUserSession;
            }
        }

        [DispId(51)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AutoSettings
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AutoSettings", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoSettings;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AutoSettings", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AutoSettings = value;
            }
        }

        /// <summary>
        /// Raised from the matching RaiseOn method when the control fires the event through the
        /// multicaster. Nothing is raised if CreateSink failed to connect.
        /// </summary>
        public event _IVSPortAxEvents_OnRxCharEventHandler OnRxChar;

        public event _IVSPortAxEvents_OnDTREventHandler OnDTR;

        public event _IVSPortAxEvents_OnRTSEventHandler OnRTS;

        public event _IVSPortAxEvents_OnRINGEventHandler OnRING;

        public event _IVSPortAxEvents_OnOpenCloseEventHandler OnOpenClose;

        public event _IVSPortAxEvents_OnTimeoutsEventHandler OnTimeouts;

        public event _IVSPortAxEvents_OnLineControlEventHandler OnLineControl;

        public event _IVSPortAxEvents_OnHandflowEventHandler OnHandflow;

        public event _IVSPortAxEvents_OnSpecialCharsEventHandler OnSpecialChars;

        public event _IVSPortAxEvents_OnBaudRateEventHandler OnBaudRate;

        public event _IVSPortAxEvents_OnEventEventHandler OnEvent;

        public event _IVSPortAxEvents_OnBreakEventHandler OnBreak;

        ///<summary>
        ///This method is used to create virtual serial port with a given name. 
        ///This name should not be occupied by another Post created by the Post Manager
        ///If name beginning with '\\' to 10 is specified, and prefix dot'\\.\', this port will not be visible in the Explorer, if prefix of the form 'COM..', which will appears in the Explorer
        ///Parameters:
        ///*_portName_ Is used for specifying name for creation virtual port
        ///Returns: Returns true, if port successfully created, else returns false 
        ///</summary>
        public virtual bool CreatePort(string portName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CreatePort", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The result comes straight from the control, and false is not turned into an
            // exception. Callers must check it.
            bool retVal = this.ocx.CreatePort(portName);
            return retVal;
        }

        ///<summary>
        ///Closes the specified virtual serial port and deletes it from the system.
        ///Parameters:
        ///There is no parameters
        ///Returns: Returns true, if the port is successfully closed and removed from the system, false in otherwise 
        ///</summary>
        public virtual bool Delete()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Delete", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.Delete();
            return retVal;
        }

        ///<summary>
        ///Writes the specified amount of data to the serial port. For more details, see (WriteFile)[en-us/library/windows/desktop/aa365747(v=vs.85).aspx] function
        ///Parameters:
        ///*_buffer_ Points to the buffer containing the data to be written 
        ///*_count_ Specifies the number of bytes to be written 
        ///Returns: Returns the number of bytes transferred 
        ///</summary>
        public virtual int Write(ref byte buffer, int count)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Write", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The buffer is a single byte passed by reference, so callers pass the first element
            // of their array. The control then reads count bytes starting at that element, so
            // count must not exceed the bytes that follow it.
            int retVal = this.ocx.Write(ref buffer, count);
            return retVal;
        }

        ///<summary>
        ///Reads specified amount of data from serial port. For more details, see (ReadFile)[en-us/library/windows/desktop/aa365218(v=vs.85).aspx] function
        ///Parameters:
        ///*_buffer_ Pointing to buffer for storing data 
        ///*_count_ Specifies the size of an array to read as input, and sets the value to is set to the amount of data actually read
        ///Returns: Returns 0, if success, else returns -1, -2, -3
        ///-1 - Can't execute WinAPI ReadFile properly
        ///-2 - Read operation is not completed
        ///-3 - Error in get result operation of reading  
        ///</summary>
        public virtual int Read(out byte buffer, ref int count)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Read", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The buffer receives data starting at the referenced byte, and count is updated to
            // the number of bytes actually read. A return of 0 means success, while -1, -2 and -3
            // are error codes rather than byte counts.
            int retVal = this.ocx.Read(out buffer, ref count);
            return retVal;
        }

        ///<summary>
        ///Sets the signal state of the Data Set Ready (DSR) wiring link. For more details, see (APIs Used to Emulate Modem Hardware-handshake)[/previous-versions/windows/it-pro/windows-2000-server/aa910735(v=technet.10)?redirectedfrom=MSDN#EDAA] 
        ///Parameters:
        ///*_dsr_ True sets the signal to high, false sets it to low 
        ///Returns: Returns true, if method is executed successfully, else returns false 
        ///</summary>
        public virtual bool SetDSR(bool dsr)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDSR", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.SetDSR(dsr);
            return retVal;
        }

        ///<summary>
        ///Sets the signal state of the Clear To Send (CTS) wiring link. For more details, see (APIs Used to Emulate Modem Hardware-handshake)[/previous-versions/windows/it-pro/windows-2000-server/aa910735(v=technet.10)?redirectedfrom=MSDN#EDAA]
        ///Parameters:
        ///*_cts_ True sets the signal to high, false sets it to low 
        ///Returns: Returns true, if method executed successfully, else returns false 
        ///</summary>
        public virtual bool SetCTS(bool cts)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCTS", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.SetCTS(cts);
            return retVal;
        }

        ///<summary>
        ///Discards all characters from the output or input buffer of the communication port.
        ///Parameters:
        ///There is no parameters
        ///Returns: Returns true if successful, or false otherwise 
        ///</summary>
        public virtual bool PurgeQueue()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PurgeQueue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.PurgeQueue();
            return retVal;
        }

        ///<summary>
        ///Completes an existing write operation and causes an error in the WriteFile function. A write operation is completed by returning the value for the number of bytes written. 
        ///Parameters:
        ///There is no parameters
        ///Returns: Returns true if successful, otherwise false 
        ///</summary>
        public virtual bool ResetBus()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ResetBus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.ResetBus();
            return retVal;
        }

        ///<summary>
        ///Attach the existing port that was created using a call to the CreatePort method.
        ///Parameters:
        ///*_portName_ Specifies name of the port that needs to attach
        ///Returns: Returns true, if port is attached successfully, else returns false 
        ///</summary>
        public virtual bool Attach(string portName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Attach", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.Attach(portName);
            return retVal;
        }

        ///<summary>
        ///Sets the signal state of the Ring Indicator wiring link. For more details, see (APIs Used to Emulate Modem Hardware-handshake)[/previous-versions/windows/it-pro/windows-2000-server/aa910735(v=technet.10)?redirectedfrom=MSDN#EDAA]
        ///Parameters:
        ///*_ring_ True sets the signal to high, false sets it to low 
        ///Returns: Returns true, if method is executed successfully, else returns false 
        ///</summary>
        public virtual bool SetRING(bool ring)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetRING", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.SetRING(ring);
            return retVal;
        }

        ///<summary>
        ///Sets the signal state of the Data Carrier Detect wiring link. For more details, see (APIs Used to Emulate Modem Hardware-handshake)[/previous-versions/windows/it-pro/windows-2000-server/aa910735(v=technet.10)?redirectedfrom=MSDN#EDAA]
        ///Parameters:
        ///*_dcd_ True sets the signal to high, false sets it to low 
        ///Returns: Returns true, if method is executed successfully, else returns false 
        ///</summary>
        public virtual bool SetDCD(bool dcd)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDCD", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.SetDCD(dcd);
            return retVal;
        }

        ///<summary>
        ///This method sets the time-out parameters for all read and write operations on a specified communications device. 
        ///For more details, see (COMMTIMEOUTS Structure)[en-us/windows/win32/api/winbase/ns-winbase-commtimeouts]  (SetCommTimeouts)[en-us/windows/win32/api/winbase/nf-winbase-setcommtimeouts]
        ///Parameters:
        ///*_readIntervalTimeout_ Specifies the maximum time, in milliseconds, allowed to elapse between the receipt of two characters in the ReadFile operation 
        ///*_readTotalTimeoutMultiplier_ Specifies the multiplier, in milliseconds, used to calculate the total time-out period for ReadFile operations 
        ///*_readTotalTimeoutConstant_ Specifies the constant, in milliseconds, used to calculate the total time-out period for ReadFile operations 
        ///*_writeTotalTimeoutMultiplier_ Specifies the multiplier, in milliseconds, used to calculate the total time-out period for WriteFile operations 
        ///*_writeTotalTimeoutConstant_ Specifies the constant, in milliseconds, used to calculate the total time-out period for WriteFile operations 
        ///Returns: Returns true, if method executing successfully, else returns false 
        ///</summary>
        public virtual bool SetTimeouts(int readIntervalTimeout, int readTotalTimeoutMultiplier, int readTotalTimeoutConstant, int writeTotalTimeoutMultiplier, int writeTotalTimeoutConstant)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetTimeouts", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The five values are passed in this fixed order: read interval, read multiplier, read
            // constant, write multiplier, write constant. Swapping two of them would still
            // compile, since all are int.
            bool retVal = this.ocx.SetTimeouts(readIntervalTimeout, readTotalTimeoutMultiplier, readTotalTimeoutConstant, writeTotalTimeoutMultiplier, writeTotalTimeoutConstant);
            return retVal;
        }

        ///<summary>
        ///This method sets true to there is a mandatory matching the specified baud rate and other transmission parameters with the settings of the driver on the hardware communications port.
        ///Parameters:
        ///*_strictBaudrate_ Use it for enable or disable mandatory matching. Default is false 
        ///Returns: Returns true, if the method executed successfully, else returns false 
        ///</summary>
        public virtual bool SetStrictBaudrate(bool strictBaudrate)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetStrictBaudrate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.SetStrictBaudrate(strictBaudrate);
            return retVal;
        }

        ///<summary>
        ///This method suspends character transmission and places the transmission line in a break state until the ClearBreak function, or purge functions are called (with PURGE_TXCLEAR specified).
        ///Parameters:
        ///*_break_ Use it for enable or disable character transmission and place the transmission line in a break state. True disable character transmission, false enable it
        ///Returns: Returns true, if method is executed successfully, else returns false 
        ///</summary>
        public virtual bool SetBreak(bool @break)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetBreak", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.SetBreak(@break);
            return retVal;
        }

        ///<summary>
        ///This method sets state of Wiring links
        ///Parameters:
        ///*_dtr_ Can take value from DcbFlag enumeration. Sets the Data Terminal Ready (DTR) control signal to its default state 
        ///*_rts_ Can take value from DcbFlag enumeration. Sets the Request To Send (RTS) control signal to its default state 
        ///*_out1_ Can take value from DcbFlag enumeration. Sets the Out1 control signal to its default state 
        ///*_out2_ Can take value from DcbFlag enumeration. Sets the Out2 control signal to its default state 
        ///Returns: Returns true, if method is executed successfully, else returns false 
        ///</summary>
        public virtual bool SetWiring(int dtr, int rts, int out1, int out2)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetWiring", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All four arguments are int, so the order dtr, rts, out1, out2 is not checked by the
            // compiler.
            bool retVal = this.ocx.SetWiring(dtr, rts, out1, out2);
            return retVal;
        }

        ///<summary>
        ///This method retrieves the name of occupied port by Creating port or attaching another. Application always after start enumerate names of  ports, and internal list of names appears
        ///Parameters:
        ///*_numberPort_ Index of port name array to retrieve 
        ///Returns: Returns the port name 
        ///</summary>
        public virtual string EnumVirtualPort(int numberPort)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnumVirtualPort", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // numberPort is an index into the control's list of names. It is forwarded without any
            // range check against CountVirtualPort.
            string retVal = this.ocx.EnumVirtualPort(numberPort);
            return retVal;
        }

        ///<summary>
        ///This method writes the data from input string to the serial port. For more details, see (WriteFile)[en-us/library/windows/desktop/aa365747(v=vs.85).aspx] function
        ///Parameters:
        ///*_string_ Specifies the buffer containing the string to be written 
        ///Returns: Returns the number of bytes transferred. Returns -1, if method executed with error 
        ///</summary>
        public virtual int WriteStr(string @string)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("WriteStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A return of -1 signals an error, while other values are byte counts.
            int retVal = this.ocx.WriteStr(@string);
            return retVal;
        }

        ///<summary>
        ///This method reads data from the serial port. For more details, see (ReadFile)[en-us/library/windows/desktop/aa365218(v=vs.85).aspx] function
        ///Parameters:
        ///There is no parameters
        ///Returns: Returns buffer for storing the string 
        ///</summary>
        public virtual string ReadStr()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadStr();
            return retVal;
        }

        ///<summary>
        ///Reads specified amount of data from serial port. For more details, see (ReadFile)[en-us/library/windows/desktop/aa365218(v=vs.85).aspx] function.
        ///Parameters:
        ///*_count_ Specifies the size of an array to read as input, and sets the value to is set to the amount of data actually read
        ///Returns: Returns buffer for storing the array 
        ///</summary>
        public virtual object ReadArray(int count)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadArray", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The result is returned as the object the control produced. Callers must cast it to
            // the array type they expect.
            object retVal = this.ocx.ReadArray(count);
            return retVal;
        }

        ///<summary>
        ///This method writes the data from input array to the serial port. For more details, see (WriteFile)[en-us/library/windows/desktop/aa365747(v=vs.85).aspx] function
        ///Parameters:
        ///*_buffer_ Input array to  write 
        ///Returns: Returns the number of bytes transferred. Returns -1, if method executed with error 
        ///</summary>
        public virtual int WriteArray(object buffer)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("WriteArray", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The buffer is passed as object so the control receives it as a variant. A return of
            // -1 signals an error.
            int retVal = this.ocx.WriteArray(buffer);
            return retVal;
        }

        ///<summary>
        ///When this method is executed with success, the OnLineControl event occurs
        ///Parameters:
        ///*_stopBits_ Specifies the stop-bit(s) used on the port. Value can be taken from StopBits enumeration 
        ///*_parity_ Specifies the parity scheme to be used. Value can be taken from ParityScheme enumeration 
        ///*_wordLength_ Specifies the number of Data bits transmitted and received for each character. Value can be taken from ByteSize enum
        ///Returns: Returns true, if method is executed successfully, else returns false 
        ///</summary>
        public virtual bool SetLineControl(int stopBits, int parity, int wordLength)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetLineControl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // On success the control fires OnLineControl, which reaches subscribers only if the
            // sink is connected.
            bool retVal = this.ocx.SetLineControl(stopBits, parity, wordLength);
            return retVal;
        }

        ///<summary>
        ///When this method is executed with success, the OnHandflow event occurs
        ///Parameters:
        ///*_controlHandShake_ Specifies the flags used in the XON/XOFF flow control protocol and controls the operation of the CTS and DSR modem signals. See HandshakeOption enumeration 
        ///*_flowReplace_ Specifies how the serial port replaces data received from the modem when errors occur. Value can be taken from ErrorReplace enumeration 
        ///*_xOnLimit_ Specifies the minimum number of bytes allowed in the input buffer before the flow control protocol sends the XON character 
        ///*_xOffLimit_ Specifies the maximum number of free bytes allowed in the input buffer before the flow control protocol sends the XOFF character 
        ///Returns: Returns true if successful, or false otherwise 
        ///</summary>
        public virtual bool SetHandflow(uint controlHandShake, uint flowReplace, int xOnLimit, int xOffLimit)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetHandflow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // controlHandShake and flowReplace are uint here, while the ControlHandShake and
            // FlowReplace properties are int. Values with the high bit set therefore differ
            // between the two paths.
            bool retVal = this.ocx.SetHandflow(controlHandShake, flowReplace, xOnLimit, xOffLimit);
            return retVal;
        }

        ///<summary>
        ///When this method is executed with success, the OnSpecialChars event occurs
        ///Parameters:
        ///*_eofChar_ Specifies the value of the character used to signal the end of data 
        ///*_errorChar_ Specifies the value of the character used to signal an error. Used only in event detection 
        ///*_breakChar_ Specifies the value of the character used to signal a break event 
        ///*_eventChar_ Specifies the value of the character used to signal an event 
        ///*_xOnChar_ Specifies the value of the XON character for both transmission and receipt 
        ///*_xOffChar_ Specifies the value of the XOFF character for both transmission and receipt 
        ///Returns: Returns true if successful, or false otherwise 
        ///</summary>
        public virtual bool SetChars(sbyte eofChar, sbyte errorChar, sbyte breakChar, sbyte eventChar, sbyte xOnChar, sbyte xOffChar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetChars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Each special character is an sbyte. Byte values from 128 to 255 must be passed as
            // their negative sbyte equivalents; for example 0x91 is passed as -111.
            bool retVal = this.ocx.SetChars(eofChar, errorChar, breakChar, eventChar, xOnChar, xOffChar);
            return retVal;
        }

        ///<summary>
        ///Appends the string mask to the end of the access list.
        ///Parameters:
        ///*_mask_ Mask string value
        ///*_access_ Specifies the access: true - allow access; and false - deny access.
        ///Returns: Returns true if successful, or false otherwise 
        ///</summary>
        public virtual bool AppendAccessMask(string mask, bool access)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AppendAccessMask", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.AppendAccessMask(mask, access);
            return retVal;
        }

        ///<summary>
        ///Inserts the string mask in the access list.
        ///Parameters:
        ///*_mask_ Mask string value
        ///*_access_ Specifies the access: True - allow access; False - deny access.
        ///*_pos_ Specifies the index position in the access list 
        ///Returns: Returns true if successful, or false otherwise 
        ///</summary>
        public virtual bool InsertAccessMask(string mask, bool access, int pos)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("InsertAccessMask", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // pos selects where the mask is inserted in the access list. Entries at and after that
            // index move one place back.
            bool retVal = this.ocx.InsertAccessMask(mask, access, pos);
            return retVal;
        }

        ///<summary>
        ///This method gets the character pattern and rights to the process spooler.
        ///Parameters:
        ///*_pos_ Specifies the index position in the spooler access list  
        ///*_mask_ Mask string value 
        ///*_access_ Specifies the access. True - allow access; False - deny access. 
        ///Returns: Returns true if successful, or false otherwise 
        ///</summary>
        public virtual bool GetAccessMask(int pos, out string mask, out bool access)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAccessMask", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // mask and access are only meaningful when the call returns true.
            bool retVal = this.ocx.GetAccessMask(pos, out mask, out access);
            return retVal;
        }

        ///<summary>
        ///This method removes the character mask from the switch spooler list.
        ///Parameters:
        ///*_pos_ Specifies the index position in the spooler access list 
        ///Returns: Returns true if successful, or false otherwise 
        ///</summary>
        public virtual bool DeleteAccessMask(int pos)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteAccessMask", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Removing an entry shifts the later entries down by one. Indices held from earlier
            // calls may then point at a different mask.
            bool retVal = this.ocx.DeleteAccessMask(pos);
            return retVal;
        }

        ///<summary>
        ///This method clears the character pattern to the switch spooler list.
        ///Parameters:
        ///There is no parameters
        ///Returns: Returns true if successful, or false otherwise 
        ///</summary>
        public virtual bool ClearAccessMask()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ClearAccessMask", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.ClearAccessMask();
            return retVal;
        }

        ///<summary>
        ///Create port for user with a given name.
        ///Parameters:
        ///*_portName_ Specifies name for creation virtual port
        ///*_idUserSession_ Specifies ID to user
        ///Returns: Returns true if successful, or false otherwise 
        ///</summary>
        public virtual bool CreatePortEx(string portName, string idUserSession)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CreatePortEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.CreatePortEx(portName, idUserSession);
            return retVal;
        }

        ///<summary>
        ///@brief Attach the existing port that was created using a call to the CreatePort method.
        ///@param portName Specifies name of the port that needs to attach
        ///@param idUserSession Specifies ID to user
        ///@return bool Returns true, if port is attached successfully, else returns false
        ///</summary>
        public virtual bool AttachEx(string portName, string idUserSession)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AttachEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool retVal = this.ocx.AttachEx(portName, idUserSession);
            return retVal;
        }

        /// <summary>
        /// Called by AxHost once the control exists, after AttachInterfaces has set ocx. It
        /// subscribes a new multicaster to the control's event interface.
        /// </summary>
        protected override void CreateSink()
        {
            // Any failure is swallowed. The control still works for calls, but no events reach the
            // form's handlers, and cookie stays null.
            try
            {
                this.eventMulticaster = new AxVSPortAxEventMulticaster(this);
                // The cookie subscribes the multicaster to the control's connection point.
                // DetachSink needs it to unsubscribe.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(VSPortLib._IVSPortAxEvents));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Called by AxHost when the control is being torn down. It unsubscribes the multicaster so
        /// the control stops calling into this object.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null and this line throws. The catch below
                // absorbs that, so teardown continues.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Called by AxHost after the control is created. If GetOcx returns an object that does not
        /// implement IVSPortAx, the cast throws and ocx stays null. Every member then throws
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((VSPortLib.IVSPortAx)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        internal void RaiseOnOnRxChar(object sender, _IVSPortAxEvents_OnRxCharEvent e)
        {
            // With no subscribers the event field is null, so the event is dropped rather than
            // invoking a null delegate. The same pattern is used in every RaiseOn method.
            if ((this.OnRxChar != null))
            {
                // Handlers run on the thread the control used to fire the event. Exceptions from a
                // handler propagate back into that call.
                this.OnRxChar(sender, e);
            }
        }

        internal void RaiseOnOnDTR(object sender, _IVSPortAxEvents_OnDTREvent e)
        {
            if ((this.OnDTR != null))
            {
                this.OnDTR(sender, e);
            }
        }

        internal void RaiseOnOnRTS(object sender, _IVSPortAxEvents_OnRTSEvent e)
        {
            if ((this.OnRTS != null))
            {
                this.OnRTS(sender, e);
            }
        }

        internal void RaiseOnOnRING(object sender, _IVSPortAxEvents_OnRINGEvent e)
        {
            if ((this.OnRING != null))
            {
                this.OnRING(sender, e);
            }
        }

        internal void RaiseOnOnOpenClose(object sender, _IVSPortAxEvents_OnOpenCloseEvent e)
        {
            if ((this.OnOpenClose != null))
            {
                this.OnOpenClose(sender, e);
            }
        }

        internal void RaiseOnOnTimeouts(object sender, _IVSPortAxEvents_OnTimeoutsEvent e)
        {
            if ((this.OnTimeouts != null))
            {
                this.OnTimeouts(sender, e);
            }
        }

        internal void RaiseOnOnLineControl(object sender, _IVSPortAxEvents_OnLineControlEvent e)
        {
            if ((this.OnLineControl != null))
            {
                this.OnLineControl(sender, e);
            }
        }

        internal void RaiseOnOnHandflow(object sender, _IVSPortAxEvents_OnHandflowEvent e)
        {
            if ((this.OnHandflow != null))
            {
                this.OnHandflow(sender, e);
            }
        }

        internal void RaiseOnOnSpecialChars(object sender, _IVSPortAxEvents_OnSpecialCharsEvent e)
        {
            if ((this.OnSpecialChars != null))
            {
                this.OnSpecialChars(sender, e);
            }
        }

        internal void RaiseOnOnBaudRate(object sender, _IVSPortAxEvents_OnBaudRateEvent e)
        {
            if ((this.OnBaudRate != null))
            {
                this.OnBaudRate(sender, e);
            }
        }

        internal void RaiseOnOnEvent(object sender, _IVSPortAxEvents_OnEventEvent e)
        {
            if ((this.OnEvent != null))
            {
                this.OnEvent(sender, e);
            }
        }

        internal void RaiseOnOnBreak(object sender, _IVSPortAxEvents_OnBreakEvent e)
        {
            if ((this.OnBreak != null))
            {
                this.OnBreak(sender, e);
            }
        }
    }
}
