namespace Playback {
    /// <summary>
    /// Loads the stand-in player control into AxTvr20Player and runs each job on a recording.
    /// Usage: Playback.exe RECORDING SNAPSHOT.jpg
    /// </summary>
    public static class Program {
        public static void Main(string[] args) {
            var player = new AxTVR20PLAYERLib.AxTvr20Player();
            try {
                player.OpenFile(args[0]);
            }
            catch (System.Windows.Forms.AxHost.InvalidActiveXStateException e) {
                System.Console.WriteLine("OpenFile before the control is loaded: " + e.GetType().Name);
            }

            // What COM and AxHost do on Windows: create the control, which GetOcx then returns,
            // and attach the wrapper to it. CreateSink is left out: under Mono the finalizer of
            // ConnectionPointCookie throws and ends the process.
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            typeof(System.Windows.Forms.AxHost).GetField("instance", flags).SetValue(player, new TVR20PLAYERLib.Tvr20Player());
            typeof(AxTVR20PLAYERLib.AxTvr20Player).GetMethod("AttachInterfaces", flags).Invoke(player, null);

            System.Console.WriteLine("OpenFile: " + player.OpenFile(args[0]));
            object start = null, end = null, cameras = null;
            System.Console.WriteLine("GetFileStartEndTime: " + player.GetFileStartEndTime(ref start, ref end, ref cameras)
                + " start " + start + " end " + end + " cameras " + cameras);
            System.Console.WriteLine("PlaybackCtrl: " + player.PlaybackCtrl(1, 0, 1));
            System.Console.WriteLine("SeekByTime: " + player.SeekByTime((int)start));
            System.Console.WriteLine("GetFrameRecTime: " + player.GetFrameRecTime());
            System.Console.WriteLine("SetAudio: " + player.SetAudio(1));
            System.Console.WriteLine("SetVolume: " + player.SetVolume(50));
            System.Console.WriteLine("SetDisplayMode: " + player.SetDisplayMode(1));
            System.Console.WriteLine("SetPosDisplay: " + player.SetPosDisplay(1));
            System.Console.WriteLine("SetHighLightCH: " + player.SetHighLightCH(1));
            System.Console.WriteLine("Set3DBorder: " + player.Set3DBorder(1));
            System.Console.WriteLine("SettitleandTS: " + player.SettitleandTS(1, 1));
            System.Console.WriteLine("GetSnapshotJpg: " + player.GetSnapshotJpg(0, args[1]));
            System.Console.Write("ShowAboutBox: ");
            player.ShowAboutBox();
            player.Logout();
            System.Console.WriteLine("Logout: done");
            System.Console.WriteLine("PlaybackCtrl after Logout: " + player.PlaybackCtrl(1, 0, 1));
        }
    }
}
