/*
 * Keeps a single static splash window that shows a bitmap from the program's Resources folder,
 * sized to the image. ShowSplash creates and shows it only when none exists, centering it on the
 * monitor whose working area contains the saved live screen location. CloseSplash releases the
 * image, closes the window and clears the static field, so a later ShowSplash can create a new
 * one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FactoryDriveRecorder
{
    public class SplashForm : Form
    {
        public static SplashForm form;

        private System.ComponentModel.IContainer components = null;

        private SplashForm() { InitializeComponent(); }

        /// <summary>
        /// マルチモニターでスプラッシュを表示
        /// </summary>
        public static void ShowSplash()
        {
            if (form == null)
            {
                form = new SplashForm();

                //背景画像を設定
                // Found next to the program, whatever the working directory.
                Image splashImage = Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Resources\Splash.bmp".Replace('\\', System.IO.Path.DirectorySeparatorChar)));
                form.Size = splashImage.Size;
                form.BackgroundImage = splashImage;

                // 起動アプリケーションの LiveScreenSettings.Default.LiveScreenLocation を記録した場所へ表示する
                Point p = new Point(
                    Properties.LiveScreenSettings.Default.LiveScreenLocation.X,
                    Properties.LiveScreenSettings.Default.LiveScreenLocation.Y);
                // If no screen contains the point, StartPosition stays CenterScreen from
                // InitializeComponent; e.g. a working area at X 1920, 1920 wide, with an 800-wide
                // form gives X 1920 + (1920 - 800) / 2 = 2480.
                foreach (Screen screen in Screen.AllScreens)
                {
                    if (screen.WorkingArea.Contains(p))
                    {
                        form.StartPosition = FormStartPosition.Manual;
                        form.Location =
                            new Point(
                                screen.WorkingArea.X + (screen.WorkingArea.Width - form.Width) / 2,
                                screen.WorkingArea.Y + (screen.WorkingArea.Height - form.Height) / 2);
                        break;
                    }
                }

                form.Show();
            }
        }

        public static void CloseSplash()
        {
            if (form != null && !form.IsDisposed)
            {
                // The image is disposed here because ShowSplash loaded it with Image.FromFile.
                form.BackgroundImage.Dispose();
                form.Close();

                form = null;
            }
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
            this.SuspendLayout();
            // 
            // SplashForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(800, 450);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            this.ResumeLayout(false);
        }
    }
}
