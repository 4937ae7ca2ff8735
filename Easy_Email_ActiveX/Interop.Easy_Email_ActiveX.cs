/*
 * Declares the managed view of an email COM component: the _cEmail interface with its settings,
 * network helpers and send calls, four enums for its property values, and the __cEmail callback
 * interface with the plumbing that turns its calls into .NET events. When a client adds a handler,
 * __cEmail_EventProvider looks up the component's connection point for __cEmail, advises a new
 * __cEmail_SinkHelper holding that one delegate, and keeps the helper with its cookie in a list.
 * The component then calls the helper, which forwards to the delegate and passes ref arguments
 * both ways. Removing the last handler, or Dispose, unadvises and releases the connection point,
 * and every change to the list or connection point runs under a lock on the provider.
 */
namespace Easy_Email_ActiveX
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// Callback interface the component calls through IDispatch, picking the method by the DispIds
    /// 1 to 4 below. Its Guid is the IID that the provider's Init passes to FindConnectionPoint, so
    /// it has to match the component's outgoing interface or no connection point is found.
    /// </summary>
    [ComImport]
    [Guid("BB50967B-50B7-4C1E-9095-12DF7CDC6D9C")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __cEmail
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SendSuccesful();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SendFailed([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Explanation);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Status([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Status);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Progress([In, Out] ref int PercentComplete);
    }

    /// <summary>
    /// The object handed to IConnectionPoint.Advise, which the component then calls as __cEmail.
    /// ClassInterfaceType.None means COM sees only the __cEmail implementation. The helpers the
    /// provider creates each carry one non-null delegate, so one subscribed handler is one advise
    /// connection.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __cEmail_SinkHelper : __cEmail
    {
        /// <summary>
        /// Cookie written by Advise and handed back to Unadvise to end this helper's connection. It
        /// stays 0 until Advise returns.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Per-event targets. The provider's add accessor sets only the one for the event being
        /// subscribed, and the rest stay null, so their forwarding methods below do nothing.
        /// </summary>
        public __cEmail_ProgressEventHandler m_ProgressDelegate;
        public __cEmail_SendFailedEventHandler m_SendFailedDelegate;
        public __cEmail_SendSuccesfulEventHandler m_SendSuccesfulDelegate;
        public __cEmail_StatusEventHandler m_StatusDelegate;

        /// <summary>
        /// Internal, so only code in this assembly creates helpers. Every delegate starts null
        /// until an add accessor assigns one after Advise.
        /// </summary>
        internal __cEmail_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_SendSuccesfulDelegate = null;
            this.m_SendFailedDelegate = null;
            this.m_StatusDelegate = null;
            this.m_ProgressDelegate = null;
        }

        /// <summary>
        /// Called by the component. It forwards the same ref to the handler so an updated value
        /// flows back. With no delegate set it simply returns, which also covers a callback that
        /// arrives after Advise but before the provider assigns the delegate.
        /// </summary>
        public void Progress(ref int percentComplete)
        {
            if (this.m_ProgressDelegate != null)
            {
                this.m_ProgressDelegate(ref percentComplete);
            }
        }

        /// <summary>
        /// Same forwarding as Progress. The explanation is passed by reference through to the
        /// handler.
        /// </summary>
        public void SendFailed(ref string explanation)
        {
            if (this.m_SendFailedDelegate != null)
            {
                this.m_SendFailedDelegate(ref explanation);
            }
        }

        /// <summary>
        /// No arguments. The handler is invoked only when this helper was created for
        /// SendSuccesful.
        /// </summary>
        public void SendSuccesful()
        {
            if (this.m_SendSuccesfulDelegate != null)
            {
                this.m_SendSuccesfulDelegate();
            }
        }

        /// <summary>
        /// Forwards the status string by reference, like SendFailed.
        /// </summary>
        public void Status(ref string status)
        {
            if (this.m_StatusDelegate != null)
            {
                this.m_StatusDelegate(ref status);
            }
        }
    }

    /// <summary>
    /// Its signature mirrors __cEmail.Progress so the sink helper can pass the ref argument
    /// straight through. ComVisible(false) keeps the delegate type out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void __cEmail_ProgressEventHandler([In, Out] ref int PercentComplete);

    /// <summary>
    /// Event view of the __cEmail source interface; __cEmail_EventProvider connects its handlers.
    /// </summary>
    [ComEventInterface(typeof(__cEmail), typeof(__cEmail_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface __cEmail_Event
    {
        /// <summary>
        /// Each event corresponds to the __cEmail method of the same name. Subscribing runs the
        /// matching add accessor in __cEmail_EventProvider.
        /// </summary>
        event __cEmail_SendSuccesfulEventHandler SendSuccesful;
        event __cEmail_SendFailedEventHandler SendFailed;
        event __cEmail_StatusEventHandler Status;
        event __cEmail_ProgressEventHandler Progress;
    }

    internal sealed partial class __cEmail_EventProvider : __cEmail_Event, IDisposable
    {
        /// <summary>
        /// Helpers in the order they were added, across all four events; remove accessors scan it
        /// from the start and take the first match.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add, and again after the last handler is removed or after Dispose.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        public __cEmail_EventProvider(object pContainer)
        {
            // The container is only stored here; it is first used when a handler is added. An
            // object that does not implement IConnectionPointContainer makes this cast throw
            // InvalidCastException.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) pContainer;
        }

        /// <summary>
        /// Unadvises all current handlers at once. The provider can still take new handlers
        /// afterwards, because the next add finds a null connection point and calls Init again.
        /// </summary>
        public void Dispose()
        {
            this.ReleaseEventSinks();
            // Tells the runtime not to run a finalizer for this object, since the sinks are
            // already released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every helper and releases the connection point, under the accessors' lock.
        /// </summary>
        private void ReleaseEventSinks()
        {
            // Locks on the provider instance, the same lock every add and remove accessor takes,
            // so a release cannot interleave with a subscription change.
            Monitor.Enter(this);
            try
            {
                // A null list means nothing was advised or everything was already released, so no
                // Unadvise calls are made.
                if (this.m_aEventSinkHelpers != null)
                {
                    foreach (__cEmail_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                }
                // ReleaseComObject throws ArgumentException for an object that is not a COM
                // wrapper, hence the IsComObject check.
                if ((this.m_ConnectionPoint != null) && Marshal.IsComObject(this.m_ConnectionPoint))
                {
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Asks the component for the connection point whose IID is __cEmail's Guid, then starts an
        /// empty helper list. It is called only from add accessors, while the lock is held and the
        /// connection point is null. If FindConnectionPoint fails, the exception propagates through
        /// the caller's finally, which still releases the lock.
        /// </summary>
        private void Init()
        {
            Guid riid = typeof(__cEmail).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public event __cEmail_ProgressEventHandler Progress
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    // Connects lazily on the first subscription, or on the first one after the
                    // last handler was removed.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // Builds a new helper for every handler. Adding the same delegate twice
                    // advises two helpers, so the component's callback reaches it twice.
                    __cEmail_SinkHelper helper = new __cEmail_SinkHelper();
                    // Advise gives the helper to the component and writes the cookie straight into
                    // the helper's field. If Advise throws, the helper never reaches the list.
                    this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_ProgressDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // Removing when nothing is subscribed, or when no helper matches the value,
                    // changes nothing.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // Count is read once. The loop breaks right after a RemoveAt, so the
                        // shifted indices are never read.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            __cEmail_SinkHelper helper = (__cEmail_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Delegate Equals compares target and method, so a handler equal to
                            // the one added is found even if it is a different delegate instance.
                            if ((helper.m_ProgressDelegate != null) && helper.m_ProgressDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Count is the list size before removal, across all four events.
                                // Example: with a Progress and a Status handler (count 2),
                                // removing one leaves one and keeps the connection. With count 1
                                // the list is now empty, so the connection point is released and
                                // both fields are nulled, ready for Init on the next add.
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same add and remove steps as Progress, keyed on m_SendFailedDelegate. Because the helper
        /// list and connection point are shared by all events, removing the last SendFailed handler
        /// keeps the connection while other handlers remain.
        /// </summary>
        public event __cEmail_SendFailedEventHandler SendFailed
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    __cEmail_SinkHelper helper = new __cEmail_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_SendFailedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            __cEmail_SinkHelper helper = (__cEmail_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_SendFailedDelegate != null) && helper.m_SendFailedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern again, for the argument-less SendSuccesful callback.
        /// </summary>
        public event __cEmail_SendSuccesfulEventHandler SendSuccesful
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    __cEmail_SinkHelper helper = new __cEmail_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_SendSuccesfulDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            __cEmail_SinkHelper helper = (__cEmail_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_SendSuccesfulDelegate != null) && helper.m_SendSuccesfulDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, for Status; its helper forwards the status string by reference.
        /// </summary>
        public event __cEmail_StatusEventHandler Status
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    __cEmail_SinkHelper helper = new __cEmail_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_StatusDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            __cEmail_SinkHelper helper = (__cEmail_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_StatusDelegate != null) && helper.m_StatusDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
    }

    /// <summary>
    /// Passed to the component as these integers through _cEmail.Priority. They are not
    /// consecutive, so casting 0, 2 or 4 to this type gives an unnamed value.
    /// </summary>
    [Guid("83CADE21-AA68-4941-89E7-C9832C064C8B")]
    public enum MAIL_PRIORITY
    {
        HIGH_PRIORITY = 1,
        LOW_PRIORITY = 5,
        NORMAL_PRIORITY = 3
    }

    /// <summary>
    /// Implicit values 0 and 1, used by _cEmail.EncodeType.
    /// </summary>
    [Guid("44CF186F-4DCA-477A-9132-26719BE9FB6B")]
    public enum ENCODE_METHOD
    {
        MIME_ENCODE,
        UU_ENCODE
    }

    /// <summary>
    /// Implicit values 0 and 1, used by _cEmail.EmailAddressValidation.
    /// </summary>
    [Guid("C1C9A911-1122-4020-9DFB-1AC3812605ED")]
    public enum VALIDATE_METHOD
    {
        validate_none,
        VALIDATE_SYNTAX
    }

    /// <summary>
    /// Its signature mirrors __cEmail.SendFailed, so the explanation passes by reference from the
    /// component to the handler and back.
    /// </summary>
    [ComVisible(false)]
    public delegate void __cEmail_SendFailedEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Explanation);

    /// <summary>
    /// Its signature mirrors the argument-less __cEmail.SendSuccesful.
    /// </summary>
    [ComVisible(false)]
    public delegate void __cEmail_SendSuccesfulEventHandler();

    /// <summary>
    /// Its signature mirrors __cEmail.Status, with the string passed by reference.
    /// </summary>
    [ComVisible(false)]
    public delegate void __cEmail_StatusEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Status);

    /// <summary>
    /// Used by _cEmail.SMTPHostValidation. The members are declared out of numeric order, but only
    /// the explicit numbers 0 to 3 cross to the component.
    /// </summary>
    [Guid("6724C472-9C71-4E29-B383-B80EF027AB62")]
    public enum VALIDATE_HOST_METHOD
    {
        VALIDATE_HOST_DNS = 3,
        VALIDATE_HOST_NONE = 0,
        VALIDATE_HOST_PING = 2,
        VALIDATE_HOST_SYNTAX = 1
    }

    /// <summary>
    /// The main interface of the component, declared with ComImport, so each member is a call into
    /// the component selected by its DispId. As a dual interface, its member order also fixes the
    /// vtable slots, so the order and the DispIds have to stay as declared.
    /// </summary>
    [ComImport]
    [Guid("A79860ED-06A7-4A7E-A3DC-D006678B9E29"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _cEmail
    {
        /// <summary>
        /// Each property's get and set share one DispId, and strings are marshalled as BSTR in both
        /// directions.
        /// </summary>
        [DispId(0x68030000)]
        string Username
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x68030001)]
        bool UsePopAuthentication
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)]
            [param: In] set;
        }
        [DispId(0x68030002)]
        bool UseAuthentication
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)]
            [param: In] set;
        }
        [DispId(0x68030003)]
        string Subject
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030003)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030003)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x68030004)]
        int SMTPPort
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030004)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030004)]
            [param: In] set;
        }
        [DispId(0x68030005)]
        VALIDATE_HOST_METHOD SMTPHostValidation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030005)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030005)]
            [param: In] set;
        }
        /// <summary>
        /// POP3Host and SMTPHost are declared as get_ and set_ method pairs instead of properties
        /// because their setters take the host by ref, which a C# property setter cannot. Callers
        /// use these methods directly and must pass a variable to the setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x68030007), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_POP3Host();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x68030007), SpecialName]
        void set_POP3Host([In, Out, MarshalAs(UnmanagedType.BStr)] ref string host);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName, DispId(0x68030006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SMTPHost();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x68030006), SpecialName]
        void set_SMTPHost([In, Out, MarshalAs(UnmanagedType.BStr)] ref string host);
        [DispId(0x68030008)]
        string ReplyToAddress
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030008)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030008)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x68030009)]
        string RecipientDisplayName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030009)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030009)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x6803000a)]
        string Recipient
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000a)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000a)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x6803000b)]
        bool Receipt
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000b)]
            [param: In] set;
        }
        [DispId(0x6803000c)]
        MAIL_PRIORITY Priority
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000c)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000c)]
            [param: In] set;
        }
        [DispId(0x6803000d)]
        bool PersistentSettings
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000d)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000d)]
            [param: In] set;
        }
        [DispId(0x6803000e)]
        string Password
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000e)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000e)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x6803000f)]
        int MessageTimeout
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000f)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000f)]
            [param: In] set;
        }
        [DispId(0x68030010)]
        string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030010)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030010)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x68030011)]
        string FromDisplayName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030011)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030011)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x68030012)]
        string from
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030012)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030012)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x68030013)]
        ENCODE_METHOD EncodeType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030013)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030013)]
            [param: In] set;
        }
        [DispId(0x68030014)]
        VALIDATE_METHOD EmailAddressValidation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030014)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030014)]
            [param: In] set;
        }
        [DispId(0x68030015)]
        string Delimiter
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030015)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030015)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x68030016)]
        string ContentBase
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030016)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030016)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x68030017)]
        int ConnectTimeout
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030017)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030017)]
            [param: In] set;
        }
        [DispId(0x68030018)]
        int ConnectRetry
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030018)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030018)]
            [param: In] set;
        }
        [DispId(0x68030019)]
        string CcRecipient
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030019)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030019)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x6803001a)]
        string CcDisplayName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001a)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001a)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x6803001b)]
        string BccRecipient
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001b)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001b)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x6803001c)]
        string Attachment
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001c)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001c)]
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x6803001d)]
        bool AsHTML
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001d)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001d)]
            [param: In] set;
        }
        /// <summary>
        /// Methods below use their own DispIds. Parameters marked [In, Out] with ref let the
        /// component write back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030021)]
        bool Connect();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030022)]
        void Disconnect();
        /// <summary>
        /// strDefault is optional. When it is left out, "application/octet-stream" is passed, and
        /// since it is ref, a supplied variable may be changed by the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030023)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetContentType([In, MarshalAs(UnmanagedType.BStr)] string strFile, [In, Out, Optional, DefaultParameterValue("application/octet-stream"), MarshalAs(UnmanagedType.BStr)] ref string strDefault);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030024)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIPAddress([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sHostName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030025)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIPHost();
        /// <summary>
        /// Returns a VARIANT (UnmanagedType.Struct), so the result arrives as a boxed object whose
        /// runtime type depends on what the component returns. Check the type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030026)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IsValidEmailAddress([In, Out, MarshalAs(UnmanagedType.BStr)] ref string AddressString);
        /// <summary>
        /// IPDomain may be omitted, in which case an empty string is passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030027)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MXQuery([In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string IPDomain);
        /// <summary>
        /// Only Address is required. When omitted, the three optional ref arguments default to
        /// empty strings and false, and supplied variables may come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030028)]
        bool Ping([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Address, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string RoundTripTime, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string DataSize, [In, Out, Optional, DefaultParameterValue(false)] ref bool DataMatch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030029)]
        void send();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002a)]
        void shutdown();
        /// <summary>
        /// Takes its input by value, unlike most string parameters here, so the caller's string is
        /// never written back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030030)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DecodeBase64String([In, MarshalAs(UnmanagedType.BStr)] string str2Decode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003004a)]
        int Init([In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string sKey);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003004b)]
        int DeInit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003004c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string crtf2html([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRTF, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string strOptions);
    }
}
