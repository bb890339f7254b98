/*
 * Tests the AxTvr20Player wrapper by loading a Tvr20Player control into it through reflection and
 * checking what each wrapper call returns. xUnit builds a new test class instance for each test,
 * so every test gets its own empty temporary recording and its own freshly loaded player. The
 * recording is deleted in Dispose. Most control calls answer true only while a file is open, so
 * the tests call OpenFile first.
 */
namespace AxTVR20PLAYERLib.Tests {
    public class AxTvr20PlayerTests : System.IDisposable {
        private static readonly System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
        /// <summary>
        /// GetTempFileName creates an empty file, so OpenFile finds it and takes its last write
        /// time as both the start and the end.
        /// </summary>
        private readonly string recording = System.IO.Path.GetTempFileName();
        private readonly AxTvr20Player player = Load(new TVR20PLAYERLib.Tvr20Player());

        /// <summary>
        /// Loads a control into a new wrapper as the example does: what GetOcx returns under
        /// Mono, then the wrapper's own AttachInterfaces.
        /// </summary>
        private static AxTvr20Player Load(object control) {
            var player = new AxTvr20Player();
            // This sets AxHost's private instance field and then invokes the wrapper's private
            // AttachInterfaces, in the same order as the example program. CreateSink is never
            // called.
            typeof(System.Windows.Forms.AxHost).GetField("instance", Private).SetValue(player, control);
            typeof(AxTvr20Player).GetMethod("AttachInterfaces", Private).Invoke(player, null);
            return player;
        }

        /// <summary>
        /// xUnit calls this after each test, so the temporary file does not outlive the test that
        /// created it.
        /// </summary>
        public void Dispose() {
            System.IO.File.Delete(recording);
        }

        [Xunit.Fact]
        public void EveryCallThrowsWhileNoControlIsLoaded() {
            // There are two unloaded cases: a wrapper that was never loaded, and one whose
            // instance is a string rather than the control. Every wrapper call is expected to
            // throw for both.
            foreach (var unloaded in new[] { new AxTvr20Player(), Load("not the control") }) {
                object start = null, end = null, cameras = null;
                System.Action[] calls = {
                    () => unloaded.OpenFile("a.rec"),
                    () => unloaded.PlaybackCtrl(1, 0, 1),
                    () => unloaded.SetDisplayMode(1),
                    () => unloaded.SetAudio(1),
                    () => unloaded.GetFrameRecTime(),
                    () => unloaded.GetFileStartEndTime(ref start, ref end, ref cameras),
                    () => unloaded.Logout(),
                    () => unloaded.SetVolume(50),
                    () => unloaded.GetSnapshotJpg(0, "a.jpg"),
                    () => unloaded.SetPosDisplay(1),
                    () => unloaded.SeekByTime(0),
                    () => unloaded.SetHighLightCH(1),
                    () => unloaded.Set3DBorder(1),
                    () => unloaded.SettitleandTS(1, 1),
                    () => unloaded.AboutBox(),
                };
                foreach (var call in calls) {
                    Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(call);
                }
            }
        }

        [Xunit.Fact]
        public void OpenFileReadsTheRecordingsTimes() {
            // Nothing creates the suffixed path, so File.Exists fails and OpenFile returns false
            // without setting a recording.
            Xunit.Assert.False(player.OpenFile(recording + ".missing"));
            Xunit.Assert.True(player.OpenFile(recording));
            object start = null, end = null, cameras = null;
            Xunit.Assert.True(player.GetFileStartEndTime(ref start, ref end, ref cameras));
            var written = (int)new System.DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(recording)).ToUnixTimeSeconds();
            // The control reports the same time for start and end, and 1 camera. The comparison is
            // between boxed ints.
            Xunit.Assert.Equal(new object[] { written, written, 1 }, new[] { start, end, cameras });
        }

        [Xunit.Fact]
        public void PlaysAndSeeks() {
            player.OpenFile(recording);
            object start = null, end = null, cameras = null;
            player.GetFileStartEndTime(ref start, ref end, ref cameras);
            Xunit.Assert.True(player.PlaybackCtrl(1, 0, 1));
            // The control accepts a seek only to the exact start time, so the boxed start is
            // unboxed to int here.
            Xunit.Assert.True(player.SeekByTime((int)start));
            Xunit.Assert.Equal(start, player.GetFrameRecTime());
        }

        [Xunit.Fact]
        public void SetsSound() {
            player.OpenFile(recording);
            Xunit.Assert.True(player.SetAudio(1));
            Xunit.Assert.True(player.SetVolume(50));
        }

        [Xunit.Fact]
        public void SetsDisplayOptions() {
            player.OpenFile(recording);
            Xunit.Assert.True(player.SetDisplayMode(1));
            Xunit.Assert.True(player.SetPosDisplay(1));
            Xunit.Assert.True(player.SetHighLightCH(1));
            Xunit.Assert.True(player.Set3DBorder(1));
            Xunit.Assert.True(player.SettitleandTS(1, 1));
        }

        [Xunit.Fact]
        public void TakesAJpegSnapshot() {
            var snapshot = recording + ".jpg";
            player.OpenFile(recording);
            try {
                // A result of 1 means the control saved a blank 352 by 288 JPEG to the snapshot
                // path. The finally block removes it even if an assertion fails.
                Xunit.Assert.Equal(1, player.GetSnapshotJpg(0, snapshot));
                Xunit.Assert.True(System.IO.File.Exists(snapshot));
            }
            finally {
                System.IO.File.Delete(snapshot);
            }
        }

        [Xunit.Fact]
        public void LogoutClosesTheRecording() {
            player.OpenFile(recording);
            player.Logout();
            // Logout clears the open recording, so PlaybackCtrl's answer turns false.
            Xunit.Assert.False(player.PlaybackCtrl(1, 0, 1));
        }

        [Xunit.Fact]
        public void ShowAboutBoxReachesTheControl() {
            var output = new System.IO.StringWriter();
            // The console writer is saved and restored in finally, so only AboutBox's output is
            // captured.
            var console = System.Console.Out;
            System.Console.SetOut(output);
            try {
                player.ShowAboutBox();
            }
            finally {
                System.Console.SetOut(console);
            }
            Xunit.Assert.Contains("Tvr20Player", output.ToString());
        }

        [Xunit.Fact]
        public void DetachSinkWithNoCookieDoesNotThrow() {
            // No sink was ever created, so this checks only that DetachSink returns normally. Any
            // exception would surface wrapped by reflection.
            typeof(AxTvr20Player).GetMethod("DetachSink", Private).Invoke(player, null);
        }
    }
}
