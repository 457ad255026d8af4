/*
 * Models one camera's streaming settings and derives from them the bytes a frame puts on the link,
 * how many packets carry it, and the frame time and frame rate that follow. Every setter stores
 * its value and then raises OnUpdated, so listeners can recompute. The derived properties keep no
 * state of their own: each read recomputes them from Width, Height, PixelFormat, PacketSize,
 * IsExtendedMode, GevSCFTD and GevSCPD. AutoAdjust takes a list of these objects and rewrites each
 * one's GevSCFTD and GevSCPD so that the cameras share one bandwidth budget.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace MisaRen
{
    public class CameraParam : ICameraParam
    {
        /// <summary>
        /// Set once in the constructor; PacketColor uses it as an index into m_ColorList.
        /// </summary>
        protected int m_CameraNo;

        protected bool m_isExtendedMode;
        private uint m_nWidth;
        private uint m_nHeight;
        private PixelFormat_t m_PixelFormat;
        private uint m_nPacketSize;
        private uint m_nGevSCFTD;
        private uint m_nGevSCPD;

        /// <summary>
        /// Border colours chosen by CameraNo in PacketColor; the list has 11 entries, so cameras 0
        /// to 10 get a colour and higher numbers fall back to black.
        /// </summary>
        protected readonly Color[] m_ColorList =
        {
            Color.Blue,
            Color.Red,
            Color.Magenta,
            Color.Cyan,
            Color.Green,
            Color.Yellow,
            Color.AliceBlue,
            Color.Coral,
            Color.DeepPink,
            Color.LimeGreen,
            Color.MistyRose,
        };

        /// <summary>
        /// With no source object the settings start from fixed defaults; otherwise every setting is
        /// copied from cameraParam. Nothing can subscribe to OnUpdated while the constructor runs,
        /// so these assignments raise no events.
        /// </summary>
        public CameraParam(int nCameraNo, CameraParam cameraParam)
        {
            m_CameraNo = nCameraNo;

            if (cameraParam == null)
            {
                IsExtendedMode = true;
                Width = 4000;
                Height = 3000;
                PacketSize = 8164;
                GevSCFTD = 0;
                GevSCPD = 6000;
                PixelFormat = PixelFormat_t.PixelFormat_8;
            }
            else
            {
                IsExtendedMode = cameraParam.IsExtendedMode;
                Width = cameraParam.Width;
                Height = cameraParam.Height;
                PacketSize = cameraParam.PacketSize;
                GevSCFTD = cameraParam.GevSCFTD;
                GevSCPD = cameraParam.GevSCPD;
                PixelFormat = cameraParam.PixelFormat;
            }
        }

        public delegate void OnEvent(object sender, EventArgs e);
        /// <summary>
        /// Raised synchronously after every setter stores its value, even when the value is
        /// unchanged.
        /// </summary>
        public event OnEvent OnUpdated;

        public int CameraNo
        {
            get
            {
                return m_CameraNo;
            }
        }

        public Color PacketColor
        {
            get
            {
                if (CameraNo < m_ColorList.Length)
                {
                    return m_ColorList[CameraNo];
                }

                return Color.Black;
            }
        }

        public bool IsExtendedMode
        {
            get
            {
                return m_isExtendedMode;
            }

            set
            {
                m_isExtendedMode = value;

                if (OnUpdated != null)
                {
                    OnUpdated(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Payload bytes one data packet can carry: the packet size minus the header for the
        /// current mode, e.g. 8164 − 48 = 8116 in extended mode.
        /// </summary>
        public uint EachPacketMaxDataSize
        {
            get
            {
                return PacketSize - GVSPPacketHeaderSize;
            }
        }

        /// <summary>
        /// Bytes in the final payload packet; when the payload divides evenly, the last packet
        /// counts as full rather than empty. With the defaults, 12,000,000 % 8116 = 4552.
        /// </summary>
        public uint LastPayloadPacketDataSize
        {
            get
            {
                uint nPacketDataSize = EachPacketMaxDataSize;
                uint nLastPayloadPacketDataSize = PayloadSize % nPacketDataSize;
                if (nLastPayloadPacketDataSize == 0)
                {
                    nLastPayloadPacketDataSize = nPacketDataSize;
                }

                return nLastPayloadPacketDataSize;
            }
        }

        /// <summary>
        /// Image bytes per frame, rounded up to whole bytes: a bit count that is not a multiple of
        /// 8 gets 8 added before the division, e.g. 3 pixels at 10 bits = 30 bits, then 38 / 8 = 4
        /// bytes; 4000 × 3000 × 8 bits gives 12,000,000.
        /// </summary>
        public uint PayloadSize
        {
            get
            {
                uint nSize = Width * Height * BitsPerPixel;

                if ((nSize & 0x7) != 0)
                {
                    nSize += 8;
                }

                nSize /= 8;

                return nSize;
            }
        }

        public uint Width
        {
            get
            {
                return m_nWidth;
            }

            set
            {
                m_nWidth = value;

                if (OnUpdated != null)
                {
                    OnUpdated(this, new EventArgs());
                }
            }
        }

        public uint Height
        {
            get
            {
                return m_nHeight;
            }

            set
            {
                m_nHeight = value;

                if (OnUpdated != null)
                {
                    OnUpdated(this, new EventArgs());
                }
            }
        }

        public PixelFormat_t PixelFormat
        {
            get
            {
                return m_PixelFormat;
            }

            set
            {
                m_PixelFormat = value;

                if (OnUpdated != null)
                {
                    OnUpdated(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Bits each pixel occupies on the link: unpacked 10- and 12-bit formats use 16, both
        /// Packed formats use 12, and the p formats use their exact width. Any other value throws,
        /// so PayloadSize and every property built on it throw as well.
        /// </summary>
        public uint BitsPerPixel
        {
            get
            {
                switch (PixelFormat)
                {
                    case PixelFormat_t.PixelFormat_8:
                        {
                            return 8;
                        }
                    case PixelFormat_t.PixelFormat_10:
                    case PixelFormat_t.PixelFormat_12:
                        {
                            return 16;
                        }
                    case PixelFormat_t.PixelFormat_10Packed:
                    case PixelFormat_t.PixelFormat_12Packed:
                        {
                            return 12;
                        }
                    case PixelFormat_t.PixelFormat_10p:
                        {
                            return 10;
                        }
                    case PixelFormat_t.PixelFormat_12p:
                        {
                            return 12;
                        }
                    default:
                        {
                            throw new Exception("Undefined pixel format.");
                        }
                }    
            }
        }

        public uint LeaderDataSize
        {
            get
            {
                return 36;
            }
        }

        /// <summary>
        /// Trailer bytes depend on the mode: 10 without extended mode, 8 with it.
        /// </summary>
        public uint TrailerDataSize
        {
            get
            {
                if (!IsExtendedMode)
                {
                    return 10;
                }
                else
                {
                    return 8;
                }
            }
        }

        /// <summary>
        /// Per-packet overhead is a fixed 38 bytes plus the mode's header, which makes 86 in
        /// extended mode.
        /// </summary>
        public uint EachPacketOverheadSize
        {
            get
            {
                return 38 + GVSPPacketHeaderSize;
            }
        }

        public uint PacketSize
        {
            get
            {
                return m_nPacketSize;
            }

            set
            {
                m_nPacketSize = value;

                if (OnUpdated != null)
                {
                    OnUpdated(this, new EventArgs());
                }
            }
        }

        public uint GevSCFTD
        {
            get
            {
                return m_nGevSCFTD;
            }

            set
            {
                m_nGevSCFTD = value;

                if (OnUpdated != null)
                {
                    OnUpdated(this, new EventArgs());
                }
            }
        }

        public uint GevSCPD
        {
            get
            {
                return m_nGevSCPD;
            }

            set
            {
                m_nGevSCPD = value;

                if (OnUpdated != null)
                {
                    OnUpdated(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Bytes one frame puts on the link: leader, trailer and image bytes, plus overhead for
        /// every payload packet and for two more packets (leader and trailer). With the defaults:
        /// 36 + 8 + 12,000,000 + 86 × 1481 = 12,127,410.
        /// </summary>
        public uint TotalDataSize
        {
            get
            {
                return 
                    LeaderDataSize + 
                    TrailerDataSize + 
                    PayloadSize +
                    EachPacketOverheadSize * (PayloadPacketCount + 2);
            }
        }

        /// <summary>
        /// Ceiling of PayloadSize divided by per-packet capacity, e.g. 12,000,000 / 8116 = 1478
        /// remainder 4552, so 1479.
        /// </summary>
        public uint PayloadPacketCount
        {
            get
            {
                uint nPacketDataSize = EachPacketMaxDataSize;
                uint nPacketCount = PayloadSize / nPacketDataSize;

                if (0 != (PayloadSize % nPacketDataSize))
                {
                    nPacketCount++;
                }

                return nPacketCount;
            }
        }

        /// <summary>
        /// Header bytes per packet: 36 normally, 48 in extended mode. Switching modes also changes
        /// data capacity, overhead and therefore packet count.
        /// </summary>
        public uint GVSPPacketHeaderSize
        {
            get
            {
                if (!IsExtendedMode)
                {
                    return 36;
                }

                return 48;
            }
        }

        /// <summary>
        /// Frame time that counts one nanosecond per bit, plus GevSCFTD once and GevSCPD for each
        /// payload, leader and trailer packet. With the defaults: 97,019,280 + 0 + 6000 × 1481 =
        /// 105,905,280.
        /// </summary>
        public uint FrameTimeNs
        {
            get
            {
                return TotalDataSize * 8 + GevSCFTD + GevSCPD * (PayloadPacketCount + 2);
            }
        }

        /// <summary>
        /// One second in nanoseconds divided by the same frame time as FrameTimeNs; the defaults
        /// give about 9.44 frames per second.
        /// </summary>
        public double TheoreticalMaximumFrameRate
        {
            get
            {
                double nFrameTimeNs = 
                    TotalDataSize * 8 + GevSCFTD + GevSCPD * (PayloadPacketCount + 2);

                double nOneSecondNs = 1000 * 1000 * 1000;
                return nOneSecondNs / nFrameTimeNs;
            }
        }

        /// <summary>
        /// Rewrites GevSCFTD and GevSCPD on every camera in the list. cameraParams must hold at
        /// least one item, because camera 0's packet sizes set the stagger step. The budget is
        /// 10,000,000 × fBandWidth bits per second, which is 1e9 at fBandWidth 100. The first
        /// camera always gets GevSCFTD 0, and each later camera is offset by its position in the
        /// list so that the frames start at different times.
        /// </summary>
        public static void AutoAdjust(
            List<CameraParam> cameraParams, 
            float fBandWidth, 
            AdjustType_t adjustType = AdjustType_t.AdjustType_SameFrameRate)
        {
            if (adjustType == AdjustType_t.AdjustType_SameFrameRate)
            {
                // Time in ns, at one ns per bit, to send one full data packet of camera 0: (8116 +
                // 86) × 8 = 65,616 with the defaults.
                uint transmitTime = (cameraParams[0].EachPacketMaxDataSize + cameraParams[0].EachPacketOverheadSize) * 8;

                // Get all data size
                uint totalSize = 0;
                foreach (var param in cameraParams)
                {
                    totalSize += param.TotalDataSize;
                }
                // Converts the summed frame bytes of all cameras to bits.
                totalSize *= 8;

                // Calc frame rate
                float frameRate = 10 * 1000 * 1000 * fBandWidth / totalSize;

                // Set delay
                uint cameraCount = 0;
                // frameRate is the one frame rate at which the summed frame bits of all cameras
                // fill the chosen bandwidth. Each camera's GevSCPD pads its frame time to 1e9 /
                // frameRate ns.
                foreach (var cameraParam in cameraParams)
                {
                    uint dataSize = cameraParam.TotalDataSize * 8;
                    // Frame slack (1e9 ns minus the frame's bit time) spread over all of the
                    // frame's packets, plus 0.5 so the cast rounds. For two default cameras at
                    // fBandWidth 100: frameRate ≈ 5.15, slack ≈ 97,019,280 ns, and dividing by
                    // 1481 gives about 65,509.
                    float SCPD = ((1000 * 1000 * 1000) - (dataSize * frameRate)) / frameRate / (cameraParam.PayloadPacketCount + 2) + 0.5f;

                    if (cameraCount == 0)
                    {
                        cameraParam.GevSCFTD = 0;
                    }
                    else
                    {
                        // Camera k is delayed by k/Count of one packet slot, where a slot is send
                        // time plus delay; for the second of two default cameras, (65,616 +
                        // 65,509.8) / 2 gives 65,562.
                        float SCFTD = (transmitTime + SCPD) * cameraCount / cameraParams.Count;
                        cameraParam.GevSCFTD = (uint)SCFTD;
                    }
                    cameraParam.GevSCPD = (uint)SCPD;
                    ++cameraCount;
                }
            }
            else
            {
                // Any other adjustType: the budget is split equally, and each camera gets its own
                // frame rate from its own frame bits, so cameras of different sizes run at
                // different rates.
                uint transmitTime = (cameraParams[0].EachPacketMaxDataSize + cameraParams[0].EachPacketOverheadSize) * 8;
                float lineSpeed = (10.0f * 1000 * 1000 * fBandWidth) / cameraParams.Count;
                uint cameraCount = 0;
                foreach (var cameraParam in cameraParams)
                {
                    float frameRate = lineSpeed / (cameraParam.TotalDataSize * 8);
                    float SCPD = ((1000 * 1000 * 1000) - (cameraParam.TotalDataSize * 8 * frameRate)) / frameRate / (cameraParam.PayloadPacketCount + 2) + 0.5f;
                    if (cameraCount == 0)
                    {
                        cameraParam.GevSCFTD = 0;
                    }
                    else
                    {
                        // The offset is k packet send times scaled by 100 / fBandWidth and
                        // rounded; at fBandWidth 100 with the defaults, camera k starts k × 65,616
                        // ns later.
                        float SCFTD = (transmitTime * cameraCount * 100) / fBandWidth + 0.5f;
                        cameraParam.GevSCFTD = (uint)SCFTD;
                    }
                    cameraParam.GevSCPD = (uint)SCPD;
                    ++cameraCount;
                }
            }
        }
    }
}
