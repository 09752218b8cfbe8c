/*
 * Exposes a COM viewer control to .NET. IIRFBViewer and IRFBViewerClass pass session start,
 * session termination, key sequences and refresh calls to the COM object, and _IIRFBViewerEvents
 * describes the dispatch events that object raises. _IIRFBViewerEvents_EventProvider turns each
 * .NET event subscription into a connection-point advisory backed by its own
 * _IIRFBViewerEvents_SinkHelper, which forwards incoming calls to the stored delegate. The
 * connection point is looked up on the first subscription and released when the last sink is
 * removed. The enums give numeric codes for color level, encoding, error category, key sequence
 * and window mode, each in two copies with equal values.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TaldeBex
{
    /// <summary>
    /// Receives event calls from the COM object. The provider sets at most one of the two delegates
    /// on each instance, together with the cookie from the Advise call that registered it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IIRFBViewerEvents_SinkHelper : _IIRFBViewerEvents
    {
        public _IIRFBViewerEvents_OnTerminateSessionEventHandler m_OnTerminateSessionDelegate;
        public _IIRFBViewerEvents_OnStartSessionEventHandler m_OnStartSessionDelegate;
        /// <summary>
        /// Holds the cookie returned by Advise, which Unadvise needs later to detach this sink.
        /// </summary>
        public int m_dwCookie;

        // Methods
        internal _IIRFBViewerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnTerminateSessionDelegate = null;
            this.m_OnStartSessionDelegate = null;
        }

        public void OnStartSession()
        {
            // A sink created for the other event has this delegate null, so the call is ignored.
            if (this.m_OnStartSessionDelegate != null)
            {
                this.m_OnStartSessionDelegate();
            }
        }

        public void OnTerminateSession(bool a)
        {
            if (this.m_OnTerminateSessionDelegate != null)
            {
                this.m_OnTerminateSessionDelegate(a);
            }
        }
    }

    internal sealed partial class _IIRFBViewerEvents_EventProvider : _IIRFBViewerEvents_Event, IDisposable
    {
        // Methods
        public _IIRFBViewerEvents_EventProvider(object a)
        {
            // The cast throws InvalidCastException if the object is not a connection point
            // container. No connection point is requested until the first handler is added.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)a;
        }

        public event _IIRFBViewerEvents_OnStartSessionEventHandler OnStartSession
        {
            add
            {
                // Locking on the provider serializes every add and remove, so the sink list and
                // the connection point always change together.
                lock (this)
                {
                    // The connection point and sink list are created lazily, and again after the
                    // last sink was released.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // Each subscription gets its own sink and advisory. Adding the same handler
                    // twice gives two sinks, and the handler runs twice per event.
                    _IIRFBViewerEvents_SinkHelper sinkHelper = new _IIRFBViewerEvents_SinkHelper();
                    int cookie;
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnStartSessionDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // The count is read before RemoveAt, so a value of 1 means the removed
                        // sink was the last one. With two sinks, the first removal sees 2 and
                        // keeps the connection point. The next removal sees 1 and releases it.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _IIRFBViewerEvents_SinkHelper helper = (_IIRFBViewerEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Only the first matching sink is removed. If no sink matches, the
                            // list and the advisories stay unchanged.
                            if ((helper.m_OnStartSessionDelegate != null) && helper.m_OnStartSessionDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Setting both fields to null makes the next add run Init
                                    // again.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // The loop must stop here, because RemoveAt shifted the list and
                                // the captured count is now out of date.
                                break;
                            }
                        }
                    }
                }
            }
        }

        public event _IIRFBViewerEvents_OnTerminateSessionEventHandler OnTerminateSession
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _IIRFBViewerEvents_SinkHelper sinkHelper = new _IIRFBViewerEvents_SinkHelper();
                    int cookie;
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnTerminateSessionDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _IIRFBViewerEvents_SinkHelper helper = (_IIRFBViewerEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Sinks registered for start-session have a null terminate delegate,
                            // so they are skipped here.
                            if ((helper.m_OnTerminateSessionDelegate != null) && helper.m_OnTerminateSessionDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            // Invoking Finalize through reflection dispatches virtually on this instance.
            // Finalization is then suppressed so it does not run a second time.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // The events interface GUID tells the container which connection point to return.
            Guid riid = typeof(_IIRFBViewerEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Fields
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    }

    /// <summary>
    /// Dual interface of the viewer. The DispId values must match those on IRFBViewerClass so that
    /// dispatch calls reach the same members.
    /// </summary>
    [ComImport, Guid("89CE350D-159E-4B57-ACF7-DC3338EE9888"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IIRFBViewer
    {
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        bool StartSession();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void TerminateSession();
        /// <summary>
        /// Takes the Guid-tagged teKeySecuence enum, not its underscore-prefixed copy.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        void SendKeySecuence([ComAliasName("TaldeBex.teKeySecuence")] teKeySecuence keySecuence);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
    }

    [ComImport, Guid("4B5F4D9B-2F16-422E-B15D-DA5F12C60B51"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(_IIRFBViewerEvents))]
    public partial class IRFBViewerClass : IIRFBViewer, IRFBViewer, _IIRFBViewerEvents_Event
    {
        /// <summary>
        /// Extern with InternalCall: these methods have no managed body, and the runtime routes
        /// each call to the COM object.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StartSession();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TerminateSession();
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendKeySecuence([ComAliasName("TaldeBex.teKeySecuence")] teKeySecuence keySecuence);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
    }

    /// <summary>
    /// Dispatch-only interface. The COM object raises events by DispId, 2 for start and 1 for
    /// terminate, regardless of declaration order.
    /// </summary>
    [ComImport, Guid("370396F4-4281-409C-B16E-4F5C8BD6E4F1"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IIRFBViewerEvents
    {
        [PreserveSig, DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnStartSession();
        [PreserveSig, DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTerminateSession(bool gracefull);
    }

    /// <summary>
    /// Neither delegate type is visible to COM. They exist only to type the .NET events the
    /// provider exposes.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IIRFBViewerEvents_OnStartSessionEventHandler();

    [ComVisible(false)]
    public delegate void _IIRFBViewerEvents_OnTerminateSessionEventHandler(bool gracefull);

    /// <summary>
    /// The underscore-prefixed enums carry no Guid, while the copies below do. Both sets use the
    /// same member values.
    /// </summary>
    public enum _teColorLevel
    {
        te256Colors = 2,
        te64Colors = 1,
        te8Colors = 0,
        teFullColor = 3
    }

    public enum _teEncodeType
    {
        teEncodeHextile = 2,
        teEncodeRAW = 0,
        teEncodeZRLE = 1
    }

    public enum _teErrorCategoryType
    {
        teErrorGateway = 5,
        teErrorNone = 0,
        teErrorProtocol = 6,
        teErrorProxy = 3,
        teErrorSSL = 4,
        teErrorUnknown = 1,
        teErrorWin32 = 2
    }

    public enum _teKeySecuence
    {
        teCtrlAltSup = 0,
        teCtrlEsc = 1
    }

    public enum _teWindowMode
    {
        teFullScreen = 2,
        teRealSize = 1,
        teStretch = 0
    }

    /// <summary>
    /// Values 0 through 3, with te8Colors at 0 and teFullColor at 3.
    /// </summary>
    [Guid("3963611A-384F-4392-804A-B7E4B898FBB8")]
    public enum teColorLevel
    {
        te256Colors = 2,
        te64Colors = 1,
        te8Colors = 0,
        teFullColor = 3
    }

    [Guid("6D6B0D24-F737-472E-998C-D6FA41DD1273")]
    public enum teEncodeType
    {
        teEncodeHextile = 2,
        teEncodeRAW = 0,
        teEncodeZRLE = 1
    }

    [Guid("77AA9F90-C9AB-4198-9006-73A25A4A7CF4")]
    public enum teErrorCategoryType
    {
        teErrorGateway = 5,
        teErrorNone = 0,
        teErrorProtocol = 6,
        teErrorProxy = 3,
        teErrorSSL = 4,
        teErrorUnknown = 1,
        teErrorWin32 = 2
    }

    [Guid("2C76000F-0ADD-4DD0-A474-56409CD6F561")]
    public enum teKeySecuence
    {
        teCtrlAltSup = 0,
        teCtrlEsc = 1
    }

    [Guid("474AD8A3-73CF-4E47-B2CD-9804AF720238")]
    public enum teWindowMode
    {
        teFullScreen = 2,
        teRealSize = 1,
        teStretch = 0
    }
}
