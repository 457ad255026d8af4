/*
 * Opens the recording history dialog modally and pauses image acquisition while it is shown.
 * getStreamFlag is cleared and historyFlag is set before ShowDialog. Because ShowDialog blocks
 * until the dialog closes by any means, acquisition is resumed right after it returns.
 */
using System;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// ライブ画面
    /// </summary>
    public partial class LiveScreenForm
    {
        /// <summary>
        /// 録画履歴画面を表示（表示中は画像取得を停止）
        /// </summary>
        private void recordingHistoryButton_Click(object sender, EventArgs e)
        {
            Program.LogWriteLine("録画履歴を開き　画像取得を停止します");
            getStreamFlag = false;
            historyFlag = true;
            using (RecordingHistory history = new RecordingHistory())
            {
                history.ShowDialog(this);
            }
            // 閉じるボタン以外（×ボタン等）で閉じた場合も画像取得を再開する
            getStreamFlag = true;
        }
    }
}
