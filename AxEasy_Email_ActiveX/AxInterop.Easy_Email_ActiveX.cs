/*
 * Turns callbacks from the Easy_Email_ActiveX component into events raised on an AxcEmail parent.
 * The multicaster implements the component's __cEmail interface. Each callback wraps its arguments
 * in an event object and passes it to the parent's matching Raise method, with the parent as
 * sender. For by-ref arguments it then copies the field back. The small classes here only hold
 * values that handlers read and may change.
 */
namespace AxEasy_Email_ActiveX
{
    

    #region __cEmailEvent classes
    public class __cEmail_SendFailedEvent
    {
        public string explanation;
        public __cEmail_SendFailedEvent(string explanation)
        {
            this.explanation = explanation;
        }
    }

    public class __cEmail_StatusEvent
    {
        public string status;
        public __cEmail_StatusEvent(string status)
        {
            this.status = status;
        }
    }

    #endregion

    /// <summary>
    ///This class contains the methods that must be called to raise an event. Not the event-raising methods themselves.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxcEmailEventMulticaster : Easy_Email_ActiveX.__cEmail
    {
        private AxcEmail parent;

        public AxcEmailEventMulticaster(AxcEmail parent)
        {
            this.parent = parent;
        }

        public virtual void SendSuccesful()
        {
            // This event has no data, so handlers get a fresh empty EventArgs.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnSendSuccesful(this.parent, e);
        }

        public virtual void SendFailed(ref string explanation)
        {
            __cEmail_SendFailedEvent e = new __cEmail_SendFailedEvent(explanation);
            this.parent.RaiseOnSendFailed(this.parent, e);
            // The field is copied back after the handlers run, so a handler that replaced the text
            // changes what the component receives through the ref argument.
            explanation = e.explanation;
        }

        public virtual void Status(ref string status)
        {
            __cEmail_StatusEvent e = new __cEmail_StatusEvent(status);
            this.parent.RaiseOnStatus(this.parent, e);
            status = e.status;
        }

        public virtual void Progress(ref int percentComplete)
        {
            __cEmail_ProgressEvent e = new __cEmail_ProgressEvent(percentComplete);
            this.parent.RaiseOnProgress(this.parent, e);
            percentComplete = e.percentComplete;
        }
    }
}
