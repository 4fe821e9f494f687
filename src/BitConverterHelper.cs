/*
 * Static helpers that read and write primitive values and fixed-width text at byte offsets in a
 * buffer. The record classes call them with fixed offsets. Numbers go through BitConverter in the
 * machine's byte order, and text goes through GB2312 or UTF-16 ("Unicode"). The Get methods let
 * index and argument exceptions propagate. The Write methods catch any exception and return false
 * instead.
 */
using System;
using System.Text;

namespace GARNOMEX
{
    class BitConverterHelper
    {
        /// <summary>
        /// 解析GB2312編碼的字符，獲取字符字符傳 
        /// </summary>
        /// <param name="buffer">byte數組塊</param>
        /// <param name="offset">起始下標</param>
        /// <param name="length">字符長度</param>
        /// <returns>字符字符串</returns>
        public static string GetString(byte[] buffer, int offset, int length)
        {
            // Decodes exactly length bytes, trims trailing spaces, removes every NUL anywhere in
            // the text, then trims whitespace at both ends. For example, "AB" followed by two zero
            // bytes and a space decodes to "AB".
            char removeChar = (char)0x20;  //空格字符串
            return System.Text.Encoding.GetEncoding("GB2312").GetString(buffer, offset, length).TrimEnd(removeChar).Replace("\0", string.Empty).Trim();
        }

        public static string GetStringByUnicode(byte[] buffer, int offset, int length)
        {
            // Same cleanup as GetString, but the bytes are decoded as UTF-16 little-endian, two
            // bytes per common character.
            char removeChar = (char)0x20;  //空格字符串
            return System.Text.Encoding.GetEncoding("Unicode").GetString(buffer, offset, length).TrimEnd(removeChar).Replace("\0", string.Empty).Trim();
        }

        public static int GetInt32(byte[] buffer, int offset)
        {
            return BitConverter.ToInt32(buffer, offset);
        }
        public static short GetShort(byte[] buffer, int offset)
        {
            return BitConverter.ToInt16(buffer, offset);
        }
        public static float GetFloat(byte[] buffer, int offset)
        {
            return BitConverter.ToSingle(buffer, offset);
        }
        public static double GetDouble(byte[] buffer, int offset)
        {
            return BitConverter.ToDouble(buffer, offset);
        }
        public static byte GetByte(byte[] buffer, int offset)
        {
            return (byte)buffer[offset];
        }
        public static bool GetBool(byte[] buffer, int offset)
        {
            // Only the exact byte 0x01 reads as true; 0x00, 0x02 and every other value read as
            // false.
            return ((buffer[offset] == 0x01) ? true : false);
        }

        public static byte[] GetBytes(byte[] buffer, int offset, int iLength)
        {
            // Returns a new array of iLength bytes. ConstrainedCopy throws if the source range
            // runs past the buffer and leaves nothing half-copied.
            byte[] tempBuffer = new byte[iLength];
            Array.ConstrainedCopy(buffer, offset, tempBuffer, 0, iLength);
            return tempBuffer;
        }

        public static bool WriteBytesByUnicode(string iData, byte[] buffer, int offset, int length)
        {
            try
            {
                if (!string.IsNullOrEmpty(iData))
                {
                    // Text whose whole UTF-16 encoding fits in length bytes is written as is;
                    // otherwise the longest prefix that fits is written. Bytes after the written
                    // text keep their old contents and are not zero-filled. Null or empty text
                    // writes nothing and returns true.
                    if (length >= System.Text.Encoding.GetEncoding("Unicode").GetByteCount(iData))
                    {
                        System.Text.Encoding.GetEncoding("Unicode").GetBytes(iData, 0, iData.Length, buffer, offset);
                    }
                    else
                    {
                        // n starts at the smaller of length and the character count and shrinks
                        // until the prefix fits. For length 5 and "ABC" (6 bytes), n goes from 3
                        // (6 bytes) to 2 (4 bytes), so "AB" is written.
                        int n = Math.Min(length, iData.Length);
                        while (n > 0 && System.Text.Encoding.GetEncoding("Unicode").GetByteCount(iData.Substring(0, n)) > length) n--;
                        System.Text.Encoding.GetEncoding("Unicode").GetBytes(iData, 0, n, buffer, offset);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ConstrainedCopy copies either all iLength bytes or none; a bData or buffer that is too
        /// short throws, and the method returns false.
        /// </summary>
        public static bool WriteBytes(byte[] bData, byte[] buffer, int offset, int iLength)
        {
            try
            {
                Array.ConstrainedCopy(bData, 0, buffer, offset, iLength);
            }
            catch
            {
                return false;
            }
            return true;
        }
        public static bool WriteBytes(byte iData, byte[] buffer, int offset)
        {
            try
            {
                // A bad offset leaves the buffer unchanged and returns false.
                buffer[offset] = iData;
            }
            catch
            {
                return false;
            }
            return true;
        }
        public static bool WriteBytes(int iData, byte[] buffer, int offset)
        {
            byte[] iArr;
            iArr = System.BitConverter.GetBytes(iData);
            try
            {
                // The four bytes are copied one at a time, so an offset near the end writes the
                // bytes that fit before the out-of-range index throws and false is returned.
                for (int i = 0; i < iArr.Length; i++)
                {
                    buffer[offset + i] = iArr[i];
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        public static bool WriteBytes(float fData, byte[] buffer, int offset)
        {
            byte[] iArr;
            iArr = System.BitConverter.GetBytes(fData);
            try
            {
                // Same partial-write behaviour as the int overload, applied to the four bytes of a
                // float.
                for (int i = 0; i < iArr.Length; i++)
                {
                    buffer[offset + i] = iArr[i];
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        public static bool WriteBytes(string iData, byte[] buffer, int offset, int length)
        {
            try
            {
                if (!string.IsNullOrEmpty(iData))
                {
                    // GB2312 version of WriteBytesByUnicode. ASCII takes one byte per character
                    // and Chinese characters take two, so the fit check counts bytes, not
                    // characters.
                    if (length >= System.Text.Encoding.GetEncoding("GB2312").GetByteCount(iData))
                    {
                        System.Text.Encoding.GetEncoding("GB2312").GetBytes(iData, 0, iData.Length, buffer, offset);
                    }
                    else
                    {
                        // Example: length 4 and three two-byte characters (6 bytes). n starts at
                        // 3; 6 > 4 drops it to 2, which fits, so two characters are written and
                        // the rest of the field keeps its old bytes.
                        int n = Math.Min(length, iData.Length);
                        while (n > 0 && System.Text.Encoding.GetEncoding("GB2312").GetByteCount(iData.Substring(0, n)) > length) n--;
                        System.Text.Encoding.GetEncoding("GB2312").GetBytes(iData, 0, n, buffer, offset);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
