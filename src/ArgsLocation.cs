/*
 * Holds five 32-bit integers, the positions named in the field comments, and maps them to a
 * 20-byte block of a buffer at offsets 0, 4, 8, 12 and 16 through BitConverterHelper. The integers
 * use the machine's byte order. Each setter raises PropertyChanged only when the value changes, so
 * bound views refresh after ReadArgsLocation or Clear. ReadArgsLocation and WriteFile share one
 * layout, so a block written by one reads back unchanged by the other.
 */
using System.ComponentModel;

namespace GARNOMEX
{
    //采集参数目录结构参数
    public class ArgsLocation : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start at 0, the same value Clear restores.
        /// </summary>
        int m_I32TestArgsIndex = 0;
        int m_I32WaveDataIndex = 0;
        int m_I32AnalyseResultIndex = 0;
        int m_I32TestMethodIndex = 0;
        int m_I32CoordinateIndex = 0;


        //测试参数位置
        public int I32TestArgsIndex
        {
            get { return m_I32TestArgsIndex; }
            set
            {
                // Assigning the same value raises no event, so calling Clear on an object that is
                // already all zero notifies nothing.
                if (m_I32TestArgsIndex != value)
                {
                    m_I32TestArgsIndex = value;
                    this.OnPropertyChanged("I32TestArgsIndex");
                }
            }
        }
        //波形数据位置
        public int I32WaveDataIndex
        {
            get { return m_I32WaveDataIndex; }
            set
            {
                if (m_I32WaveDataIndex != value)
                {
                    m_I32WaveDataIndex = value;
                    this.OnPropertyChanged("I32WaveDataIndex");
                }
            }
        }
       	
        //分析结果位置
        public int I32AnalyseResultIndex
        {
            get { return m_I32AnalyseResultIndex; }
            set
            {
                if (m_I32AnalyseResultIndex != value)
                {
                    m_I32AnalyseResultIndex = value;
                    this.OnPropertyChanged("I32AnalyseResultIndex");
                }
            }
        }
         //测试内容类型和测试版本信息
        public int I32TestMethodIndex
        {
            get { return m_I32TestMethodIndex; }
            set
            {
                if (m_I32TestMethodIndex != value)
                {
                    m_I32TestMethodIndex = value;
                    this.OnPropertyChanged("I32TestMethodIndex");
                }
            }
        }
	//坐标信息
        public int I32CoordinateIndex
        {
            get { return m_I32CoordinateIndex; }
            set
            {
                if (m_I32CoordinateIndex != value)
                {
                    m_I32CoordinateIndex = value;
                    this.OnPropertyChanged("I32CoordinateIndex");
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null check, so a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler temp = PropertyChanged;
            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        //采集参数目录结构参数清零
        public void Clear()
        {
            // Clear assigns through the properties, not the fields, so listeners get one
            // PropertyChanged for each field that was non-zero.
            I32TestArgsIndex = 0;
            I32WaveDataIndex = 0;
            I32AnalyseResultIndex = 0;
            I32TestMethodIndex = 0;
            I32CoordinateIndex = 0;
        }
        public bool ReadArgsLocation(byte[] buffer, int offset)
        {
            // The buffer must hold at least offset + 20 bytes, or BitConverter throws, since
            // nothing here catches. The result is always true, and no value is range-checked.
            bool b = true;
            I32TestArgsIndex = BitConverterHelper.GetInt32(buffer, offset);//测试参数位置
            I32WaveDataIndex = BitConverterHelper.GetInt32(buffer, offset + 4);//波形数据位置
            I32AnalyseResultIndex = BitConverterHelper.GetInt32(buffer, offset + 8);//分析结果位置
            I32TestMethodIndex = BitConverterHelper.GetInt32(buffer, offset + 12);//测试内容类型和测试版本信息
            I32CoordinateIndex = BitConverterHelper.GetInt32(buffer, offset + 16);//坐标信息
            return b;
        }
        //写文件
        public bool WriteFile(ref byte[] buffer, int offset)
        {
            // Writes the same 20-byte layout that ReadArgsLocation reads. The helper results are
            // not checked, so a buffer too short for all five values still gives true, with the
            // bytes that fit already written.
            BitConverterHelper.WriteBytes(I32TestArgsIndex, buffer, offset);//测试参数位置
            BitConverterHelper.WriteBytes(I32WaveDataIndex, buffer, offset+4);//波形数据位置
            BitConverterHelper.WriteBytes(I32AnalyseResultIndex, buffer, offset + 8);//分析结果位置
            BitConverterHelper.WriteBytes(I32TestMethodIndex, buffer, offset + 12);//测试内容类型和测试版本信息
            BitConverterHelper.WriteBytes(I32CoordinateIndex, buffer, offset + 16);

            return true;
        }
    
    }
}
