/*
 * Runs the camera side of the live screen. getStreamImage matches each enabled display slot to a
 * connected Beltevio or UVC camera, starts one stream worker and one live worker per match, then
 * blocks until its own worker is cancelled and shuts them down. Each stream worker runs one of the
 * two getStreamShow overloads. These grab frames, stamp date/time and input-signal text on them,
 * and publish them through streamList and camImageInfo, indexed by slot. While the recording flags
 * are set, frames also go into streamQueue and alwaysRecordingQueue, each locked on itself; this
 * code only fills them and never dequeues. captureWorker_DoWork saves the latest image of each
 * enabled camera to disk.
 */
using Beltevio.StApiDotNET;
using Beltevio.GenApiDotNET;
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using FactoryDriveRecorder.Properties;
using DirectShowLib;
using FactoryDriveRecorder.RecorderSettings;

namespace FactoryDriveRecorder
{
    public partial class LiveScreenForm : Form
    {
        /// <summary>
        /// Runs on the worker passed in and owns the StApi lifetime. CStApiAutoInit and the data
        /// stream array stay alive only until this method returns, so it must not return while any
        /// stream worker still uses them; the cancellation wait below ensures that. deviceList and
        /// uvcDeviceList are searched by display name, and the positions found in them are used
        /// later to pick the same device again.
        /// </summary>
        public void getStreamImage(BackgroundWorker worker, CStDeviceArray deviceList, UvcDevice[] uvcDeviceList)
        {
            // Four lists built in step, one entry per matched camera in slot order. live holds the
            // slot number, stream the data-stream position (or the slot for UVC), enabled whether
            // the camera is UVC, and dsDeviceIndex its position in deviceList or uvcDeviceList.
            // Entry k of each list, and of streamworker and liveworker, describes the same camera.
            List<uint> live = new List<uint>();
            List<uint> stream = new List<uint>();
            List<bool> enabled = new List<bool>();
            List<uint> dsDeviceIndex = new List<uint>();

            // Every queue slot gets a fresh, empty queue, so frames left from an earlier run are
            // dropped before any worker can enqueue.
            for (int i = 0; i < streamQueue.Length; i++)
            {
                streamQueue[i] = new Queue<CameraImageInfo>();
            }

            for (int i = 0; i < alwaysRecordingQueue.Length; i++)
            {
                alwaysRecordingQueue[i] = new Queue<CameraImageInfo>();
            }


            // Clears the external trigger state before the workers start. The Beltevio
            // getStreamShow reads extInputTriggerDev and extInputTriggerState once, when it
            // starts, to decide whether to show the trigger layer.
            extInputTriggerDev = null;
            extInputTriggerState = false;

           
            try
            {
                // Read once per run, so a change to this setting takes effect only when streaming
                // is started again.
                triggerRecieveDevice = Properties.Settings.Default.triggerReceiveDeviceName;
                // Both using blocks end only after acquisition has been stopped, so the library
                // and the registered streams are released only once every worker has finished.
                using (CStApiAutoInit stApi = new CStApiAutoInit())
                {
                    using (CStDataStreamArray dataStreams = new CStDataStreamArray())
                    {
                        try
                        {
                            bool uvcFound = false;
                            uint deviceCount = 0;
                            uint index = 0;
                            // Walks the display slots in order. A slot is used only when it has an
                            // enabled entry and that entry's name matches a connected Beltevio
                            // device or, failing that, a UVC device. All other slots are skipped.
                            for (int i = 0; i < cameraInfoLabel.Length; i++)
                            {
                                CameraInfo camInfo = null;
                                CStDevice device = null;
                                DsDevice dsDevice = null;
                                // Finds the enabled entry whose index equals this slot. If two
                                // entries share an index, the first one wins.
                                foreach(CameraInfo planInfo in AdvancedSetting.enabledDeviceList)
                                {
                                    if(i == planInfo.index)
                                    {
                                        camInfo = planInfo;
                                        break;
                                    }
                                }
                                if(camInfo != null)
                                {
                                    //見つかったカメラごとに CStDeviceクラスのオブジェクトを作成
                                    index = 0;
                                    // index counts up to the matching position. If no Beltevio
                                    // name matches, it ends equal to the list length and is reset
                                    // before the UVC search.
                                    foreach (CStDevice item in deviceList)
                                    {
                                        if (camInfo.deviceName == item.GetIStDeviceInfo().DisplayName)
                                        {
                                            device = item;
                                            // uvcFound carries over from the previous slot, so a
                                            // Beltevio match must clear a UVC flag left by an
                                            // earlier camera.
                                            uvcFound = false;
                                            break;
                                        }
                                        index++;
                                    }
                                    // The UVC list is searched only when no Beltevio device has
                                    // the name, so a name present in both lists is treated as a
                                    // Beltevio camera.
                                    if(device == null)
                                    {
                                        index = 0;
                                        foreach(UvcDevice item in uvcDeviceList)
                                        {
                                            if (camInfo.deviceName == item.Name)
                                            {
                                                dsDevice = item.device;
                                                uvcFound = true;
                                                break;
                                            }
                                            index++;
                                        }
                                    }
                                    // A slot whose enabled name matches no connected camera is
                                    // skipped without logging and gets no workers.
                                    if(device == null && dsDevice == null)
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                                // For UVC cameras the stream entry is the slot number. For Beltevio
                                // cameras it is the position of the data stream just registered.
                                if (uvcFound == true)
                                {
                                    string displayName = dsDevice.Name;
                                    Program.LogWriteLine("取得したカメラ名：" + displayName);
                                    stream.Add((uint)i);
                                }
                                else
                                {
                                    string displayName = device.GetIStDeviceInfo().DisplayName;//カメラ名を表示

                                    Program.LogWriteLine("トリガを受信するカメラ：" + triggerRecieveDevice);

                                    Program.LogWriteLine("取得したカメラ名：" + displayName);
                                    // The interface's display name is logged and is passed to
                                    // SetTriggerSignal as the device type.
                                    IStInterface iStInterface = device.GetIStInterface();
                                    string deviceTypeName = iStInterface.GetIStInterfaceInfo().DisplayName;
                                    Program.LogWriteLine("デバイスの種類：" + deviceTypeName);

                                    // Only the camera named in the settings is configured to
                                    // receive the trigger. Every other Beltevio camera has its
                                    // signal port set instead. Both calls get the count of streams
                                    // registered so far, which is this camera's position among the
                                    // data streams.
                                    if (displayName == triggerRecieveDevice)
                                    {
                                        Program.LogWriteLine("取得したカメラ名は トリガ受信対象です");

                                        SetTriggerSignal(device, deviceTypeName,dataStreams.Count());
                                    }
                                    else
                                    {
                                        SetSignalPort(device, dataStreams.Count());
                                        Program.LogWriteLine("取得したカメラ名は トリガ受信対象ではありません");
                                    }

                                    // Example: with two streams already registered, the setup call
                                    // above got 2. After this Register, Count() - 1 is also 2, so
                                    // stream records the same position the camera was set up with.
                                    dataStreams.Register(device.CreateStDataStream());

                                    stream.Add((uint)(dataStreams.Count() - 1));
                                }
                                // deviceCount ends equal to the number of matched cameras and
                                // bounds every per-camera loop below.
                                deviceCount++;//見つかったカメラごとにインデックスを増やす
                                live.Add((uint)i);
                                dsDeviceIndex.Add(index);
                                enabled.Add(uvcFound);

                                // One stream worker and one live worker per camera are appended to
                                // the streamworker and liveworker fields. The start loop indexes
                                // these lists from 0, so they must hold only the workers added in
                                // this run.
                                var stWorker = new BackgroundWorker();
                                stWorker.WorkerSupportsCancellation = true;
                                stWorker.DoWork += new DoWorkEventHandler(StreamWorker_DoWork);
                                streamworker.Add(stWorker);

                                var lWorker = new BackgroundWorker();
                                lWorker.WorkerSupportsCancellation = true;
                                lWorker.DoWork += new DoWorkEventHandler(liveWorker_DoWork);
                                liveworker.Add(lWorker);
                            }

                            // Grabbing Start ------------------------------------------------------------------
                            for (uint i = 0; i < deviceCount; i++)
                            {
                                streamQueue[i] = new Queue<CameraImageInfo>();
                                //写真枚数計算用のキュー作成
                                alwaysRecordingQueue[i] = new Queue<CameraImageInfo>();

                                // StreamWorker_DoWork reads these arguments by position. The first
                                // is the UVC flag. For a UVC camera it is followed by the
                                // UvcDevice and its DirectShow index. For a Beltevio camera it is
                                // followed by the data stream and the device. The slot number
                                // always comes last.
                                List<object> arguments = new List<object>();
                                arguments.Add(enabled[(int)i]);
                                if (enabled[(int)i])
                                {
                                    // dsDeviceIndex[i] is the position in the list that matched,
                                    // so it selects the same UvcDevice. The UVC getStreamShow also
                                    // uses it as the DirectShow capture index.
                                    arguments.Add(uvcDeviceList[dsDeviceIndex[(int)i]]);
                                    arguments.Add(dsDeviceIndex[(int)i]);
                                }
                                else
                                {
                                    // Gives the driver 10 buffers per Beltevio stream, so short
                                    // stalls in this loop do not drop frames straight away.
                                    dataStreams[stream[(int)i]].StreamBufferCount = 10;
                                    // stream[i] is the position in dataStreams registered for this
                                    // camera, and dsDeviceIndex[i] is its position in deviceList.
                                    arguments.Add(dataStreams[stream[(int)i]]);
                                    arguments.Add(deviceList[dsDeviceIndex[(int)i]]);
                                }
                                arguments.Add(live[(int)i]);
                                this.streamworker[(int)i].RunWorkerAsync(arguments);

                                if (enabled[(int)i])
                                {
                                    // The live worker receives only the camera's display name,
                                    // taken from the same list entry as the stream worker's
                                    // device.
                                    this.liveworker[(int)i].RunWorkerAsync(uvcDeviceList[dsDeviceIndex[(int)i]].Name);
                                }
                                else
                                {
                                    this.liveworker[(int)i].RunWorkerAsync(deviceList[dsDeviceIndex[(int)i]].GetIStDeviceInfo().DisplayName);
                                }
                                Program.LogWriteLine("Stream" + i.ToString() + ": 画像の取得を開始します");
                            }
                            // ---------------------------------------------------------------------------------

                            Program.LogWriteLine("Stream : 画像の取得を開始します");

                            // This thread waits here for cancellation. It pumps no window messages:
                            // that is the UI thread's work.
                            while (true)
                            {
                                // Polled every 10 ms. Cancellation is the only way out of this
                                // loop other than an exception.
                                if (worker.CancellationPending)
                                {
                                    //ワーカー終了処理
                                    for (int i = 0; i < deviceCount; i++)
                                    {
                                        uint j = (uint)i;

                                        // Cancellation is requested and awaited one camera at a
                                        // time, so shutdown time adds up over the cameras. Both
                                        // workers of a camera must be idle before the next camera
                                        // is touched.
                                        streamworker[(int)j].CancelAsync();
                                        liveworker[(int)j].CancelAsync();

                                        //ワーカー終了待ち
                                        while (true)
                                        {
                                            if (!streamworker[(int)j].IsBusy && !liveworker[(int)j].IsBusy)
                                            {
                                                break;
                                            }
                                            Thread.Sleep(10);
                                        }
                                    }
                                    //確実にドライバにデータが残らないようにするための待ち
                                    Thread.Sleep(5000);
                                    break;
                                }
                                Thread.Sleep(10);
                            }
                            // Stops acquisition on every device in deviceList, then on the data
                            // streams, after all per-camera loops have ended. Each Beltevio worker
                            // loop also stops its own device and stream when it exits.
                            deviceList.AcquisitionStop();
                            dataStreams.StopAcquisition();
                            Program.LogWriteLine("Stream : 画像の取得が終了しました");
                        }
                        catch (Exception e)
                        {
                            // The same stop pair runs on failure, so cameras are not left
                            // acquiring when the using blocks release the streams. The exception
                            // is logged, not rethrown.
                            deviceList.AcquisitionStop();
                            dataStreams.StopAcquisition();
                            Program.ErrorLogWriteLine(e.Message);
                            Program.ErrorLogWriteLine(e.StackTrace);

                            Program.LogWriteLine("Stream : Exception発生!!");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the inner block, e.g. from library initialisation, from
                // creating the data stream array, or from a stop call inside the inner catch.
                Program.ErrorLogWriteLine(e.Message);
                Program.ErrorLogWriteLine(e.StackTrace);

                Program.LogWriteLine("Stream : Exception発生!!");
            }
        }



        /// <summary>
        /// Grab loop for one Beltevio camera in slot num. It runs until cancellation, until the
        /// stream stops grabbing, or until more than 10 timeouts in a row hand recovery over to
        /// restartWorker.
        /// </summary>
        private void getStreamShow(BackgroundWorker worker, CStDataStream dataStream, CStDevice device, uint num)
        {
            // Starts as the device's name and is replaced on each frame with the name reported
            // through the buffer's stream.
            string displayName = device.GetIStDeviceInfo().DisplayName;//カメラ名を表示

            // Stream acquisition starts before device acquisition, so the buffers are ready when
            // the camera begins sending. The stop calls below run in the reverse order.
            dataStream.StartAcquisition();
            device.AcquisitionStart();

            Mat streamImage = new Mat();

            try
            {
                // matE holds the raw frame. It is reused across frames and reallocated only when
                // width, height or type changes. It is disposed in the inner finally, and
                // streamImage in the outer one.
                Mat matE = new Mat();
                try
                {
                    Stopwatch sw = new Stopwatch();
                    sw.Start();

                    // Frame rate from the enabled entry for this slot; 1.0 is kept when no entry
                    // matches. Here it only feeds the logged frameInterval.
                    double setFrameRate = 1.0; //プレビューのフレームレート
                    foreach(CameraInfo info in AdvancedSetting.enabledDeviceList)
                    {
                        if(info.index == num)
                        {
                            setFrameRate = info.framerate;
                            break;
                        }
                    }

                    

                    bool showTriggerSignFlg = false;

                    // Decided once, before the loop. With trigger display on and allCameras set,
                    // only the device stored in extInputTriggerDev shows it, and only if the
                    // trigger state was already true at this point. With allCameras clear, every
                    // camera shows it.
                    if (Properties.Settings.Default.triggerSignalCheck)
                    {
                        // ※トリガシグナルオンの場合はトリガ受信カメラのみレイヤー表示する

                        if(Settings.Default.allCameras)
                        {
                            showTriggerSignFlg = extInputTriggerState && extInputTriggerDev == device;
                        }
                        else
                        {
                            showTriggerSignFlg = true;
                        }
                    }
                    bool deviceListAcquiring = true;    // 切断後の接続でワーカースレッド数を戻すためのカウンターフラグ
                    int storeDeviceNameSize = 10000;
                    int frameInterval = 0;
                    int elapsedTime = 0;
                    // Count of consecutive GenericExceptions. It is reset to 0 by each buffer that
                    // carries an image.
                    int countTimeout = 0;
                    // Ends on cancellation, when the stream stops grabbing, or through a break
                    // after the timeout limit.
                    while (!worker.CancellationPending && dataStream.IsGrabbing)
                    {
                        // getStreamFlag pauses streaming. While it is false, the loop publishes an
                        // empty image and stops the shared device list once. When it turns true
                        // again, the list is restarted, but only if any camera is enabled. Every
                        // camera's worker does this to the same DeviceListContoller list.
                        if (getStreamFlag)
                        {
                            if (!deviceListAcquiring)
                            {
                                if(AdvancedSetting.enabledDeviceList.Count != 0)
                                {
                                    DeviceListContoller.Instance.deviceList.AcquisitionStart();
                                    deviceListAcquiring = true;
                                }
                            }
                            try
                            {
                                sw.Restart();
                                // Waits for a filled buffer, passing 5000 as the timeout. The
                                // catch below treats any GenericException from this block as a
                                // read timeout.
                                using (CStStreamBuffer stStreamBuffer = dataStream.RetrieveBuffer(5000))
                                {
                                    if (stStreamBuffer.GetIStStreamBufferInfo().IsImagePresent)
                                    {
                                        // The name comes from the device that owns the buffer's
                                        // stream. It is written to the shared streamDeviceName,
                                        // which every camera's worker overwrites.
                                        displayName = stStreamBuffer.GetIStDataStream().GetIStDevice().GetIStDeviceInfo().DisplayName;//画像を撮影したカメラのカメラ名を表示
                                        streamDeviceName = displayName;

                                        //ストリーム表示
                                        IStImage stImage = stStreamBuffer.GetIStImage();

                                        // The array is sized by storeDeviceNameSize, which is 10000. Any
                                        // slot number below that is a valid index.
                                        storeDeviceName = new string[storeDeviceNameSize]; 
                                        storeDeviceName[num] = stStreamBuffer.GetIStDataStream().GetIStDevice().GetIStDeviceInfo().DisplayName;
                                        streamDeviceName = storeDeviceName[num];

                                        // exposureTimeStamp is one shared field, so it holds the
                                        // timestamp of whichever camera delivered last.
                                        exposureTimeStamp = stStreamBuffer.GetIStStreamBufferInfo().Timestamp;
                                        using (CStStillImageFiler stStillImageFilerE = new CStStillImageFiler())
                                        {
                                            using (CStPixelFormatConverter stPixelFormatConverter = new CStPixelFormatConverter())
                                            {
                                                eStPixelFormatNamingConvention pixelFormatE = stImage.ImagePixelFormat;
                                                IStPixelFormatInfo pixelFormatInfoE = CStApiDotNet.GetIStPixelFormatInfo(pixelFormatE);
                                                // Only mono and Bayer formats are handled. A buffer
                                                // in any other format updates no image, yet still
                                                // counts as a success and resets countTimeout.
                                                if (pixelFormatInfoE.IsMono || pixelFormatInfoE.IsBayer)
                                                {
                                                    uint width = stImage.ImageWidth;
                                                    uint height = stImage.ImageHeight;

                                                    //MatType
                                                    MatType matType = MatType.CV_8UC1;
                                                    // Any format with more than 8 bits per component is
                                                    // held as 16-bit single channel. For example, a
                                                    // 12-bit mono format gives CV_16UC1 and an 8-bit one
                                                    // gives CV_8UC1.
                                                    if (8 < pixelFormatInfoE.EachComponentTotalBitCount)
                                                    {
                                                        matType = MatType.CV_16UC1;
                                                    }

                                                    if (!(matE.Cols == width && matE.Rows == height) || matE.Type() != matType)
                                                    {
                                                        matE.Create((int)height, (int)width, matType);
                                                    }

                                                    //Imageデータ, 配列長
                                                    int length = matE.Rows * matE.Cols * matE.ElemSize() * matE.Channels();
                                                    // Copies length bytes from the image's byte array
                                                    // into the mat, so the array must hold at least that
                                                    // many. Example: 1920 x 1080 CV_16UC1 gives 1080 *
                                                    // 1920 * 2 * 1 = 4,147,200 bytes. With one channel,
                                                    // the product equals the byte count.
                                                    Marshal.Copy(stImage.GetByteArray(), 0, matE.Ptr(0), length);

                                                    bool isCvt = true;
                                                    // Trigger detection runs on every frame while
                                                    // recording, before any conversion, and only on
                                                    // cameras allowed by showTriggerSignFlg.
                                                    if(isRecording && showTriggerSignFlg)
                                                    {
                                                        DetectTriggerSignalEvent(num, device);
                                                    }
                                                    if (pixelFormatInfoE.IsBayer)
                                                    {
                                                        ColorConversionCodes cCode = 0;
                                                        // Each filter is paired with the OpenCV Bayer code
                                                        // listed. A filter not in the switch leaves cCode at
                                                        // 0, which is treated as a conversion failure and
                                                        // publishes no new image.
                                                        switch (pixelFormatInfoE.GetPixelColorFilter())
                                                        {
                                                            case eStPixelColorFilter.StPixelColorFilter_BayerRG:
                                                                cCode = ColorConversionCodes.BayerBG2BGR;
                                                                break;
                                                            case eStPixelColorFilter.StPixelColorFilter_BayerGR:
                                                                cCode = ColorConversionCodes.BayerGB2BGR;
                                                                break;
                                                            case eStPixelColorFilter.StPixelColorFilter_BayerGB:
                                                                cCode = ColorConversionCodes.BayerGR2BGR;
                                                                break;
                                                            case eStPixelColorFilter.StPixelColorFilter_BayerBG:
                                                                cCode = ColorConversionCodes.BayerRG2BGR;
                                                                break;
                                                        }
                                                        if ((int)cCode != 0)
                                                        {
                                                            // Converted colour frames go to streamImage, a
                                                            // single Mat reused across frames. The overlays are
                                                            // drawn after conversion, so the text is drawn in
                                                            // colour and is not demosaiced.
                                                            Cv2.CvtColor(matE, streamImage, cCode);
                                                            PutDateTimeText(streamImage, streamImage.Size(), num);
                                                            PutInputSignalText(streamImage, streamImage.Size(), device, num);
                                                            streamList[num] = new CameraImageInfo(streamImage, true);
                                                        }
                                                        else
                                                        {
                                                            isCvt = false;
                                                            Program.LogWriteLine("Camera " + (num + 1) + " : Mat data convert failed.");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Mono frames skip conversion. The overlays are
                                                        // drawn straight into matE, which is then published
                                                        // with IsColor false.
                                                        PutDateTimeText(matE, matE.Size(), num);
                                                        PutInputSignalText(matE, matE.Size(), device, num);
                                                        streamList[num] = new CameraImageInfo(matE, false);
                                                    }
                                                    // camImageInfo mirrors streamList and is where
                                                    // captureWorker_DoWork takes its images from. After
                                                    // a failed conversion it keeps the previous frame.
                                                    camImageInfo[num] = streamList[num];

                                                    // Frames reach the queues only when the mat is
                                                    // non-null and the conversion succeeded.
                                                    if (streamList[num].Mat == null)
                                                    {
                                                        Program.LogWriteLine("Camera " + (num + 1) + " : Mat data is null.");
                                                    }
                                                    else if (isCvt)
                                                    {
                                                        TimeSpan stopTime = sw.Elapsed;

                                                        // Example: a framerate of 30 gives 1000 / 30 = 33
                                                        // ms, and the default 1.0 gives 1000. The value is
                                                        // only logged.
                                                        frameInterval = (int)(1000 / setFrameRate);

                                                        // recordNum must be positive for either queue to
                                                        // receive frames.
                                                        if (0 < recordNum && isRecording)
                                                        {
                                                            // Queues the frame unless state is "録画終了" in
                                                            // per-camera manual mode and this camera is not
                                                            // flagged. Example: state "録画終了",
                                                            // allSignalManualFlag false, signalManualFlag [true,
                                                            // false]: num 0 keeps queueing and num 1 stops. With
                                                            // allSignalManualFlag true, or no flag set, every
                                                            // camera keeps queueing.
                                                            if(state != "録画終了" || (!(!allSignalManualFlag && signalManualFlag.Contains(true)) || signalManualFlag[num]))
                                                            {
                                                                // Counts only the seconds and milliseconds parts of
                                                                // the span. For example, 1.25 s gives 1 * 1000 + 250
                                                                // = 1250.
                                                                elapsedTime = stopTime.Seconds * 1000 + stopTime.Milliseconds;
                                                                Program.LogWriteLine("Send Camera" + (num + 1) + " Frame: " + DateTime.Now.ToString("HH:mm:ss.fff ") + "fps:" + setFrameRate + " timespan:" + elapsedTime + " rate: " + frameInterval);

                                                                // Each queue is locked on itself, so any consumer
                                                                // must lock the same queue object before dequeuing.
                                                                lock (streamQueue[num])
                                                                {
                                                                    streamQueue[num].Enqueue(new CameraImageInfo(streamList[num].Mat, streamList[num].IsColor));
                                                                }
                                                            }
                                                            
                                                        }
                                                        // This is independent of the check above. While
                                                        // always-recording is on, the frame is queued even
                                                        // when regular recording is off, and elapsedTime
                                                        // then keeps its last value, or 0.
                                                        if (0 < recordNum && isAlwaysRecording)
                                                        {
                                                            Program.LogWriteLine("Send Camera" + (num + 1) + " Always REC Frame: " + DateTime.Now.ToString("HH:mm:ss.fff ") + "fps:" + setFrameRate + " timespan:" + elapsedTime + " rate: " + frameInterval);

                                                            lock (alwaysRecordingQueue[num])
                                                            {
                                                                // Clone gives this queue its own copy of the pixels,
                                                                // independent of later frames written into matE or
                                                                // streamImage.
                                                                alwaysRecordingQueue[num].Enqueue(new CameraImageInfo(streamList[num].Mat.Clone(), streamList[num].IsColor));
                                                            }
                                                        }
                                                    }
                                                }
                                                sw.Stop();
                                            }
                                        }

                                        // A delivered image ends any run of timeouts.
                                        countTimeout = 0;
                                    }
                                    else
                                    {
                                        Program.LogWriteLine("Camera " + (num + 1) + ": ストリーミングできる画像がありませんでした");
                                    }
                                }
                            }
                            catch (GenericException ge)
                            {
                                Program.ErrorLogWriteLine(string.Format("Camera {0}: Stream : 画像の読み出しがタイムアウト(countTimeout={1})", num + 1, countTimeout));//タイムアウトエラー
                                Program.ErrorLogWriteLine(ge.Message);
                                // Example: timeouts 1 to 10 only log and retry. The 11th in a row
                                // starts restartWorker if it is not already running, then leaves
                                // the loop. The lock makes sure that two cameras timing out
                                // together start it only once.
                                if (++countTimeout > 10)
                                {
                                    lock (restartWorker)
                                    {
                                        if (!restartWorker.IsBusy)
                                        {
                                            restartWorker.RunWorkerAsync();
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // While paused, an empty CameraImageInfo is published, so
                            // captureWorker_DoWork skips this camera.
                            camImageInfo[num] = new CameraImageInfo(null, false);
                            if (deviceListAcquiring)
                            {
                                DeviceListContoller.Instance.deviceList.AcquisitionStop();
                                deviceListAcquiring = false;
                            }
                        }
                        // Checked again after each frame, so cancellation ends the loop without
                        // waiting for another retrieve.
                        if (worker.CancellationPending)
                        {
                            Program.ErrorLogWriteLine(string.Format("Camera {0}: 画像の読み出しをキャンセル(countTimeout={1})", num + 1, countTimeout));
                            break;
                        }
                    }

                    // Reached on every normal exit from the loop, including the timeout break.
                    device.AcquisitionStop();
                    dataStream.StopAcquisition();

                    Program.LogWriteLine("Camera " + (num + 1) + ":" + "Stream : 画像の取得が終了しました");
                }
                finally
                {
                    if (matE != null) matE.Dispose();
                }

            }
            catch (Exception e)
            {
                // Any other exception stops this camera's acquisition. If recording or
                // always-recording was active, it also aborts the recording and resets the state
                // strings.
                device.AcquisitionStop();
                dataStream.StopAcquisition();

                if (isRecording || alwaysRecordingButton.Checked)
                {
                    RecordingAborted();
                    if (alwaysRecordingButton.Checked)
                    {
                        // The check box is changed through Invoke on the UI thread. The message
                        // box below is shown from this worker thread.
                        alwaysRecordingButton.Invoke(new MethodInvoker(delegate
                        {
                            alwaysRecordingButton.Checked = false;
                        }));
                    }
                    if (state == "録画終了")
                    {
                        state = "録画開始";
                    }
                    if (triggerState == "検知終了")
                    {
                        triggerState = "検知開始";
                    }

                    MessageBox.Show(Properties.Resources.Warning_recording_abort_Message, Properties.Resources.Warning_recording_abort_Title);
                }
                Program.ErrorLogWriteLine("Camera " + (num + 1) + ": Stream : 画像の読み出しに失敗");
                Program.ErrorLogWriteLine(e.Message);
                Program.ErrorLogWriteLine(e.StackTrace);
            }
            finally
            {
                if (streamImage != null) streamImage.Dispose();
            }

        }

        /// <summary>
        /// Turns a position setting into the text's baseline origin, which is what Cv2.PutText
        /// expects. Settings 1 to 3 are the top row, offset by the text height plus a 10 px margin;
        /// 4 and 5 sit 10 px above the bottom edge. Example: a 640-wide mat, 200-wide text and
        /// position 2 give x = 320 - 100 = 220. Any other value yields bottom right.
        /// </summary>
        private OpenCvSharp.Point GetTextPoint(OpenCvSharp.Size textSize, OpenCvSharp.Size matSize, int position)
        {
            OpenCvSharp.Point p = new OpenCvSharp.Point(0, 0);
            if (position == 1)
            {
                p = new OpenCvSharp.Point(10, textSize.Height + 10);
            }
            else if (position == 2)
            {
                p = new OpenCvSharp.Point(matSize.Width / 2 - textSize.Width / 2, textSize.Height + 10);
            }
            else if (position == 3)
            {
                p = new OpenCvSharp.Point(matSize.Width - textSize.Width - 10, textSize.Height + 10);
            }
            else if (position == 4)
            {
                p = new OpenCvSharp.Point(10, matSize.Height - 10);
            }
            else if (position == 5)
            {
                p = new OpenCvSharp.Point(matSize.Width / 2 - textSize.Width / 2, matSize.Height - 10);
            }
            else
            {
                p = new OpenCvSharp.Point(matSize.Width - textSize.Width - 10, matSize.Height - 10);
            }

            return p;
        }

        /// <summary>
        /// In .NET custom formats, '/' is the current culture's date separator, not a fixed slash.
        /// The japanese setting puts the year first, otherwise the month comes first.
        /// </summary>
        private string GetDateTimeString()
        {
            string dateTimeString = "";
            if (Properties.Settings.Default.japanese)
            {
                dateTimeString = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            }
            else
            {
                dateTimeString = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            }
            return dateTimeString;
        }

        /// <summary>
        /// Position 0 disables the stamp. Otherwise the text is measured at the configured scale,
        /// so GetTextPoint can place it inside the frame.
        /// </summary>
        private void PutDateTimeText(InputOutputArray inputMat, OpenCvSharp.Size sizeMat, uint num)
        {
            int position = DateTimeCameraSettingsEditor.readDateTimePosition((int)num);
            if (position != 0)
            {
                int baseline = 0;

                // 設定された文字サイズ（倍率）で文字列の大きさを取得
                var textSize = Cv2.GetTextSize(GetDateTimeString(), HersheyFonts.HersheyDuplex, DateTimeCameraSettingsEditor.readDateTimeScale((int)num), 1, out baseline);

                // PutTextで正確に処理が出来る位置に変換
                OpenCvSharp.Point p = GetTextPoint(textSize, sizeMat, position);

                // 色を取得
                System.Drawing.Color setColor = DateTimeCameraSettingsEditor.readColorDateTime((int)num);
                // The colour setting is reordered into Scalar(B, G, R) because OpenCV mats use BGR
                // order.
                OpenCvSharp.Scalar colorText = new OpenCvSharp.Scalar(setColor.B, setColor.G, setColor.R);
                // 日時描画 --- OpenCVSharp ---
                Cv2.PutText(inputMat, GetDateTimeString(), p, HersheyFonts.HersheyDuplex,
                            DateTimeCameraSettingsEditor.readDateTimeScale((int)num), colorText,
                            1, LineTypes.AntiAlias);
            }
        }

        /// <summary>
        /// Reads the camera's LineStatus boolean node on each call and draws the configured prefix
        /// followed by ON or OFF. As with the date stamp, position 0 draws nothing. Only the
        /// Beltevio loop calls it.
        /// </summary>
        private void PutInputSignalText(InputOutputArray inputMat, OpenCvSharp.Size sizeMat, CStDevice device, uint num)
        {
            int position = InputCameraSettingsEditor.readInputPosition((int)num);

            if (position != 0)
            {
                //入力信号の取得結果をブール値で取得
                bool sig = device.GetRemoteIStPort().GetINodeMap().GetNode<IBool>("LineStatus").GetValue(false, true);

                //true falseをtxtで表示
                var sigtxt = sig ? "ON" : "OFF";
                int baseline = 0;

                //PutTextで正確に処理が出来る位置に変換
                var textSize = Cv2.GetTextSize(InputCameraSettingsEditor.readInputAddString((int)num) + sigtxt, HersheyFonts.HersheyDuplex, 
                                                InputCameraSettingsEditor.readInputScale((int)num), 
                                                1,
                                                out baseline );

                var p = GetTextPoint(textSize, sizeMat, position);


                // 色を取得
                System.Drawing.Color setColor = InputCameraSettingsEditor.readColorInput((int)num);
                OpenCvSharp.Scalar colortext = new OpenCvSharp.Scalar(setColor.B, setColor.G, setColor.R);

                Cv2.PutText(inputMat,
                            InputCameraSettingsEditor.readInputAddString((int)num) + sigtxt,
                            p,
                            HersheyFonts.HersheyDuplex, 
                            InputCameraSettingsEditor.readInputScale((int)num),
                            colortext,
                            1,
                            LineTypes.AntiAlias);
            }
        }

        /// <summary>
        /// UVC counterpart of the Beltevio loop. It captures through OpenCV's DirectShow backend
        /// and publishes frames to the same arrays and queues.
        /// </summary>
        private void getStreamShow(BackgroundWorker worker, UvcDevice device, uint dsDeviceIndex, uint num)
        {
            string displayName = device.Name;//カメラ名を表示

            try
            {
                //読み出し開始時刻を記録
                Stopwatch sw = new Stopwatch();
                sw.Start();

                // dsDeviceIndex is used as the DirectShow capture index. getStreamImage passes the
                // camera's position in uvcDeviceList.
                using (VideoCapture capDevice = new VideoCapture((int)dsDeviceIndex, VideoCaptureAPIs.DSHOW))
                {
                    using (Mat matE = new Mat())
                    {
                        //カメラがオープンされているか
                        if (!capDevice.IsOpened())
                        {
                            Program.ErrorLogWriteLine("Camera " + (num + 1) + ": Stream : カメラのオープンに失敗");
                            throw new Exception("Camera " + (num + 1) + ": Stream : カメラのオープンに失敗");
                        }

                        long[] listCaptureFrameRates = null;
                        // Entry 2 of the array that GetFrameRateList returns is applied; the out
                        // list is not used here. The sleep then waits FRAMERATE_APPLY_INTERVAL
                        // before the exposure is set.
                        long[] setCaptureFrameRate = device.GetFrameRateList(out listCaptureFrameRates);

                        setUvcFrameRate(capDevice, setCaptureFrameRate[2]); //フレームレートを設定

                        long beforeFrameRate = setCaptureFrameRate[2];

                        System.Threading.Thread.Sleep(UvcDevice.FRAMERATE_APPLY_INTERVAL);
						
                        double[] listCaptureExposures = device.GetExposureList();
                        // Entry 2 of GetExposureList is applied after the frame-rate wait and kept
                        // in beforeExposure to detect later changes.
                        setUvcExposure(capDevice, listCaptureExposures[2]); //露光時間を設定
                        double beforeExposure = listCaptureExposures[2];
                        double setFrameRate = 1.0; //プレビューのフレームレート
                        foreach (CameraInfo info in AdvancedSetting.enabledDeviceList)
                        {
                            if (info.index == num)
                            {
                                setFrameRate = info.framerate;
                                break;
                            }
                        }

                        bool isFirstImage = true;    //エラーで止まっていたものがジョイントを抜いて正常動作した時にワーカースレッド数を戻すためのフラグ
                        int frameInterval = 0;
                        int elapsedTime = 0;
                        while (!worker.CancellationPending)
                        {
                            // A failed read ends the loop at once, with no retry, and the worker
                            // finishes normally.
                            if (!capDevice.Read(matE))
                            {
                                break;
                            }

                            if (getStreamFlag)
                            {
                                try
                                {
                                    sw.Restart();
                                    streamDeviceName = displayName;
                                    PutDateTimeText(matE, matE.Size(), num);
                                    // Type 0 is CV_8UC1, so an 8-bit single-channel frame is
                                    // marked mono and any other type colour. Only the date stamp
                                    // is drawn; UVC frames get no input-signal text.
                                    streamList[num] = new CameraImageInfo(matE, matE.Type() != 0);
                                    camImageInfo[num] = streamList[num];
                                    TimeSpan stopTime = sw.Elapsed;

                                    frameInterval = (int)(1000 / setFrameRate);

                                    if (0 < recordNum && isRecording)
                                    {
                                        elapsedTime = stopTime.Seconds * 1000 + stopTime.Milliseconds;
                                        Program.LogWriteLine("Send Camera" + (num + 1) + " Frame:" + DateTime.Now.ToString("HH:mm:ss.fff ") + "fps:" + setFrameRate + " timespan:" + elapsedTime + " rate: " + frameInterval);

                                        lock (streamQueue[num])
                                        {
                                            streamQueue[num].Enqueue(new CameraImageInfo(streamList[num].Mat, streamList[num].IsColor));
                                        }
                                    }
                                    if (0 < recordNum && isAlwaysRecording)
                                    {
                                        Program.LogWriteLine("Send Camera" + (num + 1) + " Always REC Frame:" + DateTime.Now.ToString("HH:mm:ss.fff ") + "fps:" + setFrameRate + " timespan:" + elapsedTime + " rate: " + frameInterval);

                                        lock (alwaysRecordingQueue[num])
                                        {
                                            alwaysRecordingQueue[num].Enqueue(new CameraImageInfo(streamList[num].Mat.Clone(), streamList[num].IsColor));
                                        }
                                    }

                                    sw.Stop();

                                    listCaptureFrameRates = null;
                                    // Both lists are read again after every frame. A changed frame
                                    // rate is reapplied, followed by the wait and a fresh
                                    // exposure, so the exposure check below then usually finds no
                                    // change.
                                    setCaptureFrameRate = device.GetFrameRateList(out listCaptureFrameRates);
                                    if (beforeFrameRate != setCaptureFrameRate[2])
                                    {
                                        setUvcFrameRate(capDevice, setCaptureFrameRate[2]); //フレームレートを設定
                                        beforeFrameRate = setCaptureFrameRate[2];
                                        System.Threading.Thread.Sleep(UvcDevice.FRAMERATE_APPLY_INTERVAL);  
                                        listCaptureExposures = device.GetExposureList();
                                        setUvcExposure(capDevice, listCaptureExposures[2]); //露光時間を設定
                                        beforeExposure = listCaptureExposures[2];
                                    }
                                    listCaptureExposures = device.GetExposureList();
                                    if (beforeExposure != listCaptureExposures[2])
                                    {
                                        setUvcExposure(capDevice, listCaptureExposures[2]); //露光時間を設定
                                        beforeExposure = listCaptureExposures[2];
                                    }
                                }
                                catch (Exception e)
                                {
                                    // Errors while handling one frame are only logged, and the
                                    // loop goes on to the next read.
                                    Program.ErrorLogWriteLine(e.Message);
                                }
                            }
                            else
                            {
                                // As in the Beltevio loop, a paused stream publishes an empty
                                // image.
                                camImageInfo[num] = new CameraImageInfo(null, false);
                                if (isFirstImage)
                                {

                                    isFirstImage = false;
                                }
                            }
                            if (worker.CancellationPending)
                            {
                                break;
                            }
                        }

                        // Releases the capture explicitly before the using block disposes it.
                        capDevice.Release();
                    }

                    Program.LogWriteLine("Camera " + (num + 1) + ":" + "Stream : 画像の取得が終了しました");
                }
            }
            catch (Exception e)
            {
                // Same abort handling as the Beltevio loop. It is also reached when the camera
                // fails to open.
                if (isRecording || alwaysRecordingButton.Checked)
                {
                    RecordingAborted();
                    if (alwaysRecordingButton.Checked)
                    {
                        alwaysRecordingButton.Invoke(new MethodInvoker(delegate
                        {
                            alwaysRecordingButton.Checked = false;
                        }));
                    }
                    if (state == "録画終了")
                    {
                        state = "録画開始";
                    }
                    if (triggerState == "検知終了")
                    {
                        triggerState = "検知開始";
                    }
                    MessageBox.Show(Properties.Resources.Warning_recording_abort_Message, Properties.Resources.Warning_recording_abort_Title);

                }
                Program.ErrorLogWriteLine("Camera " + (num + 1) + ": Stream : 画像の読み出しに失敗");
                Program.ErrorLogWriteLine(e.Message);
                Program.ErrorLogWriteLine(e.StackTrace);
            }
        }

        private bool setUvcFrameRate(VideoCapture videoCapture, double rate)
        {
            return videoCapture.Set(VideoCaptureProperties.Fps, rate);
        }

        private bool setUvcExposure(VideoCapture videoCapture, double exposure)
        {
            // Divides the value by 1,000,000, takes the base-2 logarithm and truncates toward
            // zero. Example: 15625 gives 0.015625 = 2^-6, so -6; 20000 gives log2(0.02) = -5.64,
            // so -5.
            return videoCapture.Set(VideoCaptureProperties.Exposure, (int)(Math.Log(exposure / 1000000, 2)));
        }

        /// <summary>
        /// Saves the latest published frame of each enabled camera, all with one shared timestamp.
        /// Files are named imageFileName_stamp_cameraN.ext with N = slot + 1; for example, slot 1
        /// with imageType png ends in _camera2.png.
        /// </summary>
        private void captureWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string imageSavingFolder = Properties.Settings.Default.imageSavingFolder + @"\";
                string imageFileName = Properties.Settings.Default.imageFileName;
                string extension = Properties.Settings.Default.imageType;

                // filePathCheck creates a missing folder. If that fails, it has already shown its
                // own message, and the throw here adds the save-failure message.
                if (!filePathCheck(imageSavingFolder)) throw new Exception("保存先が存在しません。");

                string fileNameSuffix = presentTime();

                foreach (CameraInfo camInfo in AdvancedSetting.enabledDeviceList)
                {
                    int num = camInfo.index;
                    string imageSaveFilePath = imageSavingFolder + imageFileName + "_" + fileNameSuffix + "_camera" + (num + 1) + "." + extension;
                    // Cameras with no image, e.g. while streaming is paused, are skipped. A failed
                    // write throws and leaves the later cameras unsaved.
                    if (camImageInfo[num].Mat != null)
                    {
                        // Backslashes in the built path are converted to the platform's separator
                        // before writing.
                        if (Cv2.ImWrite(imageSaveFilePath.Replace('\\', Path.DirectorySeparatorChar), camImageInfo[num].Mat))
                        {
                            Program.LogWriteLine("画像を保存しました　" + imageSaveFilePath);
                        }
                        else throw new Exception("画像の保存に失敗しました。");
                    }
                }

                // The status label is updated on the UI thread only after every write has
                // succeeded.
                statusLabel.Invoke(new MethodInvoker(delegate
                {
                    updateStatusLabel(Properties.Resources.DisplayStatusImageSaved, true);
                }));
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.Error_Failed_Save_Image_Message, Properties.Resources.Common_error_msg);
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// Returns local time as yyyyMMdd_HHmmss with each field zero-padded. For example, 9:05:03
        /// in the morning gives a time part of 090503.
        /// </summary>
        public string presentTime()
        {
            DateTime dt = DateTime.Now;

            var year = dt.Year.ToString("0000");
            var month = dt.Month.ToString("00");
            var day = dt.Day.ToString("00");
            var hour = dt.Hour.ToString("00");
            var minute = dt.Minute.ToString("00");
            var second = dt.Second.ToString("00");

            var presentTime = year + month + day + "_" + hour + minute + second;

            return presentTime;
        }

        /// <summary>
        /// Returns true when the folder exists or could be created. After creating it, it refreshes
        /// the DirectoryInfo until Exists reports true. On any creation failure, it shows a message
        /// and returns false.
        /// </summary>
        public bool filePathCheck(string path)
        {
            if (Directory.Exists(path))
            {
                return true;
            }
            else
            {
                try
                {
                    DirectoryInfo CreateDirectory = Directory.CreateDirectory(path);
                    while (!CreateDirectory.Exists)
                        CreateDirectory.Refresh();
                }
                catch
                {
                    MessageBox.Show(Properties.Resources.filePathCheck_msg1 + Environment.NewLine + Properties.Resources.filePathCheck_msg2);
                    return false;
                }
                return true;
            }
        }
    }
}
