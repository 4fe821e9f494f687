/*
 * Finds local peaks in a waveform and draws a smooth curve through them. ComputerMaxPoint scans
 * the samples for points that stand above their neighbours on both sides within a gap window, and
 * stores them as (index, value) pairs. GetReflectData passes those pairs to
 * CCubicSplineInterpolation and copies its evenly sampled output into the lists exposed by PtX and
 * PtY. SetwaveData runs both steps in that order. The constructor that takes data only finds the
 * peaks, so isCalOk stays false until GetReflectData is called.
 */
using System.Collections.Generic;

namespace GARNOMEX
{
    public struct MaxPoint
    {//定义为公有类型，否则其他类会访问不了
        /// <summary>
        /// x stores the sample index as a float and y the sample value.
        /// </summary>
        public float x;
        public float y;
        public MaxPoint(float xx, float yy)
        {
            x = xx;
            y = yy;
        }
    }
    /// <summary>
    /// 反射提取
    /// </summary>
    public class  ReflectionExtraction
    {
        private int m_nNum;
        private float[] m_pfData =null;
        private List<MaxPoint> m_ptMax = new List<MaxPoint>();
        private List<double> m_ptx = new List<double>();
        private List<double> m_pty = new List<double>();
        /// <summary>
        /// m_nGapIndex is how many samples on each side a candidate must stand above; it also
        /// chooses the starting threshold in ComputerMaxPoint.
        /// </summary>
        private int m_nGapIndex=5;
        public ReflectionExtraction()
        {
            m_ptMax.Clear();
            m_nNum = 0;
            m_nGapIndex=5;
            isCalOk = false;
        }
        public ReflectionExtraction(int Num,float[] wavedata)
        {
            m_ptMax.Clear();
            m_nNum = Num;
            // wavedata must hold at least Num values; the samples are copied, so later changes by
            // the caller do not affect the stored data.
            m_pfData = new float[Num];
            for (int i = 0; i < Num; i++)
            {
                m_pfData[i] = 0;
            }
            for (int i = 0; i < Num; i++)            
            {
                m_pfData[i] = wavedata[i];
            }
            m_nGapIndex=5;
            ComputerMaxPoint();
            m_ptx = new List<double>();
            m_pty = new List<double>();
            isCalOk = false;
        }
        ~ReflectionExtraction()
        {
            m_ptMax.Clear();
            if (m_ptx != null)
            {
                m_ptx.Clear();
            }
            if (m_pty != null)
            {
                m_pty.Clear();
            }
        }
        /// <summary>
        /// Set by GetReflectData to whether the spline succeeded.
        /// </summary>
        public bool isCalOk { get; set; }
        /// <summary>
        /// 插值后的ptx,用于绘制的X轴
        /// </summary>
        public List<double> PtX { get { return m_ptx; } }
        /// <summary>
        /// 插值后的PtY,用于绘制的Y轴
        /// </summary>
        public List<double> PtY { get { return m_pty; } }
        /// <summary>
        /// 输入波形信息
        /// </summary>
        /// <param name="num">波形点的个数</param>
        /// <param name="wave">波形数据</param>
        public void  SetwaveData(int num, float[] wave)
        {
            m_nNum = num;
            m_pfData = new float[num];
            for (int i = 0; i < num; i++)
            {
                m_pfData[i] = 0;
            }
            for (int i = 0; i < num; i++)
            {
                m_pfData[i] = wave[i];
            }
            ComputerMaxPoint();
            GetReflectData();
        }
        /// <summary>
        /// 设置循迹的索引 默认为5,具体表达含义为在数组下标 index-index+gap之间去寻找极大值
        /// </summary>
        /// <param name="nGap"></param>
        public void SetGapIndex(int nGap)
        {
            // Takes effect on the next ComputerMaxPoint call; peaks already stored are not
            // recomputed here.
            m_nGapIndex = nGap;
        }
        /// <summary>
        /// 计算提取最大值
        /// </summary>
        public void ComputerMaxPoint()
        {
            m_ptMax.Clear();
            // The global maximum is used only to scale the thresholds in fPar, so peak detection
            // is relative to the largest sample.
            int nMaxIndex = 0;  //整个数组波峰数组的下标
            float maxdata = -1000000;
            for (int i = 0; i < m_nNum; i++)
            {
                if (m_pfData[i] > maxdata)
                {
                    maxdata = m_pfData[i];
                    nMaxIndex = i;
                }
            }
            int nGap = m_nGapIndex;
            // fPar holds increasingly strict drop thresholds: 0, 0, 0.001% of the maximum, then
            // 0.01% twice. Starting at index 5 - nGap means a gap of 5 begins at the lenient end,
            // while a smaller gap starts higher; for a gap of 3 the first neighbour must already
            // be lower by 0.001%.
            float[] fPar = new float[5] { 0, 0,(float)(0.00001 * m_pfData[nMaxIndex]), (float)(0.0001 * m_pfData[nMaxIndex]),(float)(0.0001 * m_pfData[nMaxIndex])};
            // Only indices 1 to m_nNum - 2 are tested, so the first and last samples are never
            // peaks.
            for (int i = 1; i < m_nNum - 1; i++)
            {
                int cIndex = 5 - nGap;
                if (cIndex < 0)
                {
                    cIndex = 0;
                }

                bool bIsMaxHead = false;       //是否是极大值在右侧的形式
                bool bIsMaxTail = false;       //是否是极大值在左侧的形式
                
                // Right side: sample i must be positive and lie above neighbours i+1 through
                // i+nGap by at least the current threshold, which advances one step per neighbour
                // up to fPar[4]. With nGap 5 and maximum 1000 the required drops are 0, 0, 0.01,
                // 0.1 and 0.1; because the test uses >=, equal neighbours pass the zero
                // thresholds.
                if (m_pfData[i] > 0 && m_pfData[i] - m_pfData[i + 1] >= fPar[cIndex])
                {
                    if (cIndex < 4)
                    {
                        cIndex++;
                    }
                    int k = 0;
                   for ( k = i+2; k <= i + nGap; k++)
                    {
                        if (k < m_nNum && m_pfData[i] - m_pfData[k] >= fPar[cIndex])
                        {
                            if (cIndex < 4)
                            {
                                cIndex++;
                            }
                            continue;
                        }
                        else
                        {
                            // Running past the end of the data counts as success, so peaks near
                            // the right edge are accepted with fewer neighbours.
                            if(k>=m_nNum)
                            {
                                bIsMaxHead = true;
                                break;
                            }
                            if (m_pfData[i] - m_pfData[k] < fPar[cIndex])
                            {
                                bIsMaxHead = false;
                                break;
                            }
                        }
                    }
                    // k reaches i + nGap + 1 only when every neighbour in the window passed.
                    if (k == i + nGap + 1)
                    {
                        bIsMaxHead = true;
                    }
                    if (bIsMaxHead)
                    {
                        int dIndex = 5 - nGap;
                        if (dIndex < 0)
                        {
                            dIndex = 0;
                        }
                        int t = 0;
                        // The left side repeats the same test on i-1 down to i-nGap with its own
                        // threshold counter; running before index 0 counts as success.
                        for (t=i-1;t>=i-nGap;t--)
                        {
                            if ((t >= 0 && t < m_nNum) && ((m_pfData[i] - m_pfData[t]) >= fPar[dIndex]))
                            {
                                if (dIndex < 4)
                                {
                                    dIndex++;
                                }
                                continue;
                            }
                            else
                            {
                                if (t < 0)
                                {
                                    bIsMaxTail = true;
                                    break;
                                }
                                else if (m_pfData[i] - m_pfData[t] < fPar[dIndex])
                                {
                                    bIsMaxTail = false;
                                    break;
                                }
                            }
                        }
                        if (t==i-nGap-1)
                        {
                            bIsMaxTail = true;
                        }
                        if (bIsMaxTail && bIsMaxHead)
                        {
                            if (m_pfData[i] >= 0)
                            {
                                // The sample index becomes the x coordinate, so the spline runs
                                // over sample positions.
                                m_ptMax.Add(new MaxPoint(i, m_pfData[i]));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 计算反射波形的点，离散特征点得到的反射波形点
        /// </summary>
        public bool GetReflectData()
        {
            // With fewer than three peaks no spline is built, GetInterpolationPts returns false
            // and the output arrays stay zero, so the lists still receive m_nNum zeros and isCalOk
            // becomes false.
            int nPtCount = m_ptMax.Count;
            // The lists are cleared and refilled in place, so references obtained earlier from PtX
            // and PtY see the new data.
            m_ptx.Clear();
            m_pty.Clear();
            double[] dbPtX = new double[nPtCount];
            double[] dbPtY = new double[nPtCount];
            for (int i = 0; i < nPtCount; i++)
            {
                dbPtX[i] = m_ptMax[i].x;
                dbPtY[i] = m_ptMax[i].y;
            }
            // The curve gets as many points as the waveform, spread evenly between the first and
            // last peak index rather than over all indices; for peaks at 10 and 90 in 101 samples
            // the step is 0.8.
            int nOutCount = m_nNum;
            double[] outPtX = new double[nOutCount];
            double[] outPtY = new double[nOutCount];
            CCubicSplineInterpolation interpol = new CCubicSplineInterpolation(dbPtX, dbPtY, nPtCount);
            bool bRes = interpol.GetInterpolationPts(nOutCount, ref outPtX, ref outPtY);
            for (int i = 0; i < m_nNum; i++)
            {
                m_ptx.Add (outPtX[i]);
                m_pty.Add (outPtY[i]);
            } 
            isCalOk = bRes;
            return bRes;
        }
    }
}
