namespace AxTVR20PLAYERLib.Tests {
    public class AxTvr20PlayerTests {
        [Xunit.Fact]
        public void EveryCallThrowsWhileNoControlIsLoaded() {
            var player = new AxTvr20Player();
            object start = null, end = null, cameras = null;
            System.Action[] calls = {
                () => player.OpenFile("a.rec"),
                () => player.PlaybackCtrl(1, 0, 1),
                () => player.SetDisplayMode(1),
                () => player.SetAudio(1),
                () => player.GetFrameRecTime(),
                () => player.GetFileStartEndTime(ref start, ref end, ref cameras),
                () => player.Logout(),
                () => player.SetVolume(50),
                () => player.GetSnapshotJpg(0, "a.jpg"),
                () => player.SetPosDisplay(1),
                () => player.SeekByTime(0),
                () => player.SetHighLightCH(1),
                () => player.Set3DBorder(1),
                () => player.SettitleandTS(1, 1),
                () => player.AboutBox(),
            };
            foreach (var call in calls) {
                Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(call);
            }
        }
    }
}
