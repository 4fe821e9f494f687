/*
 * Holds multi-channel waveform samples as one float array per channel, plus a flag per channel
 * saying whether any sample is non-zero. Samples are stored channel after channel, each channel
 * being I32SL four-byte floats, so sample j of channel i sits at offset + 4 * (i * I32SL + j).
 * ReadPRTTestData fills both lists from that layout, WriteFile writes it back, and WriteAveFile
 * writes a single averaged channel instead.
 */
using System.Collections.Generic;

namespace GARNOMEX
{
    public class TestData
    {
        //波形数据
        List<float[]> m_LFATestData = new List<float[]>();
        /// <summary>
        /// 通道是否有数据
        /// </summary>
        List<bool> lstbIsChNum = new List<bool>();

        //波形数据
        public List<float[]> LFATestData
        {
            get { return m_LFATestData; }
            set
            {
                m_LFATestData = value;
            }
        }

        /// <summary>
        /// 波形数据是否为0
        /// </summary>
        public List<bool> LSTBIsChNum
        {
            get { return lstbIsChNum; }
            set
            {
                lstbIsChNum = value;
            }
        }

        //清空
        public void Clear()
        {
            // Replaces the lists with new ones, so a caller still holding the old lists keeps
            // their contents, whereas ReadPRTTestData empties the current lists in place.
            m_LFATestData = new List<float[]>();
            LSTBIsChNum = new List<bool>();
        }


        //读文件
        public bool ReadPRTTestData(byte[] buffer, int offset, int I32SN, int I32SL)
        {
            bool b = true;
            // Emptied in place, so list references obtained earlier through the properties see the
            // newly read data.
            m_LFATestData.Clear();
            lstbIsChNum.Clear();
            int I32iSN = (int)I32SN;
            int I32iSL = (int)I32SL;
            for (int i = 0; i < I32iSN; i++)
            {
                float[] fArryTempData = new float[I32iSL];
                int j = 0;
                bool bIsValid = false;

                for (j = 0; j < I32iSL; j++)
                {
                    // Example: with I32SL = 1024, sample 5 of channel 2 is read at offset + 4 *
                    // (2048 + 5) = offset + 8212. The buffer must cover offset + 4 * I32SN * I32SL
                    // bytes, or BitConverter throws.
                    fArryTempData[j] = BitConverterHelper.GetFloat(buffer, offset + 4 * (i * I32iSL + j));
                    // A channel counts as having data once any sample's magnitude exceeds
                    // float.Epsilon; an all-zero channel stays false.
                    if (fArryTempData[j] < -float.Epsilon || fArryTempData[j] > float.Epsilon)
                    {
                        bIsValid = true;
                    }
                }
                m_LFATestData.Add(fArryTempData);
                lstbIsChNum.Add(bIsValid);
            }

            return b;
        }

        //写文件
        public bool WriteFile(ref byte[] buffer, int offset, int I32SN, int I32SL)
        {
            // Needs at least I32SN arrays of at least I32SL samples. LFATestData[i][j] is read
            // outside the helper's try, so a short list or array throws here instead of returning
            // false.
            bool b = true;
            int I32iSN = (int)I32SN;
            int I32iSL = (int)I32SL;

            for (int i = 0; i < I32iSN; i++)
            {
                int j = 0;
                for (j = 0; j < I32iSL; j++)
                {
                    BitConverterHelper.WriteBytes(LFATestData[i][j], buffer, offset + 4 * (i * I32iSL + j));
                }
            }
            return b;
        }

        /// <summary>
        /// 平均文件
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="I32SN"></param>
        /// <param name="I32SL"></param>
        /// <returns></returns>
        public bool WriteAveFile(ref byte[] buffer, int offset, int I32SN, int I32SL)
        {
            int I32iSN = (int)I32SN;
            int I32iSL = (int)I32SL;
            bool b = true;
            int ImageI32SN = 0;
            float[] fAveTestData = new float[I32iSL];
            //初始化数据
            for (int j = 0; j < I32iSL; j++)
            {
                fAveTestData[j] = 0;

            }
            // Sums each sample position across the channels. For channels [1, 3] and [3, 5], the
            // sums are [4, 8] and the written averages are [2, 4].
            for (int i = 0; i < I32iSN; i++)
            {
                ImageI32SN++;
                for (int j = 0; j < I32iSL; j++)
                {
                    fAveTestData[j] = fAveTestData[j] + LFATestData[i][j];
                }
            }
            for (int j = 0; j < I32iSL; j++)
            {
                // ImageI32SN ends equal to I32SN. With zero channels, each division is 0 / 0,
                // which gives NaN in float arithmetic, and those NaNs are written.
                fAveTestData[j] = fAveTestData[j] / ImageI32SN;
                BitConverterHelper.WriteBytes(fAveTestData[j], buffer, offset + 4 * j);
            }
            return b;
        }
    }
}
