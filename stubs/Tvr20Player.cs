// Stand-in for the TVR20PLAYERLib player control, which decodes and draws DVR recordings on
// Windows: it decodes and draws nothing, and answers from the file that it opened and from what
// the calls set.
namespace TVR20PLAYERLib {
    public class Tvr20Player : _DTvr20Player {
        private string recording;
        private int startTime;

        /// <summary>
        /// Opens an existing file; its last write time, in Unix seconds, is both its start and
        /// its end.
        /// </summary>
        public bool OpenFile(string strFileName) {
            if (!System.IO.File.Exists(strFileName)) {
                return false;
            }
            recording = strFileName;
            startTime = (int)new System.DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(strFileName)).ToUnixTimeSeconds();
            return true;
        }

        public bool PlaybackCtrl(short action, short way, short speed) {
            return recording != null;
        }

        public bool SetDisplayMode(short mode) {
            return recording != null;
        }

        public bool SetAudio(short bOpen) {
            return recording != null;
        }

        public int GetFrameRecTime() {
            return recording != null ? startTime : 0;
        }

        /// <summary>
        /// Fills the start and end time, and the camera map with its one channel.
        /// </summary>
        public bool GetFileStartEndTime(ref object startTime, ref object endTime, ref object cameraMap) {
            if (recording == null) {
                return false;
            }
            startTime = this.startTime;
            endTime = this.startTime;
            cameraMap = 1;
            return true;
        }

        public void Logout() {
            recording = null;
        }

        public bool SetVolume(short sVolume) {
            return recording != null;
        }

        /// <summary>
        /// Writes a blank JPEG to fileName and answers 1.
        /// </summary>
        public short GetSnapshotJpg(short pathType, string fileName) {
            if (recording == null) {
                return 0;
            }
            using (var image = new System.Drawing.Bitmap(352, 288)) {
                image.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return 1;
        }

        public bool SetPosDisplay(short bPosOn) {
            return recording != null;
        }

        /// <summary>
        /// Accepts only a time from the recording's start to its end, which are the same time,
        /// so the current frame's time stays the start.
        /// </summary>
        public bool SeekByTime(int playTime) {
            return recording != null && playTime == startTime;
        }

        public bool SetHighLightCH(short nCH) {
            return recording != null;
        }

        public bool Set3DBorder(short b3DLOOK) {
            return recording != null;
        }

        public bool SettitleandTS(short showtitle, short showTS) {
            return recording != null;
        }

        public void AboutBox() {
            System.Console.WriteLine("Tvr20Player: a stand-in for the TVR20PLAYERLib player control; it decodes and draws nothing.");
        }
    }
}
