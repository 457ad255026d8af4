/*
 * Checks CameraParam's computed sizes and timings against hand-worked numbers for a 4000×3000
 * camera and its variants, and checks AutoAdjust on three cameras. Each test builds cameras
 * through the Camera helper and reads computed properties. Those properties depend on width,
 * height, pixel format, extended ID mode, packet size and the two delays. The AutoAdjust test runs
 * both modes on the same list in turn, so the second mode starts from the delays the first one
 * set.
 */
using System.Collections.Generic;
using MisaRen;
using Xunit;

namespace MisaRen.Tests
{
    /// <summary>The packet and bandwidth rules the calculator rests on.</summary>
    public class CameraParamTests
    {
        /// <summary>
        /// Defaults give a 4000×3000, 8-bit, extended-ID camera with 8164-byte packets. Only these
        /// five properties are set, so the delays keep whatever the constructor gives them.
        /// </summary>
        static CameraParam Camera(uint w = 4000, uint h = 3000, PixelFormat_t pf = PixelFormat_t.PixelFormat_8, bool ext = true, uint packet = 8164)
        {
            var p = new CameraParam(0, null);
            p.Width = w; p.Height = h; p.PixelFormat = pf; p.IsExtendedMode = ext; p.PacketSize = packet;
            return p;
        }

        [Fact]
        public void PayloadSizeFollowsThePixelFormat()
        {
            Assert.Equal(12000000U, Camera().PayloadSize);
            // Unpacked 10- and 12-bit pixels take two bytes each, packed ones 1.5 bytes and 10p
            // 1.25 bytes, so 12,000,000 pixels × 1.25 = 15,000,000.
            Assert.Equal(24000000U, Camera(pf: PixelFormat_t.PixelFormat_10).PayloadSize);
            Assert.Equal(24000000U, Camera(pf: PixelFormat_t.PixelFormat_12).PayloadSize);
            Assert.Equal(18000000U, Camera(pf: PixelFormat_t.PixelFormat_10Packed).PayloadSize);
            Assert.Equal(18000000U, Camera(pf: PixelFormat_t.PixelFormat_12Packed).PayloadSize);
            Assert.Equal(15000000U, Camera(pf: PixelFormat_t.PixelFormat_10p).PayloadSize);
            Assert.Equal(18000000U, Camera(pf: PixelFormat_t.PixelFormat_12p).PayloadSize);
            // a partial byte is rounded up: 3 pixels of 10 bits take 4 bytes
            Assert.Equal(4U, Camera(3, 1, PixelFormat_t.PixelFormat_10p).PayloadSize);
        }

        [Fact]
        public void HeaderSizesOfStandardAndExtendedId()
        {
            var ext = Camera();
            // The per-packet overhead is the GVSP header plus 38 bytes in both modes: 48 + 38 = 86
            // and 36 + 38 = 74.
            Assert.Equal(new uint[] { 48, 8, 86, 36 }, new[] { ext.GVSPPacketHeaderSize, ext.TrailerDataSize, ext.EachPacketOverheadSize, ext.LeaderDataSize });
            var std = Camera(ext: false);
            Assert.Equal(new uint[] { 36, 10, 74, 36 }, new[] { std.GVSPPacketHeaderSize, std.TrailerDataSize, std.EachPacketOverheadSize, std.LeaderDataSize });
            // The data per packet is the packet size less the GVSP header: 8164 − 36 = 8128.
            Assert.Equal(8128U, std.EachPacketMaxDataSize);
        }

        [Fact]
        public void PacketCountRoundsUpAndTheLastPacketCarriesTheRest()
        {
            // Extended ID leaves 8164 − 48 = 8116 data bytes per packet, so 16,232 bytes fill
            // exactly two packets and 16,234 spill 2 bytes into a third.
            var exact = Camera(8116, 2);
            Assert.Equal(2U, exact.PayloadPacketCount);
            Assert.Equal(8116U, exact.LastPayloadPacketDataSize);
            var over = Camera(8117, 2);
            Assert.Equal(3U, over.PayloadPacketCount);
            Assert.Equal(2U, over.LastPayloadPacketDataSize);
            var def = Camera();
            // 12,000,000 / 8116 gives 1478 full packets with 4552 bytes left over, so 1479
            // packets.
            Assert.Equal(1479U, def.PayloadPacketCount);
            Assert.Equal(4552U, def.LastPayloadPacketDataSize);
        }

        [Fact]
        public void TotalSizeFrameTimeAndFrameRate()
        {
            var p = Camera();
            // Leader 36 + trailer 8 + payload 12,000,000 + 86 bytes × 1481 packets (1479 payload
            // packets plus leader and trailer) = 12,127,410.
            Assert.Equal(12127410U, p.TotalDataSize);
            // At one nanosecond per bit the frame's 97,019,280 bits take that many ns, and the
            // default delays add the remaining 8,886,000 ns.
            Assert.Equal(105905280U, p.FrameTimeNs);
            Assert.Equal(1e9 / 105905280, p.TheoreticalMaximumFrameRate, 9);
            p.GevSCFTD = 1000; p.GevSCPD = 0;
            // With no packet delay, the frame time is the bit count plus the 1000 ns start delay.
            Assert.Equal(97020280U, p.FrameTimeNs);
            Assert.Equal(1e9 / 97020280, p.TheoreticalMaximumFrameRate, 9);
        }

        [Fact]
        public void AutoAdjustModes()
        {
            // same band width mode: each camera gets an equal share of the band width (its packet delays pad
            // its frame to that share) and starts one packet time later than the one before
            var cams = new List<CameraParam> { Camera(), Camera(2000, 1000), Camera(640, 480) };
            // The checks below read band width 50 as 5e8 bits/s, split three ways.
            CameraParam.AutoAdjust(cams, 50, AdjustType_t.AdjustType_SameBandWidth);
            Assert.Equal(0U, cams[0].GevSCFTD);
            // The step of 131,232 ns matches one full 8202-byte packet (8116 data + 86 overhead)
            // sent at half of 1 Gbps: 8202 × 8 × 2.
            Assert.Equal(131232U, cams[1].GevSCFTD);
            Assert.Equal(262464U, cams[2].GevSCFTD);
            foreach (var c in cams)
                Assert.InRange(c.TotalDataSize * 8.0 * 1e9 / (c.FrameTimeNs - c.GevSCFTD), 0.99 * 5e8 / 3, 1.01 * 5e8 / 3);

            // same frame rate mode: all cameras reach one frame rate, at which their frames together fill the band width
            CameraParam.AutoAdjust(cams, 50, AdjustType_t.AdjustType_SameFrameRate);
            double total = 0;
            foreach (var c in cams) total += c.TotalDataSize * 8.0;
            // This is the frame rate at which the three cameras' combined bits use exactly 5e8
            // bits/s.
            double rate = 5e8 / total;
            Assert.Equal(0U, cams[0].GevSCFTD);
            Assert.True(cams[1].GevSCFTD > 0 && cams[2].GevSCFTD > cams[1].GevSCFTD);
            foreach (var c in cams)
                Assert.InRange(1e9 / (c.FrameTimeNs - c.GevSCFTD), 0.99 * rate, 1.01 * rate);
        }
    }
}
