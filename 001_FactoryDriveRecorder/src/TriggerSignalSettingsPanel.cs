/*
 * Lets the user choose whether one camera's trigger signal edge is high or low, and saves that
 * choice. The constructor reads the stored value for the camera index from TriggerSettingsEditor
 * and builds the controls. It then puts the label and drop-down inside an inner panel and selects
 * the entry that matches the stored value. ApplySettings writes the current selection back for the
 * same index.
 */
using FactoryDriveRecorder.Properties;
using FactoryDriveRecorder.RecorderSettings;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FactoryDriveRecorder
{
    public class TriggerSignalSettingsPanel : Panel
    {
        private Label labelCamera;
        private ComboBox selectEdge;

        private Panel panelSettings;

        /// <summary>
        /// Zero-based camera index, used both for settings access and, plus one, for the label
        /// text.
        /// </summary>
        int index = -1;

        bool edge = false;

        private System.ComponentModel.IContainer components = null;

        public TriggerSignalSettingsPanel(int index)
        {
            // 
            // TriggerSignalSettingsPanel
            // 
            Location = new System.Drawing.Point(0, 0);
            Name = "TriggerSignalSettingsPanel";
            Size = new Size(200, 80);
            TabIndex = 0;
            this.index = index;

            edge = TriggerSettingsEditor.ReadCameraLineEdgeOn(index);

            // Creates the child controls, so it must run before any of the lines below touch them.
            InitializeComponent();

            Controls.Add(panelSettings);
            panelSettings.Location = new Point(0, 0);
            panelSettings.Controls.Add(labelCamera);
            panelSettings.Controls.Add(selectEdge);

            labelCamera.Location = new Point(0, 0);
            // Appends a one-based number to the label's resource text, e.g. index 0 shows 1.
            labelCamera.Text += (index + 1).ToString();

            selectEdge.Location = new Point(labelCamera.Width, 0);
            selectEdge.Items.Add(new Edge(Resources.TriggerSignalEdgeHigh, true));
            selectEdge.Items.Add(new Edge(Resources.TriggerSignalEdgeLow, false));
            // true maps to item 0 and false to item 1, so this must follow the order of the two
            // Add calls above.
            selectEdge.SelectedIndex = TriggerSettingsEditor.ReadCameraLineEdgeOn(index) ? 0 : 1;
        }

        public void ApplySettings()
        {
            // DropDownList style and the index set in the constructor keep an Edge selected here.
            var edge = (Edge)this.selectEdge.SelectedItem;
            TriggerSettingsEditor.WriteCameraLineEdgeOn(index, edge.value);
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerSignalSettingsPanel));
            this.labelCamera = new System.Windows.Forms.Label();
            this.selectEdge = new System.Windows.Forms.ComboBox();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // labelCamera
            // 
            resources.ApplyResources(this.labelCamera, "labelCamera");
            this.labelCamera.Name = "labelCamera";
            // 
            // selectEdge
            // 
            resources.ApplyResources(this.selectEdge, "selectEdge");
            this.selectEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectEdge.FormattingEnabled = true;
            this.selectEdge.Name = "selectEdge";
            // 
            // panelSettings
            // 
            resources.ApplyResources(this.panelSettings, "panelSettings");
            this.panelSettings.Name = "panelSettings";
            // 
            // TriggerSignalSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion

        private class Edge
        {
            public bool value = false;
            private string key = String.Empty;
            public Edge(string key, bool value)
            {
                this.key = key;
                this.value = value;
            }
            /// <summary>
            /// The combo box shows this text for each entry.
            /// </summary>
            public override string ToString()
            {
                return key;
            }
        }
    }
}
