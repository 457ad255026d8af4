/*
 * Builds a fixed-size dialog with one TriggerSignalSettingsPanel per camera, laid out in two
 * columns, and an OK button below them. Pressing OK makes each panel apply its own edits before
 * the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// トリガー信号のエッジをカメラごとに設定する画面
    /// </summary>
    public class TriggerSignalSettings : Form
    {
        /// <summary>
        /// One panel per camera slot, so the dialog always shows Constants.MaxCameraNum panels
        /// whether or not that many cameras are connected.
        /// </summary>
        private TriggerSignalSettingsPanel[] panels = new TriggerSignalSettingsPanel[Constants.MaxCameraNum];
        private Button okButton = new Button();

        public TriggerSignalSettings()
        {
            SuspendLayout();
            // カメラごとのパネルを2列に並べる
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i] = new TriggerSignalSettingsPanel(i);
                // Even indexes go in the left column and odd ones in the right, with a 12-pixel
                // gap between them; for example, i = 3 lands in column 1, row 1.
                panels[i].Location = new Point(12 + (i % 2) * (panels[i].Width + 12), 12 + (i / 2) * panels[i].Height);
                Controls.Add(panels[i]);
            }
            // Rows are rounded up, so 5 panels give 3 rows. The extra 57 pixels leave room for the
            // OK button, which sits 12 pixels in from the right and bottom edges.
            ClientSize = new Size(36 + panels[0].Width * 2, 57 + panels[0].Height * ((panels.Length + 1) / 2));
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.Size = new Size(90, 27);
            okButton.Location = new Point(ClientSize.Width - 102, ClientSize.Height - 39);
            // The button also sets the dialog result to OK, which closes the dialog when it is
            // shown modally.
            okButton.DialogResult = DialogResult.OK;
            okButton.Click += new EventHandler(okButton_Click);
            Controls.Add(okButton);
            AcceptButton = okButton;
            Text = Resources.Label_DetailsSettings;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>
        /// [OK]ボタンを押したときのハンドラ 設定の保存は詳細設定画面の適用で行う
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            foreach (TriggerSignalSettingsPanel panel in panels)
            {
                panel.ApplySettings();
            }
        }
    }
}
