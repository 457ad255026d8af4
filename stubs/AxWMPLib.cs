// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer, WMPLib.WMPPlayState):
// a plain control that plays the file at URL with OpenCV (frames only, no sound); a click pauses / resumes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenCvSharp;
using OpenCvSharp.Extensions;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsMediaEnded = 8,
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly Timer timer = new Timer();
        private VideoCapture capture;
        private string url = "";
        private bool full;
        private Form fullForm;

        public AxWindowsMediaPlayer()
        {
            BackColor = Color.Black;
            BackgroundImageLayout = ImageLayout.Zoom;
            timer.Tick += (s, e) => NextFrame();
        }

        public AxHost.State OcxState { get; set; }

        public WMPLib.WMPPlayState playState { get; private set; }

        public string URL
        {
            get { return url; }
            set
            {
                Close();
                url = value ?? "";
                if (url == "" || !File.Exists(url))
                {
                    return;
                }
                capture = new VideoCapture(url.Replace('\\', Path.DirectorySeparatorChar));
                if (!capture.IsOpened())
                {
                    Close();
                    return;
                }
                double fps = capture.Fps;
                timer.Interval = Math.Max(1, (int)(1000 / (fps > 0 ? fps : 30)));
                playState = WMPLib.WMPPlayState.wmppsPlaying;
                NextFrame();
                timer.Start();
            }
        }

        public bool fullScreen
        {
            get { return full; }
            set
            {
                if (value == full)
                {
                    return;
                }
                full = value;
                if (full)
                {
                    fullForm = new Form { FormBorderStyle = FormBorderStyle.None, WindowState = FormWindowState.Maximized, BackColor = Color.Black, BackgroundImageLayout = ImageLayout.Zoom, KeyPreview = true };
                    fullForm.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) fullScreen = false; };
                    fullForm.Click += (s, e) => fullScreen = false;
                    fullForm.FormClosed += (s, e) => { full = false; fullForm = null; };
                    fullForm.BackgroundImage = BackgroundImage;
                    fullForm.Show(FindForm());
                }
                else if (fullForm != null)
                {
                    fullForm.Close();
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (playState == WMPLib.WMPPlayState.wmppsPlaying)
            {
                timer.Stop();
                playState = WMPLib.WMPPlayState.wmppsPaused;
            }
            else if (playState == WMPLib.WMPPlayState.wmppsPaused)
            {
                playState = WMPLib.WMPPlayState.wmppsPlaying;
                timer.Start();
            }
        }

        private void NextFrame()
        {
            using (Mat frame = new Mat())
            {
                if (capture == null || !capture.Read(frame) || frame.Empty())
                {
                    timer.Stop();
                    playState = WMPLib.WMPPlayState.wmppsMediaEnded;
                    return;
                }
                Image old = BackgroundImage;
                BackgroundImage = frame.ToBitmap();
                if (fullForm != null)
                {
                    fullForm.BackgroundImage = BackgroundImage;
                }
                if (old != null)
                {
                    old.Dispose();
                }
            }
        }

        private void Close()
        {
            timer.Stop();
            if (capture != null)
            {
                capture.Dispose();
                capture = null;
            }
            playState = WMPLib.WMPPlayState.wmppsUndefined;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fullScreen = false;
                Close();
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
