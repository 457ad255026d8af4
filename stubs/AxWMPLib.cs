// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer, WMPLib.WMPPlayState):
// a plain control with the members RecordingHistory uses. It renders nothing: a URL naming an existing file counts as
// playing, and fullScreen is only kept.
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private string url = "";

        public AxHost.State OcxState { get; set; }

        public WMPLib.WMPPlayState playState { get; private set; }

        public bool fullScreen { get; set; }

        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? "";
                playState = File.Exists(url) ? WMPLib.WMPPlayState.wmppsPlaying : WMPLib.WMPPlayState.wmppsUndefined;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
