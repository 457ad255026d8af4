/*
 * A Windows Forms dialog that lists recorded .avi files found in the Trigger and Manual subfolders
 * of the configured video folder. Each file name is parsed into a mode, a timestamp and a camera
 * name. Entries are sorted newest first, cut to 100, and loaded into a typed table and two date
 * combo boxes; a DataView then filters the grid by the chosen range. Picking a row shows its
 * details and loads the file into the media player. The visible grid can be exported to a
 * Shift-JIS HTML file, and closing sets static flags on LiveScreenForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using AxWMPLib;
using WMPLib;

namespace FactoryDriveRecorder
{
    public class RecordingHistory : Form
    {
        public RecordingHistory()
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            // Giving the flat button a border in the Control colour makes the border blend into
            // the form background.
            this.fullScreenButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.help.SetToolTip(fullScreenButton, Properties.Resources.RecordingHistory_tooltip);
        }

        private void RecordingHistory_Load(object sender, EventArgs e)
        {
            try
            {
                // Rows were added newest first, so row 0 holds the newest date string and the last
                // row the oldest; the range passed to the filter therefore covers every listed
                // row.
                int listCount = this.SetTriggerRecordFiles();
                if (listCount >= 1)
                {
                    DataRow[] datarow = this.historyData._HistoryData.Select();
                    string first = (string)datarow[listCount - 1].ItemArray[1];
                    string end = (string)datarow[0].ItemArray[1];
                    this.filterHistryTable(first, end);
                }
                else
                {
                    // An empty list is treated as a failure, so the catch below disables both
                    // range boxes and the export button.
                    throw new Exception("履歴画面の初期化に失敗しました。");
                }
            }
            catch (Exception ex)
            {
                this.FromTime.Enabled = false;
                this.ToTime.Enabled = false;
                this.outputHTML.Enabled = false;
                // Binds the raw table without a filter, so the grid still shows its columns when
                // there are no rows.
                this.recordingHistoryView.DataSource = this.historyData._HistoryData;
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        private void recordingHistoryView_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewRow row = recordingHistoryView.CurrentRow;
            if (row != null)
            {
                try
                {
                    // If any cell of the row is null, ToString throws here; the exception is
                    // logged, and the player keeps its previous URL.
                    this.setDeatileInfo(row);
                    // Cell 4 is the 保存パス column (column order comes from InitializeComponent), so
                    // the player loads the recorded file.
                    this.videoPlayer.URL = recordingHistoryView.CurrentRow.Cells[4].Value.ToString();
                }
                catch (Exception ex)
                {
                    Program.ErrorLogWriteLine(ex.Message);
                    Program.ErrorLogWriteLine(ex.StackTrace);
                }
            }
        }

        private void setDeatileInfo(DataGridViewRow row)
        {
            // Cells 1 to 3 are the date, camera and mode columns, in the order the grid's columns
            // were added.
            this.recordingDay.Text = row.Cells[1].Value.ToString();
            this.recordingCamera.Text = row.Cells[2].Value.ToString();
            this.recordingMode.Text = row.Cells[3].Value.ToString();
            this.filePath.Text = row.Cells[4].Value.ToString();
        }


        //モニタサイズで再生
        private void fullScreenButton_Click(object sender, EventArgs e)
        {
            // An empty URL means no row has loaded a file yet, so there is nothing to enlarge.
            if (this.videoPlayer == null || this.videoPlayer.URL == "")
            {
                return;
            }
            // Full screen is only requested while a clip is playing or paused; any other player
            // state ignores the click.
            if (this.videoPlayer.playState == WMPPlayState.wmppsPlaying
                 || this.videoPlayer.playState == WMPPlayState.wmppsPaused)
            {
                this.videoPlayer.fullScreen = true;
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
            // Setting this static flag after Close lets the live screen resume fetching images;
            // FormClosing separately clears historyFlag.
            LiveScreenForm.getStreamFlag = true;
            Program.LogWriteLine("録画履歴を閉じ　画像取得を再開します");
        }

        /// <summary>
        /// 録画ファイルから履歴表を作成する
        /// </summary>
        private int SetTriggerRecordFiles()
        {
            // Both folders feed one list before sorting, so the 100-entry limit applies to Trigger
            // and Manual files together.
            List<HistoryInfo> infoList = new List<HistoryInfo>();
            //Triggerファイル取得
            try
            {
                string[] files;
                // A failure here, such as a missing folder, is logged and the Manual folder is
                // still scanned.
                files = System.IO.Directory.GetFiles(
                    Properties.Settings.Default.videoSavingFolder + @"\Trigger", "*.avi", SearchOption.TopDirectoryOnly);
                foreach (string path in files)
                {
                    HistoryInfo info = createHistoryInfo(path);
                    if (info != null)
                    {
                        infoList.Add(info);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("[SetTriggerRecordFiles]トリガ録画一覧の取得に失敗しました。" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
            //maualファイル取得
            try
            {
                string[] files;
                files = System.IO.Directory.GetFiles(
                    Properties.Settings.Default.videoSavingFolder + @"\Manual", "*.avi", SearchOption.TopDirectoryOnly);
                foreach (string path in files)
                {
                    HistoryInfo info = createHistoryInfo(path);
                    if (info != null)
                    {
                        infoList.Add(info);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("[SetTriggerRecordFiles]マニュアル録画一覧の取得に失敗しました。" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
            //一覧作成（最新100件）
            if (infoList.Count > 0)
            {
                // Compare returns 1 when a is older, which gives a descending, newest-first order.
                infoList.Sort(HistoryInfo.Compare);
                // count serves as the No column value and as the cut-off: after the 100th row it
                // becomes 101 and the loop stops.
                int count = 1;
                foreach (var info in infoList)
                {
                    this.FromTime.Items.Add(info.date.ToString(Record.DATA_TIME_FORMATS));
                    this.ToTime.Items.Add(info.date.ToString(Record.DATA_TIME_FORMATS));
                    this.historyData._HistoryData.AddHistoryDataRow(count, info.date.ToString(Record.DATA_TIME_FORMATS), info.cameraName, info.mode, info.path);
                    if (++count > 100)
                    {
                        break;
                    }
                }
                // The oldest entry becomes From and the newest becomes To. The first assignment
                // fires FromTime_SelectedValueChanged while To has no selection, so that call's
                // filter sees a null and does nothing; the second assignment applies the full
                // range.
                this.FromTime.SelectedIndex = this.FromTime.Items.Count - 1;
                this.ToTime.SelectedIndex = 0;
                Program.LogWriteLine("[SetTriggerRecordFiles]履歴リストの作成が完了。count=" + this.historyData._HistoryData.Count.ToString());
            }
            return this.historyData._HistoryData.Count;
        }

        /// <summary>
        /// 録画画像ファイルの名前から録画履歴情報を作成する
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private HistoryInfo createHistoryInfo(string path)
        {
            HistoryInfo info = null;
            string fileName = Path.GetFileName(path);
            // String.Replace removes the prefix and ".avi" wherever they occur. A name lacking
            // either one is left unchanged, which the check below uses to skip it; because this
            // match is case-sensitive, a ".AVI" extension also leads to a skip.
            string tempStr = fileName.Replace(
                Properties.Settings.Default.videoFileName + "_", "");
            string baseName = tempStr.Replace(".avi", "");
            if (!tempStr.Equals(fileName) && !baseName.Equals(tempStr))
            {
                // After stripping, the name must split into exactly four '_' parts: mode, two date
                // parts, and camera name.
                string[] datas = baseName.Split('_');
                if (datas.Length == 4)
                {
                    string dateStr = datas[1] + datas[2];
                    // The joined date parts are padded with '0' to the length of the format; if
                    // they are two characters short, two zeros are appended before parsing.
                    int lengthStrs = Record.DATA_TIME_FORMATS.Length - dateStr.Length;
                    for (int i = lengthStrs; i > 0; --i)
                    {
                        dateStr += "0";
                    }
                    try
                    {
                        // A null provider makes ParseExact use the current culture. On failure the
                        // file is logged and skipped, because info stays null.
                        DateTime date = DateTime.ParseExact(dateStr, Record.DATA_TIME_FORMATS, null);
                        info = new HistoryInfo(datas[0], date, datas[3], path);
                    }
                    catch
                    {
                        Program.LogWriteLine("[createHistoryInfo] 日時の変換に失敗。dateStr=" + dateStr);
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// 表示されている録画履歴を、htmlに出力する
        /// </summary>
        private void outputHTML_Click(object sender, EventArgs e)
        {
            try
            {
                CreateHtmlFile();
            }
            catch (Exception ex)
            {
                // Any error while writing the file, including a bad folder or a locked file, is
                // reported to the user and logged instead of propagating.
                System.Windows.Forms.MessageBox.Show(Properties.Resources.Error_Failed_Save_Html_Message, Properties.Resources.Common_error_msg);
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
            return;
        }

        private void CreateHtmlFile()
        {
            Program.LogWriteLine("表示されている録画履歴をHTMLファイルで出力します");
            // The file name is fixed, and the writer's append flag is false, so each export
            // overwrites the previous one.
            string path = Properties.Settings.Default.HTMLSavingFolder + "\\" + "RecordingHistory.html";
            if (!System.IO.Directory.Exists(Properties.Settings.Default.HTMLSavingFolder))
            {
                System.IO.Directory.CreateDirectory(Properties.Settings.Default.HTMLSavingFolder);
            }
            // Shift-JIS here matches the charset declared in the meta tag written below.
            using (StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.GetEncoding("SHIFT-JIS")))
            {
                sw.WriteLine("<html>");
                sw.WriteLine("<head>");
                sw.WriteLine("<meta http-equiv=\"Content-Language\" ");
                sw.WriteLine("content=\"ja\">");
                sw.WriteLine("<meta http-equiv=\"Content-Type\" ");
                sw.WriteLine("content=\"text/html;charset=shift_jis\">");
                sw.WriteLine("<title>" + Properties.Resources.outputHTML_Click_msg2 + "</title>");
                sw.WriteLine("</head>");
                sw.WriteLine("<body text=\"#333333\">");
                sw.WriteLine("<table border=\"1\" cellspacing=\"0\" bordercolor=\"#efefef\" ");
                sw.WriteLine("style=\"table-layout:fixed;\">");

                //ヘッダーの内容を書き込む
                sw.Write("<tr bgcolor=\"#e0e0e0\">");
                // Header text comes from the grid's column headers, so it follows the language the
                // resources applied.
                for (int j = 0; j < this.recordingHistoryView.Columns.Count; j++)
                {
                    string header = "";
                    header = this.recordingHistoryView.Columns[j].HeaderCell.Value.ToString();
                    //HTMLでエンコードする
                    header = this.encodeData(header);
                    //セルに値を書き込む
                    sw.Write("<th>");
                    sw.Write(header);
                    sw.Write("</th>");
                }
                sw.Write("</tr>");
                sw.Write("\n");

                //残りの行を書き込む
                for (int i = 0; i < this.recordingHistoryView.Rows.Count; i++)
                {
                    sw.Write("<tr>");
                    for (int j = 0; j < this.recordingHistoryView.Columns.Count; j++)
                    {
                        string data = "";
                        if (this.recordingHistoryView.Rows[i].Cells[j].Value != null)
                        {
                            data =
                                this.recordingHistoryView.Rows[i].Cells[j].Value.ToString();
                        }
                        //HTMLでエンコードする
                        data = this.encodeData(data);

                        string hyperLinkText = null;
                        // Only cells of the column bound to 保存パス are prefixed with a link whose
                        // target is the stored file path.
                        if (this.recordingHistoryView.Rows[i].Cells[j].OwningColumn.DataPropertyName == "保存パス")
                        {
                            hyperLinkText = "<a href=\"" + this.recordingHistoryView.Rows[i].Cells["保存パス"].Value?.ToString() + "\">";
                        }

                        //セルに値を書き込む
                        sw.Write("<td>");
                        if (hyperLinkText != null)
                        {
                            sw.Write(hyperLinkText);
                        }
                        sw.Write(data);
                        sw.Write("</td>");
                    }
                    sw.Write("</tr>");
                    sw.Write("\n");
                }
                sw.WriteLine("</table>");
                sw.WriteLine("</body>");
                sw.WriteLine("</html>");
                sw.Close();
            }
            DialogResult result = System.Windows.Forms.MessageBox.Show(Properties.Resources.outputHTML_Click_msg3 + Environment.NewLine + Properties.Resources.outputHTML_Click_msg4 + Environment.NewLine + Environment.NewLine + path, Properties.Resources.outputHTML_Click_msg5,
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Asterisk);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                Program.LogWriteLine("「はい」が選択されました");
                // Process.Start on a file path opens it with the application Windows associates
                // with .html.
                System.Diagnostics.Process.Start(path);
            }
            else if (result == DialogResult.No)
            {
                Program.LogWriteLine("「いいえ」が選択されました");
            }
            else
            {
                //「Cancel」などが押された時の処理
            }
        }
        private string encodeData(string data)
        {
            // An empty cell gets one space, which turns into &nbsp; below, so the cell still has
            // content.
            if (data == "")
            {
                data = " ";
            }
            // The & replacement must run first; otherwise the & in the entities added by later
            // replacements would be escaped again. For example, "a<b c" becomes "a&lt;b&nbsp;c".
            data = data.Replace("&", "&amp;");
            data = data.Replace("<", "&lt;");
            data = data.Replace(">", "&gt;");
            data = data.Replace(" ", "&nbsp;");
            return data;
        }

        private void filterHistryTable(string start, string end)
        {
            // If either combo has no selection, the grid keeps its current data source.
            if (start != null && end != null)
            {
                DataView view = new DataView(this.historyData._HistoryData);
                // The date strings are inserted without quotes, so they become literals of the
                // DataView filter expression.
                view.RowFilter = start + " <= 録画日時 AND 録画日時 <= " + end;
                // No was assigned after the newest-first sort, so ascending No keeps the newest
                // entry on top.
                view.Sort = "No ASC";
                this.recordingHistoryView.DataSource = view;
            }
        }

        private void ToTime_SelectedValueChanged(object sender, EventArgs e)
        {
            string fromText = (string)this.FromTime.SelectedItem;
            string toText = (string)this.ToTime.SelectedItem;
            ulong startValue = 0;
            ulong endValue = 0;
            // TryParse succeeds only for all-digit strings; if either value fails, the range check
            // is skipped and filtering goes ahead as is.
            if (ulong.TryParse(fromText, out startValue)
                && ulong.TryParse(toText, out endValue))
            {
                if (startValue > endValue)
                {
                    // Setting To equal to From raises this handler again with equal values, and
                    // that nested call applies the filter; for From 5 and To 3, the grid ends up
                    // filtered to 5 through 5.
                    this.ToTime.SelectedItem = this.FromTime.SelectedItem;
                    return;
                }
            }
            this.filterHistryTable(fromText, toText);
        }

        private void FromTime_SelectedValueChanged(object sender, EventArgs e)
        {
            string fromText = (string)this.FromTime.SelectedItem;
            string toText = (string)this.ToTime.SelectedItem;
            ulong startValue = 0;
            ulong endValue = 0;
            if (ulong.TryParse(fromText, out startValue)
                && ulong.TryParse(toText, out endValue))
            {
                if (startValue > endValue)
                {
                    // This mirrors the To handler: From is pulled back to To, and the nested event
                    // applies the filter.
                    this.FromTime.SelectedItem = this.ToTime.SelectedItem;
                    return;
                }
            }
            this.filterHistryTable(fromText, toText);
        }

        private void RecordingHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing is raised on every close, whether from the close button or the window
            // frame, so the flag is cleared each time.
            LiveScreenForm.historyFlag = false;
        }

        /// <summary>
        /// Holds the tooltip and the binding source, which InitializeComponent creates with this
        /// container so they are disposed along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each grid column's DataPropertyName matches a column name in the history table, which is
        /// how binding fills the cells; CreateHtmlFile relies on the name 保存パス.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordingHistory));
            this.filePath = new System.Windows.Forms.Label();
            this.recordingMode = new System.Windows.Forms.Label();
            this.recordingCamera = new System.Windows.Forms.Label();
            this.recordingDay = new System.Windows.Forms.Label();
            this.filePathLabel = new System.Windows.Forms.Label();
            this.recordingModeLabel = new System.Windows.Forms.Label();
            this.recordingDayLabel = new System.Windows.Forms.Label();
            this.recordingCameraLabel = new System.Windows.Forms.Label();
            this.recordingHistoryView = new System.Windows.Forms.DataGridView();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.録画日時 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.カメラ名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.録画モード = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.保存パス = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.closeButton = new System.Windows.Forms.Button();
            this.outputHTML = new System.Windows.Forms.Button();
            this.videoPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.fullScreenButton = new System.Windows.Forms.Button();
            this.help = new System.Windows.Forms.ToolTip(this.components);
            this.detailedInformation = new System.Windows.Forms.Panel();
            this.detailedInfoLabel = new System.Windows.Forms.Label();
            this.FromTime = new System.Windows.Forms.ComboBox();
            this.historyData = new HistoryData();
            this.historyDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ToTime = new System.Windows.Forms.ComboBox();
            this.FilteringLabel = new System.Windows.Forms.Label();
            this.BetweenLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.recordingHistoryView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.videoPlayer)).BeginInit();
            this.detailedInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.historyDataBindingSource)).BeginInit();
            this.SuspendLayout();
            //
            // filePath
            //
            resources.ApplyResources(this.filePath, "filePath");
            this.filePath.AutoSize = true;
            this.filePath.Font = new System.Drawing.Font("Yu Gothic UI", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.filePath.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.filePath.Location = new System.Drawing.Point(194, 269);
            this.filePath.Name = "filePath";
            this.filePath.Size = new System.Drawing.Size(94, 19);
            this.filePath.TabIndex = 7;
            //
            // recordingMode
            //
            resources.ApplyResources(this.recordingMode, "recordingMode");
            this.recordingMode.AutoSize = true;
            this.recordingMode.Font = new System.Drawing.Font("Yu Gothic UI", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.recordingMode.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.recordingMode.Location = new System.Drawing.Point(194, 202);
            this.recordingMode.Name = "recordingMode";
            this.recordingMode.Size = new System.Drawing.Size(53, 19);
            this.recordingMode.TabIndex = 6;
            //
            // recordingCamera
            //
            resources.ApplyResources(this.recordingCamera, "recordingCamera");
            this.recordingCamera.AutoSize = true;
            this.recordingCamera.Font = new System.Drawing.Font("Yu Gothic UI", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.recordingCamera.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.recordingCamera.Location = new System.Drawing.Point(194, 136);
            this.recordingCamera.Name = "recordingCamera";
            this.recordingCamera.Size = new System.Drawing.Size(87, 19);
            this.recordingCamera.TabIndex = 5;
            //
            // recordingDay
            //
            resources.ApplyResources(this.recordingDay, "recordingDay");
            this.recordingDay.AutoSize = true;
            this.recordingDay.Font = new System.Drawing.Font("Yu Gothic UI", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.recordingDay.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.recordingDay.Location = new System.Drawing.Point(194, 73);
            this.recordingDay.Name = "recordingDay";
            this.recordingDay.Size = new System.Drawing.Size(47, 19);
            this.recordingDay.TabIndex = 4;
            //
            // filePathLabel
            //
            resources.ApplyResources(this.filePathLabel, "filePathLabel");
            this.filePathLabel.AutoSize = true;
            this.filePathLabel.Font = new System.Drawing.Font("Yu Gothic UI", 13.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.filePathLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.filePathLabel.Location = new System.Drawing.Point(38, 266);
            this.filePathLabel.Name = "filePathLabel";
            this.filePathLabel.Size = new System.Drawing.Size(89, 21);
            this.filePathLabel.TabIndex = 3;
            //
            // recordingModeLabel
            //
            resources.ApplyResources(this.recordingModeLabel, "recordingModeLabel");
            this.recordingModeLabel.AutoSize = true;
            this.recordingModeLabel.Font = new System.Drawing.Font("Yu Gothic UI", 13.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.recordingModeLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.recordingModeLabel.Location = new System.Drawing.Point(38, 199);
            this.recordingModeLabel.Name = "recordingModeLabel";
            this.recordingModeLabel.Size = new System.Drawing.Size(105, 21);
            this.recordingModeLabel.TabIndex = 2;
            //
            // recordingDayLabel
            //
            resources.ApplyResources(this.recordingDayLabel, "recordingDayLabel");
            this.recordingDayLabel.AutoSize = true;
            this.recordingDayLabel.Font = new System.Drawing.Font("Yu Gothic UI", 13.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.recordingDayLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.recordingDayLabel.Location = new System.Drawing.Point(38, 70);
            this.recordingDayLabel.Name = "recordingDayLabel";
            this.recordingDayLabel.Size = new System.Drawing.Size(98, 21);
            this.recordingDayLabel.TabIndex = 1;
            //
            // recordingCameraLabel
            //
            resources.ApplyResources(this.recordingCameraLabel, "recordingCameraLabel");
            this.recordingCameraLabel.AutoSize = true;
            this.recordingCameraLabel.Font = new System.Drawing.Font("Yu Gothic UI", 13.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.recordingCameraLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.recordingCameraLabel.Location = new System.Drawing.Point(38, 133);
            this.recordingCameraLabel.Name = "recordingCameraLabel";
            this.recordingCameraLabel.Size = new System.Drawing.Size(80, 21);
            this.recordingCameraLabel.TabIndex = 0;
            //
            // recordingHistoryView
            //
            resources.ApplyResources(this.recordingHistoryView, "recordingHistoryView");
            this.recordingHistoryView.AllowUserToAddRows = false;
            this.recordingHistoryView.AllowUserToDeleteRows = false;
            this.recordingHistoryView.AllowUserToResizeRows = false;
            this.recordingHistoryView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.recordingHistoryView.BackgroundColor = System.Drawing.SystemColors.Menu;
            this.recordingHistoryView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.recordingHistoryView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.No,
            this.録画日時,
            this.カメラ名,
            this.録画モード,
            this.保存パス});
            this.recordingHistoryView.Location = new System.Drawing.Point(525, 38);
            this.recordingHistoryView.Name = "recordingHistoryView";
            this.recordingHistoryView.RowHeadersVisible = false;
            this.recordingHistoryView.RowTemplate.Height = 21;
            this.recordingHistoryView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.recordingHistoryView.Size = new System.Drawing.Size(516, 632);
            this.recordingHistoryView.TabIndex = 5;
            this.recordingHistoryView.ReadOnly = true;
            this.recordingHistoryView.SelectionChanged += new System.EventHandler(this.recordingHistoryView_SelectionChanged);
            //
            // No
            //
            this.No.DataPropertyName = "No";
            resources.ApplyResources(this.No, "No");
            this.No.Name = "No";
            this.No.Width = 40;
            //
            // 録画日時
            //
            this.録画日時.DataPropertyName = "録画日時";
            resources.ApplyResources(this.録画日時, "録画日時");
            this.録画日時.Name = "録画日時";
            this.録画日時.Width = 110;
            //
            // カメラ名
            //
            this.カメラ名.DataPropertyName = "カメラ名";
            resources.ApplyResources(this.カメラ名, "カメラ名");
            this.カメラ名.Name = "カメラ名";
            //
            // 録画モード
            //
            this.録画モード.DataPropertyName = "録画モード";
            resources.ApplyResources(this.録画モード, "録画モード");
            this.録画モード.Name = "録画モード";
            this.録画モード.Width = 150;
            //
            // 保存パス
            //
            this.保存パス.DataPropertyName = "保存パス";
            resources.ApplyResources(this.保存パス, "保存パス");
            this.保存パス.Name = "保存パス";
            this.保存パス.Width = 112;
            //
            // closeButton
            //
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.BackColor = System.Drawing.SystemColors.Control;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.closeButton.Font = new System.Drawing.Font("Yu Gothic UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.closeButton.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.closeButton.Location = new System.Drawing.Point(933, 683);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(108, 45);
            this.closeButton.TabIndex = 6;
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            //
            // outputHTML
            //
            resources.ApplyResources(this.outputHTML, "outputHTML");
            this.outputHTML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.outputHTML.BackColor = System.Drawing.SystemColors.Control;
            this.outputHTML.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.outputHTML.Font = new System.Drawing.Font("Yu Gothic UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.outputHTML.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.outputHTML.Location = new System.Drawing.Point(771, 683);
            this.outputHTML.Name = "outputHTML";
            this.outputHTML.Size = new System.Drawing.Size(142, 45);
            this.outputHTML.TabIndex = 7;
            this.outputHTML.UseVisualStyleBackColor = false;
            this.outputHTML.Click += new System.EventHandler(this.outputHTML_Click);
            //
            // videoPlayer
            //
            resources.ApplyResources(this.videoPlayer, "videoPlayer");
            this.videoPlayer.Enabled = true;
            this.videoPlayer.Location = new System.Drawing.Point(12, 12);
            this.videoPlayer.Name = "videoPlayer";
            this.videoPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("videoPlayer.OcxState")));
            this.videoPlayer.Size = new System.Drawing.Size(499, 324);
            this.videoPlayer.TabIndex = 8;
            //
            // fullScreenButton
            //
            this.fullScreenButton.BackColor = System.Drawing.SystemColors.Control;
            this.fullScreenButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.fullScreenButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fullScreenButton.Image = global::FactoryDriveRecorder.Properties.Resources.ウィンドウ最大化ボタン;
            this.fullScreenButton.Location = new System.Drawing.Point(478, 305);
            this.fullScreenButton.Name = "fullScreenButton";
            this.fullScreenButton.Size = new System.Drawing.Size(25, 25);
            this.fullScreenButton.TabIndex = 9;
            this.fullScreenButton.UseVisualStyleBackColor = false;
            this.fullScreenButton.Click += new System.EventHandler(this.fullScreenButton_Click);
            //
            // detailedInformation
            //
            resources.ApplyResources(this.detailedInformation, "detailedInformation");
            this.detailedInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.detailedInformation.AutoScroll = true;
            this.detailedInformation.BackColor = System.Drawing.SystemColors.Control;
            this.detailedInformation.Controls.Add(this.detailedInfoLabel);
            this.detailedInformation.Controls.Add(this.filePath);
            this.detailedInformation.Controls.Add(this.recordingDayLabel);
            this.detailedInformation.Controls.Add(this.recordingMode);
            this.detailedInformation.Controls.Add(this.recordingCameraLabel);
            this.detailedInformation.Controls.Add(this.recordingCamera);
            this.detailedInformation.Controls.Add(this.recordingModeLabel);
            this.detailedInformation.Controls.Add(this.recordingDay);
            this.detailedInformation.Controls.Add(this.filePathLabel);
            this.detailedInformation.Location = new System.Drawing.Point(12, 342);
            this.detailedInformation.Name = "detailedInformation";
            this.detailedInformation.Size = new System.Drawing.Size(499, 328);
            this.detailedInformation.TabIndex = 10;
            //
            // detailedInfoLabel
            //
            resources.ApplyResources(this.detailedInfoLabel, "detailedInfoLabel");
            this.detailedInfoLabel.AutoSize = true;
            this.detailedInfoLabel.Font = new System.Drawing.Font("Yu Gothic UI", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.detailedInfoLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.detailedInfoLabel.Location = new System.Drawing.Point(12, 13);
            this.detailedInfoLabel.Name = "detailedInfoLabel";
            this.detailedInfoLabel.Size = new System.Drawing.Size(124, 27);
            this.detailedInfoLabel.TabIndex = 8;
            //
            // FromTime
            //
            resources.ApplyResources(this.FromTime, "FromTime");
            this.FromTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FromTime.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FromTime.FormatString = "d";
            this.FromTime.FormattingEnabled = true;
            this.FromTime.Location = new System.Drawing.Point(642, 12);
            this.FromTime.Name = "FromTime";
            this.FromTime.Size = new System.Drawing.Size(151, 20);
            this.FromTime.TabIndex = 14;
            this.FromTime.SelectedValueChanged += new System.EventHandler(this.FromTime_SelectedValueChanged);
            //
            // historyData
            //
            this.historyData.DataSetName = "HistoryData";
            this.historyData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            //
            // historyDataBindingSource
            //
            this.historyDataBindingSource.DataSource = this.historyData;
            this.historyDataBindingSource.Position = 0;
            //
            // ToTime
            //
            resources.ApplyResources(this.ToTime, "ToTime");
            this.ToTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ToTime.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ToTime.FormattingEnabled = true;
            this.ToTime.Location = new System.Drawing.Point(833, 12);
            this.ToTime.Name = "ToTime";
            this.ToTime.Size = new System.Drawing.Size(151, 20);
            this.ToTime.TabIndex = 15;
            this.ToTime.SelectedValueChanged += new System.EventHandler(this.ToTime_SelectedValueChanged);
            //
            // FilteringLabel
            //
            resources.ApplyResources(this.FilteringLabel, "FilteringLabel");
            this.FilteringLabel.AutoSize = true;
            this.FilteringLabel.Font = new System.Drawing.Font("Yu Gothic UI", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FilteringLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.FilteringLabel.Location = new System.Drawing.Point(521, 12);
            this.FilteringLabel.Name = "FilteringLabel";
            this.FilteringLabel.Size = new System.Drawing.Size(115, 19);
            this.FilteringLabel.TabIndex = 9;
            //
            // BetweenLabel
            //
            resources.ApplyResources(this.BetweenLabel, "BetweenLabel");
            this.BetweenLabel.AutoSize = true;
            this.BetweenLabel.Font = new System.Drawing.Font("Yu Gothic UI", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BetweenLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.BetweenLabel.Location = new System.Drawing.Point(799, 13);
            this.BetweenLabel.Name = "BetweenLabel";
            this.BetweenLabel.Size = new System.Drawing.Size(28, 19);
            this.BetweenLabel.TabIndex = 16;
            //
            // RecordingHistory
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1052, 740);
            this.Controls.Add(this.BetweenLabel);
            this.Controls.Add(this.FilteringLabel);
            this.Controls.Add(this.ToTime);
            this.Controls.Add(this.FromTime);
            this.Controls.Add(this.detailedInformation);
            this.Controls.Add(this.fullScreenButton);
            this.Controls.Add(this.videoPlayer);
            this.Controls.Add(this.outputHTML);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.recordingHistoryView);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecordingHistory";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecordingHistory_FormClosing);
            this.Load += new System.EventHandler(this.RecordingHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.recordingHistoryView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.videoPlayer)).EndInit();
            this.detailedInformation.ResumeLayout(false);
            this.detailedInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.historyDataBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label filePathLabel;
        private System.Windows.Forms.Label recordingModeLabel;
        private System.Windows.Forms.Label recordingDayLabel;
        private System.Windows.Forms.Label recordingCameraLabel;
        private System.Windows.Forms.DataGridView recordingHistoryView;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button outputHTML;
        private System.Windows.Forms.Label filePath;
        private System.Windows.Forms.Label recordingMode;
        private System.Windows.Forms.Label recordingCamera;
        private System.Windows.Forms.Label recordingDay;
        private AxWMPLib.AxWindowsMediaPlayer videoPlayer;
        private System.Windows.Forms.Button fullScreenButton;
        private System.Windows.Forms.ToolTip help;
        private System.Windows.Forms.Panel detailedInformation;
        private System.Windows.Forms.Label detailedInfoLabel;
        /// <summary>
        /// Holds formatted date strings, newest first, matching the table rows; the ToTime box
        /// holds the same list.
        /// </summary>
        private System.Windows.Forms.ComboBox FromTime;
        private System.Windows.Forms.BindingSource historyDataBindingSource;
        /// <summary>
        /// Typed DataSet whose _HistoryData table receives one row per listed file and backs every
        /// grid view.
        /// </summary>
        private HistoryData historyData;
        private System.Windows.Forms.DataGridViewTextBoxColumn No;
        private System.Windows.Forms.DataGridViewTextBoxColumn 録画日時;
        private System.Windows.Forms.DataGridViewTextBoxColumn カメラ名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 録画モード;
        private System.Windows.Forms.DataGridViewTextBoxColumn 保存パス;
        private System.Windows.Forms.ComboBox ToTime;
        private System.Windows.Forms.Label FilteringLabel;
        private System.Windows.Forms.Label BetweenLabel;

        /// <summary>
        /// One parsed recording file; it exists only between scanning and filling the table.
        /// </summary>
        private class HistoryInfo
        {
            public DateTime date;
            public string cameraName;
            public string mode;
            public string path;
            public HistoryInfo(string mode, DateTime date, string cameraName, string path)
            {
                this.mode = mode;
                this.date = date;
                this.cameraName = cameraName;
                this.path = path;
            }
            /// <summary>
            /// Returns 1 when a is older than b, so List.Sort places a later than b; equal
            /// timestamps return 0 and keep no set order.
            /// </summary>
            public static int Compare(HistoryInfo a, HistoryInfo b)
            {
                if (a.date < b.date) return 1;
                if (a.date > b.date) return -1;
                return 0;
            }
        }
    }
}
