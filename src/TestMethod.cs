/*
 * Holds a measurement mode number and a short version string. ReadTestMethod and WriteFile map
 * them to 8 bytes: an Int32 mode at offset and a 4-byte GB2312 version at offset + 4. ReadVersion
 * and WriteVersionFile treat the version alone as a 10-byte field at offset, so each pair works
 * only on blocks laid out its own way.
 */
using System.Text;
using System.ComponentModel;

namespace GARNOMEX
{
    /// <summary>
    /// 测量模式 0投入 1预打 2正式 3标定 4停机 5错误 6休眠 7FFT界面参数读取 其余预留
    /// </summary>
    public class TestMethod : INotifyPropertyChanged
    {
        int m_I32MmeasurementModel = 0;//测量模式
        string m_STRVersionMessage = "";
        /// <summary>
        /// 测量模式 0投入 1预打 2正式 3标定 4停机 5错误 6休眠 7FFT界面参数读取 其余预留
        /// </summary>
        public int I32MmeasurementModel
        {
            get { return m_I32MmeasurementModel; }
            set
            {
                // There is no equality check, so every assignment, including each read, notifies
                // listeners.
                m_I32MmeasurementModel = value;
                this.OnPropertyChanged("I32MmeasurementModel");
            }
        }
        /// <summary>
        /// 版本信息
        /// </summary>
        public string STRVersionMessage
        {
            get { return m_STRVersionMessage; }
            set
            {
                m_STRVersionMessage = value;
                this.OnPropertyChanged("STRVersionMessage");
            }
        }
        /// <summary>
        /// Resets the fields directly, raising no PropertyChanged.
        /// </summary>
        public void Clear()
        {
            m_I32MmeasurementModel = 0;
            m_STRVersionMessage = "";
        }

        //读结构参数文件
        public bool ReadTestMethod(byte[] buffer, int offset)
        {
            bool b = true;
            I32MmeasurementModel = BitConverterHelper.GetInt32(buffer, offset);//测量模式
            STRVersionMessage = BitConverterHelper.GetString(buffer, offset + 4, 4);//版本字符串
            return b;
        }
        //写文件
        public bool WriteFile(ref byte[] buffer, int offset)
        {
            bool result = true;
            BitConverterHelper.WriteBytes(I32MmeasurementModel, buffer, offset);//测量模式
            // A version longer than 4 GB2312 bytes is cut; a shorter one leaves the rest of the
            // field as it was in the buffer.
            BitConverterHelper.WriteBytes(STRVersionMessage, buffer, offset + 4, 4);//版本字符串

            return result;
        }

        public bool WriteVersionFile(ref byte[] buffer, int offset)
        {
            bool result = true;
            // Replaces the held version with myAppVersionInfo.AppVersion before writing,
            // overwriting whatever ReadVersion or ReadTestMethod had loaded.
            STRVersionMessage = myAppVersionInfo.AppVersion;
            BitConverterHelper.WriteBytes(STRVersionMessage, buffer, offset, 10);//版本字符串

            return result;
        }

        //读版本信息
        public bool ReadVersion(byte[] buffer, int offset)
        {
            bool b = true;
            STRVersionMessage = BitConverterHelper.GetString(buffer, offset, 10);//版本字符串
            return b;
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
