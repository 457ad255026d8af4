using System;
using System.Threading;
using FactoryDriveRecorder.Properties;
using Xunit;

namespace FactoryDriveRecorder.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainReturnsAtTheLicenceCheckWithoutOpeningTheMainWindow()
        {
            // Past the check Main would block in Application.Run (or in the SDK-missing message box).
            var main = new Thread(() => TestEnv.Call(typeof(Program), "Main"));
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            Assert.True(main.Join(10000));
            // The settings upgrade, the step right after the check, has not run.
            Assert.False(Settings.Default.isUpgrade);
        }

        [Fact]
        public void TheSplashShowsWhateverTheWorkingDirectory()
        {
            string folder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestEnv.Home;
            try
            {
                TestEnv.OnUi(SplashForm.ShowSplash);
                Assert.True(TestEnv.OnUi(() => SplashForm.form.Visible && SplashForm.form.BackgroundImage != null));
                TestEnv.OnUi(SplashForm.CloseSplash);
                Assert.Null(SplashForm.form);
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }
        }
    }
}
