using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TaldeBex
{
    /// <summary>
    /// The coclass interface: the viewer's methods and its events, created as IRFBViewerClass.
    /// </summary>
    [ComImport, Guid("89CE350D-159E-4B57-ACF7-DC3338EE9888"), CoClass(typeof(IRFBViewerClass))]
    public interface IRFBViewer : IIRFBViewer, _IIRFBViewerEvents_Event
    {
    }

    /// <summary>
    /// The viewer's events as .NET events; subscriptions go through the event provider, which
    /// advises a sink on the viewer's connection point.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden), ComEventInterface(typeof(_IIRFBViewerEvents), typeof(_IIRFBViewerEvents_EventProvider))]
    public interface _IIRFBViewerEvents_Event
    {
        event _IIRFBViewerEvents_OnStartSessionEventHandler OnStartSession;
        event _IIRFBViewerEvents_OnTerminateSessionEventHandler OnTerminateSession;
    }

    public partial class IRFBViewerClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IIRFBViewerEvents_OnStartSessionEventHandler OnStartSession;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IIRFBViewerEvents_OnTerminateSessionEventHandler OnTerminateSession;
    }
}
