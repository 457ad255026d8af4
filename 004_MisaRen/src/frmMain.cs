/*
 * Main window that keeps one CCamera per camera, each pairing a CameraParam with its settings
 * control, and feeds the parameters to the drawPacketAll timeline. The camera-count spinner
 * rebuilds the list through SetCameraCount, the two sliders set the view offset and zoom, and Auto
 * Adjust passes every CameraParam to CameraParam.AutoAdjust. A parameter change raises OnUpdated,
 * which refreshes that camera's control and also repaints the timeline.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

using System.Reflection;

namespace MisaRen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Owns one camera's parameters and its settings control. The constructor passes the
        /// previous camera's CameraParam, or null for the first camera.
        /// </summary>
        class CCamera
        {
            public CameraParam m_CameraParam;
            public CameraParamCtrl m_CameraParamCtrl;

            public CCamera( int nCameraNo, CCamera camera)
            {
                m_CameraParam    = new CameraParam(nCameraNo,camera==null? null:camera.m_CameraParam);
                m_CameraParamCtrl= new CameraParamCtrl(m_CameraParam);
                m_CameraParam.OnUpdated += new CameraParam.OnEvent(OnCameraSettingUpdated);
            }
            private void OnCameraSettingUpdated(object sender, EventArgs e)
            {
                m_CameraParamCtrl.UpdateDispValue();
            }
        } 
        private List<CCamera> m_CameraList;

        public frmMain()
        {
            InitializeComponent();
            m_CameraList     = new List<CCamera>();
            // InitializeComponent and the empty list must both exist first, because SetCameraCount
            // reads the spinner and fills both the panel and the list.
            SetCameraCount((int)numericUpDownCameraCount.Value);
        }

        private void trackBarOffset_Scroll(object sender, EventArgs e)
        {
            // Each slider step is 10,000 ns, so the maximum of 50000 gives 500,000,000 ns.
            drawPacketAll.OffsetNs = (ulong)trackBarOffset.Value*10*1000;
        }


        private void trackBarMag_Scroll(object sender, EventArgs e)
        {
            // Inverts the slider so that moving right zooms in: Value 2000 gives 3001 ns per pixel
            // and 5000 gives 1. The zero guard keeps Magnification at 1 or more, since
            // DrawEachPacket divides by it.
            uint time = (uint)(trackBarMag.Maximum - trackBarMag.Value+1);
            if( time==0)
            {
                time = 1;
            }
            drawPacketAll.Magnification = time;
        }

        private void buttonAutoAdjust_Click(object sender, EventArgs e)
        {
            List<CameraParam> cameraParams = new List<CameraParam>();
            foreach (CCamera camera in m_CameraList)
            {
                cameraParams.Add(camera.m_CameraParam);
            }


            // Parameters are passed in display order, with the spinner's percentage converted to a
            // float. The timeline reads parameters at paint time, so it is invalidated afterwards.
            CameraParam.AutoAdjust(cameraParams,(float)numericUpDownBandWidth.Value, AdjustType_t.AdjustType_SameFrameRate);
            drawPacketAll.Invalidate();
        }

        /// <summary>
        /// Removes surplus cameras from the end and appends new ones, each seeded from the last
        /// existing camera. It then lays every control left to right, each one starting at the
        /// previous one's Right edge.
        /// </summary>
        private void SetCameraCount(int nCameraCount )
        {
            // delete camera ui
            if( panelCameraSetting.Controls.Count>0)
            {
                panelCameraSetting.Controls.Clear();
            }

            // delete camera
            while (nCameraCount < m_CameraList.Count)
            {
                // Its settings control was taken off the panel above and is not used again.
                m_CameraList[m_CameraList.Count - 1].m_CameraParamCtrl.Dispose();
                m_CameraList.RemoveAt(m_CameraList.Count - 1);
            }

            // add camera
            while (m_CameraList.Count < nCameraCount)
            {
                CCamera camera = new CCamera(m_CameraList.Count, m_CameraList.Count ==0 ? null :m_CameraList[m_CameraList.Count-1]);
                // The form subscribes in addition to CCamera, so one update both refreshes the
                // control and repaints the timeline.
                camera.m_CameraParam.OnUpdated += new CameraParam.OnEvent(OnCameraSettingUpdated);
                m_CameraList.Add(camera);
            }

            int nLeft = 0;
            List<ICameraParam> pICameraParams = new List<ICameraParam>() ;
            foreach (CCamera camera in m_CameraList)
            {
                CameraParamCtrl ctrl = camera.m_CameraParamCtrl;
                ctrl.Left = nLeft;
                panelCameraSetting.Controls.Add(ctrl);
                nLeft  = ctrl.Right;
                pICameraParams.Add(camera.m_CameraParam);
            }
            // A new list is handed over each time so the timeline matches the current camera list.
            drawPacketAll.SetICameraParam(pICameraParams);
        }

        private void OnCameraSettingUpdated(object sender, EventArgs e)
        {
            drawPacketAll.Invalidate();
        }


        private void numericUpDownCameraCount_ValueChanged(object sender, EventArgs e)
        {
            SetCameraCount((int)numericUpDownCameraCount.Value);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            FileVersionInfo myVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            // The title becomes the assembly name followed by all four file version parts.
            Text = myAssembly.GetName().Name.ToString() + " v" + myVersion.FileMajorPart.ToString() + "." + myVersion.FileMinorPart.ToString() + "." + myVersion.FileBuildPart.ToString() + "." + myVersion.FilePrivatePart.ToString();
        }

        private void drawPacketAll_SizeChanged(object sender, EventArgs e)
        {
            // The visible time span depends on Width, so a resize needs a repaint.
            drawPacketAll.Invalidate();
        }
    }
}
