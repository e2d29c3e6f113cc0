// Stand-in for the ActiveX container (System.Windows.Forms.AxHost), whose COM hosting Mono lacks.
// Compiled into the wrapper's assembly, it takes the place of System.Windows.Forms.AxHost for the
// wrapper: EndInit creates the control object (the class of this assembly whose Guid is the CLSID),
// and a ConnectionPointCookie connects an event sink to it so that the control calls the sink.
namespace AxVSPortLib
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class AxHost : Control, ISupportInitialize
    {
        private readonly Guid clsid;

        private object instance;

        public AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
            this.Visible = false;
        }

        public System.Windows.Forms.AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // Finds the control among this assembly's classes by Guid and constructs it directly,
            // where the real AxHost creates it through COM from the registered CLSID.
            Type control = typeof(AxHost).Assembly.GetTypes().FirstOrDefault(
                t => Attribute.IsDefined(t, typeof(GuidAttribute)) && t.GUID == this.clsid);
            if (control == null)
            {
                return;
            }
            this.instance = Activator.CreateInstance(control);
            this.AttachInterfaces();
            this.CreateSink();
        }

        protected object GetOcx()
        {
            return this.instance;
        }

        protected virtual void AttachInterfaces()
        {
        }

        protected virtual void CreateSink()
        {
        }

        protected virtual void DetachSink()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachSink();
            }
            base.Dispose(disposing);
        }

        [AttributeUsage(AttributeTargets.Class)]
        public sealed class ClsidAttribute : Attribute
        {
            public ClsidAttribute(string clsid)
            {
                this.Value = clsid;
            }

            public string Value { get; }
        }

        public enum ActiveXInvokeKind
        {
            MethodInvoke,
            PropertyGet,
            PropertySet
        }

        public class InvalidActiveXStateException : Exception
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base("The ActiveX control is not created: " + kind + " of " + name)
            {
            }
        }

        public class ConnectionPointCookie
        {
            private readonly VSPortLib.VSPortAx source;

            private readonly object sink;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                if (!eventInterface.IsInstanceOfType(sink))
                {
                    throw new InvalidCastException("The sink does not implement " + eventInterface.FullName);
                }
                // Only a VSPortAx can be the source here; the real cookie works with any COM
                // object that offers a connection point for the event interface.
                this.source = (VSPortLib.VSPortAx)source;
                this.sink = sink;
                this.source.Advise((VSPortLib._IVSPortAxEvents)sink);
            }

            public void Disconnect()
            {
                this.source.Unadvise((VSPortLib._IVSPortAxEvents)this.sink);
            }
        }
    }
}
