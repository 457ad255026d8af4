/*
 * Draws a timeline of packet boxes, one row per ICameraParam, and repaints whenever its parameter
 * list, OffsetNs or Magnification changes. Each paint walks every camera from time zero and lays
 * its frames back to back, each frame being a leader, then the payload packets, then a trailer.
 * Every packet that reaches the visible window goes to DrawEachPacket. That method turns
 * nanoseconds into pixels by dividing by Magnification and labels the box through DrawString. Byte
 * counts multiplied by 8 are used directly as nanoseconds, one nanosecond per bit.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MisaRen
{
    public partial class DrawPacket : UserControl
    {
        protected enum PacketType
        {
            PacketType_Leader,
            PacketType_PayloadData,
            PacketType_Trailer
        }
        /// <summary>
        /// Rows are painted in this list's order, and an empty list paints nothing.
        /// </summary>
        protected List<ICameraParam> m_ICameraParamList = new List<ICameraParam>();

        /// <summary>
        /// Keeps the caller's list reference, so later edits to that list show on the next paint
        /// without another call.
        /// </summary>
        public void SetICameraParam( List<ICameraParam> pICameraParamList)
        {
            m_ICameraParamList  = pICameraParamList;
            Invalidate();
        }
        /// <summary>
        /// Replaces the list with a new one that holds just this camera.
        /// </summary>
        public void SetICameraParam(ICameraParam pICameraParam)
        {
            m_ICameraParamList = new List<ICameraParam>();
            m_ICameraParamList.Add(pICameraParam);
            Invalidate();
        }
        
        public DrawPacket()
        {
            InitializeComponent();
            OffsetNs = 0;
            Magnification = 1000;
        }
        private void DrawPacket_Paint(object sender, PaintEventArgs e)
        {
            Graphics grp = e.Graphics;

            if( m_ICameraParamList.Count == 0)
            {
                return ;
            }
            int y = 2;
            // The division is done in integers before the float conversion: with Height 609 and
            // two cameras, 606*2/3 = 404. Rows step down by half of this, so each box overlaps the
            // next row by half, and the last box ends near Height-1.
            float nHeight = (Height-1-2)*2/(m_ICameraParamList.Count+1);

            foreach (ICameraParam pICameraParam in m_ICameraParamList)
            {
                ulong nOffsetNs = OffsetNs;
                // Reducing the offset modulo one frame time keeps the view inside the first
                // frame's span however large OffsetNs grows. For example, an offset of 2.5 frame
                // times shows the view from half a frame in.
                nOffsetNs %= pICameraParam.FrameTimeNs;

                // Magnification is nanoseconds per pixel, so a Width of 1306 at 1000 covers
                // 1,306,000 ns after the offset.
                uint nEndOfDrawNs = (uint)nOffsetNs + (uint)Width * Magnification;

                uint nProcessedNs = 0;
                do
                {
                    // Each frame begins after a GevSCFTD delay that follows the previous frame's
                    // trailer gap.
                    nProcessedNs += pICameraParam.GevSCFTD;

                    uint nPacketNo=0;

                    // Leader
                    uint nLength  = ( pICameraParam.LeaderDataSize + pICameraParam.EachPacketOverheadSize)*8;
                    // The packet is drawn only if it, together with its trailing GevSCPD gap, ends
                    // after the left edge, because earlier packets would lie wholly off-screen. A
                    // packet straddling the edge gets a negative x.
                    if( nOffsetNs < nProcessedNs + nLength + pICameraParam.GevSCPD)
                    {
                        DrawEachPacket(grp, (int)nProcessedNs-(int)nOffsetNs, nLength, nPacketNo++, pICameraParam.PacketColor, y, nHeight);
                    }
                    // Moves past the packet and its inter-packet gap whether or not the packet was
                    // drawn.
                    nProcessedNs += nLength + pICameraParam.GevSCPD;

                    // Payload
                    uint nMaxLength  = (pICameraParam.EachPacketMaxDataSize + pICameraParam.EachPacketOverheadSize)*8;
                    nPacketNo=1;
                    for (; nPacketNo <= pICameraParam.PayloadPacketCount; nPacketNo++)
                    {
                        // The last payload packet carries the remainder, so its length comes from
                        // LastPayloadPacketDataSize rather than the maximum size.
                        if( nPacketNo == pICameraParam.PayloadPacketCount)
                        {
                            nLength  =  (pICameraParam.LastPayloadPacketDataSize + pICameraParam.EachPacketOverheadSize)*8;
                        }
                        else
                        {
                            nLength = nMaxLength;
                        }
                        if( nOffsetNs < nProcessedNs + nLength + pICameraParam.GevSCPD)
                        {
                            DrawEachPacket(grp, (int)nProcessedNs-(int)nOffsetNs, nLength, nPacketNo, pICameraParam.PacketColor, y, nHeight);
                        }
                        nProcessedNs += nLength + pICameraParam.GevSCPD;

                        // Stops once past the right edge. The check after this loop then leaves
                        // the frame loop, so a cut-off frame gets no trailer.
                        if (nEndOfDrawNs < nProcessedNs)
                        {
                            break;
                        }
                    }
                    if (nEndOfDrawNs < nProcessedNs)
                    {
                        break;
                    }


                    // Trailer
                    nLength  = (pICameraParam.TrailerDataSize + pICameraParam.EachPacketOverheadSize)*8;
                    if( nOffsetNs < nProcessedNs + nLength + pICameraParam.GevSCPD)
                    {
                        // By this point nPacketNo has run one past PayloadPacketCount, so the
                        // trailer is labelled PayloadPacketCount+1, following the leader's 0.
                        DrawEachPacket(grp, (int)nProcessedNs-(int)nOffsetNs, nLength, nPacketNo, pICameraParam.PacketColor, y, nHeight);
                    }
                    nProcessedNs += nLength + pICameraParam.GevSCPD;
                }while (nEndOfDrawNs >= nProcessedNs);  

                // The next row starts half a box height lower.
                y += (int)(nHeight /2);
            }
        }
        
        /// <summary>
        /// Nanoseconds per pixel; setting it repaints the control.
        /// </summary>
        public  uint Magnification
        {
            get { return m_Magnification; }
            set 
            { 
                m_Magnification = value;
                Invalidate();
            }
        }
        protected uint m_Magnification;

        /// <summary>
        /// Positions are integer divisions of nanoseconds by Magnification, truncated. A 12,000 ns
        /// packet at 1000 is 12 pixels wide, and a packet shorter than Magnification gets width 0.
        /// </summary>
        private void DrawEachPacket(Graphics grp, int nOffsetNs, uint nLengthNs, uint nPacketNo, Color nColor, int nPosY, float fHeigth)
        {
            float x = nOffsetNs/ Magnification;
            using Pen pen = new Pen(nColor);
            float nWidth = nLengthNs / Magnification;

            grp.DrawRectangle(pen, x, nPosY, nWidth, fHeigth);

            using Font font = new Font(FontFamily.GenericSansSerif,10);
            using Brush brush = new SolidBrush(nColor);
	        using StringFormat stringformat = new StringFormat();
            stringformat.Alignment = StringAlignment.Center;
            stringformat.LineAlignment = StringAlignment.Center;
			// The packet number is drawn rotated 90 degrees and centred on the box.
			DrawString(grp, nPacketNo.ToString(), font, brush, x+nWidth/2, nPosY+fHeigth/2, 90.0f, stringformat);
		}

        /// <summary>
        /// Renders s as a path so it can be rotated. The anchor point chosen by the two alignments
        /// is moved to the origin, rotated by deg, and then moved to (x, y).
        /// </summary>
        private void DrawString(Graphics g, string s, Font f, Brush brush, float x, float y, float deg, StringFormat format)
        {
		    using (GraphicsPath gpath = new GraphicsPath())
		    using (Matrix matrix = new Matrix())
		    {
			    gpath.AddString(s, f.FontFamily, (int)f.Style, f.SizeInPoints, new PointF(0f, 0f), format);
			    RectangleF r = gpath.GetBounds();
			    float sx;
			    switch (format.Alignment)
			    {
			        case StringAlignment.Near:
			            sx = r.Left;
			            break;
			        case StringAlignment.Center:
			            sx = r.Left + r.Width / 2f;
			            break;
			        case StringAlignment.Far:
			            sx = r.Right;
			            break;
			        // An alignment outside the three listed values anchors the text at the path
			        // origin.
			        default:
			            sx = 0f;
			            break;
			    }
			    float sy;
			    switch (format.LineAlignment)
			    {
			        case StringAlignment.Near:
			            sy = r.Top;
			            break;
			        case StringAlignment.Center:
			            sy = r.Top + r.Height / 2f;
			            break;
			        case StringAlignment.Far:
			            sy = r.Bottom;
			            break;
			        default:
			            sy = 0f;
			            break;
			    }
			    // Append applies the three transforms in the order written. The first translation
			    // makes the rotation pivot on the anchor instead of on the path origin.
			    matrix.Translate(-sx, -sy, MatrixOrder.Append);
			    matrix.Rotate(deg, MatrixOrder.Append);
			    matrix.Translate(x, y, MatrixOrder.Append);
			    gpath.Transform(matrix);
			    g.FillPath(brush, gpath);
		    }
	    }
   
        /// <summary>
        /// Time in nanoseconds at the left edge; setting it repaints. The paint handler reduces it
        /// modulo each camera's frame time.
        /// </summary>
        public  ulong OffsetNs
        {
            get { return m_OffsetNs; }
            set 
            { 
                m_OffsetNs = value;
                Invalidate();
            }
        }
        protected ulong m_OffsetNs;

    }
}
