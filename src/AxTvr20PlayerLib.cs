/*
 * Hosts an ActiveX control, identified by its CLSID, inside Windows Forms. Each public method
 * forwards to the COM interface in ocx. If ocx is still null, the method throws
 * InvalidActiveXStateException instead. AttachInterfaces fills ocx from the created control, and
 * CreateSink then connects an AxTvr20PlayerEventMulticaster to the control's event interface.
 * DetachSink disconnects that connection through the stored cookie.
 */
namespace AxTVR20PLAYERLib {
    /// <summary>
    /// The CLSID in this attribute matches the string passed to the base constructor; AxHost uses
    /// that value to create the COM object.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{8afa9bbc-cafd-4762-b62e-826fabf7eaa9}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxTvr20Player : System.Windows.Forms.AxHost {
        /// <summary>
        /// This stays null until AttachInterfaces succeeds, and every wrapper method checks it
        /// before calling through.
        /// </summary>
        private TVR20PLAYERLib._DTvr20Player ocx;
        private AxTvr20PlayerEventMulticaster eventMulticaster;
        /// <summary>
        /// This holds the connection point link made in CreateSink so DetachSink can undo it later;
        /// it stays null if the connection failed.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxTvr20Player() : base("8afa9bbc-cafd-4762-b62e-826fabf7eaa9") {
            // Registering AboutBox lets AxHost show the control's own about dialog, which needs
            // ocx to be attached first.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }
        /// <summary>
        /// Every method below follows this pattern: guard against an unattached control, then pass
        /// the arguments to the COM method unchanged and return its value.
        /// </summary>
        public virtual bool OpenFile(string strFileName) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.OpenFile(strFileName);
            return result;
        }

        public virtual bool PlaybackCtrl(short action, short way, short speed) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlaybackCtrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.PlaybackCtrl(action, way, speed);
            return result;
        }

        public virtual bool SetDisplayMode(short mode) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDisplayMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.SetDisplayMode(mode);
            return result;
        }

        public virtual bool SetAudio(short bOpen) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAudio", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.SetAudio(bOpen);
            return result;
        }

        public virtual int GetFrameRecTime() {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFrameRecTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.GetFrameRecTime();
            return result;
        }

        /// <summary>
        /// The control writes its results back through the three ref arguments as boxed objects
        /// whose runtime types it decides, so callers must cast them after the call.
        /// </summary>
        public virtual bool GetFileStartEndTime(ref object startTime, ref object endTime, ref object cameraMap) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFileStartEndTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.GetFileStartEndTime(ref startTime, ref endTime, ref cameraMap);
            return result;
        }

        public virtual void Logout() {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Logout", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Logout();
        }

        public virtual bool SetVolume(short sVolume) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.SetVolume(sVolume);
            return result;
        }

        /// <summary>
        /// Unlike most wrappers here, this returns the control's short result directly rather than
        /// a bool.
        /// </summary>
        public virtual short GetSnapshotJpg(short pathType, string fileName) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSnapshotJpg", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            short result = ocx.GetSnapshotJpg(pathType, fileName);
            return result;
        }

        public virtual bool SetPosDisplay(short bPosOn) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPosDisplay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.SetPosDisplay(bPosOn);
            return result;
        }

        public virtual bool SeekByTime(int playTime) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SeekByTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.SeekByTime(playTime);
            return result;
        }

        public virtual bool SetHighLightCH(short nCH) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetHighLightCH", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.SetHighLightCH(nCH);
            return result;
        }

        public virtual bool Set3DBorder(short b3DLOOK) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Set3DBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.Set3DBorder(b3DLOOK);
            return result;
        }

        public virtual bool SettitleandTS(short showtitle, short showTS) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SettitleandTS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.SettitleandTS(showtitle, showTS);
            return result;
        }

        public virtual void AboutBox() {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        /// <summary>
        /// This depends on ocx already being set, because the connection point is looked up on that
        /// object.
        /// </summary>
        protected override void CreateSink() {
            // Create the Event Binding
            try {
                eventMulticaster = new AxTvr20PlayerEventMulticaster(this);
                // The ConnectionPointCookie ties the multicaster to the control's event interface.
                // If this throws, the catch leaves cookie null and no events are wired.
                cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(TVR20PLAYERLib._DTvr20PlayerEvents));
            }
            catch (System.Exception ) {
            }
        }

        protected override void DetachSink() {
            // Detach the Event Binding
            try {
                // If CreateSink never set cookie, this call throws and the surrounding catch
                // absorbs it.
                cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }

        protected override void AttachInterfaces() {
            // Attach to the ocx...
            try {
                // GetOcx returns the underlying COM object, and the cast selects the dispatch
                // interface used by the wrappers. If the cast throws, ocx remains null and later
                // calls raise InvalidActiveXStateException.
                ocx = (TVR20PLAYERLib._DTvr20Player)GetOcx();
            }
            catch (System.Exception ) {
            }
        }
    }

    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxTvr20PlayerEventMulticaster : TVR20PLAYERLib._DTvr20PlayerEvents {
        /// <summary>
        /// This is the control that owns this sink, stored so event callbacks can reach it.
        /// </summary>
        private AxTvr20Player parent;

        public AxTvr20PlayerEventMulticaster(AxTvr20Player parent) {
            this.parent = parent;
        }
    }
}
