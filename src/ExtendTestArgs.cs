/*
 * Holds extended test settings and maps them to an 86-byte block. The layout is: a byte at 0, a
 * 15-byte array at 1, an int at 16, bytes at 20 and 21, ints at 22, 26 and 30, a 48-byte GB2312
 * string at 34 and an int at 82. ReadExtendTestArgs fills every property, then checks three of
 * them. If any check fails, it calls Clear and returns false. WriteFile writes the same layout
 * back. The Old pair reads and writes only the int at offset 16.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace GARNOMEX
{
    public class ExtendTestArgs : INotifyPropertyChanged
    {
        byte m_I32StackingWay = 0;
        /// <summary>
        /// Always 15 bytes after construction or Clear, matching the 15-byte slot at offset + 1.
        /// </summary>
        byte[] m_ByteStackingFold = new byte[15];
        int m_I32PointSourceFrom = 0;//点声源加速固定高度
        byte m_BPointSourceDistance = 0;//点声源距离子模式
        byte m_BTriggerChannel = 0;	//未定义
        int m_I32PileShape = 0;	//桩型
        int m_I32SecondPileDiameter = 0;//现属性（桩径）
        int m_I32ConcreteGrade = 0;//现属性（混凝土标号）
        String m_STRSerialNumber = string.Empty;//序列编号
        int m_I32PileClasses = 0;//桩型等级

        //叠加方式
        public byte I32StackingWay
        {
            get { return m_I32StackingWay; }
            set
            {
                if (m_I32StackingWay != value)
                {
                    m_I32StackingWay = value;
                    this.OnPropertyChanged("I32StackingWay");
                }
            }
        }
        //叠加倍数
        public byte[] ByteStackingFold
        {
            get { return m_ByteStackingFold; }

            set
            {
                // The setter compares array references, not contents, so every read raises a
                // notification, because GetBytes always supplies a new array.
                if (m_ByteStackingFold != value)
                {
                    m_ByteStackingFold = value;
                    this.OnPropertyChanged("ByteStackingFold");
                }

            }

        }
        //点声源且南距离加密后高度
        public int I32PointSourceFrom
        {
            get { return m_I32PointSourceFrom; }
            set
            {
                if (m_I32PointSourceFrom != value)
                {
                    m_I32PointSourceFrom = value;
                    this.OnPropertyChanged("I32PointSourceFrom");
                }
            }
        }
        //点声源距离子模式
        public byte BPointSourceDistance
        {
            get { return m_BPointSourceDistance; }
            set
            {
                if (m_BPointSourceDistance != value)
                {
                    m_BPointSourceDistance = value;
                    this.OnPropertyChanged("BPointSourceDistance");
                }
            }
        }

        //未定义
        public byte BTriggerChannel
        {
            get { return m_BTriggerChannel; }
            set
            {
                if (m_BTriggerChannel != value)
                {
                    m_BTriggerChannel = value;
                    this.OnPropertyChanged("BTriggerChannel");
                }
            }
        }

        //桩型
        public int I32PileShape
        {

            get { return m_I32PileShape; }
            set
            {
                if (m_I32PileShape != value)
                {
                    m_I32PileShape = value;
                    this.OnPropertyChanged("I32PileShape");
                }
            }
        }
        //桩径
        public int I32PileDiameterDiameter
        {
            get { return m_I32SecondPileDiameter; }
            set
            {
                if (m_I32SecondPileDiameter != value)
                {
                    m_I32SecondPileDiameter = value;
                    this.OnPropertyChanged("I32PileDiameterDiameter");
                }
            }

        }

        //混凝土标号
        public int I32ConcreteGrade
        {
            get { return m_I32ConcreteGrade; }
            set
            {
                if (m_I32ConcreteGrade != value)
                {
                    m_I32ConcreteGrade = value;
                    this.OnPropertyChanged("I32ConcreteGrade");
                }
            }

        }

        //序列编号
        public String STRSerialNumber
        {
            get { return m_STRSerialNumber; }
            set
            {
                // C# compares strings by value here, so re-reading the same serial number raises
                // no event.
                if (m_STRSerialNumber != value)
                {
                    m_STRSerialNumber = value;
                    this.OnPropertyChanged("STRSerialNumber");
                }
            }
        }

        //桩型等级
        public int I32PileClasses
        {
            get { return m_I32PileClasses; }
            set
            {
                if (m_I32PileClasses != value)
                {
                    m_I32PileClasses = value;
                    this.OnPropertyChanged("I32PileClasses");
                }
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
        //清零
        public void Clear()
        {
            // Clear writes the fields directly, so unlike the setters it raises no PropertyChanged
            // and bound views are not told about the reset. ByteStackingFold gets a fresh zeroed
            // 15-byte array.
            m_I32StackingWay = 0;//叠加方式
            m_ByteStackingFold = new byte[15];//最大叠加倍数
            m_I32PointSourceFrom = 0;	//点声源且南距离加密后高度
            m_BPointSourceDistance = 0; //点声源距离子模式 
            m_BTriggerChannel = 0;//未定义
            m_I32PileShape = 0;//桩型
            m_I32SecondPileDiameter = 0;//桩径
            m_I32ConcreteGrade = 0;//混凝土标号
            m_STRSerialNumber = string.Empty;//序列编号
            m_I32PileClasses = 0;//桩类
        }


        //读文件
        public bool ReadExtendTestArgs(byte[] buffer, int offset)
        {
            // Every field is read before any check runs, so the buffer must hold offset + 86 bytes
            // even when an early value turns out to be out of range.
            bool result = true;
            I32StackingWay = BitConverterHelper.GetByte(buffer, offset);
            ByteStackingFold = BitConverterHelper.GetBytes(buffer, offset + 1, 15);
            I32PointSourceFrom = BitConverterHelper.GetInt32(buffer, offset + 16);//点声源点声源且南距离加密后高度(1)
            //默认的出厂时，点声源距离子模式为1
            BPointSourceDistance = BitConverterHelper.GetByte(buffer, offset + 20);//点声源距离子模式 （2）
            BTriggerChannel = BitConverterHelper.GetByte(buffer, offset + 21);
            //默认的出厂时，桩型参数设置为0
            if (m_BPointSourceDistance > 10 || m_BPointSourceDistance < 0)
            {
                // A sub-mode above 10 fails the read.
                result = false;
            }
            I32PileShape = BitConverterHelper.GetInt32(buffer, offset + 22);
            // Pile shape must lie in 0..10 inclusive; for example, 11 or -1 fails.
            if (I32PileShape > 10 || I32PileShape < 0)
            {
                result = false;
            }
            I32PileDiameterDiameter = BitConverterHelper.GetInt32(buffer, offset + 26);
            // For an int, below 0.00001 means 0 or negative, so the diameter must be 1 to 10000. A
            // stored 0 fails the read and clears everything.
            if (I32PileDiameterDiameter < 0.00001 || I32PileDiameterDiameter > 10000)
            {
                result = false;
            }
            I32ConcreteGrade = BitConverterHelper.GetInt32(buffer, offset + 30);
            STRSerialNumber = BitConverterHelper.GetString(buffer, offset + 34, 48);//目前未使用
            I32PileClasses = BitConverterHelper.GetInt32(buffer, offset + 82);//桩型等级
            // A pile class outside 0..3 is replaced by 0 and, unlike the checks above, does not
            // fail the read.
            if (I32PileClasses > 3 || I32PileClasses < 0)
            {
                I32PileClasses = 0;
            }
            if (!result)
            {
                // A failed check discards every field, including those read correctly, then
                // returns false.
                Clear();
            }
            return result;
        }
        //写文件
        public bool WriteFile(ref byte[] buffer, int offset)
        {
            // Uses the same offsets as the read. The 15-byte copy needs ByteStackingFold to hold
            // at least 15 bytes. A serial number longer than 48 GB2312 bytes is cut at a character
            // boundary. The result is true whatever the helpers return.
            BitConverterHelper.WriteBytes(I32StackingWay, buffer, offset);
            BitConverterHelper.WriteBytes(ByteStackingFold, buffer, offset + 1, 15);
            BitConverterHelper.WriteBytes(I32PointSourceFrom, buffer, offset + 16);
            BitConverterHelper.WriteBytes(BPointSourceDistance, buffer, offset + 20);
            BitConverterHelper.WriteBytes(BTriggerChannel, buffer, offset + 21);
            BitConverterHelper.WriteBytes(I32PileShape, buffer, offset + 22);
            BitConverterHelper.WriteBytes(I32PileDiameterDiameter, buffer, offset + 26);
            BitConverterHelper.WriteBytes(I32ConcreteGrade, buffer, offset + 30);
            BitConverterHelper.WriteBytes(STRSerialNumber, buffer, offset + 34, 48);
            BitConverterHelper.WriteBytes(I32PileClasses, buffer, offset + 82);

            return true;
        }

        /// <summary>
        /// 旧的点源加密后上层高度
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool ReadOldExtendTestArgs(byte[] buffer, int offset)
        {
            // Reads only the int at offset + 16. A value outside 0..10000 clears every field, yet
            // the method still returns true.
            bool result = true;
            I32PointSourceFrom = BitConverterHelper.GetInt32(buffer, offset + 16);//点声源点声源且南距离加密后高度

            if (I32PointSourceFrom < 0 || I32PointSourceFrom > 10000)
            {
                Clear();
            }

            return result;
        }

        /// <summary>
        /// 旧的点源加密后上层高度
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool WriteOldFile(ref byte[] buffer, int offset)
        {
            // Writes only the int at offset + 16 and leaves the rest of the block as it already
            // was in the buffer.
            BitConverterHelper.WriteBytes(I32PointSourceFrom, buffer, offset + 16);//点声源点声源且南距离加密后高度

            return true;
        }
    }




}
