/*
 * Drives the Beltevio wrapper against the simulated cameras, which are configured through
 * environment variables that the constructor clears so every test starts from the defaults. Each
 * test holds a CStApiAutoInit for its lifetime and passes the wrappers it creates through Own, so
 * Dispose releases them in reverse order before the init goes. OpenAll enumerates cameras the way
 * the recorder does. Start creates stream 0, starts the stream side and then the camera side. Grab
 * takes one buffer and checks that it holds a 640 × 480 image.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Beltevio.GenApiDotNET;
using Beltevio.StApiDotNET;
using Xunit;

// The simulated cameras read process-wide environment variables: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeltevioSdk.Tests
{
    /// <summary>The wrapper as the recorder uses it, against the simulated cameras.</summary>
    public class SimulatedCameraTests : IDisposable
    {
        /// <summary>
        /// Created before any wrapper and disposed last in Dispose, after every owned wrapper has
        /// been released.
        /// </summary>
        readonly CStApiAutoInit init = new CStApiAutoInit();
        readonly List<IDisposable> owned = new List<IDisposable>();

        public SimulatedCameraTests()
        {
            // Setting a variable to null removes it, so a value such as three cameras left by an
            // earlier test does not carry over; tests that need other values set them after
            // construction.
            foreach (string v in new[] { "BELTEVIO_SIM_CAMERAS", "BELTEVIO_SIM_FRAMES", "BELTEVIO_SIM_LINE" }) Environment.SetEnvironmentVariable(v, null);
        }

        public void Dispose()
        {
            // Reverse works on the list in place: a system is released after the devices it
            // opened, and a device after the streams created from it.
            owned.Reverse();
            owned.ForEach(o => o.Dispose());
            init.Dispose();
        }

        /// <summary>
        /// Returns its argument so that creation and registration fit in one expression.
        /// </summary>
        T Own<T>(T o) where T : IDisposable { owned.Add(o); return o; }

        /// <summary>Opens every camera of a new system, as DeviceListContoller does.</summary>
        List<CStDevice> OpenAll()
        {
            CStSystem system = Own(new CStSystem());
            var devices = new List<CStDevice>();
            while (true)
            {
                // Each call opens the next camera that is not yet open. The loop ends only through
                // the GenericException thrown once none is left: with three cameras it adds three
                // devices and returns on the fourth call.
                try { devices.Add(Own(system.CreateFirstStDevice())); }
                catch (GenericException) { return devices; }
            }
        }

        static byte[] Grab(CStDataStream stream, out ulong timestamp)
        {
            // The using releases the buffer once its bytes and timestamp have been read; 5000 ms
            // leaves ample room for a frame to arrive.
            using (CStStreamBuffer buffer = stream.RetrieveBuffer(5000))
            {
                Assert.True(buffer.GetIStStreamBufferInfo().IsImagePresent);
                timestamp = buffer.GetIStStreamBufferInfo().Timestamp;
                IStImage image = buffer.GetIStImage();
                // Width and height are compared as a pair so that one assertion covers both.
                Assert.Equal(new uint[] { 640, 480 }, new[] { image.ImageWidth, image.ImageHeight });
                return image.GetByteArray();
            }
        }

        CStDataStream Start(CStDevice device)
        {
            // The stream side is started before the camera's AcquisitionStart;
            // RetrieveBufferBeforeAcquisition shows that no frame arrives until the camera side
            // has run too.
            CStDataStream stream = Own(device.CreateStDataStream(0));
            stream.StartAcquisition();
            device.AcquisitionStart();
            return stream;
        }

        [Fact]
        public void EnumeratesTheSimulatedCamerasUntilCreateFirstStDeviceThrows()
        {
            Environment.SetEnvironmentVariable("BELTEVIO_SIM_CAMERAS", "3");
            List<CStDevice> devices = OpenAll();
            // Three distinct display names show that three different cameras were opened rather
            // than one camera three times.
            Assert.Equal(3, devices.Select(d => d.GetIStDeviceInfo().DisplayName).Distinct().Count());
            Assert.All(devices, d => Assert.Equal("GEV", d.GetIStInterface().GetIStInterfaceInfo().TLType));
            // The IP address lives in the local port's node map, not in the remote one that holds
            // the camera features.
            string[] ips = devices.Select(d => d.GetLocalIStPort().GetINodeMap().GetNode<IInteger>("GevDeviceIPAddress").ToString()).ToArray();
            Assert.Equal(3, ips.Distinct().Count());
        }

        [Fact]
        public void GrabsPacedFramesOfTheCamerasSizeFormatAndChangingContent()
        {
            List<CStDevice> devices = OpenAll();
            // With BELTEVIO_SIM_CAMERAS unset, the simulation provides two cameras.
            Assert.Equal(2, devices.Count);
            var formats = new List<eStPixelFormatNamingConvention>();
            foreach (CStDevice device in devices)
            {
                // 20 frames per second means one frame every 50 ms.
                device.GetRemoteIStPort().GetINodeMap().GetNode<FloatNode>("AcquisitionFrameRate").Value = 20;
                CStDataStream stream = Start(device);
                // The first buffer only records the format and checks that the buffer leads back
                // to its own device; the timing starts from the next frame.
                using (CStStreamBuffer buffer = stream.RetrieveBuffer(5000))
                {
                    formats.Add(buffer.GetIStImage().ImagePixelFormat);
                    Assert.Equal(device.GetIStDeviceInfo().DisplayName, buffer.GetIStDataStream().GetIStDevice().GetIStDeviceInfo().DisplayName);
                }
                ulong t1, t2 = 0;
                byte[] a = Grab(stream, out t1), b = null;
                for (int i = 0; i < 4; i++) b = Grab(stream, out t2);
                // The bound is 150 ms rather than the 200 ms of four intervals, which leaves 50 ms
                // of slack.
                Assert.True(t2 >= t1 + 150000000);   // 4 intervals of 50 ms, in ns
                // One byte per pixel: 640 × 480 holds for both Mono8 and BayerRG8.
                Assert.Equal(640 * 480, a.Length);
                Assert.NotEqual(a, b);
            }
            // The order follows OpenAll: the first camera is the Bayer one and the second the mono
            // one.
            Assert.Equal(new[] { eStPixelFormatNamingConvention.BayerRG8, eStPixelFormatNamingConvention.Mono8 }, formats.ToArray());
        }

        [Fact]
        public void FeaturesReadBackWhatWasWrittenWithinTheirRangeAndSelector()
        {
            List<CStDevice> devices = OpenAll();
            INodeMap map = devices[0].GetRemoteIStPort().GetINodeMap();
            // The indexer and GetNode reach the same features; the cast requires ExposureTime to
            // be a FloatNode.
            var exposure = (FloatNode)map["ExposureTime"];
            exposure.Value = 5000;
            Assert.Equal(5000, exposure.Value);
            IFloat gain = map.GetNode<IFloat>("Gain");
            gain.FromString("6.5");
            Assert.Equal("6.5", gain.ToString());
            // A value one above Maximum is refused with GenericException instead of being clamped.
            Assert.Throws<GenericException>(() => gain.FromString((gain.Maximum + 1).ToString()));
            map.GetNode<IInteger>("GevSCPD").Value = 90000;
            Assert.Equal(90000, ((IntegerNode)map["GevSCPD"]).Value);
            // BalanceRatio keeps a separate value per selector entry: Red is set to 1.5, Blue
            // still reads its own 1, and switching back to Red gives 1.5 again.
            map.GetNode<IEnum>("BalanceRatioSelector").StringValue = "Red";
            map.GetNode<IFloat>("BalanceRatio").Value = 1.5;
            map.GetNode<IEnum>("BalanceRatioSelector").StringValue = "Blue";
            Assert.Equal(1, map.GetNode<IFloat>("BalanceRatio").Value);
            map.GetNode<IEnum>("BalanceRatioSelector").StringValue = "Red";
            Assert.Equal(1.5, map.GetNode<IFloat>("BalanceRatio").Value);
            Assert.False(devices[1].GetRemoteIStPort().GetINodeMap().GetNode<IEnum>("BalanceRatioSelector").IsAvailable);   // mono camera
            // With ExposureMode Off, ExposureTime becomes unavailable, and even reading its value
            // then throws.
            map.GetNode<IEnum>("ExposureMode").StringValue = "Off";
            Assert.False(exposure.IsAvailable);
            Assert.Throws<GenericException>(() => exposure.Value);

            // a user set keeps what was saved in it; Default gives the factory values
            map.GetNode<IEnum>("UserSetSelector").StringValue = "UserSet1";
            // The saved gain is the 6.5 written through FromString above; gain is then zeroed so
            // that the load has something to restore.
            map.GetNode<ICommand>("UserSetSave").Execute();
            gain.Value = 0;
            map.GetNode<ICommand>("UserSetLoad").Execute();
            Assert.Equal(6.5, gain.Value);
            map.GetNode<IEnum>("UserSetSelector").StringValue = "Default";
            // Default cannot be saved, only loaded.
            Assert.Throws<GenericException>(() => map.GetNode<ICommand>("UserSetSave").Execute());
            map.GetNode<ICommand>("UserSetLoad").Execute();
            // Loading Default also brings back an exposure mode under which ExposureTime is
            // readable, and it replaces the 5000 written earlier with 10000.
            Assert.Equal(new[] { 0, 10000.0 }, new[] { gain.Value, exposure.Value });
        }

        [Fact]
        public void EnumEntriesAndFromString()
        {
            INodeMap map = OpenAll()[0].GetRemoteIStPort().GetINodeMap();
            IEnum mode = map.GetNode<IEnum>("ExposureMode");
            // Casting an entry to string gives its name, in the order the camera lists them.
            Assert.Equal(new[] { "Off", "Timed", "TriggerWidth" }, mode.Entries.Select(e => (string)e));
            IEnumEntry timed = mode.Entries[1];
            // Entries[1] is Timed and its Value equals IntValue, so Timed is the starting mode.
            Assert.Equal(timed.Value, mode.IntValue);
            Assert.Equal("Timed", mode.ToString());
            mode.FromString("TriggerWidth");
            Assert.Equal(2, mode.IntValue);
            // A name that is not one of the entries throws GenericException.
            Assert.Throws<GenericException>(() => mode.FromString("Continuous"));
            // Asking for the wrong interface, or for an unknown name, gives null rather than an
            // exception.
            Assert.Null(map.GetNode<IFloat>("ExposureMode"));
            Assert.Null(map.GetNode<INode>("NoSuchFeature"));
        }

        [Fact]
        public void RetrieveBufferBeforeAcquisitionThrowsGenericException()
        {
            CStDevice device = OpenAll()[0];
            CStDataStream stream = Own(device.CreateStDataStream(0));
            // Before StartAcquisition, the default timeout handling throws at once.
            Assert.Throws<GenericException>(() => stream.RetrieveBuffer(100));
            stream.StartAcquisition();   // the camera's AcquisitionStart not yet executed: nothing comes
            var sw = Stopwatch.StartNew();
            // Once the stream is grabbing, the call waits out its timeout before throwing: 200 ms
            // requested, at least 150 ms measured.
            Assert.Throws<GenericException>(() => stream.RetrieveBuffer(200));
            Assert.True(sw.ElapsedMilliseconds >= 150);
            // ReturnNull turns the same timeout into a null result.
            Assert.Null(stream.RetrieveBuffer(10, eStTimeoutHandling.ReturnNull));
        }

        [Fact]
        public void StartAcquisitionAgainAfterACountedOneDeliversBuffers()
        {
            CStDevice device = OpenAll()[0];
            CStDataStream stream = Own(device.CreateStDataStream(0));
            // This counted start allows five buffers, and the five grabs below consume them all.
            stream.StartAcquisition(5);
            device.AcquisitionStart();
            ulong t;
            for (int i = 0; i < 5; i++) Grab(stream, out t);
            // Only the stream side is restarted; the camera's acquisition is left running and
            // AcquisitionStart is not called again.
            stream.StartAcquisition();
            Grab(stream, out t);
        }

        [Fact]
        public void PixelFormatInfoOfMono8AndBayerRG8()
        {
            IStPixelFormatInfo mono = CStApiDotNet.GetIStPixelFormatInfo(eStPixelFormatNamingConvention.Mono8);
            // Both formats have 8 bits per component. In the simulated runtime BayerRG8 has the
            // code 0x01080009, whose low word 9 is one past the 8-bit Bayer base 0x08, which gives
            // index 1, that is RG; Mono8's low word 1 matches no base.
            IStPixelFormatInfo bayer = CStApiDotNet.GetIStPixelFormatInfo(eStPixelFormatNamingConvention.BayerRG8);
            Assert.Equal(new[] { true, false, false, true }, new[] { mono.IsMono, mono.IsBayer, bayer.IsMono, bayer.IsBayer });
            Assert.Equal(new uint[] { 8, 8 }, new[] { mono.EachComponentTotalBitCount, bayer.EachComponentTotalBitCount });
            Assert.Equal(eStPixelColorFilter.StPixelColorFilter_BayerRG, bayer.GetPixelColorFilter());
            Assert.Equal(eStPixelColorFilter.StPixelColorFilter_None, mono.GetPixelColorFilter());
        }

        [Fact]
        public void CallbacksFireWithTheirParamsForEachEvent()
        {
            CStDevice device = OpenAll()[0];
            var seen = new List<string>();
            // Each entry joins the event type with the first element of the object array passed at
            // registration, so it tells which registration fired.
            CallbackEventHandler handler = (p, param) => { lock (seen) seen.Add(p.CallbackType + ":" + param[0]); };
            device.RegisterCallbackMethod(handler, new object[] { "device" });
            CStDataStream stream = Own(device.CreateStDataStream(0));
            stream.RegisterCallbackMethod(handler, new object[] { "stream" });
            stream.StartAcquisition(3);
            device.AcquisitionStart();
            // Waits up to 3 s (300 × 10 ms) for the count of 3 to run out, so all three NewBuffer
            // events come before the converter is even registered.
            for (int i = 0; i < 300 && stream.IsGrabbing; i++) Thread.Sleep(10);
            var converter = Own(new CStPixelFormatConverter());
            converter.RegisterCallbackMethod(handler, new object[] { "converter" });
            // The buffers are already queued, so a zero timeout is enough.
            using (CStStreamBuffer buffer = stream.RetrieveBuffer(0))
                Assert.Equal(640 * 480 * 3, converter.Convert(buffer.GetIStImage()).GetByteArray().Length);
            // The expected order is the one device event, then three new-buffer events, then the
            // conversion; the conversion above produced 3 bytes per pixel.
            lock (seen)
                Assert.Equal(new[] { "GenTLEventRemoteDevice:device", "GenTLEventNewBuffer:stream", "GenTLEventNewBuffer:stream", "GenTLEventNewBuffer:stream", "StApiIPConverted:converter" }, seen);
        }

        [Fact]
        public void DataStreamArrayGrabsFromItsStreamsAndReleasesThem()
        {
            List<CStDevice> devices = OpenAll();
            var streams = Own(new CStDataStreamArray());
            // The parameterless CreateStDataStream is registered directly, so from here on the
            // array owns the streams.
            foreach (CStDevice d in devices) streams.Register(d.CreateStDataStream());
            Assert.Equal(2, streams.Count());
            streams.StartAcquisition();
            foreach (CStDevice d in devices) d.AcquisitionStart();
            var names = new HashSet<string>();
            // The array returns whichever stream delivers first, so it is retrieved up to 20 times
            // until both cameras have appeared.
            for (int i = 0; i < 20 && names.Count < 2; i++)
                using (CStStreamBuffer buffer = streams.RetrieveBuffer(5000))
                    names.Add(buffer.GetIStDataStream().GetIStDevice().GetIStDeviceInfo().DisplayName);
            Assert.Equal(2, names.Count);
            CStDataStream first = streams[0];
            // Disposing the array releases its registered streams too, so a stream taken from it
            // throws InvalidOperationException afterwards.
            streams.Dispose();
            Assert.Throws<InvalidOperationException>(() => first.IsGrabbing);
        }

        [Fact]
        public void ClosingADeviceStopsItsStreamWhichIsReleasedLater()
        {
            CStDevice device = OpenAll()[0];
            // This stream is not owned: the test disposes it itself, after its device.
            CStDataStream stream = device.CreateStDataStream(0);
            stream.StartAcquisition();
            device.Dispose();
            // Disposing the device stopped the stream, yet the stream can still be queried and
            // disposed afterwards.
            Assert.False(stream.IsGrabbing);
            stream.Dispose();
        }

        [Fact]
        public void ReleasedWrappersThrowOnUseAndTheirCameraCanBeOpenedAgain()
        {
            CStSystem system = Own(new CStSystem());
            CStDevice device = system.CreateFirstStDevice();
            string name = device.GetIStDeviceInfo().DisplayName;
            CStDataStream stream = device.CreateStDataStream(0);
            stream.Dispose();
            device.Dispose();
            // A second Dispose does not throw.
            device.Dispose();
            Assert.Throws<InvalidOperationException>(() => device.GetIStDeviceInfo());
            Assert.Throws<InvalidOperationException>(() => stream.StartAcquisition());
            Assert.Throws<InvalidOperationException>(() => device.RegisterCallbackMethod((p, o) => { }));
            // Closing a device frees its camera, so the next CreateFirstStDevice opens that same
            // camera again.
            Assert.Equal(name, Own(system.CreateFirstStDevice()).GetIStDeviceInfo().DisplayName);
            system.Dispose();
            // The system is also owned, so teardown disposes it a second time.
            Assert.Throws<InvalidOperationException>(() => system.CreateFirstStDevice());
        }
    }
}
