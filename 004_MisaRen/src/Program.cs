/*
 * Declares the pixel-format and adjustment-type enums, the ICameraParam interface that DrawPacket
 * reads to lay out each camera's packet timeline, and the entry point that runs frmMain.
 */
using System;
using System.Windows.Forms;

namespace MisaRen
{
    public enum PixelFormat_t
	{
		PixelFormat_8,
		PixelFormat_10,
		PixelFormat_12,
        PixelFormat_10Packed,
        PixelFormat_12Packed,
        PixelFormat_10p,
        PixelFormat_12p
	}
    public enum AdjustType_t
    {
        AdjustType_SameFrameRate,
        AdjustType_SameBandWidth
    }
	/// <summary>
	/// DrawPacket multiplies the size members by 8 and treats the result as nanoseconds. It adds
	/// GevSCFTD before each frame and GevSCPD after each packet, and it uses FrameTimeNs as a
	/// modulus for the view offset.
	/// </summary>
	public interface  ICameraParam
   	{
		int CameraNo{get;}
		bool  IsExtendedMode {get;set;}
		uint  PayloadSize	{get;}

		uint  Width{get;set;}
		uint  Height{get;set;}

		PixelFormat_t PixelFormat{get;set;}

		uint  LeaderDataSize{get;}
		uint  TrailerDataSize{get;}
		uint  EachPacketOverheadSize {get;}
		uint  PacketSize{get;set;}
		uint  GevSCFTD	{get;set;}
		uint  GevSCPD{get;set;}

		uint  TotalDataSize	{get;}
		uint  FrameTimeNs {get;}

		uint  EachPacketMaxDataSize {get;}
		uint  LastPayloadPacketDataSize{get;}
        uint  PayloadPacketCount {get;}
        uint  GVSPPacketHeaderSize{get;}
        System.Drawing.Color PacketColor{get;}
		double  TheoreticalMaximumFrameRate{get;}
    };

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This call must run before any window is created, which means before frmMain is
            // constructed.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
