/*
 * Shows a borderless, topmost marquee progress window centered over an owner form while other work
 * runs. Once the form is shown, a BackgroundWorker loops every 10 ms to report progress, and each
 * report steps the bar on the UI thread. Closing the form cancels the worker, which ends the loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// 単一処理中にクルクル回るウィンドウ
    /// </summary>
    public class AdvancesSaving : Form
    {
        private ProgressBar progressBar;
        private BackgroundWorker bgProgressWorker = new BackgroundWorker();
        private IContainer components = null;

        public AdvancesSaving(Form owner)
        {
            InitializeComponent();

            // Manual placement overrides the CenterScreen set in InitializeComponent; e.g. owner
            // Left 100, Width 800 and a 306-wide form give Left 100 + (800 - 306) / 2 = 347.
            this.StartPosition = FormStartPosition.Manual;
            this.Left = owner.Left + (owner.Width - this.Width) / 2;
            this.Top = owner.Top + (owner.Height - this.Height) / 2;
            this.Owner = owner;

            progressBar.Maximum = 100;
            progressBar.Value = 0;
            progressBar.Style = ProgressBarStyle.Marquee;

            bgProgressWorker.WorkerSupportsCancellation = true;
            bgProgressWorker.WorkerReportsProgress = true;
            bgProgressWorker.DoWork += new DoWorkEventHandler(ProgressWorker_DoWork);
            bgProgressWorker.ProgressChanged += new ProgressChangedEventHandler(ProgressWorker_ProgressChanged);
        }

        private void AdvancesSaving_Shown(object sender, EventArgs e)
        {
            // Starting the worker here rather than in the constructor keeps the loop from running
            // before the window is visible.
            try { bgProgressWorker.RunWorkerAsync(); }
            catch (Exception ex) { Program.LogWriteLine(ex.ToString()); }
        }

        private void ProgressWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = (BackgroundWorker)sender;
                Int32 i = 0;
                // Runs until CancelAsync from FormClosing sets CancellationPending, and the 10 ms
                // sleep keeps each pass short. The counter resets to 0 on reaching Int32.MaxValue,
                // so it never overflows.
                while (!worker.CancellationPending)
                {
                    i += 1;
                    worker.ReportProgress(i);
                    Thread.Sleep(10);
                    if (i >= Int32.MaxValue) { i = 0; }
                    this.Invalidate();
                }
            }
            catch (Exception ex) { Program.LogWriteLine(ex.ToString()); }
        }

        private void ProgressWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // The reported percentage is ignored and the bar just cycles: e.g. Value 100 wraps
                // to 0 and then becomes 1, so it stays within 0..100.
                if (progressBar.Value >= progressBar.Maximum) { progressBar.Value = 0; }
                progressBar.Value += 1;
            }
            catch (Exception ex) { Program.LogWriteLine(ex.ToString()); }
        }

        private void AdvancesSaving_FormClosing(object sender, FormClosingEventArgs e)
        {
            try { bgProgressWorker.CancelAsync(); }
            catch (Exception ex) { Program.LogWriteLine(ex.ToString()); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvancesSaving));
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 25);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(282, 23);
            this.progressBar.TabIndex = 0;
            // 
            // AdvancesSaving
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(306, 70);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "AdvancesSaving";
            this.StartPosition = FormStartPosition.CenterScreen;
            resources.ApplyResources(this, "$this");
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.AdvancesSaving_FormClosing);
            this.Shown += new EventHandler(this.AdvancesSaving_Shown);
            this.ResumeLayout(false);
        }
    }
}
