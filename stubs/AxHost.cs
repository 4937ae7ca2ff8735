// Stand-in for System.Windows.Forms.AxHost, the ActiveX host that Mono lacks off Windows. It
// creates the control of its CLSID from this assembly (the class carrying that [Guid]) when its
// handle is created, then calls AttachInterfaces and CreateSink; DetachSink runs when the handle
// goes. AxcEmail binds to it ahead of its using System.Windows.Forms.
namespace AxEasy_Email_ActiveX
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;

    public class AxHost : Control, ISupportInitialize
    {
        private readonly Guid clsid;
        private object ocx;

        public AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.AxHost.State OcxState { get; set; }

        /// <summary>
        /// BeginInit and EndInit do nothing here, while the Windows Forms AxHost keeps track of
        /// initialisation and defers creating the control until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public object GetOcx()
        {
            return this.ocx;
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

        protected override void OnHandleCreated(EventArgs e)
        {
            if (this.ocx == null)
            {
                Type type = typeof(AxHost).Assembly.GetTypes().First(t => t.IsClass && t.GUID == this.clsid);
                this.ocx = Activator.CreateInstance(type);
                this.AttachInterfaces();
                this.CreateSink();
            }
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            this.DetachSink();
            base.OnHandleDestroyed(e);
        }

        [AttributeUsage(AttributeTargets.Class, Inherited = false)]
        public sealed class ClsidAttribute : Attribute
        {
            /// <summary>
            /// The CLSID given is ignored in this stub, unlike Windows Forms, whose ClsidAttribute
            /// keeps it in its Value property; here the control is found by the [Guid] on a class
            /// of this assembly instead.
            /// </summary>
            public ClsidAttribute(string clsid)
            {
            }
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
                : base(kind + " of '" + name + "' failed: the ActiveX control has not been created.")
            {
            }
        }

        public class ConnectionPointCookie
        {
            private IConnectionPoint connectionPoint;
            private int cookie;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                Guid iid = eventInterface.GUID;
                ((IConnectionPointContainer) source).FindConnectionPoint(ref iid, out this.connectionPoint);
                this.connectionPoint.Advise(sink, out this.cookie);
            }

            public void Disconnect()
            {
                if (this.connectionPoint != null)
                {
                    this.connectionPoint.Unadvise(this.cookie);
                    this.connectionPoint = null;
                }
            }
        }
    }
}
