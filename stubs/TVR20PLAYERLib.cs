// Stand-in for the interop types of the TVR20PLAYERLib ActiveX control, a Windows COM component
// that can't be had here: only the members that AxTvr20Player uses.
namespace TVR20PLAYERLib {
    /// <summary>
    /// The player control's interface, in the form in which AxTvr20Player calls it.
    /// </summary>
    public interface _DTvr20Player {
        bool OpenFile(string strFileName);
        bool PlaybackCtrl(short action, short way, short speed);
        bool SetDisplayMode(short mode);
        bool SetAudio(short bOpen);
        int GetFrameRecTime();
        bool GetFileStartEndTime(ref object startTime, ref object endTime, ref object cameraMap);
        void Logout();
        bool SetVolume(short sVolume);
        short GetSnapshotJpg(short pathType, string fileName);
        bool SetPosDisplay(short bPosOn);
        bool SeekByTime(int playTime);
        bool SetHighLightCH(short nCH);
        bool Set3DBorder(short b3DLOOK);
        bool SettitleandTS(short showtitle, short showTS);
        void AboutBox();
    }

    /// <summary>
    /// The control's event interface; AxTvr20Player's sink implements no member of it.
    /// </summary>
    public interface _DTvr20PlayerEvents {
    }
}
