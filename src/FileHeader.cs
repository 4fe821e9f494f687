/*
 * Holds a header string, a one-character sub-version and a version number, mapped to 14 bytes: a
 * 10-byte GB2312 string at offset and an Int32 at offset + 10. The sub-version is byte 8 inside
 * the string field, so STRFfileheader normally contains it too. WriteFileWithMiniVersion writes
 * the header first, then lets a non-empty sub-version overwrite that byte.
 */
using System;
using System.ComponentModel;

namespace GARNOMEX
{
    //文件头
    public class FileHeader
    {
        string m_STRFfileheader = "";//文件头字符串
        string m_STRFMiniVersion = "";//小版本号
        int m_I32Fileversion = 0;
        //文件头字符串
        public String STRFfileheader
        {
            get { return m_STRFfileheader; }
            set
            {
                if (m_STRFfileheader != value)
                {
                    m_STRFfileheader = value;
                    this.OnPropertyChanged("STRFfileheader");
                }
            }

        }
        //小版本号
        public String STRFMiniVersion
        {
            get { return m_STRFMiniVersion; }
            set
            {
                if (m_STRFMiniVersion != value)
                {
                    m_STRFMiniVersion = value;
                    this.OnPropertyChanged("STRFMiniVersion");
                }
            }

        }

        //文件版本号
        public int I32Fileversion
        {
            get { return m_I32Fileversion; }
            set
            {
                if (m_I32Fileversion != value)
                {
                    m_I32Fileversion = value;
                    this.OnPropertyChanged("I32Fileversion");
                }
            }
        }
        //文件头字符串置空
        public void Clear()
        {
            // Resets the fields directly, raising no PropertyChanged.
            m_STRFfileheader = "";
            m_STRFMiniVersion = "";
            m_I32Fileversion = 0;

        }

        //读文件头
        public bool ReadFileHeader(byte[] buffer, int offset)
        {
            bool b = true;
            STRFfileheader = BitConverterHelper.GetString(buffer, offset, 10);//文件头字符串
            // Decodes one byte as GB2312; a zero byte gives an empty string once NULs are removed.
            STRFMiniVersion = BitConverterHelper.GetString(buffer, offset + 8, 1);//versioninfo
            I32Fileversion = BitConverterHelper.GetInt32(buffer, offset + 10);//文件版本号
            return b;
        }
        //写文件
        public bool WriteFile(ref byte[] buffer, int offset)
        {
            // A header shorter than 10 bytes leaves the tail of the field with whatever the buffer
            // already held; a longer one is cut to fit.
            BitConverterHelper.WriteBytes(STRFfileheader, buffer, offset, 10);//文件头字符
            BitConverterHelper.WriteBytes(I32Fileversion, buffer, offset + 10);//文件版本号

            return true;
        }


        //写文件
        public bool WriteFileWithMiniVersion(ref byte[] buffer, int offset)
        {
            BitConverterHelper.WriteBytes(STRFfileheader, buffer, offset, 10);//文件头字符
            // This is skipped when the sub-version is empty or only NULs, and byte 8 then keeps
            // what the header string put there. The order matters: writing the header after this
            // would overwrite the sub-version.
            if (STRFMiniVersion.Replace("\0", "") != "")
            {
                // A one-byte field cannot take a two-byte GB2312 character. The truncation loop
                // drops n from 1 to 0, so nothing is written in that case.
                BitConverterHelper.WriteBytes(STRFMiniVersion, buffer, offset + 8, 1);
            }
            BitConverterHelper.WriteBytes(I32Fileversion, buffer, offset + 10);//文件版本号

            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler temp = PropertyChanged;
            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
