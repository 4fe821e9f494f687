/*
 * Draws GDI+ graphics straight into the back buffers of WPF WriteableBitmaps, producing blank
 * canvases, depth and value rulers, filled wave curves, text and title blocks, and saves or copies
 * the results. Each bitmap routine follows the same sequence: Lock the WriteableBitmap, wrap its
 * BackBuffer in a System.Drawing.Bitmap with the same stride, draw with a Graphics on it, dispose
 * the wrappers, mark the whole area dirty, then Unlock. The 24-bit GDI+ format and the WPF Bgr24
 * format share one three-bytes-per-pixel layout, so no pixel conversion is needed. Static fields
 * hold default pixel format, background colour, title font size and the size used by the
 * parameterless canvas builder.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Media.Imaging;
using System.Windows;
using System.IO;
using System.Windows.Media;
using System.Threading;
using System.Printing;

using Brush = System.Drawing.Brush;
using Brushes = System.Drawing.Brushes;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using Point = System.Drawing.Point;


namespace GARNOMEX
{
    public class DrawImageTool
    {
        /// <summary>
        /// Default DPI for both axes; at 96 DPI one device-independent WPF unit equals one pixel,
        /// and TitleHeight also uses it to turn points into pixels.
        /// </summary>
        private const int Resolution = 96;
        private static WriteableBitmap m_writerBitmap = null;
        /// <summary>
        /// Width, height and DPI read by the parameterless CreateWriteableBitmap; they must be set
        /// before it runs.
        /// </summary>
        public static int m_ImgWidth;
        public static int m_ImgHeigth;
        public static int m_DPIX = Resolution;
        public static int m_DPIY = Resolution;  
        public static WriteableBitmap WriterBitmap
        {
            get { return m_writerBitmap; }
            set { m_writerBitmap = value; }
        }


        /// <summary>
        /// Pixel format for every canvas made here; it must stay a 24-bit, three-bytes-per-pixel
        /// format, because the GDI+ wrappers always assume Format24bppRgb over the same buffer.
        /// </summary>
        public static PixelFormat NormalPixelFormat { get; set; }

        public static System.Windows.Media.Color NormalBackGroundClr { get; set; }

        static DrawImageTool()
        {
            NormalPixelFormat = PixelFormats.Bgr24;
            NormalBackGroundClr = System.Windows.Media.Colors.White;
            TitleFontSize = 10;
        }

        /// <summary>
        /// Copies the cropWidth x cropHeight region starting at (X, Y) of originalImage into a
        /// temporary bitmap, then scales that crop to maxWidth x maxHeight with the Bitmap(Image,
        /// int, int) constructor, so the aspect ratio follows the target size rather than the crop.
        /// The temporary bitmap is disposed in finally after the scaled copy exists; the caller
        /// owns and must dispose the returned bitmap.
        /// </summary>
        public static System.Drawing.Bitmap MakeThumbnailImage(System.Drawing.Bitmap originalImage, int maxWidth, int maxHeight, int cropWidth, int cropHeight, int X, int Y)
        {

            System.Drawing.Bitmap thum = new System.Drawing.Bitmap(cropWidth, cropHeight);
            try
            {
                using (Graphics g = System.Drawing.Graphics.FromImage(thum))
                {
                    g.Clear(Color.Transparent);
                    // Source rectangle (X, Y, cropWidth, cropHeight) maps one-to-one onto the
                    // destination, so this is a pure crop with no scaling yet.
                    g.DrawImage(originalImage, new Rectangle(0, 0, cropWidth, cropHeight), X, Y, cropWidth, cropHeight, GraphicsUnit.Pixel);

                    System.Drawing.Bitmap temImg = new System.Drawing.Bitmap(thum, maxWidth, maxHeight);
                    return temImg;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                thum.Dispose();
            }
        }

        /// <summary>
        /// Creates a new WriteableBitmap of the given size and DPI and fills it with
        /// NormalBackGroundClr by drawing through a GDI+ Bitmap that wraps the back buffer in
        /// place. The ruler builders start from the canvas this returns.
        /// </summary>
        public static WriteableBitmap CreateWriteableBitmap(int ImgWidth, int ImgHeigth,int DPIX=Resolution, int DPIY=Resolution)
        {
            System.Windows.Media.Imaging.WriteableBitmap outPutImg=new System.Windows.Media.Imaging.WriteableBitmap(ImgWidth,ImgHeigth,DPIX,DPIY,NormalPixelFormat,null);
            outPutImg.Lock();      
            // The GDI+ Bitmap gets the buffer's stride and pointer, so it draws into WPF memory
            // rather than a copy; it is only valid while the WriteableBitmap stays locked.
            using (System.Drawing.Bitmap charBit=new Bitmap(ImgWidth,ImgHeigth,outPutImg.BackBufferStride,System.Drawing.Imaging.PixelFormat.Format24bppRgb,outPutImg.BackBuffer))
            {
                using (Graphics gh = System.Drawing.Graphics.FromImage(charBit))
                {

                    gh.SmoothingMode = App.MSMOOTHINGMODE;
                    gh.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    gh.InterpolationMode = App.MINTERPOLATIONMODE;

                    gh.Clear(ShareElement.ConvertClr(NormalBackGroundClr));

                    gh.Flush();
                    gh.Dispose();
                }
                charBit.Dispose();
            }

            // Without the dirty rectangle WPF would not know the back buffer changed and would
            // keep showing the old front buffer.
            outPutImg.AddDirtyRect(new Int32Rect(0, 0, ImgWidth, ImgHeigth));
            outPutImg.Unlock();

            // Attached text options ask WPF for ClearType, display-mode text when text is rendered
            // for this bitmap.
            System.Windows.Media.TextOptions.SetTextRenderingMode(outPutImg, TextRenderingMode.ClearType);
            System.Windows.Media.TextOptions.SetTextFormattingMode(outPutImg, TextFormattingMode.Display);
            return outPutImg;
        }
#region test

        /// <summary>
        /// Counted down by the parameterless CreateWriteableBitmap once m_writerBitmap is ready; it
        /// must be assigned before that method runs.
        /// </summary>
        public static CountdownEvent latch=null;
        /// <summary>
        /// 根据图像序列创建显示对象
        /// </summary>
        public static void CreateWriteableBitmap()
        {
            // Replaces the shared m_writerBitmap, reading its size and DPI from the static fields.
            m_writerBitmap = new WriteableBitmap(m_ImgWidth, m_ImgHeigth, m_DPIX, m_DPIY, NormalPixelFormat, null);
            m_writerBitmap.Lock();

            using (System.Drawing.Bitmap charBit = new Bitmap(m_ImgWidth, m_ImgHeigth, m_writerBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, m_writerBitmap.BackBuffer))
            {
                Graphics gh = Graphics.FromImage(charBit);
                gh.SmoothingMode = SmoothingMode.HighSpeed; // push the edges
                gh.CompositingQuality = CompositingQuality.HighSpeed; // under the curves

                gh.Clear(ShareElement.ConvertClr(NormalBackGroundClr));
                gh.Flush();
                gh.Dispose();

                charBit.Dispose();

            } 

            m_writerBitmap.AddDirtyRect(new Int32Rect(0, 0, m_ImgWidth, m_ImgHeigth));
            m_writerBitmap.Unlock();

            System.Windows.Media.TextOptions.SetTextRenderingMode(m_writerBitmap, TextRenderingMode.ClearType);
            System.Windows.Media.TextOptions.SetTextFormattingMode(m_writerBitmap, TextFormattingMode.Display);

            //Complete
            latch.Signal();
        }
#endregion
        
        #region Image Curve
        /// <summary>
        /// Fills the area between a wave polyline and the horizontal baseline Y. nFillMode 0 fills
        /// the side selected by insidefill's true flag, 1 the side for false, and 2 both, each as a
        /// separate FillClosedCurve pass that reuses the same point buffer. The buffer holds
        /// datalen * 2 + 1 points; for datalen = 100 that is 201 slots.
        /// </summary>
        public static void FillWave(Graphics graphics, PointF[] pts,int datalen, float Y, int nFillMode, Brush _fillBr)
        {

            PointF[] ppts = new PointF[datalen * 2 + 1];
            int j = 1;

            if (nFillMode == 0 || nFillMode == 2)
            {
                // insidefill writes the outline into ppts and returns index j; ppts[0] is then put
                // on the baseline under ppts[1] so the shape starts on Y.
                j = myAlgorithm.insidefill(pts, datalen, ppts, true, Y);
                ppts[0].X = ppts[1].X;
                ppts[0].Y = Y;

                // Every slot after j becomes a copy of ppts[j] dropped onto the baseline, so the
                // unused tail of the fixed-size buffer closes the shape along Y instead of leaving
                // stale points from the earlier pass.
                for (int i = j + 1; i < (datalen * 2 + 1); i++)
                {
                    ppts[i] = ppts[j];
                    ppts[i].Y = Y;
                }

                graphics.FillClosedCurve(_fillBr, ppts, System.Drawing.Drawing2D.FillMode.Winding);
            }

            if (nFillMode == 1 || nFillMode == 2)
            {
                j = myAlgorithm.insidefill(pts, datalen, ppts, false, Y);
                ppts[0].X = ppts[1].X;
                ppts[0].Y = Y;

                for (int i = j + 1; i < (datalen * 2 + 1); i++)
                {
                    ppts[i] = ppts[j];
                    ppts[i].Y = Y;
                }

                graphics.FillClosedCurve(_fillBr, ppts, System.Drawing.Drawing2D.FillMode.Winding);
            }

            ppts = null;
        }

        /// <summary>
        /// Builds one open PathFigure from pts, starting at pts[0] with a stroked PolyLineSegment,
        /// and draws it with a Transparent fill so only the pen outline shows. A null array returns
        /// without drawing.
        /// </summary>
        public static void DrawPolyLine(System.Windows.Point[] pts, int nPtLen, System.Windows.Media.DrawingContext drawingcontext, System.Windows.Media.Pen pen )
        {


            if (pts == null) return;

            System.Windows.Media.PathFigure pathfigure = new System.Windows.Media.PathFigure();
            pathfigure.StartPoint = pts[0];
            System.Windows.Media.PolyLineSegment psg = new System.Windows.Media.PolyLineSegment(pts, true);
            pathfigure.Segments.Add(psg);

            System.Windows.Media.PathGeometry geometry = new System.Windows.Media.PathGeometry();
            geometry.Figures.Add(pathfigure);

            drawingcontext.DrawGeometry(System.Windows.Media.Brushes.Transparent, pen, geometry);


            psg = null;
            geometry = null;
            pathfigure = null;
        }

        #endregion

        #region Draw Axis
        /// <summary>
        /// Draws a vertical depth ruler on a new white canvas: a right-edge line, a tick and label
        /// per graduation, and an "m" unit label under the last one. Labels step by shiftDepth /
        /// 1000 from startDepth. When labels would overlap, graduations are thinned by a power of
        /// two; e.g. ImgHeigth 600, fullDeepCount 100 gives 6 px spacing, and a 12 px label gives
        /// xheigth 18, ratio 3, ceil(log2 3) = 2, xep = 4, so 25 labelled ticks 24 px apart with
        /// the step multiplied by 4.
        /// </summary>
        public static WriteableBitmap DrawLeftRuler(float startDepth, float shiftDepth, int Realdeepcount, int fullDeepCount, int ImgWidth, int ImgHeigth, int DPIX = Resolution, int DPIY = Resolution)
        {
            float Y=0;
            double intv = shiftDepth * 1.0 / 1000.0;
            int graduationCount = fullDeepCount;
            float RulerHeigth = ImgHeigth * 1.0f / fullDeepCount;
            float tlen = RulerHeigth;
            // vv is the deepest value shown; it is formatted only so its text can be measured,
            // sizing the label column for the widest expected label.
            double vv = startDepth + Realdeepcount * intv;

            int xep = 1;
            // Decimal places come from the step size, so every label uses the same precision.
            int dcnum = ShareElement.GetDecimalNum(intv);
            string scale = ShareElement.ToString(vv, dcnum);

            WriteableBitmap rlWriteBitmap = CreateWriteableBitmap(ImgWidth, ImgHeigth, DPIX, DPIY);

            rlWriteBitmap.Lock();

            using (System.Drawing.Bitmap charBit = new Bitmap(ImgWidth, ImgHeigth, rlWriteBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, rlWriteBitmap.BackBuffer))
            { 

            Graphics graphics = Graphics.FromImage(charBit);
            graphics.SmoothingMode = App.MSMOOTHINGMODE;
            graphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
            graphics.InterpolationMode = App.MINTERPOLATIONMODE;

            graphics.Clear(System.Drawing.Color.White);

            System.Drawing.Pen pen = System.Drawing.Pens.Black;
            System.Drawing.Brush brush = Brushes.Black;
            graphics.DrawLine(pen, ImgWidth - 1, 0, ImgWidth - 1, ImgHeigth);
                float TagLen = ImgWidth;
                float fontY = 0;
            Font font = new Font("SimSun", 9);
            SizeF size = graphics.MeasureString(scale, font);
                // A label needs 1.5 times its text height of vertical room; if the tick spacing is
                // smaller, the block below enlarges the spacing.
                double xheigth = size.Height * 1.5;

                if (xheigth > tlen)
                {
                    xep = (int)Math.Ceiling(Math.Log(xheigth / tlen, 2));
                    xep = (int)Math.Pow(2, xep * 1.0);
                    // Integer division drops any remainder, so with 100 ticks and xep 8 only 12
                    // labelled ticks are drawn.
                    graduationCount = graduationCount / xep;
                    tlen *= xep;
                    intv *= xep;
                }

                // Labels are right-aligned to end 5 px left of the ruler edge, next to the 5 px
                // ticks.
                float fontX = ImgWidth - 5 - size.Width;
                float FY2 = fontY;
                for (int i=0;i<graduationCount;i++)
                {
                    Y = i * tlen;
                    if (xep == 1)
                    {
                        // Unthinned labels sit half a spacing below their tick; thinned ones keep
                        // the original half spacing offset so they stay near their tick rather
                        // than mid-gap.
                        FY2 = Y + tlen / 2.0f;
                    }
                    else
                    {
                        FY2 = Y + RulerHeigth / 2.0f;
                    }

                    graphics.DrawLine(pen, new PointF(TagLen - 5, Y), new PointF(TagLen, Y));
                    scale = ShareElement.ToString(intv * i + startDepth, dcnum);
                    graphics.DrawString(scale, font, brush, new PointF(fontX, FY2));
                    if (i==graduationCount-1)
                    {
                        scale = "m";
                        // The unit sits one label slot (xheigth) below the last value.
                        graphics.DrawString(scale, font, brush, new PointF(fontX, FY2 + (float)xheigth));
                    }
                }

            font.Dispose();
            brush = null;
            pen = null;
                graphics.Flush();
                graphics.Dispose();
                charBit.Dispose();
            }
            rlWriteBitmap.AddDirtyRect(new Int32Rect(0, 0,ImgWidth , ImgHeigth));
            rlWriteBitmap.Unlock();
   
            return rlWriteBitmap;
        }

        /// <summary>
        /// Draws a horizontal value ruler on a new white canvas: a bottom baseline, major ticks
        /// with values formatted to two decimals, four minor ticks between majors, the unit at the
        /// left and the ruler name at the right end. It starts with 4 divisions of totalvalue and
        /// doubles them while labels still fit; e.g. ImgWidth 400 gives tlen 100, a 30 px label
        /// gives ratio 3.33, floor(log2) = 1, xep = 2, so 8 divisions 50 px apart, each worth
        /// totalvalue / 8.
        /// </summary>
        public static WriteableBitmap DrawTopRuler(double totalvalue, double interval, int ImgWidth, int ImgHeigth, string sRulerName, string sRulerUnit, int DPIX = Resolution, int DPIY = Resolution)
        {
            int graduationCount = 4;
            double graduation = totalvalue / graduationCount;
            // Division width is rounded to whole pixels so tick positions land on integer pixels.
            float tlen = (int)(ImgWidth * 1.0 / graduationCount + 0.5f);
            float tpopy = tlen / 5;
            // totalvalue + interval is a value just beyond the range, used only to measure a label
            // width for the spacing test.
            double xv = totalvalue + interval;
            string scale = xv.ToString("0.00");

            WriteableBitmap rlnWriteBitmap = CreateWriteableBitmap(ImgWidth, ImgHeigth, DPIX, DPIY);

            TextOptions.SetTextFormattingMode(rlnWriteBitmap, TextFormattingMode.Display);
            TextOptions.SetTextRenderingMode(rlnWriteBitmap, TextRenderingMode.ClearType);
            rlnWriteBitmap.Lock();

            using (System.Drawing.Bitmap charBit = new Bitmap(ImgWidth, ImgHeigth, rlnWriteBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, rlnWriteBitmap.BackBuffer))
            {
                charBit.SetResolution(DPIX, DPIY);

                using (Graphics graphics = Graphics.FromImage(charBit))
                {
                graphics.Clear(Color.White);
                int xep = 1;
                System.Drawing.Brush brush = Brushes.Black;
                System.Drawing.Pen pen = new System.Drawing.Pen(brush, 1 / DPIY);
                graphics.DrawLine(pen, new Point(0, ImgHeigth - 1), new Point(ImgWidth, ImgHeigth - 1));

                Font font = new Font("SimSun", 9);
                SizeF size = graphics.MeasureString(scale, font);
                double xheigth = size.Width;
                if (tlen > xheigth)
                {
                    // Floor, unlike the left ruler's ceiling, keeps each subdivided spacing at
                    // least one label width, so neighbouring labels cannot collide.
                    xep = (int)Math.Floor(Math.Log(tlen / xheigth, 2));
                    xep = (int)Math.Pow(2, xep * 1.0);
                    graduationCount =graduationCount* xep;
                    graduation = graduation/ xep;
                    tlen =tlen/ xep;
                }

                // Four minor ticks split each division into fifths, e.g. 10 px apart for a 50 px
                // division.
                tpopy = tlen / 5;
                System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                sf.Alignment = System.Drawing.StringAlignment.Near;

                // Numeric labels sit 5 px plus one text height above the bottom edge, clear of the
                // 5 px major ticks.
                int FY1 = (int)(ImgHeigth - 5 - size.Height);
                int FX = 0;
                float TX = 0f;
                float TY = ImgHeigth;

                for (int i = 0; i < graduationCount; i++)
                {
                    TX = tlen * i;
                    graphics.DrawLine(pen, new PointF(TX, TY - 5), new PointF(TX, TY));
                    for (int j = 1; j < 5; j++)
                    {
                        float tx = TX + j * tpopy;
                        graphics.DrawLine(pen, new PointF(tx, TY - 3), new PointF(tx, TY));
                    }
                    xv = i * graduation;
                    scale = xv.ToString("0.00");
                    size = graphics.MeasureString(scale, font);
                    // Each label is centred on its tick by shifting left half its own measured
                    // width; the first label therefore starts partly left of the canvas.
                    FX = (int)(TX - size.Width / 2);
                    graphics.DrawString(scale, font, brush, new Point(FX, FY1), sf);
                }
                // Moves up by the last measured label height so the unit and name sit on a line
                // above the numbers.
                FY1 -= (int)size.Height;
                if (!string.IsNullOrEmpty(sRulerUnit))
                {
                    size = graphics.MeasureString(sRulerUnit, font);
                    FX = (int)(size.Width / 2);
                    graphics.DrawString(sRulerUnit, font, brush, new Point(FX, FY1), sf);

                }
                if (!string.IsNullOrEmpty(sRulerName))
                {
                    size = graphics.MeasureString(sRulerName, font);
                    // The name is centred on the right end of the ruler, tlen * graduationCount,
                    // which can differ slightly from ImgWidth because tlen was rounded.
                    FX = (int)(tlen*graduationCount- size.Width / 2);
                    graphics.DrawString(sRulerName, font, brush, new Point(FX, FY1), sf);

                }




                font.Dispose();
                brush = null;
                pen.Dispose();
                sf.Dispose();

                    graphics.Flush();
                    graphics.Dispose();
                }
                charBit.Dispose();
            }
       
            rlnWriteBitmap.AddDirtyRect(new Int32Rect(0, 0, ImgWidth,ImgHeigth));
            rlnWriteBitmap.Unlock();
            return rlnWriteBitmap;
        }
        #endregion

        #region Draw String
        /// <summary>
        /// Draws two sides of the box (x1, y1)-(x2, y2): the left and top edges when bLeftTop is
        /// true, otherwise the right and bottom edges; calling it twice with different pens draws a
        /// full box in two colours.
        /// </summary>
        public static void DrawHalfBorder(Graphics backBufferGraphics, float x1, float y1, float x2, float y2, Pen pen,bool bLeftTop )
        {
            if (bLeftTop)
            {
                backBufferGraphics.DrawLine(pen, new PointF(x1, y2), new PointF(x1, y1));
                backBufferGraphics.DrawLine(pen, new PointF(x1, y1), new PointF(x2, y1));
            }
            else
            {
                backBufferGraphics.DrawLine(pen, new PointF(x2, y1), new PointF(x2, y2));
                backBufferGraphics.DrawLine(pen, new PointF(x2, y2), new PointF(x1, y2));

            }
        }

        /// <summary>
        /// Same two-edge drawing as the corner overload, but the box is given as origin plus width
        /// and height, so the far corner is (x + w, y + h).
        /// </summary>
        public static void DrawHalfBorder(Graphics backBufferGraphics, float x, float y, int w, int h, Pen pen, bool bLeftTop)
        {
            if (bLeftTop)
            {
                backBufferGraphics.DrawLine(pen, new PointF(x,  y + h), new PointF(x, y));
                backBufferGraphics.DrawLine(pen, new PointF(x, y), new PointF(x+w, y ));
            }
            else
            {
                backBufferGraphics.DrawLine(pen, new PointF(x+w, y), new PointF(x+w, y+h));
                backBufferGraphics.DrawLine(pen, new PointF(x + w, y+h), new PointF(x, y+h));

            }
        }

        /// <summary>
        /// Draws sValue inside the box (x, y, w, h). aliment 0 aligns Near, 2 Far, any other value
        /// Center. Without wrapping, the text is drawn from a point with its top moved so the
        /// measured text height is vertically centred in h; e.g. h 20 and text height 12 put it 4
        /// px below y. With allowWrap, GDI+ lays the text out in the rectangle, wrapping lines and
        /// centring them vertically.
        /// </summary>
        public static void DrawMyString(Graphics backBufferGraphics, string sValue, float x, float y, float w, float h, 
                                        Font font, Brush brush, int aliment=0, bool allowWrap=false)
        {
            StringFormat stringformat = new StringFormat();
            if (aliment == 0)
                stringformat.Alignment = StringAlignment.Near;
            else if (aliment == 2)
                stringformat.Alignment = StringAlignment.Far;
            else
                stringformat.Alignment = StringAlignment.Center;
            // StringAlignment value 0 is Near, so non-wrapped text keeps top line alignment and
            // relies on the manual y1 offset instead.
            stringformat.LineAlignment = allowWrap ? StringAlignment.Center : 0;   

            SizeF size = backBufferGraphics.MeasureString(sValue, font);
            float x1 = x;
            float y1 = y + (h - size.Height) / 2;

            if (allowWrap)
            {
                backBufferGraphics.DrawString(sValue, font, brush, new RectangleF(x, y,w,h), stringformat);
            }
            else
            {
                backBufferGraphics.DrawString(sValue, font, brush, new PointF(x1, y1), stringformat);
            }
            stringformat.Dispose();


        }
        #endregion
        
        #region Save Image
        /// <summary>
        /// Encodes bitmap as a single frame in the encoder chosen by format and writes it to
        /// filename; File.Create overwrites an existing file. Any format value without a case
        /// throws InvalidOperationException before the file is touched.
        /// </summary>
        public static void GenerateImage(BitmapSource bitmap, string filename, ImageFormat format=ImageFormat.BMP)
        {
            BitmapEncoder encoder = null;
            switch (format)
            {
                case ImageFormat.JPG:
                    encoder = new JpegBitmapEncoder(); 
                    break;
                case ImageFormat.PNG:
                    encoder = new PngBitmapEncoder();
                    break;
                case ImageFormat.BMP:
                    encoder = new BmpBitmapEncoder();
                    break;
                case ImageFormat.GIF:
                    encoder = new GifBitmapEncoder();
                    break;
                case ImageFormat.TIF:
                    encoder = new TiffBitmapEncoder();
                    break;
                default:
                    throw new InvalidOperationException();

            }
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (System.IO.Stream stream = System.IO.File.Create(filename))
            {
                encoder.Save(stream);
                stream.Close();
            }

            encoder = null;
        }
#endregion 

       


      

        #region Copy Image
        /// <summary>
        /// Copies the whole of src into dst with its top-left at (dstX, dstY). It returns without
        /// copying if either bitmap is null, their pixel formats differ, or src would run past
        /// dst's right or bottom edge.
        /// </summary>
        public static void PasteToBitmap(WriteableBitmap src, WriteableBitmap dst, int dstX, int dstY)
        {
            if (src == null || dst == null) return;
            if (src.Format != dst.Format) return;
            if (src.PixelWidth + dstX > dst.PixelWidth) return;
            if (src.PixelHeight + dstY > dst.PixelHeight) return;

            // Byte count of the entire source back buffer, stride times rows; e.g. a 100 x 50
            // Bgr24 source has stride 300 and gives 15000 bytes.
            int blockSize = src.BackBufferStride * src.PixelHeight;

            //must lock the dest, or occasionly the access violation occurs.
            dst.Lock();
            // WritePixels reads straight from src's back buffer pointer using src's stride.
            dst.WritePixels(new Int32Rect(0, 0, src.PixelWidth, src.PixelHeight), src.BackBuffer, blockSize, src.BackBufferStride, dstX, dstY);
            dst.Unlock();
        }
        #endregion

   
        #region Assistance
        /// <summary>
        /// 绘制标尺
        /// </summary>
        private static void DrawLeftRuler1(Graphics graphics, float startDepth, float shiftDepth, int Realdeepcount, int fullDeepCount, float RulerY, int RulerWidth, int RulerHeigth)
        {
            // Same layout as the public DrawLeftRuler, but draws onto an existing Graphics with
            // everything shifted down by RulerY, and clears nothing.
            double intv = shiftDepth * 1.0 / 1000.0;
            int graduationCount = fullDeepCount;
            float tlen = RulerHeigth * 1.0f / fullDeepCount;
            // Keeps the unthinned spacing, so thinned labels stay half an original spacing below
            // their tick.
            float tpoy = tlen;
            double vv = startDepth + Realdeepcount * intv;
            int xep = 1;
            int dcnum = ShareElement.GetDecimalNum(intv);
            string scale = ShareElement.ToString(vv, dcnum);
            System.Drawing.Pen pen = System.Drawing.Pens.Black;
            System.Drawing.Brush brush = Brushes.Black;

            graphics.DrawLine(pen, RulerWidth - 1, RulerY, RulerWidth - 1, RulerHeigth + RulerY);
            float TagLen = RulerWidth;
            float ltx = 0;
            Font font = new Font("SimSun", 9);
            SizeF size = graphics.MeasureString(scale, font);
            double xheigth = size.Height * 1.5;
            if (xheigth > tlen)
            {
                xep = (int)Math.Ceiling(Math.Log(xheigth / tlen, 2));
                xep = (int)Math.Pow(2, xep * 1.0);
                graduationCount = graduationCount / xep;
                tlen *= xep;
                intv *= xep;
            }
            float fontX = RulerWidth - 5 - size.Width;
            float lty = ltx;
            for (int i = 0; i < graduationCount; i++)
            {
                ltx=i*tlen+RulerY;

                if (xep == 1)
                {
                    lty = ltx + tlen / 2.0f;
                }
                else
                {
                    lty = ltx + tpoy / 2.0f;
                }

              
                graphics.DrawLine(pen, new PointF(TagLen - 5, ltx), new PointF(TagLen, ltx));
                scale = ShareElement.ToString(intv * i + startDepth, dcnum);
                graphics.DrawString(scale, font, brush, new PointF(fontX, lty));


                if (i==graduationCount-1)
                {
                    scale = "m";
                    graphics.DrawString(scale, font, brush, new PointF(fontX, lty + (float)xheigth));
                }
            }

            font = null;
            brush = null;
            pen = null;
        }

        /// <summary>
        /// Draws a left ruler whose label values come from the graduations array rather than from a
        /// computed step. Tick spacing always stays RulerHeigth / graduationCount; xep only decides
        /// which ticks get a label, so with xep 4 labels appear at ticks 0, 4, 8 and so on. The
        /// last tick always gets "m" instead of a value. graduations must hold at least
        /// graduationCount entries.
        /// </summary>
        private static void DrawLeftRuler11(Graphics graphics, float startDepth, float shiftDepth, float[] graduations,int graduationCount, float RulerY, int RulerWidth, int RulerHeigth)
        {

            float tlen = RulerHeigth * 1.0f/ graduationCount;
            double intv = shiftDepth * 1.0 / 1000.0;
            double vv = startDepth + graduationCount * intv;
            int xep = 1;
            int dcnum = 2;
            string scale = ShareElement.ToString(vv, dcnum);
            System.Drawing.Pen pen = System.Drawing.Pens.Black;
            System.Drawing.Brush brush = Brushes.Black;

            graphics.DrawLine(pen, RulerWidth - 1, RulerY, RulerWidth - 1, RulerHeigth + RulerY);
            float TagLen = RulerWidth;
            float ltx = 0;
            Font font = new Font("SimSun", 9);
            SizeF size = graphics.MeasureString(scale, font);
            double xheigth = size.Height * 1.5;
            if (xheigth > tlen)
            {
                xep = (int)Math.Ceiling(Math.Log(xheigth / tlen, 2));
                xep = (int)Math.Pow(2, xep * 1.0);
            }
           
            
            float fontX = RulerWidth - 5 - size.Width;
            float lty = ltx;
            for (int i = 0; i < graduationCount; i++)
            {
                ltx =i*tlen+RulerY;

                if (xep == 1)
                {
                    // Centres each label vertically within its tick spacing using the measured
                    // text height.
                    lty =ltx+ (tlen - size.Height) / 2;
                }
                else
                {
                    lty = ltx + (tlen - size.Height) / 2;
                }
                graphics.DrawLine(pen, new PointF(TagLen - 5, ltx), new PointF(TagLen, ltx));

                if (i % xep == 0&&i!=graduationCount-1)
                {
                    
                    vv = graduations[i];
                    // Decimal places are chosen per value here, so labels can differ in precision.
                    dcnum = ShareElement.GetDecimalNum(vv);
                    scale = ShareElement.ToString(vv, dcnum);
                    graphics.DrawString(scale, font, brush, new PointF(fontX, lty));
                }
                if (i==graduationCount-1)
                {
                    scale = "m";
                    graphics.DrawString(scale, font, brush, new PointF(fontX, lty));
                }
             }

            font = null;
            brush = null;
            pen = null;
        }

        /// <summary>
        /// Draws a left ruler like DrawLeftRuler1 but adds four 3 px minor ticks between majors,
        /// each a fifth of the major spacing, and puts each value label level with its tick rather
        /// than below it.
        /// </summary>
        private static void DrawLeftRuler2(Graphics graphics, float startDepth, float shiftDepth, int Realdeepcount, int fullDeepCount, float RulerY, int rulerWidth, int rulerHeight)
        {
            double intv = shiftDepth * 1.0 / 1000.0;
            int graduationCount = fullDeepCount;
            float RulerHeigth = rulerHeight * 1.0f / fullDeepCount;
            // vv, one step past Realdeepcount steps, is formatted only to measure label size;
            // startDepth is not added, so with a large startDepth real labels can be wider than
            // this sample.
            double vv = Realdeepcount * intv+intv;
            int xep = 1;
            int dcnum = ShareElement.GetDecimalNum(intv);
            string sValue = ShareElement.ToString(vv, dcnum);
            System.Drawing.Pen pen = System.Drawing.Pens.Black;
            System.Drawing.Brush brush = Brushes.Black;

            graphics.DrawLine(pen, rulerWidth - 1, RulerY, rulerWidth - 1, rulerHeight + RulerY);
            float TagLen = rulerWidth;
            float ltx = 0;
            Font font = new Font("SimSun", 9);
            SizeF size = graphics.MeasureString(sValue, font);
            double xheigth = size.Height * 1.5;

            if (xheigth > RulerHeigth)
            {
                xep = (int)Math.Ceiling(Math.Log(xheigth / RulerHeigth, 2));
                xep = (int)Math.Pow(2, xep * 1.0);
                graduationCount = graduationCount / xep;
                RulerHeigth *= xep;
                intv *= xep;
            }
            float tpopy = RulerHeigth / 5;

            float fontX = rulerWidth - 5 - size.Width;

            for (int i = 0; i < graduationCount; i++)
            {
                ltx = i * RulerHeigth + RulerY;
                graphics.DrawLine(pen, new PointF(TagLen - 5, ltx), new PointF(TagLen, ltx));

                for (int j = 1; j < 5; j++)
                {
                    float tx = ltx + j * tpopy;
                    graphics.DrawLine(pen, new PointF(TagLen - 3, tx), new PointF(TagLen, tx));
                }


                sValue = ShareElement.ToString(startDepth+i*intv, dcnum);
                graphics.DrawString(sValue, font, brush, new PointF(fontX, ltx));



                if (i == graduationCount - 1)
                {
                    sValue = "m";
                    graphics.DrawString(sValue, font, brush, new PointF(fontX, ltx + (float)xheigth));
                }

            }

            font = null;
            brush = null;
            pen = null;
        }

        /// <summary>
        /// Draws the horizontal ruler onto an existing Graphics offset by RulerX, using
        /// whole-number labels and only the unit text, no name. Subdivision needs room for 1.5
        /// label widths per division, so it subdivides less eagerly than the canvas version; e.g.
        /// tlen 100 and a 30 px label give ratio 2.22, floor(log2) = 1, xep = 2.
        /// </summary>
        private static void DrawTopRuler(Graphics graphics, double totalvalue, double interval, float RulerX, string sRulerUnit, int rulerWidth, int rulerHeight)
        {
            int graduationCount =4;
            double graduation = totalvalue/graduationCount ;
            float tlen =(int)(rulerWidth*1.0/ graduationCount+0.5);
            float tpopy = tlen / 5;
            double xv = totalvalue + interval;
            string scale = xv.ToString("0.00");
            Brush brush = Brushes.Black;
            System.Drawing.Pen pen=new Pen(brush,1);
            int xep = 1;

            graphics.DrawLine(pen, RulerX, rulerHeight - 1, rulerWidth + RulerX, rulerHeight - 1);


            Font scalefonttop = new Font("SimSun", 9);
            SizeF size = graphics.MeasureString(scale, scalefonttop);
            double xheigth = size.Width * 1.5;
            if (tlen > xheigth)
            {
                xep = (int)Math.Floor(Math.Log(tlen / xheigth, 2));
                xep = (int)Math.Pow(2, xep * 1.0);
                graduationCount = graduationCount * xep;
                graduation = graduation / xep;
                tlen = tlen / xep;
            }

            tpopy = tlen / 5;

            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = System.Drawing.StringAlignment.Near;
            int FY1 = (int)(rulerHeight - 5 - size.Height);
            int FX = 0;
            float TX = 0;
            float TY = rulerHeight;
            for (int i = 0; i < graduationCount; i++)
            {
                TX = tlen * i+RulerX;
                graphics.DrawLine(pen, new PointF(TX, TY - 5), new PointF(TX, TY));
                for (int j = 1; j < 5; j++)
                {
                    float tx = TX + j * tpopy;
                    graphics.DrawLine(pen, new PointF(tx, TY - 3), new PointF(tx, TY));
                }
                xv = i * graduation;
                // Labels use format "0", so fractional values are rounded to whole numbers.
                scale = xv.ToString("0");
                size = graphics.MeasureString(scale, scalefonttop);
                FX = (int)(TX - size.Width / 2);
                graphics.DrawString(scale, scalefonttop, brush, new Point(FX, FY1), sf);
            }
            FY1 -= (int)size.Height;
            if (!string.IsNullOrEmpty(sRulerUnit))
            {
                size = graphics.MeasureString(sRulerUnit, scalefonttop);
                FX = (int)(size.Width / 2);
                graphics.DrawString(sRulerUnit, scalefonttop, brush, new Point(FX, FY1), sf);

            }
            scalefonttop = null;
            brush = null;
            pen = null;
        }
        #endregion

        #region Draw Step Curve

        /// <summary>
        /// Builds a GDI+ pen from a curve style: width is lineWidthIndex + 1, so index 0 is 1 px.
        /// lineStyleIndex 1 gives a solid line, 0 dashes, 2 dots, 3 dash-dot, 4 dash-dot-dot; any
        /// other index also stays solid. GDI+ scales DashPattern entries by the pen width, so
        /// dashes lengthen on thicker pens. The caller owns and must dispose the returned pen.
        /// </summary>
        public static System.Drawing.Pen GeneraterPen(CurveStyleItem _styleItem)
        {
            System.Drawing.Pen m_pen = new System.Drawing.Pen(ShareElement.ConvertClr(_styleItem.clrValue), _styleItem.lineWidthIndex + 1);
                    
            if(_styleItem.lineStyleIndex==1)
            {
                return m_pen;
            }
            else if(_styleItem.lineStyleIndex==0)
            {
                m_pen.DashPattern = new float[] { 7, 3 };  
            }
            else if(_styleItem.lineStyleIndex==2)
            {
                m_pen.DashPattern = new float[] { 1, 3 };   
            }
            else if(_styleItem.lineStyleIndex==3)
            {
                m_pen.DashPattern = new float[] { 5, 3, 1, 3 };
            }
            else if (_styleItem.lineStyleIndex==4)
            {
                m_pen.DashPattern = new float[] { 5, 3, 1, 3, 1, 3 };
            }


            return m_pen;
        }

        /// <summary>
        /// WPF counterpart of GeneraterPen using the same index mapping and dash arrays; WPF
        /// DashStyle lengths are also multiples of pen thickness, and the second argument is the
        /// dash offset.
        /// </summary>
        public static System.Windows.Media.Pen GeneraterMPen(CurveStyleItem _styleItem)
        {
            System.Windows.Media.Pen m_pen = new System.Windows.Media.Pen(new System.Windows.Media.SolidColorBrush(_styleItem.clrValue), (_styleItem.lineWidthIndex + 1));

            if (_styleItem.lineStyleIndex == 1)
            {
                return m_pen;
            }
            else if (_styleItem.lineStyleIndex == 0)
            {
                m_pen.DashStyle = new System.Windows.Media.DashStyle(new double[] { 7, 3 },2);
            }
            else if (_styleItem.lineStyleIndex == 2)
            {
                m_pen.DashStyle = new System.Windows.Media.DashStyle(new double[] { 1, 3 },2);
            }
            else if (_styleItem.lineStyleIndex == 3)
            {
                m_pen.DashStyle = new System.Windows.Media.DashStyle(new double[] { 5, 3, 1, 3 },4);
            }
            else if (_styleItem.lineStyleIndex == 4)
            {
                m_pen.DashStyle = new System.Windows.Media.DashStyle(new double[] { 5, 3, 1, 3, 1, 3 },6);
            }


            return m_pen;
        }


        #endregion


        #region Title
        /// <summary>
        /// Draws szTitle in the bold title font as a single line, centred in a band TitleHeight
        /// tall at the top of the graphics, passing x = width / 2 with centre alignment.
        /// </summary>
        private static void DrawGraphTitle(Graphics graphics, int width, string szTitle)
        {
            Font font = GetTitleFont();
            SolidBrush sb = new SolidBrush(Color.Black);
  
            DrawMyString(graphics, szTitle, width / 2, 0, width, TitleHeight, font, sb, 1,false);


            font.Dispose();
            sb.Dispose();
        }

        /// <summary>
        /// Title font size in points; the static constructor sets it to 10, and both GetTitleFont
        /// and TitleHeight read it.
        /// </summary>
        public static int TitleFontSize
        {
            get;
            set;
        }

        private static Font GetTitleFont()
        {
            //可调参数:字体大小
            return new Font("SimSun", TitleFontSize, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// Title band height in pixels: points times 96 / 72 times 1.5 line spacing; e.g. size 10
        /// gives 10 * 96 * 1.5 / 72 = 20 px.
        /// </summary>
        private static float TitleHeight
        {
            get
            {
                return ((TitleFontSize * Resolution) * 1.5f / 72);
            }
        }


        #endregion
    }
}
