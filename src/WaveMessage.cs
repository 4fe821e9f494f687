/*
 * Bundles the filter, wave-speed, length and exponential settings for one waveform.
 */
namespace GARNOMEX
{
    public class WaveMessage
    {
        public System.Collections.Generic.List<int> m_LInt32HighPassFilter = new System.Collections.Generic.List<int>();  // 功率谱高通滤波
        public System.Collections.Generic.List<int> m_LInt32LowPassFilter = new System.Collections.Generic.List<int>();   // 功率谱低通滤波
        public int m_I32DefaultWaveSpeed; //平均波速
        public int m_I32HighPassFilter;// 高通 
        public int m_I32LowPassFilter;// 低通 
        public int m_I32SmallPassFilter;// 小波 
        public float m_FMeasureLength;//桩长   
        public int m_ExponentialAmplification;//指数放大
        public int m_ExponentialInitialPosition;//指数起始位置 

        /// <summary>
        /// Argument order differs from field order: the fifth argument is the wave speed and the
        /// sixth the exponential start position. With CalFilterCount above zero, both lists must be
        /// non-null and hold that many items, or an exception is thrown. A count of 2 with lstHP
        /// {10, 20, 30} copies {10, 20}. A count of zero copies nothing and allows null lists.
        /// </summary>
        public WaveMessage(int HP, int LP, float FML, int EA, int WS, int EI,int SP,int CalFilterCount, System.Collections.Generic.List<int> lstHP = null, System.Collections.Generic.List<int> lstLP = null)
        {
            m_I32HighPassFilter = HP;
            m_I32LowPassFilter = LP;
            m_FMeasureLength= FML;
            m_ExponentialAmplification = EA;
            m_I32DefaultWaveSpeed = WS;
            m_ExponentialInitialPosition = EI;
            m_I32SmallPassFilter = SP;
            
            m_LInt32HighPassFilter.Clear();
            m_LInt32LowPassFilter.Clear();

            for (int i=0;i<CalFilterCount;i++)
            {
                m_LInt32HighPassFilter.Add(lstHP[i]);
                m_LInt32LowPassFilter.Add(lstLP[i]);
            }

        }
    }
}
