using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;
using Xunit;

// Forms, settings, the camera list and the environment are process-wide: every test runs alone.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace FactoryDriveRecorder.Tests
{
    /// <summary>
    /// The shared test environment: a temporary home (settings land there), the simulated cameras' variables,
    /// a UI thread running Application.Run, and reflection helpers for the forms' private members.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "fdr-tests-" + Guid.NewGuid().ToString("N"));
        private static readonly Lazy<Control> ui = new Lazy<Control>(StartUi);
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Runs when the test assembly loads, before any test touches the settings.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            Directory.CreateDirectory(Home);
            EventHandler clean = (s, e) => { try { Directory.Delete(Home, true); } catch (Exception) { } };
            AppDomain.CurrentDomain.DomainUnload += clean;
            AppDomain.CurrentDomain.ProcessExit += clean;
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("USERPROFILE", Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, ".local", "share"));
            // Else Mono's WinForms initialises GTK 2 for the desktop colours, which aborts beside OpenCV's GTK 3.
            Environment.SetEnvironmentVariable("DESKTOP_SESSION", "KDE");
            // OpenCV's native library exports its own libjpeg (70): loaded before libgdiplus (libjpeg 62) its JPEG calls
            // stay its own; loaded after, they bind to libjpeg 62 and crash. (GDI+ JPEG then fails with an exception.)
            OpenCvSharp.Cv2.GetVersionString();
            SimCameras(2);
            SimFrames(null);
            SimLine(null);
            // The defaults are relative folders: keep what the program writes inside the temporary home.
            Settings.Default.videoSavingFolder = Path.Combine(Home, "Video");
            Settings.Default.imageSavingFolder = Path.Combine(Home, "Image");
            Settings.Default.HTMLSavingFolder = Path.Combine(Home, "HTML");
        }

        public static void SimCameras(int count) => Environment.SetEnvironmentVariable("BELTEVIO_SIM_CAMERAS", count.ToString());

        /// <summary>A folder of image files the cameras show in name order; null: the generated moving pattern.</summary>
        public static void SimFrames(string folder) => Environment.SetEnvironmentVariable("BELTEVIO_SIM_FRAMES", folder);

        /// <summary>Sets the cameras' input line: true / false writes the line file, null unsets it.</summary>
        public static void SimLine(bool? on)
        {
            string file = Path.Combine(Home, "line.txt");
            if (on.HasValue) File.WriteAllText(file, on.Value ? "1" : "0");
            Environment.SetEnvironmentVariable("BELTEVIO_SIM_LINE", on.HasValue ? file : null);
        }

        private static Control StartUi()
        {
            Control c = null;
            var ready = new ManualResetEventSlim();
            var t = new Thread(() =>
            {
                c = new Control();
                c.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true, Name = "UI" };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.Wait();
            return c;
        }

        public static T OnUi<T>(Func<T> f)
        {
            T result = default(T);
            OnUi(() => { result = f(); });
            return result;
        }

        /// <summary>Runs on the UI thread and waits; an exception thrown there is rethrown here.</summary>
        public static void OnUi(Action a)
        {
            ExceptionDispatchInfo error = null;
            ui.Value.Invoke((MethodInvoker)(() =>
            {
                try { a(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
            }));
            error?.Throw();
        }

        /// <summary>
        /// Registers the first <paramref name="cameras"/> simulated cameras in the settings (cameraDevice0..) under the
        /// names the camera list gives them, then creates and shows LiveScreenForm on the UI thread.
        /// </summary>
        public static LiveScreenForm OpenLiveScreen(int cameras = 2)
        {
            SimCameras(cameras);
            var names = new List<string>();
            if (cameras > 0)
            {
                DeviceListContoller list = DeviceListContoller.Instance;
                list.Dispose();
                list.Initialize();
                names.AddRange(list.deviceList.Select(d => d.GetIStDeviceInfo().DisplayName));
                list.Dispose();
            }
            for (int i = 0; i < 8; i++)
            {
                Settings.Default["cameraDevice" + i] = i < names.Count ? names[i] : "";
            }
            return OnUi(() =>
            {
                var f = new LiveScreenForm();
                f.Show();
                return f;
            });
        }

        /// <summary>Closes the form on the UI thread (its FormClosing runs) and disposes it.</summary>
        public static void Close(Form f) => OnUi(() => { f.Close(); f.Dispose(); });

        private static MemberInfo Member(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                MemberInfo m = (MemberInfo)t.GetField(name, All) ?? t.GetProperty(name, All);
                if (m != null)
                {
                    return m;
                }
            }
            throw new MissingMemberException(name);
        }

        /// <summary>A field or property, private too; pass a Type for a static one.</summary>
        public static T Field<T>(object o, string name)
        {
            MemberInfo m = Member(o as Type ?? o.GetType(), name);
            object target = o is Type ? null : o;
            return (T)(m is FieldInfo fi ? fi.GetValue(target) : ((PropertyInfo)m).GetValue(target));
        }

        public static void SetField(object o, string name, object value)
        {
            MemberInfo m = Member(o as Type ?? o.GetType(), name);
            object target = o is Type ? null : o;
            if (m is FieldInfo fi) fi.SetValue(target, value); else ((PropertyInfo)m).SetValue(target, value);
        }

        /// <summary>Calls a method, private too (pass a Type for a static one); its exception is rethrown as it is.</summary>
        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            try
            {
                return t.InvokeMember(name, All | BindingFlags.InvokeMethod, null, o is Type ? null : o, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Polls until the condition holds or the time is up; true when it held.</summary>
        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
