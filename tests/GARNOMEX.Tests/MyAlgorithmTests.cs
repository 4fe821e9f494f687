/*
 * Checks myAlgorithm's signal routines against waves built here: integration followed by
 * differentiation, low- and high-pass filtering, the FFT, exponential amplification, the absolute
 * maximum and the split of a curve along a base line. Tone makes unit sines at the program's 20 µs
 * sample interval, and RmsError compares two waves over an inner window so the filter tests can
 * leave out the ends. Every test builds its own arrays, so no state is shared between them.
 */
using System;
using System.Drawing;
using System.Linq;
using Xunit;

namespace GARNOMEX.Tests
{
    /// <summary>
    /// The analysis jobs' signal processing: myAlgorithm as PRTWavePara, DrawImageTool and the curve views call it.
    /// </summary>
    public class MyAlgorithmTests
    {
        const int N = 2048;

        // PRTWavePara passes the sample interval in µs to the filters and in s to integration.
        const float SampleIntervalUs = 20f;
        /// <summary>
        /// 1e6 / 20 µs gives 50 000 samples per second, so an 8000 Hz tone has 6.25 samples per
        /// cycle, which is still below the 25 kHz Nyquist limit.
        /// </summary>
        const double SampleRate = 1e6 / SampleIntervalUs;

        /// <summary>
        /// Sample i is sin(2π·hz·i / 50 000), so every tone starts at 0 and has amplitude 1.
        /// </summary>
        static float[] Tone(double hz, int n = N)
        {
            return Enumerable.Range(0, n).Select(i => (float)Math.Sin(2 * Math.PI * hz * i / SampleRate)).ToArray();
        }

        /// <summary>
        /// The root-mean-square difference over indices from up to, but not including, to; if from
        /// equals to, this is 0/0 and gives NaN.
        /// </summary>
        static double RmsError(float[] a, float[] b, int from, int to)
        {
            double sum = 0;
            for (int i = from; i < to; i++)
            {
                sum += (double)(a[i] - b[i]) * (a[i] - b[i]);
            }
            return Math.Sqrt(sum / (to - from));
        }

        [Fact]
        public void DigitalIntegrate_ThenGetDerivative_GivesTheInputBack()
        {
            // 20 / 1e6 gives dt = 2e-5 s.
            float dt = SampleIntervalUs / 1e6f;
            // A fixed seed makes the noise the same on every run; noise in [-0.5, 0.5) makes the
            // round trip face an irregular wave rather than only a smooth sine.
            Random random = new Random(3);
            float[] wave = Tone(300).Select(v => v + (float)(random.NextDouble() - 0.5)).ToArray();
            float[] integral = new float[N];
            float[] derivative = new float[N];

            myAlgorithm.DigitalIntegrate(wave, ref integral, N, dt);
            myAlgorithm.GetDerivative(integral, N, ref derivative, dt);

            for (int i = 0; i < N; i++)
            {
                // Every sample must match, index 0 included, so the derivative has to undo the
                // integral even at its first step.
                Assert.Equal(wave[i], derivative[i], 1e-4);
            }
        }

        [Fact]
        public void DigitalIntegrate_OfAConstant_IsARampOverSeconds()
        {
            float dt = SampleIntervalUs / 1e6f;
            float[] constant = Enumerable.Repeat(2f, N).ToArray();
            float[] integral = new float[N];

            myAlgorithm.DigitalIntegrate(constant, ref integral, N, dt);

            // These two values fit a running sum of value·dt that already counts the current
            // sample: 2·2e-5 = 4e-5 at index 0, and 2·2e-5·2048 = 0.08192 at the last index.
            Assert.Equal(2 * dt, integral[0], 1e-9);
            Assert.Equal(2 * dt * N, integral[N - 1], 1e-6);
        }

        [Fact]
        public void LowpassFilter_KeepsALowToneAndRemovesAHighOne()
        {
            float[] low = Tone(200);
            float[] mixed = low.Zip(Tone(8000), (a, b) => a + b).ToArray();
            float[] output = new float[N];

            // The 1000 Hz cutoff lies between the 200 Hz and 8000 Hz tones, and the interval is
            // passed in µs.
            myAlgorithm.LowpassFilter(mixed, output, N, SampleIntervalUs, 1000);

            // The window skips 200 samples at each end, where filter start-up effects are allowed;
            // 0.02 is measured against a unit amplitude.
            Assert.True(RmsError(output, low, 200, N - 200) < 0.02, "the low-pass left the high tone or bent the low one");
        }

        [Fact]
        public void HighpassFilter_KeepsAHighToneAndRemovesALowOne_AndZeroCutoffIsOff()
        {
            float[] high = Tone(8000);
            float[] mixed = high.Zip(Tone(200), (a, b) => a + b).ToArray();
            float[] output = new float[N];

            myAlgorithm.HighpassFilter(mixed, output, N, SampleIntervalUs, 1000);

            Assert.True(RmsError(output, high, 200, N - 200) < 0.02, "the high-pass left the low tone or bent the high one");

            // The program passes 0 Hz for "no high-pass": the wave must come through untouched.
            myAlgorithm.HighpassFilter(mixed, output, N, SampleIntervalUs, 0);

            // Assert.Equal on two arrays compares them element by element and needs exact
            // equality.
            Assert.Equal(mixed, output);
        }

        [Theory]
        [InlineData(1024)] // radix-2
        [InlineData(1000)] // not a power of two: plain DFT
        public void FFTS_PutsASinesEnergyInItsBin(int n)
        {
            const int bin = 37;
            // The sine makes exactly 37 whole cycles over n samples, so all its energy falls in
            // bin 37 and its mirror bin, with no leakage; the FFT works in place on real and imag.
            float[] real = Enumerable.Range(0, n).Select(i => (float)Math.Sin(2 * Math.PI * bin * i / n)).ToArray();
            float[] imag = new float[n];

            myAlgorithm.FFTS(ref real, ref imag, n);

            double[] magnitude = real.Zip(imag, (r, m) => Math.Sqrt((double)r * r + (double)m * m)).ToArray();
            // A unit sine of n samples gives magnitude n/2 in its bin and in bin n−37, which shows
            // the transform is not normalised: for n = 1024, that is 512 at bins 37 and 987.
            Assert.Equal(n / 2.0, magnitude[bin], 1e-2);
            Assert.Equal(n / 2.0, magnitude[n - bin], 1e-2);
            double rest = magnitude.Where((v, k) => k != bin && k != n - bin).Max();
            Assert.True(rest < 1e-3, "energy leaked into bins other than the sine's: " + rest);
        }

        [Fact]
        public void ExpAmplify_LeavesSamplesBeforeTheStartAndGrowsThoseAfter()
        {
            const int start = 100;
            const int toe = 600;
            float[] wave = Enumerable.Repeat(1f, N).ToArray();

            // On a wave of all ones, the output equals the gain itself: the gain starts at 100,
            // reaches its top at 600, and the factor is 10.
            myAlgorithm.ExpAmplify(ref wave, N, start, toe, 10);

            Assert.All(wave.Take(start + 1), v => Assert.Equal(1f, v));
            for (int i = start + 1; i <= toe; i++)
            {
                Assert.True(wave[i] > wave[i - 1], "the gain did not grow at sample " + i);
            }
            // The asserts fit a gain of 10^((i−100)/500): 10 at 600, and 10^0.5 ≈ 3.162 at sample
            // 350, halfway.
            Assert.Equal(10.0, wave[toe], 1e-4);
            // Exponential: half way to the toe the gain is the square root of the factor.
            Assert.Equal(Math.Sqrt(10), wave[(start + toe) / 2], 1e-5);
            Assert.All(wave.Skip(toe), v => Assert.Equal(10.0, v, 1e-4));
        }

        [Fact]
        public void GetAbsMaxValue_TakesTheLargestMagnitudeOfTheFirstNSamples()
        {
            float[] floats = { 1f, -5f, 3f, 9f };
            double[] doubles = { 1d, -5d, 3d, 9d };

            // n = 3, so the 9 at index 3 is ignored; of 1, −5 and 3, the largest magnitude is 5,
            // and it comes back without its sign.
            Assert.Equal(5f, myAlgorithm.GetAbsMaxValue(floats, 3));
            Assert.Equal(5d, myAlgorithm.GetAbsMaxValue(doubles, 3));
        }

        [Fact]
        public void Insidefill_KeepsOneSideOfTheBaseLineAndAddsTheCrossings()
        {
            // Screen coordinates: y = 10 is the base line, smaller y is above it.
            PointF[] wave = { new PointF(0, 6), new PointF(2, 14), new PointF(4, 10) };
            // The 2·3+1 = 7 slots leave room for every point plus one crossing per pair. Only
            // slots 1 to 4 are checked, and the return value 4 is the last slot filled.
            PointF[] upper = new PointF[wave.Length * 2 + 1];
            PointF[] lower = new PointF[wave.Length * 2 + 1];

            // The segment from (0,6) to (2,14) crosses y = 10 halfway, at x = 1. The upper side
            // keeps (0,6) and clamps (2,14) to the base line; the lower side does the opposite.
            int lastUpper = myAlgorithm.insidefill(wave, wave.Length, upper, true, 10);
            int lastLower = myAlgorithm.insidefill(wave, wave.Length, lower, false, 10);

            Assert.Equal(4, lastUpper);
            Assert.Equal(new[] { new PointF(0, 6), new PointF(1, 10), new PointF(2, 10), new PointF(4, 10) }, upper[1..5]);
            Assert.Equal(4, lastLower);
            Assert.Equal(new[] { new PointF(0, 10), new PointF(1, 10), new PointF(2, 14), new PointF(4, 10) }, lower[1..5]);
        }
    }
}
