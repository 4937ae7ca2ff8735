/*
 * Exposes a COM email control to Windows Forms by deriving from AxHost and forwarding every
 * property and method to the COM interface it holds. AxHost's activation sequence drives the flow:
 * AttachInterfaces casts the running object to _cEmail and stores it in ocx, CreateSink registers
 * an event sink with the control, and DetachSink unregisters it during teardown. Until ocx is set,
 * every property accessor and method throws InvalidActiveXStateException instead of calling into
 * COM. Control events come back through the sink into the internal Raise methods, which invoke the
 * delegates that callers attached through the four public events. Overloads with fewer parameters
 * fill in default arguments and call the COM method through reflection.
 */
namespace AxEasy_Email_ActiveX
{
    using Easy_Email_ActiveX;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// DefaultEvent makes SendSuccesful the event the designer selects by default, and the Clsid
    /// attribute carries the same class identifier the constructor passes to AxHost.
    /// </summary>
    [DefaultEvent("SendSuccesful"), DesignTimeVisible(true), AxHost.Clsid("{da2d0531-7e87-4471-b548-9f0813327a26}")]
    public class AxcEmail : AxHost
    {
        /// <summary>
        /// Typed COM interface of the hosted control; it stays null until AttachInterfaces
        /// succeeds, and every member checks it before calling through.
        /// </summary>
        private _cEmail ocx;
        /// <summary>
        /// Sink object registered with the control's connection point; it is created with a
        /// reference to this wrapper.
        /// </summary>
        private AxcEmailEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection point registration from CreateSink; DetachSink calls Disconnect on it, and it
        /// stays null if CreateSink failed.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate for the SendSuccesful event; it is null while no handler is attached,
        /// which is why RaiseOnSendSuccesful checks it first.
        /// </summary>
        private EventHandler onSendSuccesful;
        /// <summary>
        /// Backing delegate for SendFailed, fired through RaiseOnSendFailed.
        /// </summary>
        private __cEmail_SendFailedEventHandler onSendFailed;
        /// <summary>
        /// Backing delegate for Status, fired through RaiseOnStatus.
        /// </summary>
        private __cEmail_StatusEventHandler onStatus;
        /// <summary>
        /// Backing delegate for Progress, fired through RaiseOnProgress.
        /// </summary>
        private __cEmail_ProgressEventHandler onProgress;

        /// <summary>
        /// Hands the class identifier to AxHost, which creates the COM object from it; no COM calls
        /// happen here, so ocx stays null until AttachInterfaces runs.
        /// </summary>
        public AxcEmail() : base("da2d0531-7e87-4471-b548-9f0813327a26")
        {
        }

        /// <summary>
        /// Raised when the control reports a successful send; handlers receive the sender and
        /// EventArgs that the sink passes to RaiseOnSendSuccesful.
        /// </summary>
        public event EventHandler SendSuccesful
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler while the delegate field is replaced.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns a new multicast delegate and accepts a null first
                // argument, so the first handler simply becomes the whole list.
                this.onSendSuccesful = (EventHandler) Delegate.Combine(this.onSendSuccesful, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove returns null when the last handler is removed, and the raise
                // method treats that as having no subscribers.
                this.onSendSuccesful = (EventHandler) Delegate.Remove(this.onSendSuccesful, value);
            }
        }

        /// <summary>
        /// Hidden keeps the designer from writing this value into generated form code, so it is
        /// only set at run time; DispId ties the property to the control's dispatch member.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6803001d)]
        public virtual bool AsHTML
        {
            // Every getter in this class follows the same pattern: reject access before the COM
            // interface is attached, then return the control's value unchanged.
            get
            {
                // ocx is null before AttachInterfaces has run, or after it caught a failed cast;
                // throwing here reports which member was used too early.
                if (this.ocx == null)
                {
                    // PropertyGet tells the exception that a read was attempted, separating it
                    // from the PropertySet case below.
                    throw new InvalidActiveXStateException("AsHTML", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AsHTML;
            }
            // Setters pass the value straight to the control without validation, so any range or
            // format rule is the control's own.
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AsHTML", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AsHTML = value;
            }
        }

        /// <summary>
        /// Attachment is held as a single string; how several entries are separated is up to the
        /// control, since this wrapper does no splitting.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6803001c)]
        public virtual string Attachment
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Attachment", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Attachment;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Attachment", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Attachment = value;
            }
        }

        [DispId(0x6803001b), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string BccRecipient
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BccRecipient", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BccRecipient;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BccRecipient", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BccRecipient = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6803001a)]
        public virtual string CcDisplayName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CcDisplayName", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CcDisplayName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CcDisplayName", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CcDisplayName = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030019)]
        public virtual string CcRecipient
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CcRecipient", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CcRecipient;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CcRecipient", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CcRecipient = value;
            }
        }

        /// <summary>
        /// The int values of ConnectRetry and the other numeric settings are forwarded as given;
        /// this class checks neither zero nor negative numbers.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030018)]
        public virtual int ConnectRetry
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ConnectRetry", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ConnectRetry;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ConnectRetry", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ConnectRetry = value;
            }
        }

        [DispId(0x68030017), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ConnectTimeout
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ConnectTimeout", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ConnectTimeout;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ConnectTimeout", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ConnectTimeout = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030016)]
        public virtual string ContentBase
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ContentBase", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ContentBase;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ContentBase", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ContentBase = value;
            }
        }

        /// <summary>
        /// Delimiter is only stored on the control; nothing in this wrapper uses it to split the
        /// recipient strings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030015)]
        public virtual string Delimiter
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Delimiter", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Delimiter;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Delimiter", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Delimiter = value;
            }
        }

        /// <summary>
        /// The enum value is cast by neither side here; the interop type VALIDATE_METHOD is passed
        /// to and from the control directly.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030014)]
        public virtual VALIDATE_METHOD EmailAddressValidation
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("EmailAddressValidation", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EmailAddressValidation;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("EmailAddressValidation", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EmailAddressValidation = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030013)]
        public virtual ENCODE_METHOD EncodeType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("EncodeType", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EncodeType;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("EncodeType", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EncodeType = value;
            }
        }

        /// <summary>
        /// The lower-case name matches the control's member, because the wrapper mirrors the COM
        /// interface's names exactly.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030012)]
        public virtual string from
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("from", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.from;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("from", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.from = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030011)]
        public virtual string FromDisplayName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("FromDisplayName", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FromDisplayName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("FromDisplayName", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FromDisplayName = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030010)]
        public virtual string Message
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Message", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Message;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Message", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Message = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6803000f)]
        public virtual int MessageTimeout
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MessageTimeout", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MessageTimeout;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MessageTimeout", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MessageTimeout = value;
            }
        }

        /// <summary>
        /// The password string is passed to the control as plain text, with no transformation in
        /// this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6803000e)]
        public virtual string Password
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Password", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Password;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Password", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Password = value;
            }
        }

        /// <summary>
        /// Only toggles the control's flag; any saving or loading of settings happens inside the
        /// control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6803000d)]
        public virtual bool PersistentSettings
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("PersistentSettings", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PersistentSettings;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("PersistentSettings", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PersistentSettings = value;
            }
        }

        [DispId(0x6803000c), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual MAIL_PRIORITY Priority
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Priority", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Priority;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Priority", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Priority = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6803000b)]
        public virtual bool Receipt
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Receipt", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Receipt;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Receipt", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Receipt = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6803000a)]
        public virtual string Recipient
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Recipient", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Recipient;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Recipient", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Recipient = value;
            }
        }

        [DispId(0x68030009), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RecipientDisplayName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("RecipientDisplayName", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RecipientDisplayName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("RecipientDisplayName", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RecipientDisplayName = value;
            }
        }

        [DispId(0x68030008), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ReplyToAddress
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ReplyToAddress", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReplyToAddress;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ReplyToAddress", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReplyToAddress = value;
            }
        }

        /// <summary>
        /// Its DispId skips two values from the sequence the other properties follow; the matching
        /// dispatch members are reached through get_SMTPHost and get_POP3Host further down rather
        /// than through properties.
        /// </summary>
        [DispId(0x68030005), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual VALIDATE_HOST_METHOD SMTPHostValidation
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SMTPHostValidation", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SMTPHostValidation;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SMTPHostValidation", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SMTPHostValidation = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030004)]
        public virtual int SMTPPort
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SMTPPort", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SMTPPort;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SMTPPort", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SMTPPort = value;
            }
        }

        [DispId(0x68030003), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Subject
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Subject;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Subject = value;
            }
        }

        [DispId(0x68030002), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool UseAuthentication
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UseAuthentication", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UseAuthentication;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UseAuthentication", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UseAuthentication = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030001)]
        public virtual bool UsePopAuthentication
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UsePopAuthentication", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UsePopAuthentication;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UsePopAuthentication", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UsePopAuthentication = value;
            }
        }

        /// <summary>
        /// Username is one of the credential properties; Password and the two authentication flags
        /// are set alongside it before a send.
        /// </summary>
        [DispId(0x68030000), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Username
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Username", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Username;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Username", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Username = value;
            }
        }

        /// <summary>
        /// Raised when the control reports a failed send; the event object carries the control's
        /// failure details as the interop type defines them.
        /// </summary>
        public event __cEmail_SendFailedEventHandler SendFailed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onSendFailed = (__cEmail_SendFailedEventHandler) Delegate.Combine(this.onSendFailed, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onSendFailed = (__cEmail_SendFailedEventHandler) Delegate.Remove(this.onSendFailed, value);
            }
        }

        /// <summary>
        /// Status updates from the control arrive through RaiseOnStatus and are passed to these
        /// handlers unchanged.
        /// </summary>
        public event __cEmail_StatusEventHandler Status
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onStatus = (__cEmail_StatusEventHandler) Delegate.Combine(this.onStatus, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onStatus = (__cEmail_StatusEventHandler) Delegate.Remove(this.onStatus, value);
            }
        }

        /// <summary>
        /// Progress notifications are forwarded unchanged; this wrapper does no computation on
        /// them.
        /// </summary>
        public event __cEmail_ProgressEventHandler Progress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onProgress = (__cEmail_ProgressEventHandler) Delegate.Combine(this.onProgress, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onProgress = (__cEmail_ProgressEventHandler) Delegate.Remove(this.onProgress, value);
            }
        }

        /// <summary>
        /// Returns whatever string the control reports, with no caching, so each call goes to COM.
        /// </summary>
        public virtual string GetIPHost()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("GetIPHost", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetIPHost();
        }

        /// <summary>
        /// Returns object because the interop signature does; callers must inspect or cast the
        /// boxed result themselves, and addressString may come back changed because it is passed by
        /// reference.
        /// </summary>
        public virtual object IsValidEmailAddress(ref string addressString)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("IsValidEmailAddress", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsValidEmailAddress(ref addressString);
        }

        /// <summary>
        /// Convenience overload that calls MXQuery with an empty domain string; it goes through
        /// reflection because the COM method takes its argument by reference and no local variable
        /// is passed.
        /// </summary>
        public virtual string MXQuery()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("MXQuery", ActiveXInvokeKind.MethodInvoke);
            }
            // Reflection needs the argument in an array; after Invoke, the control may write a new
            // value into parameters[0], which this overload throws away.
            object[] parameters = new object[] { "" };
            // GetMethod looks the method up by name on the interface type, and Invoke dispatches
            // it on the live COM object; the result is cast to string.
            return (string) typeof(_cEmail).GetMethod("MXQuery").Invoke(this.ocx, parameters);
        }

        /// <summary>
        /// Full form: ipDomain is passed by reference, so a value the control writes back is
        /// visible to the caller.
        /// </summary>
        public virtual string MXQuery(ref string ipDomain)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("MXQuery", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MXQuery(ref ipDomain);
        }

        /// <summary>
        /// Short overload that fills the three output arguments with defaults and returns only the
        /// reply flag, but still copies the address back to the caller.
        /// </summary>
        public virtual bool Ping(ref string address)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Ping", ActiveXInvokeKind.MethodInvoke);
            }
            // Defaults for the extra arguments, for example Ping("host") builds { "host", "", "",
            // false }.
            object[] parameters = new object[] { address, "", "", false };
            // Reflection writes by-reference results back into the array, so after this call
            // parameters[0..3] hold whatever the control set.
            bool replied = (bool) typeof(_cEmail).GetMethod("Ping").Invoke(this.ocx, parameters);
            // Copies the possibly rewritten address back to the caller's ref variable;
            // roundTripTime, dataSize and dataMatch from slots 1 to 3 are dropped.
            address = (string) parameters[0];
            return replied;
        }

        /// <summary>
        /// Full form: all four arguments are by reference, so the caller receives the round trip
        /// time, data size and match flag directly.
        /// </summary>
        public virtual bool Ping(ref string address, ref string roundTripTime, ref string dataSize, ref bool dataMatch)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Ping", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Ping(ref address, ref roundTripTime, ref dataSize, ref dataMatch);
        }

        /// <summary>
        /// Starts the send on the control; whether it completes at once or later is decided by the
        /// control, with the outcome reported through SendSuccesful or SendFailed.
        /// </summary>
        public virtual void send()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("send", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.send();
        }

        /// <summary>
        /// Forwards to the control's shutdown; the wrapper's own state, including ocx and the sink,
        /// is left untouched.
        /// </summary>
        public virtual void shutdown()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("shutdown", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.shutdown();
        }

        /// <summary>
        /// Unlike most methods here, the argument is passed by value, so the input string is never
        /// changed.
        /// </summary>
        public virtual string DecodeBase64String(string str2Decode)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("DecodeBase64String", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DecodeBase64String(str2Decode);
        }

        /// <summary>
        /// Convenience overload that passes an empty key; reflection is used because the COM method
        /// takes sKey by reference.
        /// </summary>
        public virtual int Init()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Init", ActiveXInvokeKind.MethodInvoke);
            }
            // Any key the control writes back into parameters[0] is discarded; only the int status
            // is returned.
            object[] parameters = new object[] { "" };
            return (int) typeof(_cEmail).GetMethod("Init").Invoke(this.ocx, parameters);
        }

        /// <summary>
        /// Full form that lets the caller supply sKey and see any value the control writes back.
        /// </summary>
        public virtual int Init(ref string sKey)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Init", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Init(ref sKey);
        }

        /// <summary>
        /// Counterpart to Init; returns the control's int result unchanged.
        /// </summary>
        public virtual int DeInit()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("DeInit", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DeInit();
        }

        /// <summary>
        /// Short overload that passes an empty options string and copies only strRTF back to the
        /// caller.
        /// </summary>
        public virtual string crtf2html(ref string strRTF)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("crtf2html", ActiveXInvokeKind.MethodInvoke);
            }
            // Slot 0 holds the caller's RTF and slot 1 the default empty options; both are by
            // reference on the COM side.
            object[] parameters = new object[] { strRTF, "" };
            string html = (string) typeof(_cEmail).GetMethod("crtf2html").Invoke(this.ocx, parameters);
            // Reads back slot 0 after Invoke so a changed RTF string reaches the caller, keeping
            // the ref behaviour of the full overload.
            strRTF = (string) parameters[0];
            return html;
        }

        /// <summary>
        /// Full form: both strings are by reference, so changes the control makes to either are
        /// visible to the caller.
        /// </summary>
        public virtual string crtf2html(ref string strRTF, ref string strOptions)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("crtf2html", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.crtf2html(ref strRTF, ref strOptions);
        }

        /// <summary>
        /// Exposed as a method named like a property getter, matching the member name on the
        /// interop interface.
        /// </summary>
        public virtual string get_POP3Host()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_POP3Host", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_POP3Host();
        }

        /// <summary>
        /// Same shape as get_POP3Host: returns the control's SMTP host string, with no setter
        /// offered by this wrapper.
        /// </summary>
        public virtual string get_SMTPHost()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_SMTPHost", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SMTPHost();
        }

        /// <summary>
        /// Returns the control's bool result directly; the wrapper keeps no connection state of its
        /// own.
        /// </summary>
        public virtual bool Connect()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Connect", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Connect();
        }

        /// <summary>
        /// Forwards to the control; nothing here checks that Connect was called first.
        /// </summary>
        public virtual void Disconnect()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Disconnect", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disconnect();
        }

        /// <summary>
        /// Short overload that supplies a default type string; reflection is used because
        /// strDefault is by reference on the COM side.
        /// </summary>
        public virtual string GetContentType(string strFile)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("GetContentType", ActiveXInvokeKind.MethodInvoke);
            }
            // For example GetContentType("a.bin") invokes the control with { "a.bin",
            // "application/octet-stream" }, and that default is what the control may fall back to.
            object[] parameters = new object[] { strFile, "application/octet-stream" };
            return (string) typeof(_cEmail).GetMethod("GetContentType").Invoke(this.ocx, parameters);
        }

        /// <summary>
        /// Full form: the caller chooses the default and can read back any value the control writes
        /// into strDefault.
        /// </summary>
        public virtual string GetContentType(string strFile, ref string strDefault)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("GetContentType", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetContentType(strFile, ref strDefault);
        }

        /// <summary>
        /// sHostName is by reference, so the control may write back a changed host name alongside
        /// the returned address.
        /// </summary>
        public virtual string GetIPAddress(ref string sHostName)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("GetIPAddress", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetIPAddress(ref sHostName);
        }

        /// <summary>
        /// AxHost calls this after AttachInterfaces, so ocx is already set when the sink is
        /// registered; this is how COM events reach the Raise methods.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is built with this wrapper so the events it receives can be
                // forwarded to this instance.
                this.eventMulticaster = new AxcEmailEventMulticaster(this);
                // Registers the multicaster with the control's connection point for the __cEmail
                // event interface; the cookie is kept so DetachSink can undo it.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(__cEmail));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this when the control is being torn down, undoing the registration made in
        /// CreateSink.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null, and the resulting exception is absorbed by
                // the catch below.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the COM object exists; the cast gives the typed interface that
        /// every member of this class calls through.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If GetOcx does not return something castable to _cEmail, the exception is
                // absorbed and ocx stays null, so later calls throw InvalidActiveXStateException.
                this.ocx = (_cEmail) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fires SendSuccesful; the null check skips the call when no handler is attached, since
        /// invoking a null delegate would throw.
        /// </summary>
        internal void RaiseOnSendSuccesful(object sender, EventArgs e)
        {
            if (this.onSendSuccesful != null)
            {
                this.onSendSuccesful(sender, e);
            }
        }

        /// <summary>
        /// Fires SendFailed with the failure event object unchanged, or does nothing when there are
        /// no subscribers.
        /// </summary>
        internal void RaiseOnSendFailed(object sender, __cEmail_SendFailedEvent e)
        {
            if (this.onSendFailed != null)
            {
                this.onSendFailed(sender, e);
            }
        }

        /// <summary>
        /// Fires Status, passing the control's status event object through untouched.
        /// </summary>
        internal void RaiseOnStatus(object sender, __cEmail_StatusEvent e)
        {
            if (this.onStatus != null)
            {
                this.onStatus(sender, e);
            }
        }

        /// <summary>
        /// Fires Progress; as with the others, nothing happens when onProgress is null.
        /// </summary>
        internal void RaiseOnProgress(object sender, __cEmail_ProgressEvent e)
        {
            if (this.onProgress != null)
            {
                this.onProgress(sender, e);
            }
        }
    }
}
