// Stands in for the cameras behind the camera SDK: simulated GigE Vision cameras (BELTEVIO_SIM_CAMERAS,
// BELTEVIO_SIM_FRAMES, BELTEVIO_SIM_LINE), frames paced by AcquisitionFrameRate.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;

namespace BeltevioSim
{
    internal sealed class SimInterface : SimObject
    {
        public string TLType => "GEV";
        public string DisplayName => "GigE Vision Interface (simulated)";
    }

    internal sealed class SimSystem : SimObject
    {
        public readonly SimInterface Interface = new SimInterface();
        public readonly List<SimCamera> Cameras = new List<SimCamera>();

        public SimSystem()
        {
            int n;
            if (!int.TryParse(Environment.GetEnvironmentVariable("BELTEVIO_SIM_CAMERAS"), out n)) n = 2;
            string frames = Environment.GetEnvironmentVariable("BELTEVIO_SIM_FRAMES"), line = Environment.GetEnvironmentVariable("BELTEVIO_SIM_LINE");
            for (int i = 0; i < n; i++) Cameras.Add(new SimCamera(this, i, frames, line));
        }

        /// <summary>Opens the next camera that is not open; null when none is left.</summary>
        public SimCamera OpenNext()
        {
            lock (Cameras)
            {
                SimCamera c = Cameras.FirstOrDefault(x => !x.Opened);
                if (c != null) c.Opened = true;
                return c;
            }
        }

    }

    /// <summary>A camera and its node maps keep their native objects for the life of the system; closing it stops its streams, which their own Release frees.</summary>
    internal sealed class SimCamera : SimObject
    {
        public const int Width = 640, Height = 480;
        public const uint Mono8 = 0x01080001, BayerRG8 = 0x01080009;
        public readonly SimSystem System;
        public readonly bool Color;
        public readonly string Model, DisplayName;
        public readonly SimNodeMap Remote = new SimNodeMap(), Local = new SimNodeMap();
        public volatile bool Opened, Acquiring;
        readonly string[] files;
        readonly string lineFile;
        readonly Dictionary<int, byte[]> fileFrames = new Dictionary<int, byte[]>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly Dictionary<string, Dictionary<string, double>[]> userSets = new Dictionary<string, Dictionary<string, double>[]>();
        readonly List<SimStream> streams = new List<SimStream>();
        SimNode exposureTime, gain, frameRate, balance, balanceSelector, lineSelector, lineMode, lineInverter, lineSource, userOutput, userSetSelector;

        public SimCamera(SimSystem system, int index, string framesDir, string lineFile)
        {
            System = system;
            Color = index % 2 == 0;
            Model = Color ? "SimCam640C" : "SimCam640M";
            DisplayName = Model + "(SIM" + (index + 1).ToString("0000") + ")";
            this.lineFile = lineFile;
            if (!string.IsNullOrEmpty(framesDir) && Directory.Exists(framesDir))
                files = Directory.GetFiles(framesDir).Where(f => new[] { ".png", ".bmp", ".jpg", ".jpeg", ".gif", ".tif", ".tiff" }.Contains(Path.GetExtension(f).ToLowerInvariant()))
                    .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).ToArray();
            BuildNodes(index);
        }

        void BuildNodes(int index)
        {
            SimNodeMap m = Remote;
            m.Category("DeviceControl");
            m.Str("DeviceVendorName", "Beltevio (simulated)");
            m.Str("DeviceModelName", Model);
            m.Str("DeviceSerialNumber", "SIM" + (index + 1).ToString("0000"));
            m.Category("ImageFormatControl");
            m.Int("Width", Width, Width, Width).Compute = () => Width;
            m.Int("Height", Height, Height, Height).Compute = () => Height;
            m.Enum("PixelFormat", 0, Color ? "BayerRG8" : "Mono8");
            m.Category("AcquisitionControl");
            m.Command("AcquisitionStart", () => { Acquiring = true; Raise(1); });
            m.Command("AcquisitionStop", () => { Acquiring = false; Raise(1); });
            frameRate = m.Float("AcquisitionFrameRate", 30, 1, 60);
            SimNode mode = m.Enum("ExposureMode", 1, "Off", "Timed", "TriggerWidth");
            exposureTime = m.Float("ExposureTime", 10000, 20, 1000000);
            exposureTime.Available = () => mode.Value == 1;
            m.Category("AnalogControl");
            SimNode gainSelector = m.Enum("GainSelector", 0, "All");
            gain = m.Float("Gain", 0, 0, 24);
            gain.Selector = gainSelector;
            balanceSelector = m.Enum("BalanceRatioSelector", 0, "Red", "Green", "Blue");
            balance = m.Float("BalanceRatio", 1, 0.1, 8);
            balance.Selector = balanceSelector;
            balanceSelector.Available = balance.Available = () => Color;
            m.Category("DigitalIOControl");
            lineSelector = m.Enum("LineSelector", 0, "Line0", "Line1", "Line2");
            lineMode = m.Enum("LineMode", 0, "Input", "Output");
            lineInverter = m.Bool("LineInverter", false);
            lineSource = m.Enum("LineSource", 0, "Off", "ExposureActive", "UserOutput0");
            SimNode status = m.Bool("LineStatus", false);
            status.Compute = () => LineStatus(lineSelector.Value) ? 1 : 0;
            foreach (SimNode n in new[] { lineMode, lineInverter, lineSource }) n.Selector = lineSelector;
            lineMode.Writable = () => lineSelector.Value != 0;
            lineSource.Available = () => lineMode.Value == 1;
            SimNode outSelector = m.Enum("UserOutputSelector", 0, "UserOutput0");
            userOutput = m.Bool("UserOutputValue", false);
            userOutput.Selector = outSelector;
            m.Category("TransportLayerControl");
            m.Int("GevSCPSPacketSize", 1500, 576, 9000);
            m.Int("GevSCPD", 0, 0, 1000000);
            m.Category("UserSetControl");
            userSetSelector = m.Enum("UserSetSelector", 0, "Default", "UserSet1");
            m.Command("UserSetLoad", () => LoadUserSet(userSetSelector.Current.Name));
            m.Command("UserSetSave", () => userSets[userSetSelector.Current.Name] = m.All.Where(x => !x.Name.StartsWith("UserSet")).Select(x => x.Save()).ToArray())
                .Available = () => userSetSelector.Value != 0;
            // Here this is only a value to read and write: nothing loads the chosen set when the
            // camera opens, whereas SFNC's UserSetDefault names the set a camera loads at
            // power-up.
            m.Enum("UserSetDefault", 0, "Default", "UserSet1");
            userSets["Default"] = userSets["UserSet1"] = m.All.Where(x => !x.Name.StartsWith("UserSet")).Select(x => x.Save()).ToArray();

            Local.Category("GigEVision");
            SimNode ip = Local.Int("GevDeviceIPAddress", 0, 0, uint.MaxValue);
            byte[] a = IPAddress.Loopback.GetAddressBytes();
            a[3] = (byte)(index + 1);
            ip.Compute = () => (double)BitConverter.ToUInt32(Enumerable.Reverse(a).ToArray(), 0);
            ip.Ip = true;
        }

        void LoadUserSet(string name)
        {
            SimNode[] nodes = Remote.All.Where(x => !x.Name.StartsWith("UserSet")).ToArray();
            Dictionary<string, double>[] saved = userSets[name];
            for (int i = 0; i < nodes.Length; i++) nodes[i].Load(saved[i]);
        }

        /// <summary>An input line follows the BELTEVIO_SIM_LINE file; an output line follows its source.</summary>
        bool LineStatus(double selected)
        {
            bool on;
            int line = (int)selected;
            if (lineMode.ValueFor(lineSelector, line) == 0)
                on = lineFile != null && File.Exists(lineFile) && File.ReadAllText(lineFile).Trim() == "1";
            else
            {
                double src = lineSource.ValueFor(lineSelector, line);
                on = src == 1 ? Acquiring : src == 2 && userOutput.Value != 0;
            }
            return on != (lineInverter.ValueFor(lineSelector, line) != 0);
        }

        public double FrameRate => frameRate.Value;
        public ulong Timestamp => (ulong)(clock.Elapsed.Ticks * 100);

        public SimStream OpenStream(uint index)
        {
            if (index != 0) return null;
            var s = new SimStream(this);
            lock (streams) streams.Add(s);
            return s;
        }
        public void StreamClosed(SimStream s) { lock (streams) streams.Remove(s); }

        public void Close()
        {
            SimStream[] open;
            lock (streams) open = streams.ToArray();
            foreach (SimStream s in open) s.Stop();
            Acquiring = false;
            ClearCallbacks();
            Opened = false;
        }

        /// <summary>Renders frame number n in the camera's pixel format (BayerRG8 or Mono8), with exposure, gain and white balance applied.</summary>
        public byte[] Render(long n)
        {
            byte[] rgb = files != null && files.Length > 0 ? FileFrame((int)(n % files.Length)) : Pattern(n);
            double k = exposureTime.Value / 10000 * Math.Pow(10, gain.Value / 20);
            double[] wb = { k, k, k };
            if (Color)
                for (int c = 0; c < 3; c++) wb[c] *= balance.ValueFor(balanceSelector, c);
            var img = new byte[Width * Height];
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                {
                    int i = y * Width + x;
                    double v;
                    if (Color)
                    {
                        int c = (y & 1) == 0 ? ((x & 1) == 0 ? 0 : 1) : ((x & 1) == 0 ? 1 : 2);
                        v = rgb[i * 3 + c] * wb[c];
                    }
                    else
                        v = (rgb[i * 3] * 0.299 + rgb[i * 3 + 1] * 0.587 + rgb[i * 3 + 2] * 0.114) * k;
                    img[i] = (byte)Math.Min(255, v + 0.5);
                }
            return img;
        }

        static byte[] Pattern(long n)
        {
            var rgb = new byte[Width * Height * 3];
            int bx = (int)(n * 8 % (Width - 64)), by = (int)(n * 5 % (Height - 64));
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                {
                    int i = (y * Width + x) * 3;
                    bool box = x >= bx && x < bx + 64 && y >= by && y < by + 64;
                    rgb[i] = box ? (byte)255 : (byte)(x * 255 / Width);
                    rgb[i + 1] = box ? (byte)255 : (byte)(y * 255 / Height);
                    rgb[i + 2] = box ? (byte)255 : (byte)(n * 4 + (x + y) / 8);
                }
            return rgb;
        }

        byte[] FileFrame(int index)
        {
            lock (fileFrames)
            {
                byte[] rgb;
                if (fileFrames.TryGetValue(index, out rgb)) return rgb;
                rgb = new byte[Width * Height * 3];
                // Scaled to the sensor size by nearest neighbour.
                using (var bmp = new Bitmap(files[index]))
                {
                    int w = bmp.Width, h = bmp.Height;
                    BitmapData d = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                    var src = new byte[d.Stride * h];
                    Marshal.Copy(d.Scan0, src, 0, src.Length);
                    bmp.UnlockBits(d);
                    for (int y = 0; y < Height; y++)
                        for (int x = 0; x < Width; x++)
                            for (int c = 0; c < 3; c++) rgb[(y * Width + x) * 3 + c] = src[y * h / Height * d.Stride + x * w / Width * 3 + 2 - c];
                }
                return fileFrames[index] = rgb;
            }
        }
    }

    internal sealed class SimStream : SimObject
    {
        public readonly SimCamera Camera;
        public int BufferCount = 16;
        readonly Queue<SimBuffer> queue = new Queue<SimBuffer>();
        bool grabbing;
        ulong toAcquire, delivered;
        long frame;
        Thread thread;

        public SimStream(SimCamera camera) { Camera = camera; }

        public bool IsGrabbing { get { lock (queue) return grabbing; } }

        public void Start(ulong count)
        {
            lock (queue)
            {
                grabbing = true;
                toAcquire = count;
                delivered = 0;
                if (thread == null)
                {
                    thread = new Thread(Produce) { IsBackground = true, Name = "SimStream " + Camera.DisplayName };
                    thread.Start();
                }
            }
        }

        public void Stop()
        {
            Thread t;
            lock (queue)
            {
                grabbing = false;
                Monitor.PulseAll(queue);
                t = thread;
                thread = null;
            }
            if (t != null && t != Thread.CurrentThread) t.Join();
        }

        void Produce()
        {
            var sw = Stopwatch.StartNew();
            double due = 0;
            while (true)
            {
                lock (queue)
                {
                    if (thread != Thread.CurrentThread) return;
                    double now = sw.Elapsed.TotalMilliseconds;
                    if (!Camera.Acquiring) { due = now; Monitor.Wait(queue, 5); continue; }
                    if (due > now) { Monitor.Wait(queue, TimeSpan.FromMilliseconds(due - now)); continue; }
                    due = Math.Max(due + 1000 / Camera.FrameRate, now);
                }
                var buf = new SimBuffer(this, Camera.Color ? SimCamera.BayerRG8 : SimCamera.Mono8, Camera.Render(frame++), Camera.Timestamp);
                lock (queue)
                {
                    if (!grabbing) { buf.Free(); return; }
                    queue.Enqueue(buf);
                    while (queue.Count > Math.Max(1, BufferCount)) queue.Dequeue().Free();
                    if (++delivered >= toAcquire) { grabbing = false; thread = null; }
                    Monitor.PulseAll(queue);
                }
                Raise(0);
            }
        }

        /// <summary>The oldest delivered buffer, waiting up to timeout ms; null on timeout or when not grabbing.</summary>
        public SimBuffer Retrieve(uint timeout)
        {
            var sw = Stopwatch.StartNew();
            lock (queue)
            {
                while (queue.Count == 0)
                {
                    double left = timeout - sw.Elapsed.TotalMilliseconds;
                    if (!grabbing || left <= 0) return null;
                    Monitor.Wait(queue, TimeSpan.FromMilliseconds(left));
                }
                return queue.Dequeue();
            }
        }
        public SimBuffer TryRetrieve() { lock (queue) return queue.Count > 0 ? queue.Dequeue() : null; }

        public override void Free()
        {
            Stop();
            lock (queue) while (queue.Count > 0) queue.Dequeue().Free();
            Camera.StreamClosed(this);
            base.Free();
        }
    }

    /// <summary>A delivered buffer: its image lives in unmanaged memory until the buffer is released.</summary>
    internal sealed class SimBuffer : SimObject
    {
        public readonly SimStream Stream;
        public readonly ulong Timestamp;
        public readonly uint PixelFormat, Width = SimCamera.Width, Height = SimCamera.Height;
        public IntPtr Data;
        public readonly int Size;

        public SimBuffer(SimStream stream, uint pixelFormat, byte[] image, ulong timestamp)
        {
            Stream = stream;
            Timestamp = timestamp;
            PixelFormat = pixelFormat;
            Size = image.Length;
            Data = Marshal.AllocHGlobal(Size);
            Marshal.Copy(image, 0, Data, Size);
        }

        public override void Free()
        {
            base.Free();
            lock (this)
            {
                if (Data != IntPtr.Zero) Marshal.FreeHGlobal(Data);
                Data = IntPtr.Zero;
            }
        }
    }
}
