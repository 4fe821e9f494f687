/*
 * Holds Flongitude and Fdimensionality as floats and maps them to an 8-byte block: Flongitude at
 * offset and Fdimensionality at offset + 4. The setters raise PropertyChanged on every assignment,
 * even an unchanged value, so each read notifies listeners twice.
 */
using System.ComponentModel;

namespace GARNOMEX
{
    public class Coordinate : INotifyPropertyChanged
    {

        float m_FLongitude = 0;//经度
        float m_FDimensionality = 0;//维度
        /// <summary>
        /// 经度
        /// </summary>
        public float Flongitude
        {
            get { return m_FLongitude; }
            set
            {
                m_FLongitude = value;
                this.OnPropertyChanged("Flongitude");
            }
        }

        /// <summary>
        /// 维度
        /// </summary>
        public float Fdimensionality
        {
            get { return m_FDimensionality; }
            set
            {
                m_FDimensionality = value;
                this.OnPropertyChanged("Fdimensionality");
            }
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
        /// <summary>
        /// Clear assigns through the properties, so two notifications fire even when both values
        /// were already zero.
        /// </summary>
        public void Clear()
        {
            Flongitude = 0;
            Fdimensionality = 0;
        }

        //读坐标
        public bool ReadTestMethod(byte[] buffer, int offset)
        {
            // Needs offset + 8 bytes in the buffer; the result is always true.
            bool b = true;
            Flongitude = BitConverterHelper.GetFloat(buffer, offset);//经度
            Fdimensionality = BitConverterHelper.GetFloat(buffer, offset+4);//维度
            return b;
        }
        //写文件
        public bool WriteFile(ref byte[] buffer, int offset)
        {
            // Uses the same layout as the read. Helper failures are not reported, so the result is
            // always true.
            BitConverterHelper.WriteBytes(Flongitude, buffer, offset);//经度
            BitConverterHelper.WriteBytes(Fdimensionality, buffer, offset + 4);//维度

            return true;
        }
    }
}
