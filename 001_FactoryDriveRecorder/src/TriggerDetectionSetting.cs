/*
 * A Windows Forms dialog where the user draws, moves and deletes up to ten detection areas over a
 * camera picture, and can preview change detection on the selected area. Load chooses the
 * background: the master image file when passTriggerType is 2, otherwise the current live frame of
 * passCameraNo. ImageZoom then sets scale, zoomLeft and zoomTop, which GetSavedRectangle uses to
 * turn the stored image-pixel rectangles into display coordinates, so ImageZoom has to run first.
 * Mouse handlers edit rect[rectNum] through the transparent overlay bitmap bmp. Save converts rect
 * back with SetSavedRectangle and passes the two thresholds out through static fields. Checking
 * triggerEventCheck starts a BackgroundWorker that loops while the box stays checked and reports
 * each comparison to labels on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace FactoryDriveRecorder
{
    public class TriggerDetectionSetting : Form
    {
        public Rectangle[] rectangleArray = new Rectangle[10];  // 座標の配列定義

        /// <summary>
        /// Zero-based index into rect of the area being edited; settingNumber_ValueChanged sets it
        /// to the spinner value minus one, so spinner values 1 to 10 select entries 0 to 9.
        /// </summary>
        public int rectNum = 0; // 追加する四角形の領域の番号

        /// <summary>
        /// Point where a new-area drag began, in drawLayer client coordinates; MouseMove and
        /// MouseUp pair it with the current pointer position to form the area.
        /// </summary>
        private Point MD = new Point();   // ドラッグ開始
        private Point MU = new Point();   // ドラッグ終了

        /// <summary>
        /// Set by a left press outside the current area and cleared on release; MouseMove draws the
        /// rubber band only while it is true.
        /// </summary>
        bool view = false;   //領域設定中かどうか

        /// <summary>
        /// The ten areas in display (drawLayer) coordinates while the dialog is open. Every check
        /// in this class treats a rectangle with X, Y, Width and Height all zero as no area, and
        /// SetSavedRectangle converts entries to image pixels before they are written.
        /// </summary>
        Rectangle[] rect = new Rectangle[10];   // 追加する四角形の領域

        // EventRecorderメイン画面 -> エリア指定モーダル
        public static decimal passSettingDifference;
        /// <summary>
        /// Thresholds handed back to the main screen; detectionSaveButton_Click sets them from the
        /// two spinners and Cancel leaves them unchanged.
        /// </summary>
        public static decimal passSettingAreaRaito;

        /// <summary>
        /// Number of areas in use, set by the caller before the form loads: Load caps the area
        /// spinner at it and clears the rect entries past it, and the drawing loops in Save and
        /// ShowRectangles stop at it.
        /// </summary>
        public decimal detectPointMax;
        public decimal detectDifferenceValue;
        public decimal detectAreaRaitoValue;

        /// <summary>
        /// Camera index that the motion preview uses for both the device name and the stream slot,
        /// while the master preview and Load use passCameraNo.
        /// </summary>
        public int settingCameraNo;

        public static int passCameraNo;
        /// <summary>
        /// 2 selects comparison against the master image and 1 selects frame-to-frame motion
        /// preview. Load treats every value other than 2 as motion mode, while the checkbox handler
        /// shows a plain black background for values other than 1 and 2.
        /// </summary>
        public static int passTriggerType;
        public static String passMasterImagePath;

        public static int passTriggerInterval;

        // 座標定義
        Point resetStart = new Point(0, 0);
        /// <summary>
        /// Both points are the origin, so DrawRegion(resetStart, resetEnd) turns rect[rectNum] into
        /// the all-zero rectangle that marks an area as deleted.
        /// </summary>
        Point resetEnd = new Point(0, 0);

        /// <summary>
        /// Transparent overlay the size of drawLayer; all drawing goes into it, and the same bitmap
        /// is assigned to displayLayer.Image or drawLayer.Image to show it.
        /// </summary>
        Bitmap bmp;                     // bitmap
        /// <summary>
        /// Set when a left press lands inside the current area; MouseMove moves the area only while
        /// it is set, and MouseUp and MouseLeave clear it.
        /// </summary>
        bool isMouseDown = false;       // 四角形の画像がクリックされたかどうか

        // 録画デバイス切替後、画像のスケールを代入するdouble型
        // Stays 1 (stored rectangles kept as they are) when no image size is known.
        private double scale = 1;
        /// <summary>
        /// Offsets of the zoomed picture inside imageLayer: the height of the top margin, or with
        /// zoomLeft the width of the left margin, that Zoom layout leaves around an image whose
        /// aspect ratio differs from the box.
        /// </summary>
        private int zoomTop;
        private int zoomLeft;

        private System.Windows.Forms.GroupBox eventCheckGroup;
        private System.Windows.Forms.Label precautionLabel;
        private System.Windows.Forms.Label detectionDifferenceLabel;
        private System.Windows.Forms.NumericUpDown settingDifference;
        private System.Windows.Forms.CheckBox triggerEventCheck;
        private System.Windows.Forms.Label triggerEvent;
        private System.Windows.Forms.Label eventPointLabel;
        private System.Windows.Forms.Label eventDifferenceLabel;
        private System.Windows.Forms.Label eventPoint;
        private System.Windows.Forms.Label eventDifference;
        private System.Windows.Forms.PictureBox imageLayer;
        private System.Windows.Forms.PictureBox displayLayer;
        private System.Windows.Forms.PictureBox drawLayer;
        private System.Windows.Forms.ContextMenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem ドラッグToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem;
        private System.Windows.Forms.CheckBox displayAllPoints;
        private System.Windows.Forms.NumericUpDown settingNumber;
        private System.Windows.Forms.Label settingNumberLabel;
        private System.Windows.Forms.GroupBox detectionPoint;
        public System.Windows.Forms.Button detectionCancelButton;
        public System.Windows.Forms.Button detectionSaveButton;
        private System.Windows.Forms.Label detectPersentLabel;
        private System.Windows.Forms.Label detectDifferenceAreaRatioLabel;
        private System.Windows.Forms.NumericUpDown settingAreaRaito;
        private System.Windows.Forms.Label eventAreaRaito;
        private System.Windows.Forms.Label eventAreaRaitoLabel;
        private System.Windows.Forms.Panel eventNotify;
        private System.ComponentModel.BackgroundWorker masterPreviewWorker;
        /// <summary>
        /// Both workers allow cancellation, but their loops end when triggerEventCheck is
        /// unchecked, since each pass tests the box.
        /// </summary>
        private System.ComponentModel.BackgroundWorker motionPreviewWorker;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 指定スクリーンショットエリア設定画面
        /// </summary>
        public TriggerDetectionSetting()
        {
            InitializeComponent();
            // 位置を親フォームの真ん中
            this.StartPosition = FormStartPosition.CenterParent;
            // Stacks the three boxes as children so that the transparent backgrounds of
            // displayLayer and drawLayer show the picture in imageLayer beneath them.
            this.displayLayer.Parent = this.imageLayer;
            this.drawLayer.Parent = this.displayLayer;

            // イベント情報の表示
            this.eventInfoVisible(false);

            // A child Location is relative to its parent, so the designer positions are shifted by
            // imageLayer's location; for example, a layer placed at the same point as imageLayer
            // ends up at (0,0).
            this.displayLayer.Location = new System.Drawing.Point(displayLayer.Location.X - imageLayer.Location.X, displayLayer.Location.Y - imageLayer.Location.Y);
            this.drawLayer.Location = new System.Drawing.Point(drawLayer.Location.X - imageLayer.Location.X, drawLayer.Location.Y - imageLayer.Location.Y);

            // The overlay takes drawLayer's size at construction, so area coordinates share
            // drawLayer's client space.
            bmp = new Bitmap(drawLayer.Width, drawLayer.Height);   // 表示している画像のサイズして、Bitmapのオブジェクトを生成
            bmp.MakeTransparent();
        }

        /// <summary>
        /// 設定画面表示時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TriggerDetectionSetting_Load(object sender, EventArgs e)
        {
            // Assigning Value outside the designer range throws ArgumentOutOfRangeException, so
            // detectDifferenceValue has to lie between 1 and 255 and detectAreaRaitoValue can be
            // no lower than 1.
            settingNumber.Maximum = this.detectPointMax;
            settingDifference.Value = this.detectDifferenceValue;
            settingAreaRaito.Value = this.detectAreaRaitoValue;

            // 変化点検知モード
            if (passTriggerType == 2)
            {

                // A missing file is turned into an exception so that it follows the same path as
                // an unreadable one: log the error, warn the user, and take the picture size from
                // the live frame instead.
                try
                {
                    if (!System.IO.File.Exists(passMasterImagePath)) throw new Exception("マスター画像が存在しません");

                    // Bitmapオブジェクトを作成する
                    System.Drawing.Image masterImage = Image.FromFile(passMasterImagePath);

                    //Bitmapを表示する
                    this.imageLayer.BackgroundImage = masterImage;
                    this.imageLayer.BackgroundImageLayout = ImageLayout.Zoom;
                    this.imageLayer.BackColor = System.Drawing.Color.Black;

                    // The scale comes from the master image size because the stored rectangles are
                    // in that image's pixels.
                    this.ImageZoom(masterImage.Width, masterImage.Height);
                }
                catch (Exception ex)
                {
                    Program.ErrorLogWriteLine(ex.Message);
                    MessageBox.Show(Properties.Resources.TriggerDetectionSetting_Load_msg, Properties.Resources.TriggerDetectionSetting_Load_caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    this.imageLayer.BackgroundImage = null;
                    this.imageLayer.BackColor = System.Drawing.Color.Black;
                    this.imageLayer.BackgroundImageLayout = ImageLayout.Zoom;

                    // Fallback path: the background stays black, and the live frame is used only
                    // to size the zoom.
                    OpenCvSharp.Mat frame = LiveScreenForm.streamList[passCameraNo].Mat;
                    if (frame != null)
                    {
                        this.ImageZoom(frame.Width, frame.Height);
                    }
                    else
                    {
                        // Only one retry is made: the frame is read again after 100 ms. Without a
                        // frame the dialog opens without an image and keeps the unscaled areas.
                        System.Threading.Thread.Sleep(100);
                        frame = LiveScreenForm.streamList[passCameraNo].Mat;
                        if (frame != null) this.ImageZoom(frame.Width, frame.Height);
                    }
                }

            }
            // 画面動態検知モード
            else
            {
                this.imageLayer.BackgroundImage = null;
                this.imageLayer.BackColor = System.Drawing.Color.Black;

                // Motion mode shows a snapshot of the current live frame, converted to a Bitmap,
                // and zooms to its size; the same single 100 ms retry follows if no frame is there
                // yet.
                OpenCvSharp.Mat frame = LiveScreenForm.streamList[passCameraNo].Mat;
                if (frame != null)
                {
                    this.imageLayer.BackgroundImageLayout = ImageLayout.Zoom;
                    this.imageLayer.BackgroundImage = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(frame);
                    this.ImageZoom(frame.Width, frame.Height);
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                    frame = LiveScreenForm.streamList[passCameraNo].Mat;
                    if (frame != null) this.ImageZoom(frame.Width, frame.Height);
                }
            }

            // GetSavedRectangle depends on the scale and offsets just set. Entries from
            // detectPointMax upward are then emptied, so with detectPointMax 3 the entries 3 to 9
            // become all-zero; because SetSavedRectangle writes all ten, those slots are saved as
            // empty.
            GetSavedRectangle();
            for (int i = (int)detectPointMax; i < this.rect.Length; i++)
            {
                this.rect[i] = new Rectangle(0, 0, 0, 0);
            }
            ShowRectangles(); // 初期状態は、rectNum = 0　の四角形


        }

        /// <summary>
        /// Computes the fit that Zoom layout uses. For a 640x480 box and a 1920x1080 frame,
        /// 480/1080 = 0.444 is above 640/1920 = 0.333, so scale is 0.333, the picture is 360 high,
        /// zoomTop is (480-360)/2 = 60 and zoomLeft is 0.
        /// </summary>
        private void ImageZoom(double baseWidth, double baseHeight)
        {
            // PictureBoxにぴったり収まるギリギリの倍率を調べる
            if (imageLayer.Height / baseHeight > imageLayer.Width / baseWidth)
            {
                scale = imageLayer.Width / baseWidth; //horizontal fit(without spacing) PadZoom
                                                      // 余白の分を足したtopImageの開始点
                zoomTop = (imageLayer.Height - (int)(baseHeight * scale)) / 2; // defines top of actual image taking into conseration the fit methodology
                zoomLeft = 0; // no left spacings
            }
            else
            {
                scale = imageLayer.Height / baseHeight; //vertical fit(without spacing) PadZoom
                zoomTop = 0; // no top spacing
                zoomLeft = (imageLayer.Width - (int)(baseWidth * scale)) / 2; //defines left of actual image taking into conseration the fit methodology
            }

        }

        /// <summary>
        /// イベントとエリア指定の構築と破棄
        /// </summary>
        /// <param name="visible"></param>
        /// 
        public void eventInfoVisible(bool visible)
        {
            // Only the value labels and the red detected marker are switched; their caption labels
            // stay as they are.
            this.triggerEvent.Visible = visible;
            this.eventPoint.Visible = visible;
            this.eventDifference.Visible = visible;
            this.eventAreaRaito.Visible = visible;
        }

        // 検知対象箇所をセットします。
        private void SetEventPoint(string eventPoint_, bool detected = false)
        {
            // The detected marker is shown only when a difference was found. Refresh repaints at
            // once, because the workers reach this method through Invoke while they keep looping.
            this.triggerEvent.Visible = detected;
            this.eventPoint.Text = eventPoint_;
            this.eventPoint.Visible = true;
            this.eventPoint.Refresh();
        }

        // 画素数の差分値をセットします。
        private void SetEventDifference(string eventDifference_)
        {
            this.eventDifference.Text = eventDifference_;
            this.eventDifference.Visible = true;
            this.eventDifference.Refresh();
        }

        /// <summary>
        /// 変化点検知箇所をセットします。
        /// </summary>
        /// <param name="eventAreaRaito_"></param>
        private void SetEventAreaRaito(string eventAreaRaito_)
        {
            this.eventAreaRaito.Text = eventAreaRaito_;
            this.eventAreaRaito.Visible = true;
            this.eventAreaRaito.Refresh();
        }

        /// <summary>
        /// リソースの解放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the overlay bitmap and background
            // images are not part of it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires drawLayer's mouse events to the point3_ handlers and the two
        /// workers' DoWork, and it sets the ranges: settingNumber 1 to 10, matching rect's ten
        /// entries, and settingDifference 1 to 255.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerDetectionSetting));
            this.detectionCancelButton = new System.Windows.Forms.Button();
            this.detectionSaveButton = new System.Windows.Forms.Button();
            this.eventCheckGroup = new System.Windows.Forms.GroupBox();
            this.detectPersentLabel = new System.Windows.Forms.Label();
            this.detectDifferenceAreaRatioLabel = new System.Windows.Forms.Label();
            this.settingAreaRaito = new System.Windows.Forms.NumericUpDown();
            this.precautionLabel = new System.Windows.Forms.Label();
            this.detectionDifferenceLabel = new System.Windows.Forms.Label();
            this.settingDifference = new System.Windows.Forms.NumericUpDown();
            this.triggerEventCheck = new System.Windows.Forms.CheckBox();
            this.triggerEvent = new System.Windows.Forms.Label();
            this.eventPointLabel = new System.Windows.Forms.Label();
            this.eventDifferenceLabel = new System.Windows.Forms.Label();
            this.eventPoint = new System.Windows.Forms.Label();
            this.eventDifference = new System.Windows.Forms.Label();
            this.drawLayer = new System.Windows.Forms.PictureBox();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ドラッグToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayLayer = new System.Windows.Forms.PictureBox();
            this.imageLayer = new System.Windows.Forms.PictureBox();
            this.displayAllPoints = new System.Windows.Forms.CheckBox();
            this.settingNumber = new System.Windows.Forms.NumericUpDown();
            this.settingNumberLabel = new System.Windows.Forms.Label();
            this.detectionPoint = new System.Windows.Forms.GroupBox();
            this.eventAreaRaito = new System.Windows.Forms.Label();
            this.eventAreaRaitoLabel = new System.Windows.Forms.Label();
            this.eventNotify = new System.Windows.Forms.Panel();
            this.masterPreviewWorker = new System.ComponentModel.BackgroundWorker();
            this.motionPreviewWorker = new System.ComponentModel.BackgroundWorker();
            this.eventCheckGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingAreaRaito)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingDifference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drawLayer)).BeginInit();
            this.menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingNumber)).BeginInit();
            this.detectionPoint.SuspendLayout();
            this.eventNotify.SuspendLayout();
            this.SuspendLayout();
            // 
            // detectionCancelButton
            // 
            resources.ApplyResources(this.detectionCancelButton, "detectionCancelButton");
            this.detectionCancelButton.BackColor = System.Drawing.SystemColors.Control;
            this.detectionCancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.detectionCancelButton.Name = "detectionCancelButton";
            this.detectionCancelButton.UseVisualStyleBackColor = false;
            this.detectionCancelButton.Click += new System.EventHandler(this.detectionCancelButton_Click);
            // 
            // detectionSaveButton
            // 
            resources.ApplyResources(this.detectionSaveButton, "detectionSaveButton");
            this.detectionSaveButton.BackColor = System.Drawing.SystemColors.Control;
            this.detectionSaveButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.detectionSaveButton.Name = "detectionSaveButton";
            this.detectionSaveButton.UseVisualStyleBackColor = false;
            this.detectionSaveButton.Click += new System.EventHandler(this.detectionSaveButton_Click);
            // 
            // eventCheckGroup
            // 
            resources.ApplyResources(this.eventCheckGroup, "eventCheckGroup");
            this.eventCheckGroup.Controls.Add(this.detectPersentLabel);
            this.eventCheckGroup.Controls.Add(this.detectDifferenceAreaRatioLabel);
            this.eventCheckGroup.Controls.Add(this.settingAreaRaito);
            this.eventCheckGroup.Controls.Add(this.precautionLabel);
            this.eventCheckGroup.Controls.Add(this.detectionDifferenceLabel);
            this.eventCheckGroup.Controls.Add(this.settingDifference);
            this.eventCheckGroup.Controls.Add(this.triggerEventCheck);
            this.eventCheckGroup.Name = "eventCheckGroup";
            this.eventCheckGroup.TabStop = false;
            // 
            // detectPersentLabel
            // 
            resources.ApplyResources(this.detectPersentLabel, "detectPersentLabel");
            this.detectPersentLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.detectPersentLabel.Name = "detectPersentLabel";
            // 
            // detectDifferenceAreaRatioLabel
            // 
            resources.ApplyResources(this.detectDifferenceAreaRatioLabel, "detectDifferenceAreaRatioLabel");
            this.detectDifferenceAreaRatioLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.detectDifferenceAreaRatioLabel.Name = "detectDifferenceAreaRatioLabel";
            // 
            // settingAreaRaito
            // 
            resources.ApplyResources(this.settingAreaRaito, "settingAreaRaito");
            this.settingAreaRaito.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.settingAreaRaito.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.settingAreaRaito.Name = "settingAreaRaito";
            this.settingAreaRaito.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // precautionLabel
            // 
            resources.ApplyResources(this.precautionLabel, "precautionLabel");
            this.precautionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.precautionLabel.Name = "precautionLabel";
            // 
            // detectionDifferenceLabel
            // 
            resources.ApplyResources(this.detectionDifferenceLabel, "detectionDifferenceLabel");
            this.detectionDifferenceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.detectionDifferenceLabel.Name = "detectionDifferenceLabel";
            // 
            // settingDifference
            // 
            resources.ApplyResources(this.settingDifference, "settingDifference");
            this.settingDifference.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.settingDifference.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.settingDifference.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.settingDifference.Name = "settingDifference";
            this.settingDifference.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // triggerEventCheck
            // 
            resources.ApplyResources(this.triggerEventCheck, "triggerEventCheck");
            this.triggerEventCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.triggerEventCheck.Name = "triggerEventCheck";
            this.triggerEventCheck.UseVisualStyleBackColor = true;
            this.triggerEventCheck.CheckedChanged += new System.EventHandler(this.triggerEventCheck_CheckedChanged);
            // 
            // triggerEvent
            // 
            resources.ApplyResources(this.triggerEvent, "triggerEvent");
            this.triggerEvent.ForeColor = System.Drawing.Color.Red;
            this.triggerEvent.Name = "triggerEvent";
            // 
            // eventPointLabel
            // 
            resources.ApplyResources(this.eventPointLabel, "eventPointLabel");
            this.eventPointLabel.ForeColor = System.Drawing.Color.Red;
            this.eventPointLabel.Name = "eventPointLabel";
            // 
            // eventDifferenceLabel
            // 
            resources.ApplyResources(this.eventDifferenceLabel, "eventDifferenceLabel");
            this.eventDifferenceLabel.ForeColor = System.Drawing.Color.Red;
            this.eventDifferenceLabel.Name = "eventDifferenceLabel";
            // 
            // eventPoint
            // 
            resources.ApplyResources(this.eventPoint, "eventPoint");
            this.eventPoint.ForeColor = System.Drawing.Color.Red;
            this.eventPoint.Name = "eventPoint";
            // 
            // eventDifference
            // 
            resources.ApplyResources(this.eventDifference, "eventDifference");
            this.eventDifference.ForeColor = System.Drawing.Color.Red;
            this.eventDifference.Name = "eventDifference";
            // 
            // drawLayer
            // 
            resources.ApplyResources(this.drawLayer, "drawLayer");
            this.drawLayer.BackColor = System.Drawing.Color.Transparent;
            this.drawLayer.Name = "drawLayer";
            this.drawLayer.TabStop = false;
            this.drawLayer.CursorChanged += new System.EventHandler(this.drawLayer_CursorChanged);
            this.drawLayer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.point3_MouseDown);
            this.drawLayer.MouseLeave += new System.EventHandler(this.drawLayer_MouseLeave);
            this.drawLayer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.point3_MouseMove);
            this.drawLayer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.point3_MouseUp);
            // 
            // menu
            // 
            resources.ApplyResources(this.menu, "menu");
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ドラッグToolStripMenuItem,
            this.削除ToolStripMenuItem});
            this.menu.Name = "menu";
            // 
            // ドラッグToolStripMenuItem
            // 
            resources.ApplyResources(this.ドラッグToolStripMenuItem, "ドラッグToolStripMenuItem");
            this.ドラッグToolStripMenuItem.Name = "ドラッグToolStripMenuItem";
            // 
            // 削除ToolStripMenuItem
            // 
            resources.ApplyResources(this.削除ToolStripMenuItem, "削除ToolStripMenuItem");
            this.削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
            // 
            // displayLayer
            // 
            resources.ApplyResources(this.displayLayer, "displayLayer");
            this.displayLayer.BackColor = System.Drawing.Color.Transparent;
            this.displayLayer.Name = "displayLayer";
            this.displayLayer.TabStop = false;
            // 
            // imageLayer
            // 
            resources.ApplyResources(this.imageLayer, "imageLayer");
            this.imageLayer.BackColor = System.Drawing.Color.Black;
            this.imageLayer.Name = "imageLayer";
            this.imageLayer.TabStop = false;
            // 
            // displayAllPoints
            // 
            resources.ApplyResources(this.displayAllPoints, "displayAllPoints");
            this.displayAllPoints.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.displayAllPoints.Name = "displayAllPoints";
            this.displayAllPoints.UseVisualStyleBackColor = true;
            this.displayAllPoints.CheckedChanged += new System.EventHandler(this.displayAllPoints_CheckedChanged);
            // 
            // settingNumber
            // 
            resources.ApplyResources(this.settingNumber, "settingNumber");
            this.settingNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.settingNumber.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.settingNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.settingNumber.Name = "settingNumber";
            this.settingNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.settingNumber.ValueChanged += new System.EventHandler(this.settingNumber_ValueChanged);
            // 
            // settingNumberLabel
            // 
            resources.ApplyResources(this.settingNumberLabel, "settingNumberLabel");
            this.settingNumberLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.settingNumberLabel.Name = "settingNumberLabel";
            // 
            // detectionPoint
            // 
            resources.ApplyResources(this.detectionPoint, "detectionPoint");
            this.detectionPoint.Controls.Add(this.settingNumberLabel);
            this.detectionPoint.Controls.Add(this.settingNumber);
            this.detectionPoint.Controls.Add(this.displayAllPoints);
            this.detectionPoint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.detectionPoint.Name = "detectionPoint";
            this.detectionPoint.TabStop = false;
            // 
            // eventAreaRaito
            // 
            resources.ApplyResources(this.eventAreaRaito, "eventAreaRaito");
            this.eventAreaRaito.ForeColor = System.Drawing.Color.Red;
            this.eventAreaRaito.Name = "eventAreaRaito";
            // 
            // eventAreaRaitoLabel
            // 
            resources.ApplyResources(this.eventAreaRaitoLabel, "eventAreaRaitoLabel");
            this.eventAreaRaitoLabel.ForeColor = System.Drawing.Color.Red;
            this.eventAreaRaitoLabel.Name = "eventAreaRaitoLabel";
            // 
            // eventNotify
            // 
            resources.ApplyResources(this.eventNotify, "eventNotify");
            this.eventNotify.Controls.Add(this.triggerEvent);
            this.eventNotify.Controls.Add(this.eventAreaRaito);
            this.eventNotify.Controls.Add(this.eventPointLabel);
            this.eventNotify.Controls.Add(this.eventAreaRaitoLabel);
            this.eventNotify.Controls.Add(this.eventDifferenceLabel);
            this.eventNotify.Controls.Add(this.eventPoint);
            this.eventNotify.Controls.Add(this.eventDifference);
            this.eventNotify.Name = "eventNotify";
            // 
            // masterPreviewWorker
            // 
            this.masterPreviewWorker.WorkerSupportsCancellation = true;
            this.masterPreviewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.masterPreviewWorker_DoWork);
            // 
            // motionPreviewWorker
            // 
            this.motionPreviewWorker.WorkerSupportsCancellation = true;
            this.motionPreviewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.motionPreviewWorker_DoWork);
            // 
            // TriggerDetectionSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.eventNotify);
            this.Controls.Add(this.drawLayer);
            this.Controls.Add(this.displayLayer);
            this.Controls.Add(this.imageLayer);
            this.Controls.Add(this.eventCheckGroup);
            this.Controls.Add(this.detectionPoint);
            this.Controls.Add(this.detectionSaveButton);
            this.Controls.Add(this.detectionCancelButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriggerDetectionSetting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TriggerDetectionSetting_FormClosing);
            this.Load += new System.EventHandler(this.TriggerDetectionSetting_Load);
            this.eventCheckGroup.ResumeLayout(false);
            this.eventCheckGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingAreaRaito)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingDifference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drawLayer)).EndInit();
            this.menu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.displayLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingNumber)).EndInit();
            this.detectionPoint.ResumeLayout(false);
            this.detectionPoint.PerformLayout();
            this.eventNotify.ResumeLayout(false);
            this.eventNotify.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// [OK]ボタンを押したときのハンドラ
        /// </summary>
        public void detectionSaveButton_Click(object sender, EventArgs e)
        {
            // The current areas are first drawn solid red into bmp over what it already holds.
            // SetSavedRectangle then converts every non-empty rect entry in place to image pixels
            // and writes all ten entries.
            try
            {
                //表示している四角形の座標設定の値を、復元ポイントの四角形座標設定へ

                using (Pen p = new Pen(Color.Red, 2))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                        // decimal.ToInt32 truncates toward zero, so a fractional detectPointMax is
                        // rounded down.
                        int setPointMax = decimal.ToInt32(this.detectPointMax);
                        for (int i = 0; i < setPointMax; i++)
                        {
                            g.DrawRectangle(p, rect[i]);
                        }
                    }
                }
                SetSavedRectangle();
            }
            catch (Exception ex)
            {
                // A failure while drawing or writing is only logged; the thresholds below are
                // still passed out and the dialog still hides.
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }

            // Static fields read by the main screen after the dialog hides.
            passSettingDifference = settingDifference.Value;
            passSettingAreaRaito = settingAreaRaito.Value;

            Program.LogWriteLine("変更内容を保存します　検知箇所・差分値設定を閉じます");
            // Unchecking ends a running preview loop and, through CheckedChanged, restores the
            // normal background and unlocks drawing. Hide keeps the form instance and its rect
            // values.
            this.triggerEventCheck.Checked = false;
            this.Hide();
        }

        /// <summary>
        /// [キャンセル]ボタンを押したときのハンドラ
        /// </summary>
        public void detectionCancelButton_Click(object sender, EventArgs e)
        {
            // 保存せずに、復元ポイントの座標を表示して、表示しているを座標を復元ポイントの座標にする。
            Program.LogWriteLine("検知箇所・差分値設定をキャンセルします　変更内容は保存されません");
            // Nothing is written and the pass fields stay unchanged, but edits to rect stay in
            // memory in this instance.
            this.triggerEventCheck.Checked = false;
            this.Hide();
        }

        /// <summary>
        /// 画面を閉じるときのハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TriggerDetectionSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // e.Cancel is left false, so the close goes ahead; unchecking first lets a running
            // worker loop end.
            this.triggerEventCheck.Checked = false;
            this.Hide();
        }

        /// <summary>
        /// マウス移動イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drawLayer_CursorChanged(object sender, EventArgs e)
        {
            // Only writes a log line when the drawLayer cursor changes.
            Program.LogWriteLine("マウスイベント");
        }

        /// <summary>
        /// マウスダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void point3_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // 左クリック時はドラッグの処理
                    Point mousePoint = new Point(e.X, e.Y);
                    // A press inside the current area starts a move. Cursor.Current is set to
                    // Hand, and MouseMove and MouseUp test it to tell a move from drawing a new
                    // area.
                    if (rect[rectNum].Contains(mousePoint))
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.Hand;
                        Program.LogWriteLine("ドラッグ移動を開始します");
                        isMouseDown = true;
                    }
                    else if (!rect[rectNum].Contains(mousePoint))
                    {
                        // A press outside starts a new area with its anchor at MD.
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        view = true;
                        MD.X = e.X;
                        MD.Y = e.Y;
                    }
                    break;

                case MouseButtons.Right:
                    // 右クリック時も領域設定の処理
                    //上書きするかどうかのメッセージボックスを表示する
                    if (System.Windows.Forms.Cursor.Current == Cursors.Default)
                    {
                        DialogResult result = MessageBox.Show(Properties.Resources.point3_MouseDown_msg1, "EventRecorder", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            Program.LogWriteLine("OKボタンが選択されました");
                            this.DrawRegion(resetStart, resetEnd);
                            this.drawLayer.Image = null;
                        }
                        else
                        {
                            Program.LogWriteLine("キャンセルボタンが選択されました");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// マウスムーブイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void point3_MouseMove(object sender, MouseEventArgs e)
        {
            // Only drags with the left button held do anything here.
            switch (e.Button)
            {
                case MouseButtons.Left:

                    if (System.Windows.Forms.Cursor.Current == Cursors.Hand)
                    {
                        // 四角形が動いたとき
                        if (!isMouseDown)
                        {
                            // The cursor can still show Hand after the pointer left the box
                            // (MouseLeave cleared the flag), so the move stops until a new press
                            // inside the area.
                            return;
                        }
                        {
                            // The area is centred on the pointer, keeping its size: a 100x60 area
                            // with the pointer at (300,200) gets its top-left corner at (250,170).
                            // The first move can make it jump so that its centre sits under the
                            // pointer.
                            Point movePoint = new Point(e.X - rect[rectNum].Width / 2, e.Y - rect[rectNum].Height / 2);
                            using (Pen p = new Pen(Color.Red, 2))
                            {
                                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                this.moveDrow(movePoint, p);
                                // While dragging, the dashed outline is shown on drawLayer.
                                this.drawLayer.Image = bmp;
                            }
                        }
                    }
                    else
                    {
                        if (!view)
                        {
                            return;
                        }

                        Point p2 = new Point();
                        Point start = new Point(); // 領域選択の始点
                        Point end = new Point();   // 領域選択の終点
                        p2.X = e.X;
                        p2.Y = e.Y;
                        // マウスの位置から線を引ける状態にする
                        {
                            // GetRegion normalises the two corners, so dragging in any direction
                            // gives a non-negative size. rect[rectNum] is replaced on every move,
                            // not only on release.
                            this.GetRegion(MD, p2, out start, out end);
                            this.DrawRegion(start, end);
                            this.drawLayer.Image = bmp;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// マウスアップイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void point3_MouseUp(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:


                    // End of a move: the area is drawn once more with a solid pen at its final
                    // centred position, and the move flag is cleared.
                    if (System.Windows.Forms.Cursor.Current == Cursors.Hand)
                    {
                        // 四角形が動いたとき
                        Point movePoint = new Point(e.X - rect[rectNum].Width / 2, e.Y - rect[rectNum].Height / 2);
                        using (Pen p = new Pen(Color.Red, 2))
                        {
                            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            this.moveDrow(movePoint, p);
                            this.drawLayer.Image = bmp;
                            isMouseDown = false;
                            Program.LogWriteLine("ドラッグ移動が終了しました");
                        }
                    }
                    else
                    {
                        // ドラッグ・アンド・ドロップで開始点と終了点を指定したとき
                        Point start = new Point(); // 領域選択の始点
                        Point end = new Point();   // 領域選択の終点
                        MU.X = e.X;
                        MU.Y = e.Y;
                        // The final area replaces rect[rectNum]. A press and release at the same
                        // point gives a rectangle of zero width and height at that point.
                        this.GetRegion(MD, MU, out start, out end);
                        this.DrawRegion(start, end);
                        // The finished area is shown on displayLayer; view is cleared so that
                        // later moves without a new press draw nothing.
                        this.displayLayer.Image = bmp;
                        view = false;
                    }
                    break;
            }
        }

        //四角形を動かすメソッドを引数movePoint_と引数pen_とで定義
        private void moveDrow(Point movePoint, Pen pen)
        {
            try
            {
                // 動かした四角形をbitmapにping
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Transparent);
                    rect[rectNum] = new Rectangle(movePoint.X, movePoint.Y, rect[rectNum].Width, rect[rectNum].Height);
                    g.DrawRectangle(pen, movePoint.X, movePoint.Y, rect[rectNum].Width, rect[rectNum].Height);
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }

            // 全てのエリアを表示する場合
            if (displayAllPoints.Checked)
            {
                this.ShowRectangles(false);
            }
        }

        /// <summary>
        /// マウスの外へ移動時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drawLayer_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the box ends a move: later MouseMove events return early until the next
            // press inside the area.
            isMouseDown = false;
        }

        /// <summary>
        /// 始点と終点を指定されたら、領域の始点と終点を演算して求める
        /// </summary>
        private void GetRegion(Point p1, Point p2, out Point start, out Point end)
        {
            // Returns the top-left and bottom-right corners of the box spanned by two points:
            // (50,80) and (20,100) give start (20,80) and end (50,100).
            start = new Point();
            end = new Point();
            start.X = Math.Min(p1.X, p2.X);
            start.Y = Math.Min(p1.Y, p2.Y);
            end.X = Math.Max(p1.X, p2.X);
            end.Y = Math.Max(p1.Y, p2.Y);
        }

        /// <summary>
        /// 数直線上の２点から長さを求める
        /// </summary>
        private int GetLength(int start, int end)
        {
            return Math.Abs(start - end);
        }

        /// <summary>
        /// bitmapに線を描く
        /// </summary>
        private void DrawRegion(Point start, Point end)
        {
            // Clears the overlay, sets rect[rectNum] to the box from start to end and outlines it
            // in red. Unless all areas are shown, the overlay then holds only this area.
            try
            {
                //bitmapに描く
                using (Pen p = new Pen(Color.Red, 2))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        g.Clear(Color.Transparent);
                        // Width and height are the distances between the corners: start (20,80)
                        // and end (50,100) give 30 by 20.
                        rect[rectNum] = new Rectangle(start.X, start.Y, GetLength(start.X, end.X), GetLength(start.Y, end.Y));
                        g.DrawRectangle(p, start.X, start.Y, GetLength(start.X, end.X), GetLength(start.Y, end.Y));
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }

            // 全てのエリアを表示する場合
            if (displayAllPoints.Checked)
            {
                this.ShowRectangles(false);
            }
        }

        //引数flagで真偽値を取る四角形の表示メソッドを定義
        //（真）の表示は一つだけの表示となり、（偽）は、もう一つの互換処理をした全てのエリアを表示させる処理を折りたたんでいます。
        private void ShowRectangles(bool flag)
        {
            // With flag true, the overlay is cleared and only the current area is drawn. With flag
            // false it is not cleared: the first detectPointMax areas are drawn over its contents,
            // the current one in red and the others in dim gray, and empty areas are drawn as
            // zero-size rectangles at the origin.
            try
            {
                using (Pen p = new Pen(Color.Red, 2))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        int setPointMax = decimal.ToInt32(this.detectPointMax);

                        // フラグによる設定
                        if (flag)
                        {
                            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                            g.Clear(Color.Transparent);
                            g.DrawRectangle(p, rect[rectNum]);
                            this.displayLayer.Image = bmp;
                        }
                        else if (!flag)
                        {
                            for (int i = 0; i < setPointMax; i++)
                            {
                                if (i == rectNum)
                                {
                                    p.Color = Color.Red;
                                }
                                else
                                {
                                    p.Color = Color.DimGray;
                                }
                                g.DrawRectangle(p, rect[i]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
            // The overlay is assigned here as well, so that the flag-false path and a path that
            // threw still show the latest bitmap.
            this.displayLayer.Image = bmp;
        }

        //引数無しの四角形の表示メソッド
        private void ShowRectangles()
        {
            // Picks single-area or all-area drawing from the checkbox, so every redraw follows the
            // checkbox.
            if (displayAllPoints.Checked)
            {
                this.ShowRectangles(false);
                Program.LogWriteLine("全ての領域を表示します");
            }
            else
            {
                this.ShowRectangles(true);
            }
        }

        //領域指定エリア数の変更処理
        private void settingNumber_ValueChanged(object sender, EventArgs e)
        {
            // The spinner starts at 1, so rectNum runs from 0 to detectPointMax minus one. Both
            // layers are cleared before the new selection is drawn onto displayLayer.
            rectNum = (int)settingNumber.Value - 1;
            Program.LogWriteLine("領域{0}をプレビュー中。", settingNumber.Value);
            displayLayer.Image = null;
            drawLayer.Image = null;
            // 更新時にフラグで判定し、表示メソッドを講師
            this.ShowRectangles();
        }

        //チェック入りで全てのエリアを表示する
        private void displayAllPoints_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowRectangles();
        }

        /// <summary>
        /// イベント処理の実行状況
        /// </summary>
        /// <param name="state"></param>
        private void showEvent(bool state)
        {
            // Shows or hides the panel holding the detection result labels.
            this.eventNotify.Visible = state;
        }

        /// <summary>
        /// 設定処理の切替を管理
        /// </summary>
        /// <param name="control"></param>
        private void enableDetectionSetting(bool control)
        {
            // Disabling drawLayer blocks mouse edits while a preview runs, so a worker keeps
            // cropping the rectangle as it was drawn; the area spinner stays usable.
            this.drawLayer.Enabled = control;
        }

        /// <summary>
        /// 検知処理を動作させる処理を管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void triggerEventCheck_CheckedChanged(object sender, EventArgs e)
        {
            // 変化を検知する処理が有効
            if (triggerEventCheck.Checked)
            {
                // Checked: show the result panel, lock drawing, then start the worker that matches
                // the trigger type.
                showEvent(true);
                enableDetectionSetting(false);

                if (passTriggerType == 1)
                {
                    // A run still busy after a quick uncheck and recheck sees the box checked
                    // again and goes on, so it is not started twice.
                    if (!this.motionPreviewWorker.IsBusy) this.motionPreviewWorker.RunWorkerAsync();
                }
                else if (passTriggerType == 2)
                {
                    // The master image is released with its file; the preview replaces it.
                    if (imageLayer.BackgroundImage != null) imageLayer.BackgroundImage.Dispose();
                    imageLayer.BackgroundImage = null;
                    imageLayer.BackgroundImageLayout = ImageLayout.Zoom;
                    // Lets the cleared background repaint before the worker begins pushing preview
                    // frames.
                    Application.DoEvents();

                    if (!this.masterPreviewWorker.IsBusy) this.masterPreviewWorker.RunWorkerAsync();
                }
                else
                {
                    imageLayer.BackgroundImage = null;
                    imageLayer.BackColor = System.Drawing.Color.Black;
                }
            }
            // 変化を検知する処理が無効
            else
            {
                // Unchecked: hide the results, unlock drawing and put back the normal background,
                // a fresh live frame for motion mode and the master image for master mode.
                showEvent(false);
                enableDetectionSetting(true);

                if (passTriggerType == 1)
                {
                    OpenCvSharp.Mat frame = LiveScreenForm.streamList[passCameraNo].Mat;
                    if (frame != null)
                    {
                        imageLayer.BackgroundImage = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(frame);
                        this.ImageZoom(frame.Width, frame.Height);
                    }
                    imageLayer.BackColor = System.Drawing.Color.Black;
                }
                else if (passTriggerType == 2)
                {
                    if (System.IO.File.Exists(passMasterImagePath))
                    {
                        imageLayer.BackgroundImageLayout = ImageLayout.Zoom;
                        Image old = imageLayer.BackgroundImage;
                        imageLayer.BackgroundImage = Image.FromFile(passMasterImagePath);
                        // The old image is disposed only after the new one is assigned, so the
                        // control never holds a disposed image.
                        if (old != null) old.Dispose();
                        imageLayer.BackColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        imageLayer.BackgroundImage = null;
                        imageLayer.BackColor = System.Drawing.Color.Black;
                    }
                }
                else
                {
                    imageLayer.BackgroundImage = null;
                    imageLayer.BackColor = System.Drawing.Color.Black;
                }
            }
            // Redraws the overlay, since both branches replaced the background.
            this.ShowRectangles();
        }

        //合致したカメラデバイス名が一致してなければ空白
        private String GetCameraDeviceName(int num)
        {
            // Returns the device name for an index from 0 to Constants.MaxCameraNum minus one and
            // an empty string for any other index; the loop acts as that bounds check.
            string cameraName = "";

            for (int i = 0; i < Constants.MaxCameraNum; i++)
            {
                if (i == num)
                {
                    cameraName = AdvancedSetting.cameraDeviceArray.DeviceName[i];
                }
            }

            return cameraName;
        }

        /// <summary>
        /// 変化点検知コントロール
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void masterPreviewWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // カメラデバイス名を取得
            String deviceName = GetCameraDeviceName(passCameraNo);

            // 差分値を取得する変数
            int differenceValue = 0;
            // Worker-thread loop for master mode: it samples the live frame, crops the selected
            // area from both the frame and the master image, and compares them. It runs until
            // triggerEventCheck is unchecked or an exception ends it.
            int diffAreaRatioValue = 0;

            // 検知状態を取得する変数
            bool judgementDifference = false;

            // インターバルを設定
            int sleepTimeCnt = 0;   // スリープ処理秒数初期値

            // 現在のカメラのフレームレートを取得
            double framerate = 30.0;

            int imagePreSleepCount = 0;
            // The frame rate stays at 30 when no enabled camera info is found for passCameraNo; it
            // sets the pass timing below.
            int passSetPointMax = decimal.ToInt32(this.detectPointMax);

            CameraInfo cameraInfo = AdvancedSetting.getEnableCamera(passCameraNo);
            if (cameraInfo != null)
            {
                framerate = cameraInfo.framerate;
            }

            try
            {
                int settingPoint = (int)settingNumber.Value - 1;

                // Resets the labels to zeros and no detection before the first comparison.
                SetEventInfo((settingPoint + 1).ToString(), differenceValue.ToString(), diffAreaRatioValue.ToString(), judgementDifference);

                // マスター画像を比較用のフレーム格納領域に代入する
                using (Bitmap bitmap = new System.Drawing.Bitmap(passMasterImagePath))
                {
                    using (OpenCvSharp.Mat masterFrame = OpenCvSharp.Extensions.BitmapConverter.ToMat(bitmap))
                    {
                        while (this.triggerEventCheck.Checked)
                        {
                            // Work is done only while the live stream belongs to this camera's
                            // device; otherwise the pass does nothing.
                            if (LiveScreenForm.streamDeviceName == deviceName)
                            {
                                OpenCvSharp.Mat currentArea = new OpenCvSharp.Mat();
                                // The area index is read again on each pass, so switching the
                                // spinner during a preview moves the comparison to the new area.
                                settingPoint = (int)settingNumber.Value - 1;

                                // 選択画面の更新カウント
                                OpenCvSharp.Mat showFrame = LiveScreenForm.streamList[passCameraNo].Mat.Clone();
                                // With N = (int)(0.1 * ceil(fps)), the count rises until it
                                // exceeds N, so the preview is refreshed on one pass in N + 2. At
                                // 30 fps, N is 3 and every fifth pass updates the picture.
                                if ((int)(0.1 * Math.Ceiling(framerate)) >= imagePreSleepCount)
                                {
                                    imagePreSleepCount++;
                                }
                                else
                                {
                                    SetPreviewImage(showFrame);
                                    imagePreSleepCount = 0;
                                }

                                // 最初の n 秒は　映像を見てもらう
                                if ((int)((double)Properties.Settings.Default.detectionInterval * Math.Ceiling(framerate)) < sleepTimeCnt)
                                {
                                    sleepTimeCnt = 0;

                                    // 四角形の領域を変更した場合、位置情報を合わせる。
                                    if (rect[settingPoint].X == 0 && rect[settingPoint].Y == 0 && rect[settingPoint].Width == 0 && rect[settingPoint].Height == 0)
                                    {
                                        Program.LogWriteLine("X = 0, Y = 0 Width = 0, Height = 0 のため, 四角形を作成することができません");
                                    }
                                    else
                                    {
                                        // The area is converted from display coordinates to pixels
                                        // of the master image, and the same pixel rectangle crops
                                        // both the live frame and the master image.
                                        OpenCvSharp.Rect cvRect = this.convertRectangleToCvRect(rect[settingPoint], masterFrame.Width, masterFrame.Height, zoomLeft, zoomTop, scale);

                                        // カメラ映像を比較用のフレーム格納領域に代入する
                                        try
                                        {
                                            // If the gray conversion fails, for example on a frame
                                            // that already has one channel, the crop is used as it
                                            // is.
                                            OpenCvSharp.Cv2.CvtColor(showFrame.Clone(cvRect), currentArea, OpenCvSharp.ColorConversionCodes.RGB2GRAY);
                                        }
                                        catch
                                        {
                                            currentArea = showFrame.Clone(cvRect);
                                        }

                                        if (masterFrame != null && currentArea != null)
                                        {
                                            OpenCvSharp.Mat masterArea = new OpenCvSharp.Mat();
                                            try
                                            {
                                                OpenCvSharp.Cv2.CvtColor(masterFrame.Clone(cvRect), masterArea, OpenCvSharp.ColorConversionCodes.RGB2GRAY);
                                            }
                                            catch
                                            {
                                                masterArea = masterFrame.Clone(cvRect);
                                            }

                                            // The thresholds are read from the spinners on each
                                            // comparison, so changes take effect on the next one.
                                            // The result flag, the difference value and the area
                                            // ratio go to the labels.
                                            judgementDifference = LiveScreenForm.DetectFrameDiff(masterArea, currentArea, (double)settingDifference.Value, (int)settingAreaRaito.Value, true, out differenceValue, out diffAreaRatioValue);
                                            masterArea.Dispose();

                                            SetEventInfo((settingPoint + 1).ToString(), differenceValue.ToString(), diffAreaRatioValue.ToString(), judgementDifference);
                                        }
                                        else
                                        {
                                            Program.LogWriteLine("図形の座標、サイズが０の場合は監視できません");
                                        }

                                        System.Threading.Thread.Sleep((int)(1000d / framerate));
                                    }
                                }
                                else
                                {
                                    sleepTimeCnt++;
                                    System.Threading.Thread.Sleep((int)(1000d / framerate));
                                }
                                // Every pass releases its copy of the frame and its crop.
                                showFrame.Dispose();
                                currentArea.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends this run of the worker; it starts again only when the box is
                // checked anew.
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// モーションプレビューワーカー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void motionPreviewWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // カメラデバイス名を取得
            String deviceName = GetCameraDeviceName(settingCameraNo);

            // フレームを格納する変数
            int saveFrameNo = 0;
            // frame holds the two most recent crops of the area, the older one in slot 0 and the
            // newer one in slot 1; framecomp holds what is compared. saveFrameNo counts the crops
            // taken since the start or since the last change of area.
            OpenCvSharp.Mat[] frame = new OpenCvSharp.Mat[2];
            OpenCvSharp.Mat[] framecomp = new OpenCvSharp.Mat[2];
            for (int i = 0; i < 2; i++)
            {
                frame[i] = new OpenCvSharp.Mat();
                framecomp[i] = new OpenCvSharp.Mat();
            }

            // 差分値を取得する変数
            int differenceValue = 0;
            int diffAreaRatioValue = 0;

            // 検知状態を取得する変数
            bool judgementDifference = false;

            // インターバルを設定
            int sleepTimeCnt = 0;   // スリープ処理秒数初期値

            int imagePreSleepCount = 0;

            // 現在のカメラのフレームレートを取得
            double framerate = 30.0;

            // Timing follows the camera info of passCameraNo, while frames and the device name
            // come from settingCameraNo.
            CameraInfo cameraInfo = AdvancedSetting.getEnableCamera(passCameraNo);
            if (cameraInfo != null)
            {
                framerate = cameraInfo.framerate;
            }

            try
            {
                int settingPoint = (int)settingNumber.Value - 1;
                int settingPointTrigger = settingPoint;

                SetEventInfo((settingPoint + 1).ToString(), differenceValue.ToString(), diffAreaRatioValue.ToString(), judgementDifference);
                while (this.triggerEventCheck.Checked)
                {
                    if (LiveScreenForm.streamDeviceName == deviceName)
                    {
                        LiveScreenForm.CameraImageInfo cameraImage = LiveScreenForm.streamList[settingCameraNo];
                        // Passes with no frame yet are skipped.
                        if (cameraImage.Mat == null) continue;

                        OpenCvSharp.Mat showFrame = cameraImage.Mat.Clone();

                        bool color = cameraImage.IsColor;

                        settingPoint = (int)settingNumber.Value - 1;
                        // Switching to another area restarts the pair, so crops of two different
                        // areas are never compared.
                        if (settingPointTrigger != settingPoint)
                        {
                            saveFrameNo = 0;
                        }
                        settingPointTrigger = settingPoint;

                        if ((int)(0.1 * Math.Ceiling(framerate)) >= imagePreSleepCount)
                        {
                            imagePreSleepCount++;
                        }
                        else
                        {
                            SetPreviewImage(showFrame);
                            imagePreSleepCount = 0;
                        }


                        // 最初の n 秒は　映像を見てもらう
                        if ((int)((double)Properties.Settings.Default.detectionInterval * Math.Ceiling(framerate)) < sleepTimeCnt)
                        {
                            sleepTimeCnt = 0;

                            // The first sample after a start or an area switch is only stored; a
                            // comparison needs two crops.
                            if (saveFrameNo < 1) // 格納場所が0番の場合
                            {
                                // 四角形の領域を変更した場合、位置情報を合わせる。
                                if (!(rect[settingPoint].X == 0 && rect[settingPoint].Y == 0 && rect[settingPoint].Width == 0 && rect[settingPoint].Height == 0))
                                {
                                    OpenCvSharp.Rect cvRect = this.convertRectangleToCvRect(rect[settingPoint], showFrame.Width, showFrame.Height, zoomLeft, zoomTop, scale);

                                    // フレームを格納する
                                    frame[saveFrameNo] = showFrame.Clone(cvRect);
                                }
                            }
                            else // 格納場所が1番以上（貯まってきた状態）の場合
                            {
                                // Shift: the oldest crop is disposed and the newer one moves to
                                // slot 0, so the new crop lands in slot 1. The sequence runs:
                                // store slot 0, store slot 1 and compare, then shift, store and
                                // compare on every later sample, so each comparison spans one
                                // sampling interval.
                                if (2 <= saveFrameNo)
                                {
                                    // 古い変数を削る
                                    frame[0].Dispose();

                                    // 新しい方を古い方に移す
                                    frame[0] = frame[1];
                                    saveFrameNo = 1;
                                }

                                if (!(rect[settingPoint].X == 0 && rect[settingPoint].Y == 0 && rect[settingPoint].Width == 0 && rect[settingPoint].Height == 0))
                                {
                                    OpenCvSharp.Rect cvRect = this.convertRectangleToCvRect(rect[settingPoint], showFrame.Width, showFrame.Height, zoomLeft, zoomTop, scale);

                                    // フレームを格納する
                                    frame[saveFrameNo] = showFrame.Clone(cvRect);

                                    // IsColor decides whether the crops are turned to gray; gray
                                    // sources are compared as captured.
                                    if (color)
                                    {
                                        OpenCvSharp.Cv2.CvtColor(frame[0], framecomp[0], OpenCvSharp.ColorConversionCodes.RGB2GRAY);
                                        OpenCvSharp.Cv2.CvtColor(frame[1], framecomp[1], OpenCvSharp.ColorConversionCodes.RGB2GRAY);
                                    }
                                    else
                                    {
                                        framecomp[0] = frame[0];
                                        framecomp[1] = frame[1];
                                    }

                                    // フレームの差分を検出する
                                    judgementDifference = LiveScreenForm.DetectFrameDiff(framecomp[0], framecomp[1], (double)settingDifference.Value, (int)settingAreaRaito.Value, true, out differenceValue, out diffAreaRatioValue);

                                    SetEventInfo((settingPoint + 1).ToString(), differenceValue.ToString(), diffAreaRatioValue.ToString(), judgementDifference);
                                }

                            }

                            System.Threading.Thread.Sleep((int)(1000d / framerate));
                            // The counter advances even when the area is empty, so the next sample
                            // takes the shift path.
                            saveFrameNo += 1;
                        }
                        else
                        {
                            sleepTimeCnt++;
                            System.Threading.Thread.Sleep((int)(1000d / framerate));
                        }
                        // Every pass releases its copy of the frame.
                        showFrame.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows a frame as the preview. The workers call this, so the picture is replaced on the
        /// UI thread, and the picture it replaces is released.
        /// </summary>
        private void SetPreviewImage(OpenCvSharp.Mat frame)
        {
            // The bitmap is built on the calling worker thread. Invoke waits until the UI thread
            // has swapped it in and disposed the picture it replaced.
            Bitmap preview = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(frame);
            imageLayer.Invoke(new MethodInvoker(delegate ()
            {
                Image old = imageLayer.BackgroundImage;
                imageLayer.BackgroundImage = preview;
                if (old != null) old.Dispose();
            }));
        }

        /// <summary>
        /// フォームにイベント内容を反映
        /// </summary>
        /// <param name="eventPoint_"></param>
        /// <param name="eventDifference_"></param>
        private void SetEventInfo(string eventPoint_, string eventDifference_, string eventAreaRaito_, bool detected = false)
        {
            // The three labels are updated through separate Invoke calls. Any exception, such as
            // one from a form whose window handle is gone, is swallowed so that the worker loop
            // carries on.
            try
            {
                this.eventPoint.Invoke(new MethodInvoker(delegate ()
                {
                    SetEventPoint(eventPoint_, detected);
                }));
                this.eventDifference.Invoke(new MethodInvoker(delegate ()
                {
                    SetEventDifference(eventDifference_);
                }));
                this.eventAreaRaito.Invoke(new MethodInvoker(delegate ()
                {
                    SetEventAreaRaito(eventAreaRaito_);
                }));
            }
            catch
            {

            }

        }

        /// <summary>
        /// 描画領域をｘ座標に変換する
        /// </summary>
        /// <param name="rect"></param>
        private OpenCvSharp.Rect convertRectangleToCvRect(Rectangle rect, int maxWidth, int maxHeight, int moveX, int moveY, double scale)
        {
            // Maps a display-space rectangle into image pixels by removing the letterbox offset,
            // dividing by scale and clamping to the image. With scale 0.5, offsets (0,60) and the
            // area (100,80,50,40) in a 1280x720 image, the result is (200,40,100,80).
            int cr_x, cr_y, cr_width, cr_height;

            cr_x = rect.X;
            cr_y = rect.Y;
            cr_width = rect.Width;
            cr_height = rect.Height;

            // 描画領域が bmp の外にある場合、cv.Rect のコンストラクタの引数が整合性が取れていないと検出され
            // 例外が発生するため、範囲チェックを行い、クリッピングする
            if ((cr_x + cr_width < moveX) || (cr_y + cr_height < moveY))
            {
                return new OpenCvSharp.Rect();
            }

            // Ceiling rounds partial pixels up: with moveY 60 and scale 0.5, Y = 81 gives ceil(21
            // / 0.5) = 42.
            cr_x = (int)Math.Ceiling((rect.X - moveX) / scale);
            cr_y = (int)Math.Ceiling((rect.Y - moveY) / scale);

            // A rectangle that starts in the letterbox margin but reaches into the image is
            // clamped to the image edge, and its width or height loses the part in the margin.
            cr_x = cr_x < 0 ? 0 : cr_x;
            cr_y = cr_y < 0 ? 0 : cr_y;

            // An area that starts past the right or bottom edge of the image also maps to the
            // empty Rect.
            if ((cr_x > maxWidth) || (cr_y > maxHeight))
            {
                return new OpenCvSharp.Rect();
            }

            // The part that lies in the margin is subtracted first: for the area (100,40,50,40)
            // with moveY 60 and scale 0.5, Y clamps to 0 and the height becomes ceil((40 - 20) /
            // 0.5) = 40.
            cr_width = (int)Math.Ceiling((rect.Width + Math.Min(rect.X - moveX, 0)) / scale);
            cr_height = (int)Math.Ceiling((rect.Height + Math.Min(rect.Y - moveY, 0)) / scale);

            // Clips the far edges: cr_x 1250 with width 100 in a 1280-wide image gives width 30.
            cr_width = cr_x + cr_width > maxWidth ? maxWidth - cr_x : cr_width;
            cr_height = cr_y + cr_height > maxHeight ? maxHeight - cr_y : cr_height;

            return new OpenCvSharp.Rect(cr_x, cr_y, cr_width, cr_height);
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        private void GetSavedRectangle()
        {
            // Loads the ten stored areas for passCameraNo and turns non-empty ones from image
            // pixels into display coordinates; empty ones stay all-zero so they keep marking no
            // area. For a camera index out of range, rect is left unchanged.
            if (passCameraNo < Constants.MaxCameraNum)
            {
                for (int i = 0; i < rect.Length; i++)
                {
                    rect[i] = RecorderSettings.TriggerSettingsEditor.readRect(passCameraNo, i);

                    if (!(rect[i].X == 0 && rect[i].Y == 0 && rect[i].Width == 0 && rect[i].Height == 0))
                    {
                        // ソフト内部の値をエリア指定の座標値 * scale で復元する。
                        rect[i].X = (int)(rect[i].X * scale + zoomLeft);
                        rect[i].Y = (int)(rect[i].Y * scale + zoomTop);
                        rect[i].Width = (int)(rect[i].Width * scale);
                        rect[i].Height = (int)(rect[i].Height * scale);

                    }
                }
            }
        }

        /// <summary>
        /// 設定データの保存処理
        /// </summary>
        private void SetSavedRectangle()
        {
            // The inverse of GetSavedRectangle, done in place on rect: the offsets are removed,
            // the values are divided by scale and rounded up. All ten entries are written, and
            // empty ones are written as all-zero.
            if (passCameraNo < Constants.MaxCameraNum)
            {
                for (int i = 0; i < rect.Length; i++)
                {
                    if (!(rect[i].X == 0 && rect[i].Y == 0 && rect[i].Width == 0 && rect[i].Height == 0))
                    {
                        //boundingBoxのコンバート
                        rect[i].X = (int)Math.Ceiling((rect[i].X - zoomLeft) / scale);
                        rect[i].Y = (int)Math.Ceiling((rect[i].Y - zoomTop) / scale);
                        rect[i].Width = (int)Math.Ceiling(rect[i].Width / scale);
                        rect[i].Height = (int)Math.Ceiling(rect[i].Height / scale);

                    }
                    RecorderSettings.TriggerSettingsEditor.writeRect(passCameraNo, i, rect[i]);
                }
            }
        }

    }
}
