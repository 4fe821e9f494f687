/*
 * myAlgorithm: the signal processing that the analysis
 * jobs call on one sampled wave. Every method works on the first n samples of the arrays it is
 * given and leaves the rest alone. Time steps come in seconds (DigitalIntegrate, GetDerivative) or
 * in microseconds (the two filters), as PRTWavePara passes them; cut-off frequencies are in Hz.
 * Integration and differentiation are exact inverses of each other: both take the signal to be
 * zero before its first sample. The filters are second-order Butterworth sections run forwards
 * and then backwards, so they shift no peak. Nothing here touches WPF, so the tests compile it.
 */
using System;
using System.Drawing;

namespace GARNOMEX
{
    public static class myAlgorithm
    {
        /// <summary>
        /// Largest magnitude among the first n samples; 0 when n is 0 or less.
        /// </summary>
        /// <param name="data">波形数据</param>
        /// <param name="n">点数</param>
        /// <returns>最大绝对值</returns>
        public static float GetAbsMaxValue(float[] data, int n)
        {
            float max = 0f;
            for (int i = 0; i < n; i++)
            {
                float value = Math.Abs(data[i]);
                if (value > max)
                {
                    max = value;
                }
            }
            return max;
        }

        /// <summary>
        /// Largest magnitude among the first n samples; 0 when n is 0 or less.
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="n">点数</param>
        /// <returns>最大绝对值</returns>
        public static double GetAbsMaxValue(double[] data, int n)
        {
            double max = 0d;
            for (int i = 0; i < n; i++)
            {
                double value = Math.Abs(data[i]);
                if (value > max)
                {
                    max = value;
                }
            }
            return max;
        }

        /// <summary>
        /// Largest signed value among the first n samples, so a wave lying wholly below zero gives
        /// a negative result; 0 when n is 0 or less.
        /// </summary>
        /// <param name="data">波形数据</param>
        /// <param name="n">点数</param>
        /// <returns>最大值</returns>
        public static float GetMaxValue(float[] data, int n)
        {
            if (n <= 0)
            {
                return 0f;
            }
            float max = data[0];
            for (int i = 1; i < n; i++)
            {
                if (data[i] > max)
                {
                    max = data[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Running sum of the samples times the time step: result[i] = dt·(src[0] + … + src[i]).
        /// GetDerivative with the same dt gives src back.
        /// </summary>
        /// <param name="src">源数据</param>
        /// <param name="result">积分结果，长度至少 n</param>
        /// <param name="n">点数</param>
        /// <param name="dt">采样间隔(秒)</param>
        public static void DigitalIntegrate(float[] src, ref float[] result, int n, float dt)
        {
            double sum = 0d;
            for (int i = 0; i < n; i++)
            {
                sum += (double)src[i] * dt;
                result[i] = (float)sum;
            }
        }

        /// <summary>
        /// Backward difference over the time step: result[i] = (src[i] − src[i−1]) / dt, with
        /// src[−1] taken as 0, which makes it the exact inverse of DigitalIntegrate.
        /// </summary>
        /// <param name="src">源数据</param>
        /// <param name="n">点数</param>
        /// <param name="result">微分结果，长度至少 n</param>
        /// <param name="dt">采样间隔(秒)</param>
        public static void GetDerivative(float[] src, int n, ref float[] result, float dt)
        {
            double previous = 0d;
            for (int i = 0; i < n; i++)
            {
                result[i] = (float)((src[i] - previous) / dt);
                previous = src[i];
            }
        }

        /// <summary>
        /// Low-pass filter. A cut-off of 0 or less, or at or above half the sampling rate, leaves
        /// the output a plain copy of the input.
        /// </summary>
        /// <param name="input">输入数据</param>
        /// <param name="output">输出数据，长度至少 n</param>
        /// <param name="n">点数</param>
        /// <param name="sampleInterval">采样间隔(微秒)</param>
        /// <param name="cutoff">截止频率(Hz)</param>
        public static void LowpassFilter(float[] input, float[] output, int n, float sampleInterval, long cutoff)
        {
            ButterworthFilter(input, output, n, sampleInterval, cutoff, true);
        }

        /// <summary>
        /// High-pass filter. A cut-off of 0 or less, or at or above half the sampling rate, leaves
        /// the output a plain copy of the input.
        /// </summary>
        /// <param name="input">输入数据</param>
        /// <param name="output">输出数据，长度至少 n</param>
        /// <param name="n">点数</param>
        /// <param name="sampleInterval">采样间隔(微秒)</param>
        /// <param name="cutoff">截止频率(Hz)</param>
        public static void HighpassFilter(float[] input, float[] output, int n, float sampleInterval, long cutoff)
        {
            ButterworthFilter(input, output, n, sampleInterval, cutoff, false);
        }

        /// <summary>
        /// Exponential amplification. Samples before startPos keep their values; from startPos on,
        /// sample i is multiplied by factor^((i − startPos) / (endPos − startPos)), so the gain
        /// rises from 1 at the start to factor at the pile toe (endPos) and stays at factor after
        /// it. When the toe does not lie after the start, the last sample stands in for it. A
        /// factor of 1 or less changes nothing.
        /// </summary>
        /// <param name="data">波形数据，就地放大</param>
        /// <param name="n">点数</param>
        /// <param name="startPos">指数放大起始点</param>
        /// <param name="endPos">桩底位置点</param>
        /// <param name="factor">指数放大系数(桩底处的放大倍数)</param>
        public static void ExpAmplify(ref float[] data, int n, int startPos, int endPos, int factor)
        {
            if (factor <= 1)
            {
                return;
            }
            int start = Math.Max(startPos, 0);
            int end = endPos > start ? endPos : n - 1;
            int span = end - start;
            if (span <= 0)
            {
                return;
            }
            double logFactor = Math.Log(factor);
            for (int i = start; i < n; i++)
            {
                double t = Math.Min(i - start, span) / (double)span;
                data[i] = (float)(data[i] * Math.Exp(logFactor * t));
            }
        }

        /// <summary>
        /// In-place forward complex FFT, X[k] = Σ x[j]·e^(−2πi·jk/n), not scaled. A power of two
        /// goes through the radix-2 FFT, any other n through a plain DFT; a real wave goes in
        /// with its imaginary part zero, and a sine of whole period count m comes out with its
        /// energy in bins m and n − m.
        /// </summary>
        /// <param name="real">实部，就地变换</param>
        /// <param name="imag">虚部，就地变换</param>
        /// <param name="n">点数</param>
        public static void FFTS(ref float[] real, ref float[] imag, int n)
        {
            if ((n & (n - 1)) != 0)
            {
                double[] cos = new double[n];
                double[] sin = new double[n];
                for (int j = 0; j < n; j++)
                {
                    cos[j] = Math.Cos(-2d * Math.PI * j / n);
                    sin[j] = Math.Sin(-2d * Math.PI * j / n);
                }
                float[] outReal = new float[n];
                float[] outImag = new float[n];
                for (int k = 0; k < n; k++)
                {
                    double sumReal = 0, sumImag = 0;
                    for (int j = 0; j < n; j++)
                    {
                        int t = j * k % n;
                        sumReal += real[j] * cos[t] - imag[j] * sin[t];
                        sumImag += real[j] * sin[t] + imag[j] * cos[t];
                    }
                    outReal[k] = (float)sumReal;
                    outImag[k] = (float)sumImag;
                }
                Array.Copy(outReal, real, n);
                Array.Copy(outImag, imag, n);
                return;
            }
            // Bit-reversal permutation.
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                while ((j & bit) != 0)
                {
                    j ^= bit;
                    bit >>= 1;
                }
                j |= bit;
                if (i < j)
                {
                    float tr = real[i];
                    real[i] = real[j];
                    real[j] = tr;
                    float ti = imag[i];
                    imag[i] = imag[j];
                    imag[j] = ti;
                }
            }
            // Butterflies, twiddles computed from their angle.
            for (int length = 2; length <= n; length <<= 1)
            {
                int half = length >> 1;
                double step = -2d * Math.PI / length;
                for (int k = 0; k < half; k++)
                {
                    double wr = Math.Cos(step * k);
                    double wi = Math.Sin(step * k);
                    for (int s = k; s < n; s += length)
                    {
                        int t = s + half;
                        double xr = wr * real[t] - wi * imag[t];
                        double xi = wr * imag[t] + wi * real[t];
                        real[t] = (float)(real[s] - xr);
                        imag[t] = (float)(imag[s] - xi);
                        real[s] = (float)(real[s] + xr);
                        imag[s] = (float)(imag[s] + xi);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the outline of the area between a wave and the base line y = baseY on one side
        /// (screen coordinates: y grows downwards). upperSide keeps the parts above the line
        /// (y &lt; baseY), otherwise the parts below; the other side is pressed onto the line.
        /// Where a segment crosses the line, the crossing point is put in between. Points go into
        /// outPts from index 1 on (index 0 is left to the caller, which closes the figure on the
        /// base line), so outPts needs 2·datalen + 1 entries.
        /// </summary>
        /// <param name="pts">波形点</param>
        /// <param name="datalen">点数</param>
        /// <param name="outPts">填充轮廓点，长度 2·datalen+1</param>
        /// <param name="upperSide">true：基线上方；false：基线下方</param>
        /// <param name="baseY">基线的 Y 坐标</param>
        /// <returns>最后写入的下标(datalen 为 0 时为 0)</returns>
        public static int insidefill(PointF[] pts, int datalen, PointF[] outPts, bool upperSide, float baseY)
        {
            int j = 0;
            for (int i = 0; i < datalen; i++)
            {
                if (i > 0)
                {
                    float y0 = pts[i - 1].Y - baseY;
                    float y1 = pts[i].Y - baseY;
                    if ((y0 < 0f && y1 > 0f) || (y0 > 0f && y1 < 0f))
                    {
                        float x = pts[i - 1].X + (pts[i].X - pts[i - 1].X) * y0 / (y0 - y1);
                        j++;
                        outPts[j] = new PointF(x, baseY);
                    }
                }
                float y = upperSide ? Math.Min(pts[i].Y, baseY) : Math.Max(pts[i].Y, baseY);
                j++;
                outPts[j] = new PointF(pts[i].X, y);
            }
            return j;
        }

        /// <summary>
        /// Second-order Butterworth section (bilinear transform), run forwards and then backwards
        /// over the first n samples. Each pass starts in the steady state of its first sample, so
        /// a wave that begins away from zero starts no transient.
        /// </summary>
        private static void ButterworthFilter(float[] input, float[] output, int n, float sampleInterval, long cutoff, bool lowPass)
        {
            double sampleRate = 1e6 / sampleInterval;
            if (sampleInterval <= 0f || cutoff <= 0 || cutoff >= sampleRate / 2d)
            {
                Array.Copy(input, output, n);
                return;
            }
            double w0 = 2d * Math.PI * cutoff / sampleRate;
            double cos = Math.Cos(w0);
            double alpha = Math.Sin(w0) / Math.Sqrt(2d);
            double a0 = 1d + alpha;
            double b0, b1, b2;
            if (lowPass)
            {
                b0 = (1d - cos) / 2d / a0;
                b1 = (1d - cos) / a0;
            }
            else
            {
                b0 = (1d + cos) / 2d / a0;
                b1 = -(1d + cos) / a0;
            }
            b2 = b0;
            double a1 = -2d * cos / a0;
            double a2 = (1d - alpha) / a0;
            double gain = lowPass ? 1d : 0d;

            double[] work = new double[n];
            for (int i = 0; i < n; i++)
            {
                work[i] = input[i];
            }
            for (int pass = 0; pass < 2; pass++)
            {
                int first = pass == 0 ? 0 : n - 1;
                int direction = pass == 0 ? 1 : -1;
                // Transposed direct form II, its two delays set for a constant input.
                double x0 = n > 0 ? work[first] : 0d;
                double z2 = (b2 - a2 * gain) * x0;
                double z1 = (b1 - a1 * gain) * x0 + z2;
                for (int k = 0, i = first; k < n; k++, i += direction)
                {
                    double x = work[i];
                    double y = b0 * x + z1;
                    z1 = b1 * x - a1 * y + z2;
                    z2 = b2 * x - a2 * y;
                    work[i] = y;
                }
            }
            for (int i = 0; i < n; i++)
            {
                output[i] = (float)work[i];
            }
        }
    }
}
