/*
 * Exercises the event provider that the runtime uses for the viewer's COM events, created from the
 * ComEventInterface attribute on _IIRFBViewerEvents_Event exactly as the runtime would create it.
 * The provider is given a FakeViewer, which acts as both the connection point container and the
 * single connection point and keeps each advised sink under its cookie. The tests add and remove
 * handlers on the event interface, then check through the viewer's sink table which sinks the
 * provider advised or unadvised and which handler each one calls.
 */
namespace Renlaza.DRAMEVAN.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using TaldeBex;
    using Xunit;

    /// <summary>
    /// 005: the viewer's events through the event provider that _IIRFBViewerEvents_Event names,
    /// with a managed connection point standing in for the viewer.
    /// </summary>
    public class InteropTests
    {
        private readonly FakeViewer viewer = new FakeViewer();
        private readonly _IIRFBViewerEvents_Event events;

        public InteropTests()
        {
            // Created as the runtime does for a COM object: the provider named by ComEventInterface.
            Type provider = typeof(_IIRFBViewerEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
            // The provider's constructor takes the object acting as the connection point
            // container, here the viewer.
            this.events = (_IIRFBViewerEvents_Event)Activator.CreateInstance(provider, this.viewer);
        }

        [Fact]
        public void TheSinkHelperCallsOnlyTheHandlerOfItsEvent()
        {
            var calls = new List<string>();
            this.events.OnStartSession += () => calls.Add("start");
            this.events.OnTerminateSession += gracefull => calls.Add("terminate " + gracefull);

            // The provider asked for the connection point of the source interface, identified by
            // its GUID.
            Assert.Equal(typeof(_IIRFBViewerEvents).GUID, this.viewer.Riid);
            foreach (_IIRFBViewerEvents sink in this.viewer.Sinks.Values)
            {
                // Every advised sink is called with the terminate event. Only the handler
                // registered for that event may run; the sink for the start event must ignore it.
                sink.OnTerminateSession(false);
            }
            Assert.Equal(new[] { "terminate False" }, calls);

            calls.Clear();
            foreach (_IIRFBViewerEvents sink in this.viewer.Sinks.Values)
            {
                sink.OnStartSession();
            }
            Assert.Equal(new[] { "start" }, calls);
        }

        [Fact]
        public void TheProviderAdvisesASinkPerHandlerAndReleasesTheConnectionPointWhenTheLastGoes()
        {
            _IIRFBViewerEvents_OnStartSessionEventHandler start = () => { };
            _IIRFBViewerEvents_OnTerminateSessionEventHandler terminate = gracefull => { };
            this.events.OnStartSession += start;
            this.events.OnTerminateSession += terminate;
            // Adding the same delegate twice still advises a second sink, giving three sinks for
            // three additions. The connection point is looked up only once and reused.
            this.events.OnTerminateSession += terminate;
            Assert.Equal(3, this.viewer.Sinks.Count);
            Assert.Equal(1, this.viewer.Finds);

            this.events.OnTerminateSession -= terminate;
            this.events.OnStartSession -= start;
            // Removing a handler unadvises one matching sink. One terminate sink remains.
            Assert.Single(this.viewer.Sinks);

            // The last one unadvises, then releases the connection point; Marshal.ReleaseComObject
            // refuses a managed object with ArgumentException (on Mono as on .NET).
            ArgumentException ex = Assert.Throws<ArgumentException>(() => this.events.OnTerminateSession -= terminate);
            Assert.Contains("ReleaseComObject", ex.StackTrace);
            // The exception is thrown after Unadvise has run, so the sink table is already empty.
            Assert.Empty(this.viewer.Sinks);
        }

        /// <summary>
        /// Stands in for the viewer: one connection point that keeps the advised sinks by cookie.
        /// </summary>
        private class FakeViewer : IConnectionPointContainer, IConnectionPoint
        {
            public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            public Guid Riid;
            public int Finds;
            /// <summary>
            /// Pre-incremented in Advise, so cookies start at 1 and never repeat within one viewer.
            /// </summary>
            private int cookie;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                this.Riid = riid;
                this.Finds++;
                // The viewer is its own single connection point, whatever interface id is asked
                // for. The id and the number of lookups are recorded for the tests.
                ppCP = this;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++this.cookie;
                this.Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                this.Sinks.Remove(dwCookie);
            }

            /// <summary>
            /// The members below are not used by the event provider in these tests and throw if
            /// they are ever called.
            /// </summary>
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
            {
                throw new NotSupportedException();
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                throw new NotSupportedException();
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                throw new NotSupportedException();
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotSupportedException();
            }
        }
    }
}
