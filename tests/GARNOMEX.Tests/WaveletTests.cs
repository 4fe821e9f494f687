/*
 * Runs WaveletAnalyseDataDeal over 1024-sample signals and checks the result it leaves in
 * AShowData after CalData. The checks are that wavelet types 0 to 2 each bring a noisy sine closer
 * to the clean one, that a flat line stays flat, and that type 2 gives an untouched sine back.
 * Each helper builds a fresh instance per call.
 */
using System;
using System.Linq;
using Xunit;

namespace GARNOMEX.Tests
{
    /// <summary>
    /// The wavelet job: WaveletAnalyseDataDeal denoises a wave as WaveletAnalysisDialog and PRTWavePara call it.
    /// </summary>
    public class WaveletTests
    {
        const int N = 1024;

        static float[] CleanSine()
        {
            // Eight full periods across N samples, so the sine ends at the phase it starts.
            return Enumerable.Range(0, N).Select(i => (float)Math.Sin(2 * Math.PI * 8 * i / N)).ToArray();
        }

        static float[] Denoise(int type, float[] data)
        {
            WaveletAnalyseDataDeal deal = new WaveletAnalyseDataDeal(type, 0, 3, N, data);
            deal.CalData();
            return deal.AShowData;
        }

        static double Error(float[] a, float[] b)
        {
            // Root mean square difference; the callers pass equal 800-sample slices.
            return Math.Sqrt(a.Zip(b, (x, y) => (double)(x - y) * (x - y)).Sum() / a.Length);
        }

        [Fact]
        public void CalData_ReducesNoiseOnASine()
        {
            // The fixed seed keeps the noise the same on every run, spread uniformly from -0.3 to
            // 0.3.
            Random random = new Random(7);
            float[] clean = CleanSine();
            float[] noisy = clean.Select(v => v + (float)(random.NextDouble() - 0.5) * 0.6f).ToArray();

            for (int type = 0; type <= 2; type++)
            {
                float[] result = Denoise(type, noisy);
                Assert.Equal(N, result.Length);
                Assert.All(result, v => Assert.True(float.IsFinite(v)));
                // The middle of the wave, away from the edge effects of the filters.
                Assert.True(Error(result[100..900], clean[100..900]) < Error(noisy[100..900], clean[100..900]),
                    "wavelet type " + type + " left more noise than it was given");
            }
        }

        [Fact]
        public void CalData_KeepsAConstant()
        {
            float[] constant = Enumerable.Repeat(2.5f, N).ToArray();

            float[] result = Denoise(0, constant);

            Assert.All(result[100..900], v => Assert.Equal(2.5, v, 1));
        }

        [Fact]
        public void CalData_RebuildsTheWaveFromUntouchedDetails()
        {
            // Threshold mode 3 keeps every detail, so the 13-tap pair must give the wave back.
            float[] clean = CleanSine();
            WaveletAnalyseDataDeal deal = new WaveletAnalyseDataDeal(2, 3, 3, N, clean);
            deal.CalData();

            Assert.True(Error(deal.AShowData[100..900], clean[100..900]) < 0.001);
        }
    }
}
