/*
 * Cleans a sampled signal by wavelet shrinkage. The constructor copies the first Num samples into
 * m_showdata. CalData then splits them into level layers, thresholds or clears the detail
 * coefficients, rebuilds the signal and writes it back into m_showdata for AShowData to return.
 * cursel picks one of three forward/inverse pairs: DWT/IDWT with 6-tap periodic filters,
 * DWT1/IDWT1 with 23-tap mirrored filters, or DWT3/IDWT3 with 13-tap mirrored filters. All pairs
 * share one packed layout, in which layer L's approximation sits in m_data and its detail in
 * m_datadetail at the same offset, the summed lengths of layers 0 to L-1. Each CalData call starts
 * from m_showdata, so a second call smooths data that is already smoothed.
 */
using System;
using System.Linq;

namespace GARNOMEX
{
    public class WaveletAnalyseDataDeal
    {
        /// <summary>
        /// Sample count; every layer length comes from it by repeated halving.
        /// </summary>
        private int dataNum;

        /// <summary>
        /// Holds the input copy until CalData overwrites it with the rebuilt signal; AShowData
        /// returns this same array.
        /// </summary>
        private float[] m_showdata;

        /// <summary>
        /// Working buffer of 2·dataNum entries: the signal first, then each layer's approximation
        /// packed after it.
        /// </summary>
        private float[] m_data;

        /// <summary>
        /// Detail coefficients at the same offsets as the matching approximations in m_data; the
        /// first dataNum entries stay unused.
        /// </summary>
        private float[] m_datadetail;

        /// <summary>
        /// 移动平均分析后数据
        /// </summary>
        public float[] AShowData
        {
            get
            {
                return m_showdata;
            }
        }

        /// <summary>
        /// Minimum length of the scratch arrays in IDWT1 and IDWT3. Their indexes stay below
        /// 2·dataNum, so longer signals get arrays of 2·dataNum entries.
        /// </summary>
        private int SHUZU = 10000;
        /// <summary>
        /// 低通滤波阶数
        /// </summary>
        private int DD = 23;
        /// <summary>
        /// 高通滤波阶数
        /// </summary>
        private int DD3 = 13;
        /// <summary>
        /// 低通滤波通带
        /// </summary>
        private double[] h2 = new double[] { -0.002, -0.003, 0.006, 0.006, -0.013, -0.012, 0.03, 0.023, -0.078, -0.035, 0.307, 0.542, 0.307, -0.035, -0.078, 0.023, 0.03, -0.012, -0.013, 0.006, 0.006, -0.003, -0.002 };
        /// <summary>
        /// 低通滤波阻带
        /// </summary>
        private double[] g2 = new double[] { 0.002, -0.003, -0.006, 0.006, 0.013, -0.012, -0.03, 0.023, 0.078, -0.035, -0.307, 0.542, -0.307, -0.035, 0.078, 0.023, -0.03, -0.012, 0.013, 0.006, -0.006, -0.003, 0.002 };
        /// <summary>
        /// 高通滤波通带
        /// </summary>
        private double[] g_h = new double[] { 0.33267055295, 0.806891509311, 0.459877502118, -0.13501102001, -0.085441273882, 0.035226291882 };
        /// <summary>
        /// 高通滤波阻带
        /// </summary>
        private double[] g_g = new double[] { 0.0352263, 0.08544127, -0.135011, -0.459877502118, 0.8068915, -0.33267055 };
        /// <summary>
        /// 高通滤波通带
        /// </summary>
        double[] h3 = {-0.00332761,
		                0.00569794,
		                0.0196637,
		                -0.0482603,
		                -0.0485391,
		                0.292562,
		                0.564406,
		                0.292562,
		                -0.0485391,
		                -0.0482602,
		                0.0196637,
		                0.00569794,
		                -0.0033276};
        /// <summary>
        /// 高通滤波通带
        /// </summary>
        double[] g3 = { 0.00332761,
		                0.00569794,
		                -0.0196637,
		                -0.0482603,
		                0.0485391,
		                0.292562,
		                -0.564406,
		                0.292562,
		                0.0485391,
		                -0.0482602,
		                -0.0196637,
		                0.00569794,
		                0.0033276 };

        /// <summary>
        /// 0 picks DWT/IDWT, 1 picks DWT1/IDWT1 and 2 picks DWT3/IDWT3; any other value leaves the
        /// signal unchanged.
        /// </summary>
        private int cursel = -1;

        /// <summary>
        /// 0 is soft thresholding, 1 is hard thresholding and 2 zeroes every detail; other values
        /// rebuild from untouched details.
        /// </summary>
        private int yuzhisel = -1;

        /// <summary>
        /// Number of layers; the sca arrays have 20 slots, so values above 19 run past them.
        /// </summary>
        private int level = -1;


        /// <summary>
        /// Copies the first Num entries, so data must hold at least Num samples; nothing is
        /// computed until CalData.
        /// </summary>
        public WaveletAnalyseDataDeal(int mcursel, int myuzhisel, int mlevel, int Num, float[] data)
        {
            cursel = mcursel;
            yuzhisel = myuzhisel;
            level = mlevel;
            dataNum = Num;
            m_showdata = new float[dataNum];

            for (int i = 0; i < dataNum; i++)
            {
                m_showdata[i] = data[i];
            }
        }

        /// <summary>
        /// 计算
        /// </summary>
        public void CalData()
        {
            int len = 0;
            int slen1 = dataNum;

            int[] sca = new int[20];
            for (int i = 0; i < 20; i++)
            {
                sca[i] = 0;
            }

            // sca[L] is the length of layer L under integer halving: N=1000 and level 3 give 1000,
            // 500, 250, 125.
            for (int i = 0; i <= level; i++)
            {
                sca[i] = slen1;
                slen1 = slen1 / 2;
            }

            // Twice the signal length fits the original plus all packed approximations, since N +
            // N/2 + N/4... stays below 2N. In the example the offsets are 0, 1000, 1500 and 1750,
            // and layer 3 ends at 1875.
            m_data = new float[dataNum * 2];
            for (int i = 0; i < dataNum * 2; i++)
            {
                if (i < dataNum)
                {
                    m_data[i] = m_showdata[i];
                }
                else
                {
                    m_data[i] = 0;
                }
            }
            m_datadetail = new float[dataNum * 2];
            for (int i = 0; i < dataNum * 2; i++)
            {
                m_datadetail[i] = 0;
            }

            // Tap count of g_h and g_g, used only by the case 0 pair.
            len = 6;
            switch (cursel)
            {
                case 0:
                    DWT(len, m_data, m_datadetail, level, sca);
                    // Thresholding touches only m_datadetail; the coarsest approximation in m_data
                    // passes through unchanged.
                    if (yuzhisel == 0)
                    {
                        fnDealWithDetail(m_datadetail, level, dataNum, true);
                    }
                    else if (yuzhisel == 1)
                    {
                        fnDealWithDetail(m_datadetail, level, dataNum, false);
                    }
                    else if (yuzhisel == 2)
                    {
                        for (int i = 0; i < dataNum * 2; i++)
                        {
                            m_datadetail[i] = 0;
                        }
                    }
                    IDWT(len, m_data, m_datadetail, level, sca);
                    break;
                case 1:
                    DWT1(m_data, m_datadetail, level, sca);
                    if (yuzhisel == 0)
                    {
                        fnDealWithDetail(m_datadetail, level, dataNum, true);
                    }
                    else if (yuzhisel == 1)
                    {
                        fnDealWithDetail(m_datadetail, level, dataNum, false);
                    }
                    else if (yuzhisel == 2)
                    {
                        for (int i = 0; i < dataNum * 2; i++)
                        {
                            m_datadetail[i] = 0;
                        }
                    }
                    IDWT1(m_data, m_datadetail, level, sca);
                    break;
                case 2:
                    DWT3(m_data, m_datadetail, level, sca);
                    if (yuzhisel == 0)
                    {
                        fnDealWithDetail(m_datadetail, level, dataNum, true);
                    }
                    else if (yuzhisel == 1)
                    {
                        fnDealWithDetail(m_datadetail, level, dataNum, false);
                    }
                    else if (yuzhisel == 2)
                    {
                        for (int i = 0; i < dataNum * 2; i++)
                        {
                            m_datadetail[i] = 0;
                        }
                    }
                    IDWT3(m_data, m_datadetail, level, sca);
                    break;
            }

            // Only layer 0, the first dataNum entries, holds the rebuilt signal.
            for (int i = 0; i < dataNum; i++)
            {
                m_showdata[i] = m_data[i];
            }
        }

        /// <summary>
        /// Uses the same packed offsets as the transforms and gets one threshold per layer from
        /// that layer's own details. A coefficient whose magnitude is not above threshold+0.00001
        /// becomes 0; a larger one is kept in hard mode or moved toward zero by the threshold in
        /// soft mode. With threshold 2.0,
        /// the value 3.5 becomes 1.5 in soft mode and stays 3.5 in hard mode, while 1.9 becomes 0.
        /// </summary>
        private void fnDealWithDetail(float[] detail, int m, int len, bool issoft)
        {
            int slen1 = len;
            int[] sca = new int[20];
            for (int i = 0; i <= m; i++)
            {
                sca[i] = slen1;
                // For non-negative counts the shift halves exactly like CalData's division, so
                // both compute the same layer lengths.
                slen1 = slen1 >> 1;
            }
            int[] sca_i = new int[20];
            for (int i = 0; i < 20; i++)
            {
                sca_i[i] = 0;
            }

            for (int i = 0; i < m; i++)
            {
                sca_i[i + 1] = sca_i[i] + sca[i];
            }

            for (int layer = 1; layer <= m; layer++)
            {
                float[] tmpvalue = new float[sca[layer]];

                for (int i = 0; i < sca[layer]; i++)
                {
                    tmpvalue[i] = detail[sca_i[layer] + i];
                }

                float yuzhi = fnFineYuZhi(tmpvalue, sca[layer]);
                for (int i = sca_i[layer]; i < sca_i[layer] + sca[layer]; i++)
                {
                    if (Math.Abs(detail[i]) < yuzhi + 0.00001f)
                    {
                        detail[i] = 0;
                    }
                    else
                    {
                        if (issoft == true)
                        {
                            detail[i] = detail[i] - Math.Sign(detail[i]) * yuzhi;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes magnitudes, sorts them largest first and divides the entry at len/2 by 0.677. For
        /// {-3, 1, 2, -4} the order is 4, 3, 2, 1; index 2 gives 2, so the threshold is about 2.95.
        /// With len 0 the final read throws IndexOutOfRangeException.
        /// </summary>
        private float fnFineYuZhi(float[] detail, int len)
        {
            float[] xj_d = new float[len];
            for (int i = 0; i < len; i++)
            {
                xj_d[i] = detail[i];
            }
            for (int i = 0; i < len; i++)
            {
                if (xj_d[i] < 0)
                {
                    xj_d[i] = -xj_d[i];
                }
            }
            // Sort followed by Reverse gives descending order; for even len, index len/2 is the
            // lower of the two middle values.
            Array.Sort(xj_d);
            Array.Reverse(xj_d);
            return (xj_d[len / 2] / 0.677f);
        }

        /// <summary>
        /// Periodic forward step. Output i combines 6 parent samples starting at 2i and wraps past
        /// the parent's end, so each layer has half as many entries as its parent. The parent and
        /// child regions of c never overlap, which lets approximations be written into the same
        /// buffer they are read from.
        /// </summary>
        private void DWT(int wlen, float[] c, float[] d, int m, int[] sca)
        {
            int n = 0;//沿x方向的平移
            double hi, gi;
            int[] sca_i = new int[20];
            for (int i = 0; i < 20; i++)
            {
                sca_i[i] = 0;
            }

            for (int i = 0; i < m; i++)
            {
                sca_i[i + 1] = sca_i[i] + sca[i];
            }

            for (int layer = 1; layer <= m; layer++)
            {
                for (int i = 0; i < sca[layer]; i++)
                {
                    hi = 0;
                    gi = 0;
                    for (int j = 0; j < wlen; j++)
                    {
                        n = j + 2 * i;
                        // One subtraction is enough while the parent has at least 6 samples: with
                        // parent length 8, i=3 and j=4 give 10, which wraps to 2.
                        if (n >= sca[layer - 1])
                        {
                            n = n - sca[layer - 1];
                        }
                        hi = hi + g_h[j] * c[sca_i[layer - 1] + n];
                        gi = gi + g_g[j] * c[sca_i[layer - 1] + n];
                    }
                    c[sca_i[layer] + i] = (float)hi;
                    d[sca_i[layer] + i] = (float)gi;
                }
            }
        }//dwt-

        /// <summary>
        /// Inverse of DWT, run from the coarsest layer outward. Child index i yields parent sample
        /// 2i from the even taps of g_h and g_g and sample 2i+1 from the odd taps, using child
        /// positions i, i-1 and i-2. Each rebuilt parent becomes the approximation for the next
        /// finer layer. When the parent length is odd, its last sample is not rewritten.
        /// </summary>
        private void IDWT(int wlen, float[] c, float[] d, int m, int[] sca)
        {
            int n = 0;
            double fi;
            double gi;
            int[] sca_i = new int[20];
            for (int i = 0; i < 20; i++)
            {
                sca_i[i] = 0;
            }

            for (int i = 0; i < m; i++)
            {
                sca_i[i + 1] = sca_i[i] + sca[i];
            }

            for (int layer = m; layer > 0; layer--)
            {
                for (int i = 0; i < sca[layer]; i++)
                { //自左向右，首先计算2i和2i+1,而他们都依赖于i
                    fi = 0;
                    gi = 0;
                    for (int j = 0; j < wlen / 2; j++)
                    {
                        n = i - j;
                        // Wraps backward: with i=0 and j=2, n=-2 reads child position
                        // sca[layer]-2.
                        if (n < 0)
                        {
                            n = sca[layer] + (i - j);
                        }
                        fi = fi +
                            g_h[2 * j] * c[sca_i[layer] + n] +
                            g_g[2 * j] * d[sca_i[layer] + n];

                        gi = gi +
                            g_h[2 * j + 1] * c[sca_i[layer] + n] +
                            g_g[2 * j + 1] * d[sca_i[layer] + n];
                    }
                    c[sca_i[layer - 1] + 2 * i] = (float)fi;
                    c[sca_i[layer - 1] + 2 * i + 1] = (float)gi;
                }
            }
        }//idwt-

        /// <summary>
        /// Makes n roughly normal values. Each value sums 12 draws from temp = (2053·temp + 13849)
        /// mod 65536, each scaled to [0, 1), so p-6 has mean 0 and variance 1 and the result has
        /// the given mean and standard deviation fangcha. temp restarts at 0 on every call, so
        /// every call returns the same sequence.
        /// </summary>
        private void Radom05(int n, double[] random, double mean, double fangcha)
        {
            int i, j;
            int k;
            double half = 65536.0;
            double a = 2053.0;
            double t = 13849.0;
            double temp = 0.0;
            for (i = 0; i <= n - 1; i++)
            {
                double p = 0.0;
                for (j = 0; j <= 11; j++)
                {
                    temp = a * temp + t;
                    k = (int)(temp / half);
                    // Removing k whole multiples of half keeps temp in [0, 65536).
                    temp = temp - k * half;
                    p = p + (temp / half);
                }
                random[i] = mean + fangcha * (p - 6.0);
            }
        }

        /// <summary>
        /// Mirrors an index at the ends without repeating the edge sample: with xsize 10, -3 maps
        /// to 3, 10 to 8 and 11 to 7. The result stays in range only for x between -(2·xsize-2) and
        /// 2·xsize-2.
        /// </summary>
        private int edge_function(int x, int xsize)
        {
            if (x < 0)
            {
                x = -x;
            }
            if (x >= xsize)
            {
                x = (xsize * 2 - x - 2);
            }
            return x;

        }

        /// <summary>
        /// Mirrored forward step with the 23-tap h2/g2 pair. At every even parent position i, the
        /// low-pass sum is centred on i (offsets -11..11) and the high-pass window is shifted one
        /// sample right (-10..12). Both results land at child position i/2, so parent length 8
        /// gives i = 0, 2, 4, 6 and fills child entries 0 to 3.
        /// </summary>
        private void DWT1(float[] c, float[] d, int m, int[] sca)
        {
            int k = 0;//j=2k 和j=2k+1 的信号对应小波系数c1(k) and d1(k) 
            double sum, sum1;
            int[] sca_i = new int[20];
            for (int i = 0; i < 20; i++)
            {
                sca_i[i] = 0;
            }

            for (int i = 0; i < m; i++)
            {
                sca_i[i + 1] = sca_i[i] + sca[i];
            }

            for (int layer = 1; layer <= m; layer++)
            {
                for (int i = 0; i < sca[layer - 1]; i = i + 2)
                {
                    sum = 0;
                    sum1 = 0;
                    for (k = -(DD - 1) / 2; k <= (DD - 1) / 2; k++)
                    {
                        sum += h2[(k + (DD - 1) / 2)] *
                            c[sca_i[layer - 1] + edge_function(i + k, sca[layer - 1])];
                    }

                    for (k = -(DD - 1) / 2 + 1; k <= (DD - 1) / 2 + 1; k++)
                    {
                        sum1 += g2[k + (DD - 1) / 2 - 1] * c[sca_i[layer - 1] + edge_function(i + k, sca[layer - 1])];
                    }
                    c[sca_i[layer] + i / 2] = (float)(sum);
                    d[sca_i[layer] + i / 2] = (float)(sum1);
                }
            }
        }

        /// <summary>
        /// Works from the coarsest layer outward. Child coefficients go onto even positions of x1
        /// (approximation) and x2 (detail), with zeros between them. x1 is filtered by h2 centred
        /// (-11..11) and x2 by g2 shifted one sample left (-12..10), and their doubled sum replaces
        /// the parent layer in c.
        /// </summary>
        private void IDWT1(float[] c, float[] d, int m, int[] sca)
        {
            int[] sca_i = new int[20];
            for (int i = 0; i < 20; i++)
            {
                sca_i[i] = 0;
            }

            for (int i = 0; i < m; i++)
            {
                sca_i[i + 1] = sca_i[i] + sca[i];
            }

            double sum, sum1, total;
            int k;
            double[] x1, x2;

            // Allocated once per call and reused across layers; each layer reads only the
            // positions it has just filled.
            x1 = new double[Math.Max(SHUZU, dataNum * 2)];
            x2 = new double[Math.Max(SHUZU, dataNum * 2)];
            for (int layer = m; layer > 0; layer--)
            {
                for (k = 0; k < sca[layer]; k++)
                {
                    x1[sca_i[layer - 1] + k * 2] = c[sca_i[layer] + k];//2k
                    x1[sca_i[layer - 1] + k * 2 + 1] = 0;//2k+1
                    x2[sca_i[layer - 1] + k * 2] = d[sca_i[layer] + k];//2k
                    x2[sca_i[layer - 1] + k * 2 + 1] = 0;//2k+1
                }
                for (int i = 0; i < sca[layer - 1]; i++)
                {
                    sum = 0;
                    for (k = -(DD - 1) / 2; k <= (DD - 1) / 2; k++)
                    {
                        sum += h2[k + (DD - 1) / 2] * x1[sca_i[layer - 1] + edge_function(i + k, sca[layer - 1])];
                    }
                    c[sca_i[layer - 1] + i] = (float)(sum);
                }
                for (int i = 0; i < sca[layer - 1]; i++)
                {
                    sum1 = 0;
                    for (k = -(DD - 1) / 2 - 1; k <= (DD - 1) / 2 - 1; k++)
                    {
                        sum1 += g2[k + (DD - 1) / 2 + 1] * x2[sca_i[layer - 1] + edge_function(i + k, sca[layer - 1])];
                    }
                    // The doubling restores level. h2's even-indexed and odd-indexed taps each sum
                    // to 0.5 and g2's taps sum to 0, so a constant C splits into approximation C
                    // and detail 0. The zero-filled filtering then gives 0.5·C, and doubling
                    // returns C.
                    total = sum1 + c[sca_i[layer - 1] + i];
                    c[sca_i[layer - 1] + i] = (float)total;
                    c[sca_i[layer - 1] + i] = c[sca_i[layer - 1] + i] * 2;
                }
            }
        }

        /// <summary>
        /// Same scheme as DWT1 with the 13-tap h3/g3 pair: low-pass offsets -6..6 around each even
        /// i and high-pass offsets -5..7.
        /// </summary>
        private void DWT3(float[] c, float[] d, int m, int[] sca)
        {
            int k = 0;//j=2k 和j=2k+1 的信号对应小波系数c1(k) and d1(k) 
            double sum, sum1;

            int[] sca_i = new int[20];
            for (int i = 0; i < 20; i++)
            {
                sca_i[i] = 0;
            }

            for (int i = 0; i < m; i++)
            {
                sca_i[i + 1] = sca_i[i] + sca[i];
            }

            for (int layer = 1; layer <= m; layer++)
            {
                for (int i = 0; i < sca[layer - 1]; i = i + 2)
                {
                    sum = 0;
                    sum1 = 0;
                    for (k = -(DD3 - 1) / 2; k <= (DD3 - 1) / 2; k++)
                    {
                        sum += h3[(k + (DD3 - 1) / 2)] * c[sca_i[layer - 1] + edge_function(i + k, sca[layer - 1])];
                    }

                    for (k = -(DD3 - 1) / 2 + 1; k <= (DD3 - 1) / 2 + 1; k++)
                    {
                        sum1 += g3[k + (DD3 - 1) / 2 - 1] * c[sca_i[layer - 1] + edge_function(i + k, sca[layer - 1])];
                    }
                    c[sca_i[layer] + i / 2] = (float)(sum);
                    d[sca_i[layer] + i / 2] = (float)(sum1);
                }
            }
        }

        /// <summary>
        /// Counterpart of IDWT1 for the 13-tap pair: zero-filled spreading, h3 on offsets -6..6, g3
        /// on offsets -7..5, then the sum doubled in place.
        /// </summary>
        private void IDWT3(float[] c, float[] d, int m, int[] sca)
        {
            int[] sca_i = new int[20];
            for (int i = 0; i < 20; i++)
            {
                sca_i[i] = 0;
            }

            for (int i = 0; i < m; i++)
            {
                sca_i[i + 1] = sca_i[i] + sca[i];
            }

            double sum, sum1, total;
            int k;
            double[] x1, x2;

            x1 = new double[Math.Max(SHUZU, dataNum * 2)];
            x2 = new double[Math.Max(SHUZU, dataNum * 2)];
            for (int layer = m; layer > 0; layer--)
            {
                for (k = 0; k < sca[layer]; k++)
                {
                    x1[sca_i[layer - 1] + k * 2] = c[sca_i[layer] + k];//2k
                    x1[sca_i[layer - 1] + k * 2 + 1] = 0;//2k+1
                    x2[sca_i[layer - 1] + k * 2] = d[sca_i[layer] + k];//2k
                    x2[sca_i[layer - 1] + k * 2 + 1] = 0;//2k+1
                }
                for (int i = 0; i < sca[layer - 1]; i++)
                {
                    sum = 0;
                    for (k = -(DD3 - 1) / 2; k <= (DD3 - 1) / 2; k++)
                    {
                        sum += h3[k + (DD3 - 1) / 2] * x1[sca_i[layer - 1] + edge_function(i + k, sca[layer - 1])];
                    }
                    c[sca_i[layer - 1] + i] = (float)(sum);
                }
                for (int i = 0; i < sca[layer - 1]; i++)
                {
                    sum1 = 0;
                    // The window sits one sample left of the low-pass one, undoing the one-sample
                    // right shift used by DWT3.
                    for (k = -(DD3 - 1) / 2 - 1; k <= (DD3 - 1) / 2 - 1; k++)
                    {
                        sum1 += g3[k + (DD3 - 1) / 2 + 1] * x2[sca_i[layer - 1] + edge_function(i + k, sca[layer - 1])];
                    }
                    total = sum1 + c[sca_i[layer - 1] + i];
                    c[sca_i[layer - 1] + i] = (float)total;
                    c[sca_i[layer - 1] + i] = c[sca_i[layer - 1] + i] * 2;
                }
            }
        }
    }
}
