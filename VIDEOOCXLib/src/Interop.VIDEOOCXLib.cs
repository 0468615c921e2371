/*
 * Bridges COM connection-point events from a video control to .NET delegates. The event provider
 * wraps an object cast to IConnectionPointContainer and looks up one connection point, by a fixed
 * interface ID, when the first handler is added. Every add call creates a new sink helper that
 * holds only that one delegate, advises it on the connection point, and keeps it in a list
 * together with its cookie. The control then calls the helper's methods, and the helper forwards
 * each call to its delegate. Remove calls find a helper by delegate equality and unadvise it, and
 * the connection point is released once the list becomes empty; all add and remove calls lock on
 * the provider instance.
 */
#pragma warning disable 1591

namespace VIDEOOCXLib {
    
    
    /// <summary>
    /// Receives the control's event calls as a connection-point sink and passes each one to the
    /// matching delegate field, if that field is set.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DVideoOCXEvents_SinkHelper : _DVideoOCXEvents {
        
        /// <summary>
        /// A helper created by the provider has exactly one of these five delegate fields set, by
        /// the matching add method; the other four stay null, so calls for other events do nothing
        /// on that helper.
        /// </summary>
        public _DVideoOCXEvents_MouseDownEventHandler m_MouseDownDelegate;
        
        public _DVideoOCXEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        
        public _DVideoOCXEvents_MouseUpEventHandler m_MouseUpDelegate;
        
        public _DVideoOCXEvents_PaintEventHandler m_PaintDelegate;
        
        public _DVideoOCXEvents_PlaybackEndedEventHandler m_PlaybackEndedDelegate;
        
        /// <summary>
        /// Holds the cookie returned by Advise for this helper; the provider's remove methods pass
        /// it to Unadvise to end exactly this helper's connection.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the button, shift and coordinate values unchanged; it does nothing if this
        /// helper was registered for a different event.
        /// </summary>
        public void MouseDown(short button, short shift, int x, int y) {
            if ((this.m_MouseDownDelegate != null)) {
                this.m_MouseDownDelegate(button, shift, x, y);
            }
        }
        
        public void MouseMove(short button, short shift, int x, int y) {
            if ((this.m_MouseMoveDelegate != null)) {
                this.m_MouseMoveDelegate(button, shift, x, y);
            }
        }
        
        public void MouseUp(short button, short shift, int x, int y) {
            if ((this.m_MouseUpDelegate != null)) {
                this.m_MouseUpDelegate(button, shift, x, y);
            }
        }
        
        /// <summary>
        /// Paint and PlaybackEnded carry no arguments, so the delegate is invoked bare when it is
        /// set.
        /// </summary>
        public void Paint() {
            if ((this.m_PaintDelegate != null)) {
                this.m_PaintDelegate();
            }
        }
        
        public void PlaybackEnded() {
            if ((this.m_PlaybackEndedDelegate != null)) {
                this.m_PlaybackEndedDelegate();
            }
        }
        
        /// <summary>
        /// Only the provider can create a helper; it starts with a zero cookie and no delegate, and
        /// both are set right after Advise succeeds.
        /// </summary>
        internal _DVideoOCXEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_PaintDelegate = null;
            this.m_PlaybackEndedDelegate = null;
        }
    }
    
    internal sealed partial class _DVideoOCXEvents_EventProvider : _DVideoOCXEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor from the wrapped object, and used only by Init to look up
        /// the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Null before the first add call and again after the last helper is removed; Init creates
        /// it and remove clears it together with m_ConnectionPoint, so the two fields are null or
        /// non-null together.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Shared by all five event types: every helper, whatever its event, is advised on this
        /// single connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs lazily from an add call whenever m_ConnectionPoint is null, which covers both the
        /// first registration and the first one after the list has emptied. If FindConnectionPoint
        /// throws, neither field is assigned and the exception leaves the add call after its
        /// finally releases the lock.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tempGuid;
            // These 16 bytes are given to the Guid byte-array constructor in this order, and the
            // resulting value is the interface ID requested from the container.
            byte[] tempByteArray = new byte[16];
            tempByteArray[0] = ((byte)(120));
            tempByteArray[1] = ((byte)(30));
            tempByteArray[2] = ((byte)(30));
            tempByteArray[3] = ((byte)(169));
            tempByteArray[4] = ((byte)(231));
            tempByteArray[5] = ((byte)(106));
            tempByteArray[6] = ((byte)(212));
            tempByteArray[7] = ((byte)(17));
            tempByteArray[8] = ((byte)(173));
            tempByteArray[9] = ((byte)(8));
            tempByteArray[10] = ((byte)(168));
            tempByteArray[11] = ((byte)(171));
            tempByteArray[12] = ((byte)(46));
            tempByteArray[13] = ((byte)(129));
            tempByteArray[14] = ((byte)(139));
            tempByteArray[15] = ((byte)(112));
            tempGuid = new System.Guid(tempByteArray);
            // The container returns the connection point for the requested interface ID through
            // the out parameter; this call is the only place that ID is used.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            m_aEventSinkHelpers = (new System.Collections.ArrayList());
        }
        
        /// <summary>
        /// Each call advises a new helper, so adding the same delegate twice makes two connections,
        /// and the handler then runs twice for every MouseDown.
        /// </summary>
        public void add_MouseDown(_DVideoOCXEvents_MouseDownEventHandler h) {
            // Locks on the provider itself so that Init, Advise and the list update happen as one
            // step, and do not interleave with a concurrent remove that might release the
            // connection point.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DVideoOCXEvents_SinkHelper tempSinkHelper = new _DVideoOCXEvents_SinkHelper();
                int tempCookie = 0;
                // Advise comes before the list update, so if it throws, the helper is never stored
                // and there is nothing left over to unadvise later.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_MouseDownDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes at most one registration: it takes the first helper whose MouseDown delegate
        /// equals h, and a delegate that was never added leaves everything unchanged.
        /// </summary>
        public void remove_MouseDown(_DVideoOCXEvents_MouseDownEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                // A null list means nothing is currently registered for any event, so the call
                // returns without touching the connection point.
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1)) {
                        _DVideoOCXEvents_SinkHelper tempSinkHelper = ((_DVideoOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // The null check skips helpers registered for the other events, because
                        // their MouseDown field is always null.
                        if (((tempSinkHelper.m_MouseDownDelegate != null) 
                                    && tempSinkHelper.m_MouseDownDelegate.Equals(h))) {
                            // The loop breaks right after RemoveAt on either branch, so the index
                            // shift caused by the removal never reaches a later iteration.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // tempCount was read before the removal, so a value above one means
                            // other helpers remain and the connection point must stay. For
                            // example, a count of 3 leaves 2 helpers, and the loop just breaks.
                            if ((tempCount > 1)) {
                                break;
                            }
                            // A count of 1 means the list is now empty, so the connection point is
                            // released and both fields are nulled; the next add of any event then
                            // calls Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as add_MouseDown, except the new helper carries only the MouseMove
        /// delegate.
        /// </summary>
        public void add_MouseMove(_DVideoOCXEvents_MouseMoveEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DVideoOCXEvents_SinkHelper tempSinkHelper = new _DVideoOCXEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_MouseMoveDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as remove_MouseDown, matching on the MouseMove field; it also releases the
        /// shared connection point when the last helper of any event type goes.
        /// </summary>
        public void remove_MouseMove(_DVideoOCXEvents_MouseMoveEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1)) {
                        _DVideoOCXEvents_SinkHelper tempSinkHelper = ((_DVideoOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_MouseMoveDelegate != null) 
                                    && tempSinkHelper.m_MouseMoveDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as add_MouseDown, except the new helper carries only the MouseUp delegate.
        /// </summary>
        public void add_MouseUp(_DVideoOCXEvents_MouseUpEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DVideoOCXEvents_SinkHelper tempSinkHelper = new _DVideoOCXEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_MouseUpDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as remove_MouseDown, matching on the MouseUp field.
        /// </summary>
        public void remove_MouseUp(_DVideoOCXEvents_MouseUpEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1)) {
                        _DVideoOCXEvents_SinkHelper tempSinkHelper = ((_DVideoOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_MouseUpDelegate != null) 
                                    && tempSinkHelper.m_MouseUpDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as add_MouseDown, except the new helper carries only the parameterless
        /// Paint delegate.
        /// </summary>
        public void add_Paint(_DVideoOCXEvents_PaintEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DVideoOCXEvents_SinkHelper tempSinkHelper = new _DVideoOCXEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_PaintDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as remove_MouseDown, matching on the Paint field.
        /// </summary>
        public void remove_Paint(_DVideoOCXEvents_PaintEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1)) {
                        _DVideoOCXEvents_SinkHelper tempSinkHelper = ((_DVideoOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_PaintDelegate != null) 
                                    && tempSinkHelper.m_PaintDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as add_MouseDown, except the new helper carries only the PlaybackEnded
        /// delegate.
        /// </summary>
        public void add_PlaybackEnded(_DVideoOCXEvents_PlaybackEndedEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DVideoOCXEvents_SinkHelper tempSinkHelper = new _DVideoOCXEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_PlaybackEndedDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as remove_MouseDown, matching on the PlaybackEnded field; like the others,
        /// it empties the shared list only when the last helper is removed.
        /// </summary>
        public void remove_PlaybackEnded(_DVideoOCXEvents_PlaybackEndedEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1)) {
                        _DVideoOCXEvents_SinkHelper tempSinkHelper = ((_DVideoOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_PlaybackEndedDelegate != null) 
                                    && tempSinkHelper.m_PlaybackEndedDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer; no connection point is looked up here, because Init defers
        /// that until the first add.
        /// </summary>
        public _DVideoOCXEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Invokes the virtual Finalize on this instance through reflection, so any finalizer
        /// override runs now; SuppressFinalize then stops the garbage collector from running it a
        /// second time.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
