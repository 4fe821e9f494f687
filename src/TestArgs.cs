/*
 * Holds one pile test's parameters as change-notifying properties and converts them to and from
 * two fixed binary layouts: a 226-byte one with 50-byte strings, and a 103-byte legacy one with
 * 9-byte strings. Both layouts keep the same field order. Only the string widths differ, so each
 * legacy offset sits 41 bytes earlier up to the remark and 82 bytes earlier after it. The read
 * methods assign through the property setters, so every changed value raises PropertyChanged for
 * bound views. Clear resets the backing fields directly and raises nothing. Callers pass a buffer
 * they own plus a byte offset where the record starts.
 */
using System.Text;
using System.ComponentModel;

namespace GARNOMEX
{
    public class TestArgs : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start at zero, or at an empty string rather than null for the three text
        /// fields, and Clear puts every field back to exactly these values.
        /// </summary>
        private string m_STRProjectName = "";
        private float m_FPresetLength;
        private int m_I32PileDiameter;
        private int m_I32DefaultWaveSpeed;
        private int m_I32HighPassFilter;
        private int m_I32LowPassFilter;
        private int m_I32IsIntegrate;
        private int m_I32SensorType;
        private int m_I32E;
        private int m_I32HeadPosition;
        private int m_I32BottomPosition;
        private int m_I32DefectLocation;
        private int m_I32AutoSampleInterval;
        private float m_FSampleInterval;
        private float m_FProbeCoefficient;
        private int m_I32SampleNumber;
        private int m_I32SampleLength;

        private string m_STRRemark = "";

        /// <summary>
        /// Kept as a plain 32-bit integer and copied unchanged between the layouts; only the
        /// 226-byte reader checks its sign.
        /// </summary>
        private int m_Int32TestDate;

        private int m_I32TransferMode;

        private float m_FExponentialAmplificationLoc;

        /// <summary>
        /// Only the 226-byte layout reads this back; the legacy reader skips its slot, so after an
        /// old-format read it keeps whatever value it had.
        /// </summary>
        private string m_STRPileID = "";

        /// <summary>
        /// Leaves every field at its initializer value, so a new instance matches one just passed
        /// through Clear.
        /// </summary>
        public TestArgs()
        {
             
        }

        /// <summary>
        /// Raised by each setter on a real change, so ReadPRTTestArgs and ReadOldPRTTestArgs fire
        /// it once for every field whose value they alter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 项目名称
        /// </summary>
        public string STRProjectName
        {
            get { return m_STRProjectName; }
            set
            {
                // Storing and notifying only on inequality means assigning the same value again
                // raises nothing; the float properties use this same exact != comparison.
                if (m_STRProjectName != value)
                {
                    m_STRProjectName = value;
                    OnPropertyChanged("STRProjectName");
                }
            }
        }
        /// <summary>
        /// 桩标称长度
        /// </summary>
        public float FPresetLength
        {
            get { return m_FPresetLength; }
            set
            {
                if (m_FPresetLength != value)
                {
                    m_FPresetLength = value;
                    OnPropertyChanged("FPresetLength");
                }
            }
        }


        /// <summary>
        /// 砼灌注桩直径（mm）
        /// </summary>
        public int I32PileDiameter
        {
            get { return m_I32PileDiameter; }
            set
            {
                if (m_I32PileDiameter != value)
                {
                    m_I32PileDiameter = value;
                    OnPropertyChanged("I32PileDiameter");
                }
            }
        }

        /// <summary>
        /// 桩身兼测实测波速(m/s)
        /// </summary>
        public int I32DefaultWaveSpeed
        {
            get { return m_I32DefaultWaveSpeed; }
            set
            {
                if (m_I32DefaultWaveSpeed != value)
                {
                    m_I32DefaultWaveSpeed = value;
                    OnPropertyChanged("I32DefaultWaveSpeed");
                }
            }
        }
        /// <summary>
        /// 高通滤波器(HZ)
        /// </summary>
        public int I32HighPassFilter
        {
            get { return m_I32HighPassFilter; }
            set
            {
                if (m_I32HighPassFilter != value)
                {
                    m_I32HighPassFilter = value;
                    OnPropertyChanged("I32HighPassFilter");
                }
            }
        }
        /// <summary>
        /// 低通滤波器(HZ)
        /// </summary>
        public int I32LowPassFilter
        {
            get { return m_I32LowPassFilter; }
            set
            {
                if (m_I32LowPassFilter != value)
                {
                    m_I32LowPassFilter = value;
                    OnPropertyChanged("I32LowPassFilter");
                }
            }
        }
        /// <summary>
        /// 速度曲线积分0：不积分
        /// </summary>
        public int I32IsIntegrate
        {
            get { return m_I32IsIntegrate; }
            set
            {
                if (m_I32IsIntegrate != value)
                {
                    m_I32IsIntegrate = value;
                    OnPropertyChanged("I32IsIntegrate");
                }
            }
        }
        /// <summary>
        /// 探头形式 0：压式 1：拉式
        /// </summary>
        public int I32SensorType
        {
            get { return m_I32SensorType; }
            set
            {
                if (m_I32SensorType != value)
                {
                    m_I32SensorType = value;
                    OnPropertyChanged("I32SensorType");
                }
            }
        }
        /// <summary>
        /// E触发电平值(mV)
        /// </summary>
        public int I32E
        {
            get { return m_I32E; }
            set
            {
                if (m_I32E != value)
                {
                    m_I32E = value;
                    OnPropertyChanged("I32E");
                }
            }
        }
        /// <summary>
        /// 开始采样时桩头位置(mm)
        /// </summary>
        public int I32HeadPosition
        {
            get { return m_I32HeadPosition; }
            set
            {
                if (m_I32HeadPosition != value)
                {
                    m_I32HeadPosition = value;
                    OnPropertyChanged("I32HeadPosition");
                }
            }
        }
        /// <summary>
        /// 开始采样时桩底位置(mm)
        /// </summary>
        public int I32BottomPosition
        {
            get { return m_I32BottomPosition; }
            set
            {
                if (m_I32BottomPosition != value)
                {
                    m_I32BottomPosition = value;
                    OnPropertyChanged("I32BottomPosition");
                }
            }
        }
        /// <summary>
        /// 预测缩进位置(mm)
        /// </summary>
        public int I32DefectLocation
        {
            get { return m_I32DefectLocation; }
            set
            {
                if (m_I32DefectLocation != value)
                {
                    m_I32DefectLocation = value;
                    OnPropertyChanged("I32DefectLocation");
                }
            }
        }
        /// <summary>
        /// 自动采样间隔(mm)：按该间距记录测点信号
        /// </summary>
        public int I32AutoSampleInterval
        {
            get { return m_I32AutoSampleInterval; }
            set
            {
                if (m_I32AutoSampleInterval != value)
                {
                    m_I32AutoSampleInterval = value;
                    OnPropertyChanged("I32AutoSampleInterval");
                }
            }
        }
        /// <summary>
        /// 采样位置间隔(m)
        /// </summary>
        public float FSampleInterval
        {
            get { return m_FSampleInterval; }
            set
            {
                if (m_FSampleInterval != value)
                {
                    m_FSampleInterval = value;
                    OnPropertyChanged("FSampleInterval");
                }
            }
        }
        /// <summary>
        /// 探头灵敏度(mV/g)
        /// </summary>
        public float FProbeCoefficient
        {
            get { return m_FProbeCoefficient; }
            set
            {
                if (m_FProbeCoefficient != value)
                {
                    m_FProbeCoefficient = value;
                    OnPropertyChanged("FProbeCoefficient");
                }
            }
        }
        /// <summary>
        /// 计划采集文件个数
        /// </summary>
        public int I32SampleNumber
        {
            get { return m_I32SampleNumber; }
            set
            {
                if (m_I32SampleNumber != value)
                {
                    m_I32SampleNumber = value;
                    OnPropertyChanged("I32SampleNumber");
                }
            }
        }
        /// <summary>
        /// 采样长度(ms)
        /// </summary>
        public int I32SampleLength
        {
            get { return m_I32SampleLength; }
            set
            {
                if (m_I32SampleLength != value)
                {
                    m_I32SampleLength = value;
                    OnPropertyChanged("I32SampleLength");
                }
            }
        }
        public string STRRemark
        {
            get { return m_STRRemark; }
            set
            {
                if (m_STRRemark != value)
                {
                    m_STRRemark = value;
                    OnPropertyChanged("STRRemark");
                }
            }
        }
        public int Int32TestDate
        {
            get { return m_Int32TestDate; }
            set
            {
                if (m_Int32TestDate != value)
                {
                    m_Int32TestDate = value;
                    OnPropertyChanged("Int32TestDate");
                }
            }
        }    
        /// <summary>
        /// 速度传输
        /// </summary>
        public int I32TransferMode
        {
            get { return m_I32TransferMode; }
            set
            {
                if (m_I32TransferMode != value)
                {
                    m_I32TransferMode = value;
                    OnPropertyChanged("I32TransferMode");
                }
            }
        }
        /// <summary>
        /// 指数放大位置
        /// </summary>
        public float FExponentialAmplificationLoc
        {
            get { return m_FExponentialAmplificationLoc; }
            set
            {
                if (m_FExponentialAmplificationLoc != value)
                {
                    m_FExponentialAmplificationLoc = value;
                    OnPropertyChanged("FExponentialAmplificationLoc");
                }
            }
        }


        /// <summary>
        /// 桩ID
        /// </summary>
        public string STRPileID
        {
            get { return m_STRPileID; }
            set
            {
                if (m_STRPileID != value)
                {
                    m_STRPileID = value;
                    OnPropertyChanged("STRPileID");
                }
            }
        }

        /// <summary>
        /// Assigns the backing fields instead of the properties, so no PropertyChanged is raised
        /// and bindings are not told about the reset; ReadOldPRTTestArgs calls it to discard a
        /// legacy record whose length failed its check.
        /// </summary>
        public void Clear()
        { 
            m_STRProjectName                = "";
            m_FPresetLength                 =0.0f;
            m_I32PileDiameter               =0;
            m_I32DefaultWaveSpeed                =0;
            m_I32HighPassFilter             =0;
            m_I32LowPassFilter              =0;            
            m_I32IsIntegrate                =0;
            m_I32SensorType                =0;
            m_I32E                          =0;
            m_I32HeadPosition               =0;
            m_I32BottomPosition             =0;
            m_I32DefectLocation             =0;
            m_I32AutoSampleInterval         =0;
            m_FSampleInterval               =0.0f;
            m_FProbeCoefficient             =0.0f;
            m_I32SampleNumber               =0;
            m_I32SampleLength               =0;
            m_STRRemark                     ="";
            m_Int32TestDate                 =0;                                    
            m_I32TransferMode               =0;
            m_FExponentialAmplificationLoc  = 0.0f;
            m_STRPileID = "";
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public bool ReadPRTTestArgs(byte[] buffer, int offset,int totalLength=226)
        {
            // ret is never set false here, so the only false results come from the early returns
            // below; a check that fails leaves the fields read before it already assigned and the
            // later ones untouched.
            bool ret = true;

            // Zero stands for the full record: 50 + 16×4 + 50 + 3×4 + 50 = 226 bytes.
            if (totalLength == 0)
                totalLength = 226;

            // j is the end of the field being considered and i is where it starts; a field is read
            // only when it ends within totalLength. Because j only grows, once one field does not
            // fit, none after it is read, so i never drifts from what was consumed. Example:
            // totalLength 176 reads through FExponentialAmplificationLoc (bytes 172–175) and
            // leaves STRPileID as it was.
            int j = 0;

            int i = 0;
            j = j + 50;
            if (j <= totalLength)
            {
                // The project name fills bytes 0–49; none of the three strings is validated.
                STRProjectName                  = BitConverterHelper.GetStringByUnicode(buffer, i + offset, 50); i = i + 50;
            }
             j = j + 4;
            if (j <= totalLength)
            {
                FPresetLength                   = BitConverterHelper.GetFloat(buffer, i + offset); 
                // Any length below 0.00001, such as 0 or a negative value, rejects the record.
                if (FPresetLength < 0.00001) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32PileDiameter                 = BitConverterHelper.GetInt32(buffer, i + offset);
                // The diameter is an int compared with 0.00001, so only values of 1 or more pass.
                if (I32PileDiameter < 0.00001) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32DefaultWaveSpeed             = BitConverterHelper.GetInt32(buffer, i + offset); 
                // On an int, <= 0.00001 likewise accepts only 1 and up.
                if (I32DefaultWaveSpeed <= 0.00001) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32HighPassFilter               = BitConverterHelper.GetInt32(buffer, i + offset); 
                // From here the integer checks only reject negatives, so 0 passes.
                if (I32HighPassFilter <0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32LowPassFilter                = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32LowPassFilter < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32IsIntegrate                  = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32IsIntegrate < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32SensorType                  = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32SensorType < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32E                            = BitConverterHelper.GetInt32(buffer, i + offset);
 
                // A stored trigger level of 0 becomes 1 before the sign check, so it never reads
                // back as 0; a negative value still rejects the record.
                if (I32E == 0) I32E = 1;
                if (I32E < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32HeadPosition                 = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32HeadPosition < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32BottomPosition               = BitConverterHelper.GetInt32(buffer, i + offset); 
                if (I32BottomPosition < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32DefectLocation               = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32DefectLocation < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32AutoSampleInterval           = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32AutoSampleInterval < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                // Floats are rejected only when negative, so 0.0 passes.
                FSampleInterval                 = BitConverterHelper.GetFloat(buffer, i + offset);
                if (FSampleInterval < 0.0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                FProbeCoefficient                = BitConverterHelper.GetFloat(buffer, i + offset); 
                if (FProbeCoefficient < 0.0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32SampleNumber                 = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32SampleNumber < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32SampleLength                 = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32SampleLength < 0) return false;
                i = i + 4;
            }
            j = j + 50;
            if (j <= totalLength)
            {
                // The remark fills bytes 114–163.
                STRRemark                       = BitConverterHelper.GetStringByUnicode(buffer, i + offset, 50); i = i + 50;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                Int32TestDate                   = BitConverterHelper.GetInt32(buffer, i + offset);
                if (Int32TestDate < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32TransferMode                 = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32TransferMode < 0) return false;
                i = i + 4;
            }
           
            j = j + 4;
            if (j <= totalLength)
            {
                FExponentialAmplificationLoc    = BitConverterHelper.GetFloat(buffer, i + offset);
                if (FExponentialAmplificationLoc < 0.0) return false;
                i = i + 4;
            }
            j = j + 50;
            if (j <= totalLength)
            {
                // The pile ID fills bytes 176–225 and is the last field, so a totalLength below
                // 226 keeps the previous ID.
                STRPileID = BitConverterHelper.GetStringByUnicode(buffer, i + offset, 50); i = i + 50;
            }
           
            // Reaching here always gives true, even for a negative totalLength, where no field
            // fits and nothing is read.
            return ret;
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public bool WriteFile(ref byte[] buffer,int offset)
        {
            // Writes at fixed offsets that mirror ReadPRTTestArgs field by field, spanning offset
            // through offset+225, with no validation and no length check here. The ref parameter
            // is never reassigned, and the result is always true.
            BitConverterHelper.WriteBytesByUnicode(this.STRProjectName, buffer, 0+offset, 50);
            // Each number takes 4 bytes, so the sixteen numeric fields step by 4 from 50 to 110,
            // and the remark starts at 114.
            BitConverterHelper.WriteBytes(this.FPresetLength, buffer, 50 + offset);
            BitConverterHelper.WriteBytes(this.I32PileDiameter, buffer, 54 + offset);
            BitConverterHelper.WriteBytes(this.I32DefaultWaveSpeed, buffer, 58 + offset);
            BitConverterHelper.WriteBytes(this.I32HighPassFilter, buffer, 62 + offset);
            BitConverterHelper.WriteBytes(this.I32LowPassFilter, buffer, 66 + offset);
            BitConverterHelper.WriteBytes(this.I32IsIntegrate, buffer, 70 + offset);
            BitConverterHelper.WriteBytes(this.I32SensorType, buffer, 74 + offset);
            BitConverterHelper.WriteBytes(this.I32E, buffer, 78 + offset);
            BitConverterHelper.WriteBytes(this.I32HeadPosition, buffer, 82 + offset);
            BitConverterHelper.WriteBytes(this.I32BottomPosition, buffer, 86 + offset);
            BitConverterHelper.WriteBytes(this.I32DefectLocation, buffer, 90 + offset);
            BitConverterHelper.WriteBytes(this.I32AutoSampleInterval, buffer, 94 + offset);
            BitConverterHelper.WriteBytes(this.FSampleInterval, buffer, 98 + offset);
            BitConverterHelper.WriteBytes(this.FProbeCoefficient, buffer, 102 + offset);
            BitConverterHelper.WriteBytes(this.I32SampleNumber, buffer, 106 + offset);
            BitConverterHelper.WriteBytes(this.I32SampleLength, buffer, 110 + offset);
            BitConverterHelper.WriteBytesByUnicode(this.STRRemark, buffer, 114 + offset, 50);
            // After the 50-byte remark, the last three numbers sit at 164, 168 and 172, and the
            // pile ID then fills 176–225.
            BitConverterHelper.WriteBytes(this.Int32TestDate, buffer, 164 + offset);
            BitConverterHelper.WriteBytes(this.I32TransferMode, buffer, 168 + offset);
            BitConverterHelper.WriteBytes(this.FExponentialAmplificationLoc, buffer, 172 + offset);
            BitConverterHelper.WriteBytesByUnicode(this.STRPileID, buffer, 176 + offset, 50);
           
            return true;
        }


        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public bool ReadOldPRTTestArgs(byte[] buffer, int offset, int totalLength = 103)
        {
            // Unlike the newer reader, the length check only sets ret and reading goes on. Only
            // that failure reaches the Clear at the end; every other check returns false at once
            // and leaves the fields read so far in place.
            bool ret = true;

            // Zero stands for the full legacy record: 9 + 16×4 + 9 + 3×4 + 9 = 103 bytes.
            if (totalLength == 0)
                totalLength = 103;

            int j = 0;

            int i = 0;
            j = j + 9;
            if (j <= totalLength)
            {
                // Legacy strings are 9 bytes and read with GetString rather than the Unicode
                // reader used by the 226-byte layout.
                STRProjectName                  = BitConverterHelper.GetString(buffer, i + offset, 9); i = i + 9;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                FPresetLength                   = BitConverterHelper.GetFloat(buffer, i + offset); i = i + 4;
                // A length outside (0.00001, 1000] marks the record bad without stopping. Example:
                // 1500.0 sets ret false, the rest is still read and checked, and if no later check
                // returns early, Clear empties the object before false is returned.
                if ((FPresetLength < 0.00001) || (FPresetLength > 1000)) ret = false;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32PileDiameter                 = BitConverterHelper.GetInt32(buffer, i + offset); 
                if (I32PileDiameter < 0.00001) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32DefaultWaveSpeed             = BitConverterHelper.GetInt32(buffer, i + offset); 
                // The strict < here and the <= in the newer reader accept the same integers, 1 and
                // up.
                if (I32DefaultWaveSpeed < 0.00001) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32HighPassFilter               = BitConverterHelper.GetInt32(buffer, i + offset); 
                if (I32HighPassFilter < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32LowPassFilter                = BitConverterHelper.GetInt32(buffer, i + offset); 
                if (I32LowPassFilter < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32IsIntegrate                  = BitConverterHelper.GetInt32(buffer, i + offset); 
                if (I32IsIntegrate < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32SensorType                  = BitConverterHelper.GetInt32(buffer, i + offset);
                if (I32SensorType < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32E                            = BitConverterHelper.GetInt32(buffer, i + offset); i = i + 4;
                if (I32E == 0) I32E = 1;
                // After 0 is turned into 1, this layout also caps the trigger level at 10000.
                if ((I32E < 0) || (I32E > 10000)) return false;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                // Head and bottom positions are taken without any check in this layout.
                I32HeadPosition                 = BitConverterHelper.GetInt32(buffer, i + offset); i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32BottomPosition               = BitConverterHelper.GetInt32(buffer, i + offset); i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32DefectLocation               = BitConverterHelper.GetInt32(buffer, i + offset); 
                if (I32DefectLocation < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32AutoSampleInterval           = BitConverterHelper.GetInt32(buffer, i + offset); 
                if (I32AutoSampleInterval < 0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                FSampleInterval                 = BitConverterHelper.GetFloat(buffer, i + offset); 
                if (FSampleInterval < 0.0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                FProbeCoefficient                = BitConverterHelper.GetFloat(buffer, i + offset); 
                if (FProbeCoefficient < 0.0) return false;
                i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32SampleNumber                 = BitConverterHelper.GetInt32(buffer, i + offset); i = i + 4;
                // Stricter than the newer reader: 1 to 100 planned files, and below, a sample
                // length of 1 to 2048. So 0 rejects here, though it passes in ReadPRTTestArgs.
                if ((I32SampleNumber <= 0) || (I32SampleNumber > 100)) return false;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32SampleLength                 = BitConverterHelper.GetInt32(buffer, i + offset); i = i + 4;
                if ((I32SampleLength <= 0) || (I32SampleLength > 2048)) return false;
            }
            j = j + 9;
            if (j <= totalLength)
            {
                STRRemark                       = BitConverterHelper.GetString(buffer, i + offset, 9); i = i + 9;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                // Date, transfer mode and exponential amplification location are read with no
                // check.
                Int32TestDate                   = BitConverterHelper.GetInt32(buffer, i + offset); i = i + 4;
            }
            j = j + 4;
            if (j <= totalLength)
            {
                I32TransferMode                 = BitConverterHelper.GetInt32(buffer, i + offset); i = i + 4;
            }

            j = j + 4;
            if (j <= totalLength)
            {
                FExponentialAmplificationLoc    = BitConverterHelper.GetFloat(buffer, i + offset); i = i + 4;
            }

            j = j + 9;
            if (j <= totalLength)
            {
                // The last 9 bytes (94–102) are stepped over without any assignment, which is why
                // STRPileID survives an old-format read.
                i = i + 9;
            }
            // Only the length check sets ret false, so only that failure wipes every field, and
            // the wipe raises no PropertyChanged.
            if (!ret)
            {
                Clear();
            }
            return ret;
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public bool WriteOldFile(ref byte[] buffer, int offset)
        {
            // Offsets mirror ReadOldPRTTestArgs: 9-byte strings at 0 and 73, numbers every 4 bytes
            // from 9 to 69 and at 82, 86 and 90, spanning offset through offset+102.
            BitConverterHelper.WriteBytes(this.STRProjectName, buffer, 0 + offset, 9);
            BitConverterHelper.WriteBytes(this.FPresetLength, buffer, 9 + offset);
            BitConverterHelper.WriteBytes(this.I32PileDiameter, buffer, 13 + offset);
            BitConverterHelper.WriteBytes(this.I32DefaultWaveSpeed, buffer, 17 + offset);
            BitConverterHelper.WriteBytes(this.I32HighPassFilter, buffer, 21 + offset);
            BitConverterHelper.WriteBytes(this.I32LowPassFilter, buffer, 25 + offset);
            BitConverterHelper.WriteBytes(this.I32IsIntegrate, buffer, 29 + offset);
            BitConverterHelper.WriteBytes(this.I32SensorType, buffer, 33 + offset);
            BitConverterHelper.WriteBytes(this.I32E, buffer, 37 + offset);
            BitConverterHelper.WriteBytes(this.I32HeadPosition, buffer, 41 + offset);
            BitConverterHelper.WriteBytes(this.I32BottomPosition, buffer, 45 + offset);
            BitConverterHelper.WriteBytes(this.I32DefectLocation, buffer, 49 + offset);
            BitConverterHelper.WriteBytes(this.I32AutoSampleInterval, buffer, 53 + offset);
            BitConverterHelper.WriteBytes(this.FSampleInterval, buffer, 57 + offset);
            BitConverterHelper.WriteBytes(this.FProbeCoefficient, buffer, 61 + offset);
            BitConverterHelper.WriteBytes(this.I32SampleNumber, buffer, 65 + offset);
            BitConverterHelper.WriteBytes(this.I32SampleLength, buffer, 69 + offset);
            BitConverterHelper.WriteBytes(this.STRRemark, buffer, 73 + offset, 9);
            BitConverterHelper.WriteBytes(this.Int32TestDate, buffer, 82 + offset);
            BitConverterHelper.WriteBytes(this.I32TransferMode, buffer, 86 + offset);
            BitConverterHelper.WriteBytes(this.FExponentialAmplificationLoc, buffer, 90 + offset);
            // The pile ID goes into the 9 bytes at 94, which ReadOldPRTTestArgs skips.
            BitConverterHelper.WriteBytes(this.STRPileID, buffer, 94 + offset, 9);
            return true;
        }
        // Create the OnPropertyChanged method to raise the event
        private void OnPropertyChanged(string propertyName)
        {
           
            // The handler is copied to a local first, so a subscriber removed on another thread
            // between the null test and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
