/*
 * Gathers WPF binding converters, a wait window shown on its own thread, byte/Base64/image
 * conversion helpers, and a static set of formatting, date, Roman-numeral, natural string
 * comparison, text-measurement and length-prefixed string I/O helpers. CustomWait keeps one lazily
 * created instance plus static state shared by Start, Stop and IsRunning, so Stop is meant to
 * follow a Start; a second Start before Stop does nothing. ShareElement.WriteString writes its
 * 4-byte length prefix through MyBitConvert.Int32InBytes, and ReadString reads that same layout
 * back. GetTimeSpan builds on StrToDateTime, and ltime2DateTime reverses GetMilliSeconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Text;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using System.Drawing;
using System.Windows.Media.Effects;
using System.Globalization;
using System.Collections;
using System.Windows.Markup;

namespace GARNOMEX
{
    public class FloatDepth2TextConverter:IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a boxed float; any other boxed type, even a double, throws
            // InvalidCastException.
            float fValue = (float)value;
            // Rounds to two decimals in the current culture, e.g. 3.14159f gives "3.14" and 2f
            // gives "2.00".
            return fValue.ToString("0.00");
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            float fValue = 0;
            // value as string turns non-string input into null, which TryParse rejects, so such
            // input reaches the zero fallback.
            if (float.TryParse(value as string, out fValue))
            {
                return fValue;
            }
            else
                return 0;
        }
    }

    public class TitleLocationConverter : IValueConverter
    {
        object IValueConverter.Convert(Object value, Type targetType, Object parameter, CultureInfo culture) 
        {
            ETitleLocation eLoc = (ETitleLocation)value;
            // Any enum value other than the three named ones keeps the initial 0, the same index
            // as Left.
            int iRet = 0;
            if (eLoc == ETitleLocation.Left) iRet = 0;
            if (eLoc == ETitleLocation.Center) iRet = 1;
            if (eLoc == ETitleLocation.Right) iRet = 2;
            return iRet;
        }
        object IValueConverter.ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture) 
        {
            int iValue = (int)value;
            // value must be a boxed int; any number outside 0 to 2 maps back to Left.
            ETitleLocation iRet = ETitleLocation.Left;
            if (iValue == 0) iRet = ETitleLocation.Left;
            if (iValue == 1) iRet = ETitleLocation.Center;
            if (iValue == 2) iRet = ETitleLocation.Right;
            return iRet;
        } 
    }

    public class StringToColorConvertr : IValueConverter
    {
        object IValueConverter.Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            string strValue = (string)value;
            // Null or empty text yields Black instead of reaching the hex parse.
            if (strValue == null || strValue.Equals(""))
            {
                return System.Windows.Media.Colors.Black;
            }
            if (strValue.StartsWith("#"))
            {
                strValue = strValue.Substring(1, strValue.Length - 1);
            }
            // The remaining text is read as base-16 and packed as AARRGGBB, so "#FF0000FF" gives
            // alpha 255, red 0, green 0, blue 255, while a six-digit "FF0000" leaves the alpha
            // byte at 0; non-hex text throws FormatException.
            int iRGB = System.Convert.ToInt32(strValue, 16);
            System.Drawing.Color _clr = System.Drawing.Color.FromArgb(iRGB);
            return System.Windows.Media.Color.FromArgb(_clr.A, _clr.R, _clr.G, _clr.B);
        }
        object IValueConverter.ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            System.Windows.Media.Color _clr = (System.Windows.Media.Color)value;
            // Color.ToString yields the "#AARRGGBB" form, which Convert accepts again after
            // stripping the '#'.
            return _clr.ToString();
        }
    }

    public class MyDictionaryComparerInt : IEqualityComparer<int>
    {
        public bool Equals(int x, int y)
        {
            return !(x == y);
        }
        public int GetHashCode(int obj)
        {
            return obj.GetHashCode();
        }
    }

    /// <summary>
    /// 自定义等待窗口
    /// </summary>
    public class CustomWait
    {
        /// <summary>
        /// Lock object that serialises the lazy creation of _instance.
        /// </summary>
        private static readonly object syncLock = new object();

        private static CustomWait _instance;
        public static CustomWait Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner check stops
                // two threads that both passed the outer one from each creating an instance.
                if (_instance == null)
                {
                    lock (syncLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new CustomWait();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Shared by Start, Stop and IsWorking: true means no wait window has been requested, false
        /// means one has been started and not yet stopped.
        /// </summary>
        private static bool B_WINDOW_CLOSED = true;

        /// <summary>
        /// Assigned on the wait thread inside ShowWaitWindow; CloseWaitWindow polls it from the
        /// caller's thread until it is set.
        /// </summary>
        private static WaitWindow waitWinow = null;
        private Thread waitThread = null;

        private CustomWait()
        {

        }

        public static void Start()
        {
            // A Start while a window is already requested returns at once, so only one wait thread
            // runs at a time.
            if (!B_WINDOW_CLOSED)
            {
                return;
            }
            Instance.CreateWaitWindow();
            B_WINDOW_CLOSED = false;
        }

        public static void Start(string str)
        {
            if (!B_WINDOW_CLOSED)
            {
                return;
            }
            Instance.CreateWaitWindow(str);
            B_WINDOW_CLOSED = false;
        }

        public static void Stop()
        {
            //系统调度问题，窗口关闭会有点滞后性，休息一下
            Thread.Sleep(100);
            // CloseWaitWindow blocks until the wait thread has created its window or has ended,
            // then the flag is reset so the next Start creates a fresh thread.
            Instance.CloseWaitWindow();
            B_WINDOW_CLOSED = true;
        }

        public static bool IsRunning()
        {
            // True only between Start and Stop and while the wait thread has not reached the
            // Stopped state.
            return Instance.IsWorking();
        }

        public void CreateWaitWindow(string str)
        {
            // Clearing the field first lets CloseWaitWindow tell a window not yet built apart from
            // one left by an earlier run.
            waitWinow = null;
            waitThread = new Thread(ShowWaitWindow);
            // WPF windows must be created on an STA thread; ShowDialog blocks that thread until
            // the window closes, which is why it gets its own thread.
            waitThread.SetApartmentState(ApartmentState.STA);
            waitThread.IsBackground = true;//因为是个新线程，默认是前台线程，会导致need help自动生成不关闭软件时
            waitThread.Start();

            //系统调度问题，新的窗口创建需要时间，休息一下
            Thread.Sleep(100);
        }

        public void CreateWaitWindow()
        {
            waitWinow = null;
            waitThread = new Thread(ShowWaitWindow);
            waitThread.SetApartmentState(ApartmentState.STA);
            waitThread.IsBackground = true;//因为是个新线程，默认是前台线程，会导致need help自动生成不关闭软件时
            waitThread.Start();

            //系统调度问题，新的窗口创建需要时间，休息一下
            Thread.Sleep(100);
        }

        private void ShowWaitWindow()
        {
            try
            {
                // The window belongs to this thread's dispatcher; ShowDialog runs its message loop
                // here until Close is called, after which the method and thread end.
                waitWinow = new WaitWindow();
                waitWinow.ShowDialog();
            }
            catch (System.Exception ex)
            {
                // On a failure, such as the thread being aborted, the window is closed and a
                // pending abort is cancelled so the ThreadAbortException is not raised again at
                // the end of the catch block.
                if (waitWinow != null)
                    waitWinow.Close();
                if ((Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) != 0)
                    Thread.ResetAbort();
            }
        }
        private void CloseWaitWindow()
        {
            // Polls every 10 ms while the thread is alive but has not yet assigned the window; if
            // the thread ended without one, the check below returns.
            while (waitWinow == null && waitThread != null && waitThread.IsAlive)
            {
                Thread.Sleep(10);
            }
            if (waitWinow == null)
            {
                return;
            }

            // Close must run on the thread that owns the window, so it is queued to that
            // dispatcher and this call returns without waiting; closing ends ShowDialog and so the
            // wait thread.
            waitWinow.Dispatcher.BeginInvoke(new Action(() =>
            {
                waitWinow.Close();
            }));
        }
        private bool IsWorking()
        {
            if (B_WINDOW_CLOSED || waitThread == null)
            {
                return false;
            }

            // ThreadState is a bit set (a background thread also carries the Background bit), so
            // Stopped is tested with a mask rather than equality.
            if ((waitThread.ThreadState & System.Threading.ThreadState.Stopped) == 0)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// byte数组转换
    /// </summary>
    public static class MyBitConvert
    {
        /// <summary>
        /// Writes the four bytes of value in the platform's byte order at startIndex and returns
        /// the count written; with no room nothing is written and 0 is returned, e.g. startIndex 6
        /// on an 8-byte array needs 10 bytes.
        /// </summary>
        public static int Int32InBytes(int value, byte[] bytes, int startIndex)
        {
            if (Buffer.ByteLength(bytes) < (startIndex + 4))
                return 0;

            int nsize = 4;
            byte[] tbytes = new byte[nsize];
            tbytes = BitConverter.GetBytes(value);
            tbytes.CopyTo(bytes, startIndex);
            return nsize;
            
        }

        /// <summary>
        /// Same pattern as Int32InBytes with the 4-byte float layout.
        /// </summary>
        public static int SingleInBytes(float value, byte[] bytes, int startIndex)
        {
            if (Buffer.ByteLength(bytes) < (startIndex + 4))
                return 0;

            int nsize = 4;
            byte[] tbytes = new byte[nsize];
            tbytes = BitConverter.GetBytes(value);
            tbytes.CopyTo(bytes, startIndex);
            return nsize;
        }
        /// <summary>
        /// Same pattern with the 8-byte double layout, so it needs startIndex + 8 bytes of room.
        /// </summary>
        public static int DoubleInBytes(double value, byte[] bytes, int startIndex)
        {
            if (Buffer.ByteLength(bytes) < (startIndex + 8))
                return 0;

            int nsize = 8;
            byte[] tbytes = new byte[nsize];
            tbytes = BitConverter.GetBytes(value);
            tbytes.CopyTo(bytes, startIndex);
            return nsize;
        }
        
        /// <summary>
        /// Same pattern with the 8-byte long layout.
        /// </summary>
        public static int LongInBytes(long value, byte[] bytes, int startIndex)
        {
            if (Buffer.ByteLength(bytes) < (startIndex + 8))
                return 0;

            int nsize = 8;
            byte[] tbytes = new byte[nsize];
            tbytes = BitConverter.GetBytes(value);
            tbytes.CopyTo(bytes, startIndex);
            return nsize;
        }

        /// <summary>
        /// BitConverter.GetBytes(bool) yields a single byte, 1 for true and 0 for false.
        /// </summary>
        public static int BooleanInBytes(bool value, byte[] bytes, int startIndex)
        {
            if (Buffer.ByteLength(bytes) < (startIndex + 1))
                return 0;

            int nsize = 1;
            byte[] tbytes = new byte[nsize];
            tbytes = BitConverter.GetBytes(value);
            tbytes.CopyTo(bytes, startIndex);
            return nsize;
        }
        /// <summary>
        /// Encodes the bitmap in RawFormat, the format it was loaded from; the finally block closes
        /// the stream on both success and failure.
        /// </summary>
        public static byte[] BitmapToBytes(Bitmap Bitmap)//BitmapToBytes将Bitmap转成字节数组：
        {
            System.IO.MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream();
                Bitmap.Save(ms, Bitmap.RawFormat);
                byte[] byteImage = new Byte[ms.Length];
                // ToArray returns exactly the written length, replacing the array allocated just
                // above.
                byteImage = ms.ToArray();
                return byteImage;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                ms.Close();
            }
        } 
        
        /// <summary>
        /// Encodes the WPF bitmap as BMP into memory and builds a GDI+ Bitmap from that stream; the
        /// stream stays open because a Bitmap made from a stream reads from it during its lifetime.
        /// </summary>
        public static Bitmap WriteableBitmapToBytes(System.Windows.Media.Imaging.WriteableBitmap writeableBitmap)
        {
            System.Windows.Media.Imaging.BmpBitmapEncoder bbe = new System.Windows.Media.Imaging.BmpBitmapEncoder();
            bbe.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(writeableBitmap));
            writeableBitmap = null;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            bbe.Save(ms);
            Bitmap bitmap2 = new Bitmap(ms);
            return bitmap2;
        }
       

        //图片转换为字节数组
        public static byte[] ImageToByteArray(System.Drawing.Image image)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            image.Save(ms, image.RawFormat);
            return ms.ToArray();
        }

        //字节数组转换为图片
        public static System.Drawing.Image ByteArrayToImage(byte[] iamgebytes)
        {
            // The stream is left open because Image.FromStream needs it for the lifetime of the
            // returned image.
            MemoryStream ms1 = new MemoryStream(iamgebytes);
            System.Drawing.Image image = System.Drawing.Image.FromStream(ms1);
            return image;
        }

        public static string ByteArrayToString(byte[] bytes)
        {
            // Base64 pair with StringToByteArray; text that is not valid Base64 makes
            // FromBase64String throw FormatException.
            return Convert.ToBase64String(bytes);
        }

        public static byte[] StringToByteArray(string image)
        {
            return Convert.FromBase64String(image);
        }

        //base64字符串转换为图片
        /// <summary>        
        /// 二进制流解析为图片        
        /// </summary>        
        /// <param name="strImage"></param>        
        /// <returns></returns>        
        public static System.Drawing.Image StringToImage(string strImage)
        {
            try
            {
                byte[] arr = Convert.FromBase64String(strImage);
                MemoryStream ms = new MemoryStream(arr);
                System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
                return image;
            }
            catch
            {
                // Either invalid Base64 or bytes that are not a decodable image end here, so
                // callers get null instead of an exception.
                return null;
            }
        }

      /// <summary>        
      /// 根据字符判断是否可能是UTF-8        
      /// </summary>        
      /// <param name="buffer"></param>        
      /// <param name="offset"></param>        
      /// <param name="iLength"></param>        
      /// <returns></returns>        
        public static int UTF8_probability(byte[] buffer, int offset, int iLength)
        {
            // Copies iLength bytes starting at offset; offset + iLength past the buffer end throws
            // IndexOutOfRangeException.
            byte[] bt = new byte[iLength];

            for (int i = 0; i < iLength; i++) bt[i] = buffer[offset + i];

            int low = 0;
            int iCount, iCurPos;
            int high = 0;
            int acsii = 0;
            int iSingalCount = 0;
            high = bt.Length;
            for (iCount = 0; iCount < high; iCount++)
            {
                // Masking with 0x7f leaves only bytes below 0x80 unchanged; these are counted
                // apart and left out of the ratio.
                if ((bt[iCount] & 0x7f) == bt[iCount])
                {
                    // 按位去反是零把，说明 全部都是 标准ASCII        
                    acsii++;//ACSII在推算UTF8时忽略        
                    continue;

                }
                else
                {
                    int Data0 = Convert.ToInt16(bt[iCount]);
                    int Data1 = iCount + 1 < high ? Convert.ToInt16(bt[iCount + 1]) : 0;
                    int Data2 = iCount + 2 < high ? Convert.ToInt16(bt[iCount + 2]) : 0;
                    // A lead byte 0xC0 to 0xDF followed by a continuation byte 0x80 to 0xBF counts
                    // as a two-byte sequence, and the continuation is skipped; a 0xE0 to 0xEF lead
                    // needs two continuations. Other non-ASCII bytes add nothing but still count
                    // in the denominator.
                    if ((0xc0 <= Data0 && Data0 <= 0xdf) && iCount + 1 < high && (0x80 <= Data1 && Data1 <= 0xbf))
                    {
                        // 110xxxxx 10xxxxxx         
                        iSingalCount += 2;
                        iCount++;
                    }
                    else if ((0xe0 <= Data0 && Data0 <= 0xef) && iCount + 2 < high && (0x80 <= Data1 && Data1 <= 0xbf) && (0x80 <= Data2 && Data2 <= 0xbf))
                    {
                        // 1110xxxx 10xxxxxx 10xxxxxx        
                        iSingalCount += 3;
                        iCount += 2;
                    }
                }
            }

            // Also covers iLength 0, where both counts are 0, so the division below never divides
            // by zero.
            if (acsii == high)
            {
                return 0;// 全部是ACSSII        
            }
            // Percentage of non-ASCII bytes that formed valid sequences, e.g. E4 B8 AD gives 3 of
            // 3, so 100 is returned; 4 non-ASCII bytes with 3 matched give 75, and 0 is returned.
            low = (int)(100.0f * (((float)iSingalCount) / (high - acsii)));
            if (low > 98)
            {
                return low;
            }
            // Scores of 96 to 98 pass only with more than 30 matched bytes, so short runs must
            // score above 98.
            if (low > 95 && iSingalCount > 30)
            {
                return low;
            }
            return 0;
        }
    }

    public class ShareElement
    {
        public const float ORIGINAL_FONT_SIZE = 12f;//原始字体大小
        public const float MIN_FONT_SIZE = 1f;//最小字体大小
        public const float FONT_SIZE_STEP = 0.5f;//字体大小步幅

        /// <summary>
        /// iValue &amp; (iValue - 1) clears the lowest set bit: 8 &amp; 7 is 0 so 8 passes, 6 &amp;
        /// 5 is 4 so 6 fails; 0 also passes because 0 &amp; -1 is 0.
        /// </summary>
        public static bool IsPower2(int iValue)
        {
            return (iValue & (iValue - 1)) == 0;
        }
        /// <summary>
        /// Walks the logical tree depth-first; the first element carrying a validation error gets
        /// keyboard focus when it can take input, and the search stops with false.
        /// </summary>
        public static bool IsValid(DependencyObject node)
        {
            if (node != null && Validation.GetHasError(node))
            {
                if (node is IInputElement)
                {
                    Keyboard.Focus((IInputElement)node);
                }
                return false;
            }

            foreach (object subnode in LogicalTreeHelper.GetChildren(node))
            {
                if (subnode is DependencyObject)
                {
                    if (IsValid((DependencyObject)subnode) == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Writes the low byte of c into the first bytessize bytes of the array's raw storage,
        /// whatever its element type, e.g. an int[2] with bytessize 8 and c 0xFF makes both
        /// elements -1; the array must hold primitive elements.
        /// </summary>
        public static void memset(Array buffer, int c, int bytessize)
        {
            for (int i = 0; i < bytessize; ++i)
                Buffer.SetByte(buffer, i, (byte)c);
        }
        //输入字符串格式化日期："yyyy-MM-dd"、"yyyy-MM-dd HH:mm:ss"、"yyyy-MM-dd HH:mm:ss.fff"
        //使用TryParse将字符串转换成DateTime，推荐使用
        public static DateTime StrToDateTime(string sDate)
        {
            // On a parse failure TryParse leaves dt at DateTime.MinValue, which is returned;
            // parsing follows the current culture.
            DateTime dt;
            DateTime.TryParse(sDate, out dt);
            return dt;
        }
        //输入格式化日期如："yyyy-MM-dd"、"yyyy-MM-dd HH:mm:ss"、"yyyy-MM-dd HH:mm:ss.fff"
        public static String DateTimeToStr(DateTime _date, int iType = 2)
        {
            // Any iType other than 0 or 1 uses the millisecond format, which is also the default.
            if (iType == 0)
                return _date.ToString("yyyy-MM-dd");
            else if (iType == 1)
                return _date.ToString("yyyy-MM-dd HH:mm:ss");
            else
                return _date.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        public static TimeSpan GetTimeSpan(string _curTime, string _baseTime)
        {
            DateTime currentTime = StrToDateTime(_curTime);
            DateTime baseTime = StrToDateTime(_baseTime);

            // An unparseable argument acts as DateTime.MinValue, so the span then measures from or
            // to that date.
            TimeSpan t = currentTime - baseTime;
            return t;
        }

        public static long GetSeconds(string strTime)
        {
            DateTime dt2;
            // Text that cannot be parsed falls back to the current local time.
            if (!DateTime.TryParse(strTime, out dt2))
            {
                dt2 = DateTime.Now;
            }
            // The format string contains no date or hour/minute/second letters, so ToString emits
            // the epoch text itself; parsing it gives the epoch as a local time, and the result
            // counts from there.
            DateTime dt1 = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
            TimeSpan tdiff = dt2 - dt1;

            // The cast drops any fraction of a second, truncating toward zero.
            long lResult = (long)tdiff.TotalSeconds;
            return lResult;
        }
        public static long GetMilliSeconds(string strTime)
        {
            DateTime dt2;
            if (!DateTime.TryParse(strTime, out dt2))
            {
                dt2 = DateTime.Now;
            }
            DateTime dt1 = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
            TimeSpan tdiff = dt2 - dt1;

            long lResult = (long)tdiff.TotalMilliseconds;
            return lResult;
        }
        public static DateTime ltime2DateTime(Int64 MilliSecond)
        {
            // A negative input returns the current time; otherwise the milliseconds are added to
            // the same local epoch GetMilliSeconds measures from, e.g. 86400000 gives one day
            // later.
            if (MilliSecond < 0) return DateTime.Now;
            DateTime dt1 = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
            return dt1 + TimeSpan.FromMilliseconds(MilliSecond);
        }
        /// <summary>
        /// 从文件流读取一个字符串，这个字符串第一个int是长度,后面是字符串数据
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        public static void ReadString(ref FileStream fs, out String __str)
        {
            // Record layout is a 4-byte byte count followed by that many UTF-16LE bytes, as
            // WriteString produces.
            __str = "";
            if (fs == null || !fs.CanRead) return;
            int nlen = 0;
            byte[] ch = new byte[10];
            fs.Read(ch, 0, 4);
            nlen = BitConverter.ToInt32(ch, 0);
            // A negative count or one longer than the rest of the file yields an empty string,
            // with the 4 length bytes already consumed, e.g. a count of 200 with 100 bytes left.
            if (nlen < 0 || nlen > fs.Length - fs.Position) return;
            byte[] _byte = new byte[nlen + 2];
            fs.Read(_byte, 0, nlen);
            __str = Encoding.Unicode.GetString(_byte, 0, nlen);
            ch = null;
            _byte = null;
            return;
        }

        public static void WriteString(ref FileStream fs, String __str)
        {
            if (fs == null || !fs.CanWrite) return;
            // Null or empty text is stored as two NUL characters, so the record is the count 4
            // followed by four zero bytes and reads back as "\0\0", not as an empty string.
            if (String.IsNullOrEmpty(__str)) __str = "\0\0";
            int nlen = __str.Length;
            // One buffer serves first for the 4-byte prefix and then for the characters, so it
            // holds (length + 1) * 2 bytes, e.g. "A" needs 4 and "AB" needs 6.
            int ntemplen = (nlen + 1) * 2;
            ntemplen = ntemplen < 4 ? 4 : ntemplen;//最少写入4个字节长度，不然带来空间问题很难检查
            byte[] _byte = new byte[ntemplen];
            MyBitConvert.Int32InBytes(nlen * 2, _byte, 0);
            fs.Write(_byte, 0, 4);
            // The character bytes overwrite the prefix already written out; the prefix holds nlen
            // * 2, the byte count ReadString expects.
            Encoding.Unicode.GetBytes(__str, 0, nlen, _byte, 0);
            fs.Write(_byte, 0, nlen * 2);
        }

        public static int ConcreteGradeToIndex(int ConcreteGrade)
        {
            // Integer division truncates toward zero, e.g. 30 gives 3 and 32 also gives 3, while
            // 12 gives 0; IndexToConreteGrade maps 3 back to 30.
            return (ConcreteGrade - 15) / 5;
        }
        public static int IndexToConreteGrade(int nIndex)
        {
            return nIndex * 5 + 15;
        }

        public static System.Drawing.Color ConvertClr(System.Windows.Media.Color _clr)
        {
            byte r = _clr.R;
            byte b = _clr.B;
            byte g = _clr.G;
            return System.Drawing.Color.FromArgb(_clr.A, r, g, b);
        }

        public static int GetDecimalNum(double dvalue)
        {

            // The cast truncates toward zero, so 3.25 leaves 0.25; a negative fraction falls under
            // the threshold and yields 0.
            double ddecvalue = dvalue - (int)dvalue;
            if (ddecvalue < 1.401298464324817E-45)
            {
                return 0;
            }
            int iresult = 0;
            double icountor = 1;
            int icount = 0;
            // Multiplies by 10 until the scaled fraction reaches 1, so the count is the position
            // of the first nonzero decimal digit: 0.5 gives 1, 0.05 gives 2, and 0.25 gives 1.
            do
            {
                iresult = (int)(icountor * ddecvalue);
                if (iresult < 1)
                {
                    icountor *= 10;
                    icount++;
                }
            }
            while (iresult < 1);

            return icount;
        }
        public static int GetDecimalNum(float fvalue)
        {

            // Same method as the double overload, with an int multiplier and a float threshold.
            float fdecvalue = fvalue - (int)fvalue;
            if (fdecvalue < 0.0000001f)
            {
                return 0;
            }
            int iresult = 0;
            int icountor = 1;
            int icount = 0;
            do
            {
                iresult = (int)(icountor * fdecvalue);
                if (iresult < 1)
                {
                    icountor *= 10;
                    icount++;
                }
            }
            while (iresult < 1);

            return icount;
        }

        /// <summary>
        /// 字符串格式化
        /// </summary>
        /// <param name="dValue">值</param>
        /// <param name="idecimal">小数位数</param>
        /// <returns></returns>
        public static String ToString(double dValue, int idecimal)
        {
            if (idecimal == 0)
            {
                return dValue.ToString("0");//整型
            }
            // Above 15 places the default double formatting is used instead of a fixed template.
            if (idecimal > 15)
            {
                return dValue.ToString();
            }
            // Builds "0." followed by idecimal zeros, e.g. 2 gives "0.00", so 3.14159 becomes
            // "3.14".
            string strtemplate = "0.";
            for (int i = 0; i < idecimal; i++)
            {
                strtemplate += "0";
            }
            return dValue.ToString(strtemplate);
        }

        /// <summary>
        /// 字符串格式化
        /// </summary>
        /// <param name="fValue">值</param>
        /// <param name="idecimal">小数位数</param>
        /// <returns></returns>
        public static String ToString(float fValue, int idecimal)
        {
            if (idecimal == 0)
            {
                return fValue.ToString("0");
            }
            // Above 6 places the default float formatting is used.
            if (idecimal > 6)
            {
                return fValue.ToString();
            }
            string strtemplate = "0.";
            for (int i = 0; i < idecimal; i++)
            {
                strtemplate += "0";
            }
            return fValue.ToString(strtemplate);
        }

        /// <summary>
        /// 十进制转换成罗马数字
        /// </summary>
        /// <param name="iDecimal"></param>
        /// <returns></returns>
        public static string DecToRoman(int iDecimal)
        {
            string[] arrRom = { "I", "IV", "V", "IX", "X", "XL", "L", "XC", "C", "CD", "D", "CM", "M" };
            int[] arrArab = { 1, 4, 5, 9, 10, 40, 50, 90, 100, 400, 500, 900, 1000 };
            string sRoman = "";
            // Greedy from the largest value down, e.g. 1994 takes M, CM, XC, IV to give "MCMXCIV";
            // zero or negative input gives an empty string.
            for (int j = 12; j >= 0; j--)
            {
                while (iDecimal >= arrArab[j])
                {
                    iDecimal -= arrArab[j];
                    sRoman += arrRom[j];
                }
            }
            return sRoman;
        }
        /// <summary>
        /// 罗马数字转十进制
        /// </summary>
        /// <param name="iRoman"></param>
        /// <returns></returns>
        public static int RomanToDec(string iRoman)
        {
            // The tables list each two-letter form right after its single letter, so the
            // descending loop removes CM before M, CD before D and so on.
            string[] arrRom = { "I", "V", "IV", "X", "IX", "L", "XL", "C", "XC", "D", "CD", "M", "CM" };
            int[] arrArab = { 1, 5, 4, 10, 9, 50, 40, 100, 90, 500, 400, 1000, 900 };
            int result = 0;
            // Each token's occurrences are removed wherever they sit, e.g. "MCMXCIV" loses CM
            // (900), then M (1000), XC (90) and IV (4) for 1994; letters matching no token are
            // ignored.
            for (int i = 12; i >= 0 && iRoman.Length > 0; i--)
                ConvertDigit(ref iRoman, ref result, arrRom[i], arrArab[i]);
            return result;
        }
        public static void ConvertDigit(ref string AText, ref int IntRes, string Rom, int Arab)
        {
            // Upper-casing on each call lets lowercase numerals match the uppercase tokens.
            AText = AText.ToUpper();
            int aa = 0;
            do
            {
                aa = AText.IndexOf(Rom);
                if (aa == -1) break;
                IntRes = IntRes + Arab;
                AText = AText.Remove(aa, Rom.Length);
            } while (aa != -1 && AText.Length > 0);
        }

        public static void swap<T>(ref T val1, ref T val2)
        {
            T val = val1;
            val1 = val2;
            val2 = val;
        }
        public static int MeasureLineCount(string strValue, int fontsize, string fontFamily, double dw, double dh)
        {
            // The dh argument plays no part; only the single-line width is measured.
            FormattedText tttt = new FormattedText(strValue, System.Globalization.CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontsize, System.Windows.Media.Brushes.Black);
            // Width over dw rounded half up, e.g. a width of 250 with dw 100 gives 3.
            return (int)(tttt.WidthIncludingTrailingWhitespace / dw + 0.5);
        }
        public static void UpdateTargetData(DependencyObject target, DependencyProperty dp, bool bSaveAndValidate = true)
        {
            // dp must carry a binding on target; GetBindingExpression returns null otherwise and
            // the next call would throw. UpdateSource pushes the control's value to the source,
            // running validation, while UpdateTarget reloads it.
            BindingExpression bindingExpress = BindingOperations.GetBindingExpression(target, dp);
            if (bSaveAndValidate)
                bindingExpress.UpdateSource();
            else
                bindingExpress.UpdateTarget();
        }
        /// <summary>
        /// 获取字符串在指定字体大小下的像素长度
        /// </summary>
        /// <param name="text">字符串</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="fontFamily">字体</param>
        /// <returns></returns>
        public static double MeasureTextWidth(String text, double fontSize, String fontFamily)
        {
            // Width in WPF device-independent units, trailing spaces included.
            FormattedText tttt = new FormattedText(text, System.Globalization.CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, System.Windows.Media.Brushes.Black);
            return tttt.WidthIncludingTrailingWhitespace;
        }


        /// <summary>
        /// 获取适合文本框的字体大小
        /// </summary>
        /// <param name="g">指定绘图对象</param>
        /// <param name="fontname">字体名，如"Arial"、"宋体"</param>
        /// <param name="content">待显示的文本内容</param>
        /// <param name="rectangle">在此 Rectangle 内绘制文本</param>
        /// <param name="fMaxFontSize">初始字体大小</param>
        /// <param name="fMinFontSize">最小字体大小</param>
        /// <returns>文本超出范围时返回 0 ，否则按照文本限定范围内返回一个初始 fMaxFontSize , 最小 fMinFontSize 的值</returns>
        public static float GetSuitableFontSize(System.Drawing.Graphics g, string fontname, string content, System.Drawing.Rectangle rectangle, float fMaxFontSize = ORIGINAL_FONT_SIZE, float fMinFontSize = MIN_FONT_SIZE)
        {
            // The search always starts at ORIGINAL_FONT_SIZE, not fMaxFontSize, so a larger
            // fMaxFontSize never raises the result above 12.
            float nSize = ORIGINAL_FONT_SIZE;

            System.Drawing.Font f = new System.Drawing.Font(fontname, ORIGINAL_FONT_SIZE);
            float awidth = g.MeasureString(content, f).Width;
            float aheight = g.MeasureString(content, f).Height;
            // Steps down by FONT_SIZE_STEP until the text fits the rectangle or the minimum is
            // reached, e.g. text that first fits at 10.5 takes three steps; text still overflowing
            // stops at fMinFontSize.
            while ((awidth > rectangle.Width || aheight > rectangle.Height) && nSize > fMinFontSize)
            {
                f.Dispose();
                nSize -= FONT_SIZE_STEP;
                f = new System.Drawing.Font(fontname, nSize);
                awidth = g.MeasureString(content, f).Width;
                aheight = g.MeasureString(content, f).Height;
            }
            f.Dispose();
            // Clamps the result into the range from fMinFontSize to fMaxFontSize, so a maximum of
            // 8 returns 8 even when 10.5 would fit.
            if (nSize > fMaxFontSize)
            {
                nSize = fMaxFontSize;
            }
            if (nSize < fMinFontSize)
            {
                nSize = fMinFontSize;
            }
            return nSize;
        }
        /// <summary>
        /// 比较两个字符串大小--支持包含数字类型的字符串 例如：File：File1 File2 File10  File3
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        public static bool CarmpareString(string str1, string str2)
        {
            // Returns true when str1 sorts after str2; equal strings give false because str1 runs
            // out first.
            int ntotlen1 = str1.Length;
            int ntotlen2 = str2.Length;
            int str1index = 0;
            int str2index = 0;
            while (true)
            {
                if (str1index >= ntotlen1)
                    return false;
                if (str2index >= ntotlen2)
                    return true;

                // Letters compare by character code, so the order is case-sensitive and 'a' sorts
                // after 'Z'.
                if (Char.IsLetter(str1[str1index]) && Char.IsLetter(str2[str2index]))
                {
                    if (str1[str1index] > str2[str2index])
                        return true;
                    else if (str1[str1index] < str2[str2index])
                        return false;
                }
                else if (Char.IsDigit(str1[str1index]) && Char.IsLetter(str2[str2index]))//数字小于大写字母
                {
                    return false;
                }
                else if (Char.IsLetter(str1[str1index]) && Char.IsDigit(str2[str2index]))//数字小于大写字母
                {
                    return true;
                }
                else if (Char.IsDigit(str1[str1index]) && Char.IsDigit(str2[str2index]))
                {
                    // Both sides start a digit run: each run is read to its end and compared as a
                    // number, so "File10" beats "File3" because 10 > 3; equal runs resume after
                    // the runs.
                    int startindex1 = str1index;//数字开始点
                    int startindex2 = str2index;//数字开始点
                    int endindex1 = str1index;//数字结束点
                    int endindex2 = str2index;//数字结束点
                    for (; endindex1 < str1.Length; endindex1++)
                    {
                        if (!Char.IsDigit(str1[endindex1]))
                            break;
                    }

                    for (; endindex2 < str2.Length; endindex2++)
                    {
                        if (!Char.IsDigit(str2[endindex2]))
                            break;
                    }

                    try
                    {
                        Int32 ivalue1 = 0;
                        Int32 ivalue2 = 1;
                        // A run too long for Int32 fails TryParse and the comparison returns
                        // false.
                        if (Int32.TryParse(str1.Substring(startindex1, endindex1 - startindex1), out ivalue1))
                        {
                            if (!Int32.TryParse(str2.Substring(startindex2, endindex2 - startindex2), out ivalue2))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }

                        if (ivalue1 > ivalue2)
                        {
                            return true;
                        }
                        else if (ivalue1 < ivalue2)
                        {
                            return false;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        return false;
                    }
                    str1index = endindex1;
                    str2index = endindex2;
                    continue;
                }
                // Characters that are neither letters nor digits on both sides, such as
                // punctuation or spaces, are skipped together without being compared.
                str1index++;
                str2index++;
            }
        }

        public static int MeasureLineCount(string strValue, double fontsize, string fontFamily, double dw)
        {
            // Font size is scaled by 4/3, so 12 becomes 16, and the text wraps at dw.
            FormattedText tttt = new FormattedText(strValue, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontsize * 4 / 3, System.Windows.Media.Brushes.Black);
            tttt.MaxTextWidth = dw;
            tttt.Trimming = TextTrimming.WordEllipsis;
            tttt.TextAlignment = TextAlignment.Center;
            // Total text height over the first line's baseline distance, rounded, e.g. an extent
            // of 48 with a baseline of 15 gives 3.
            return (int)Math.Round((tttt.Extent / tttt.Baseline));
        }
    }
}
