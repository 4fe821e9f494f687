/*
 * Builds a cubic spline through sample points and evaluates it. The constructor copies the points
 * and calls Spline, which solves a tridiagonal system for the slope at each point and stores those
 * slopes in B; m_bCreate records whether that succeeded. GetYByX evaluates one cubic Hermite
 * segment for a given x from Y and B. GetInterpolationPts fills the caller's arrays through
 * InterPolation, which samples evenly spaced x values and calls GetYByX for each.
 */
using System;

namespace GARNOMEX
{
    /// <summary>
    /// C#版三次样条插值算法
    /// </summary>
    public class CCubicSplineInterpolation
    {
        /// <summary>
        /// N is the index of the last control point (count minus one); M is the index of the last
        /// output point and is set on each GetInterpolationPts call.
        /// </summary>
        private int N,M;
        /// <summary>
        /// 样条曲线 x,y
        /// </summary>
        private double[] X, Y, Z, F;
        /// <summary>
        /// 各个段的描述
        /// </summary>
        private double[] H, A, B, C, D;
        /// <summary>
        /// 是否已经计算
        /// </summary>
        private bool m_bCreate;
        /// <summary>
        /// 构造函数，输入特征点坐标
        /// </summary>
        /// <param name="ctrlPtx"></param>
        /// <param name="ctrlPtY"></param>
        /// <param name="nCtrlPtCount"></param>
        public CCubicSplineInterpolation(double[] ctrlPtx, double[] ctrlPtY, int nCtrlPtCount)
        {
            InitParam();
            // With fewer than three points m_bCreate stays false, so both getters return false
            // without touching any array; each input array must hold at least nCtrlPtCount values.
            if (ctrlPtx == null || ctrlPtY == null || nCtrlPtCount < 3)
            {
                m_bCreate = false;
                return;
            }
            //长度是N+1 (0,N)
            N = nCtrlPtCount - 1;
            int nLength = N + 1;

            X = new double[nLength];
            Y = new double[nLength];
            A = new double[nLength];
            B = new double[nLength];
            C = new double[nLength];
            D = new double[nLength];
            H = new double[nLength];

            // X must be strictly increasing, because every segment width H derived from it is
            // later used as a divisor.
            for (int i = 0; i < nLength; i++)
            {
                X[i] = ctrlPtx[i];
                Y[i] = ctrlPtY[i];
            }
            m_bCreate =Spline();
        }
        ~CCubicSplineInterpolation()
        {
        }
        /// <summary>
        /// 获取插值
        /// </summary>
        /// <param name="outPtCount"></param>
        /// <param name="outPtX"></param>
        /// <param name="outPtY"></param>
        /// <returns></returns>
        public bool GetInterpolationPts(int outPtCount, ref double[] outPtX, ref double[] outPtY)
        {
            if (!m_bCreate)
            {
                return m_bCreate;
            }
            M = outPtCount - 1;
            if (M == 0)
            {
                return false;
            }
            // Z and F refer to the caller's arrays, so InterPolation writes its results straight
            // into outPtX and outPtY; each must hold at least outPtCount elements.
            Z = outPtX;
            F = outPtY;
            return InterPolation();
        }
        /// <summary>
        /// 根据X求Y
        /// </summary>
        /// <param name="dbInx"></param>
        /// <param name="dbOutY"></param>
        /// <returns></returns>
        public bool GetYByX(ref double dbInx, ref double dbOutY)
        {
            if (!m_bCreate)
            {
                return m_bCreate;
            }
            double a, b, c, d, e;
            int k;
            // Inputs left of X[0] use the first segment and inputs right of X[N] use the last, so
            // those values are extrapolated from the end cubics. Otherwise the scan finds the
            // first X[k] not below x and steps back one, giving X[k] <= x <= X[k+1]; for X =
            // {0,1,2} and x = 1.5, k stops at 2 and becomes 1.
            if (dbInx < X[0])
            {
                k = 0;
            }
            else if (dbInx > X[N])
            {
                k = N - 1;
            }
            else
            {
                k = 1;
                for (; k <= N; k++)
                {
                    if (dbInx <=X[k])
                    { k--; break; }
                }
            }
            // a and c are the distances to the right and left ends of the segment. The next lines
            // form the Hermite cubic scaled by H[k] squared, weighting Y[k] and Y[k+1] by the
            // value bases and the slopes B[k] and B[k+1] by the slope bases, so dividing by e
            // restores it.
            a = X[(k + 1)] - dbInx;
            b = a * a;
            c = dbInx - X[k];
            d = c * c;
            e = H[k] * H[k];
            dbOutY = (3.0 * b - 2.0 * b * a / H[k]) * Y[k] + (3.0 * d - 2.0 * d * c / H[k]) * Y[k + 1];
            dbOutY += +(H[k] * b - b * a) * B[k] - (H[k] * d - d * c) * B[k + 1];
            dbOutY /= e;
            // Negative results are clamped to zero, so the returned curve never goes below the
            // axis even where the cubic undershoots.
            if(dbOutY<0)
            {
            dbOutY=0;
            }
            return true;
        }
        private void RelleaseMem()
        {           
        }
        private void InitParam()
        {
            X = Y = Z = F = A = B = C = D = H = null;
            N = 0; M = 0;
        }
        private bool InterPolation()
        {
            // Output x values are spread evenly from X[0] to X[N]; for X[0] = 0, X[N] = 10 and M =
            // 4 the step is 2.5, giving 0, 2.5, 5, 7.5 and 10.
            double dbTemp = (X[N] - X[0]) / M;
            //生成离散点x坐标
            for (int i = 0; i <= M; i++)
            {
                Z[i] = X[0] + dbTemp * i;
            }
            //根据x坐标生成离散点对应的y坐标
            for (int i = 1; i <= M; i++)
            {
                if (!GetYByX(ref Z[i], ref F[i]))
                {
                    return false;
                }
            }
            // The first output y is set to Y[0] directly instead of being evaluated, which is the
            // curve value at X[0] apart from the zero clamp.
            F[0]=Y[0];
            return true;
        }
        private bool Spline()
        {
            // H[i] holds the width of segment i. For interior points A[i] is the left segment's
            // share of the two adjacent widths and B[i] the right-hand side of C[i]·m[i-1] +
            // 2·m[i] + A[i]·m[i+1] = B[i], with C = 1 - A.
            int i = 1;
            for (; i <= N; i++)
            {
                H[i - 1] = X[i] - X[i - 1];
            }
            for (i = 1; i < N; i++)
            {
                A[i] = H[i - 1]/ (H[i - 1] + H[i]);
                B[i] = 3.0 * ((1.0 - A[i]) * (Y[i] - Y[i - 1]) / H[i - 1] + A[i] * (Y[i + 1] - Y[i]) / H[i]);
            }
            // The end rows 2·m[0] + m[1] and m[N-1] + 2·m[N] equal three times the end
            // differences, the natural end condition where the second derivative is zero at both
            // ends.
            A[0] = 1;
            A[N] = 0;
            B[0] = 3.0 * (Y[1] - Y[0]) / H[0];
            B[N] = 3.0 * (Y[N] - Y[(N - 1)]) / H[(N - 1)];
            //追赶法求微商，
            for (i = 0; i <= N; i++)
            {
                D[i] = 2.0;
            }
            for (i = 0; i <= N; i++)
            {
                C[i] = 1.0 - A[i];
            }
            for (i = 1; i <= N; i++)
            {
                if (Math.Abs(D[i]) <= 0.000001)
                {
                    return false;
                }
                // Forward sweep of the tridiagonal solve: each row is divided by its pivot D and
                // then eliminated from the next row's C term, updating that row's pivot and
                // right-hand side.
                A[i - 1] = A[i - 1] / D[i - 1];
                B[i - 1] = B[i - 1] / D[i - 1];
                D[i] = A[i - 1] * (-C[i]) + D[i];
                B[i] = (-C[i]) * B[i - 1] + B[i];
            }
            // Back substitution overwrites B with the slopes, from m[N] down to m[0], which
            // GetYByX reads later.
            B[N] = B[N] / D[N];
            for (i = 1; i <= N; i++)
            {
                B[N - i] = B[N - i] - A[N - i] * B[N - i + 1];
            }
            return true;
        }
    }
}
