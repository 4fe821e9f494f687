/*
 * Builds a fixed test case and runs it through CmpWave: a full sine force pulse applied to a
 * 100-segment pile whose shaft resistance rises with depth. The resulting top velocity is then
 * shifted into an array of a chosen length. GetWave fills the public f and v arrays and the peaks
 * WaveMax1 and WaveMax2; CalAligmentWave calls GetWave and writes AliData. The model parameters
 * come from the public m_ fields. The constructors set these to defaults, and callers may change
 * them before either call.
 */
using System;
using System.Collections.Generic;

namespace GARNOMEX
{
    public class Digitalsimulation
    {
        private int m_nWaveNum;
        private int m_nBoltHead;
        private float[] m_pAliData;
        public float m_Amp;
        public float m_Fre;
        public float m_Js;
        public float m_Qk;
        public float m_Ru;
        public float m_Z;
        public float m_Len;
        public float m_Interval;
        public float WaveMax1;
        public float WaveMax2;
        public float[] f = new float[1024];
        public float[] v = new float[1024];
        public Digitalsimulation()
        {
            m_Amp = 15000;
            m_Fre = 50;
            m_Js = 0.3f;
            m_Qk = 100;
            m_Ru = 44000000;
            m_Z = 3400;
            m_Len = 10;
            m_Interval = 0.00035f;
            m_nWaveNum = 1024;
            m_nBoltHead = 0;
            m_pAliData = null;
        }
        public Digitalsimulation(int nNum, int nBoltHead)
        {
            m_Amp = 15000;
            m_Fre = 50;
            m_Js = 0.3f;
            m_Qk = 100;
            m_Ru = 44000000;
            m_Z = 3400;
            m_Len = 10;
            m_Interval = 0.00035f;
            m_nWaveNum = nNum;
            m_nBoltHead = nBoltHead;
            m_pAliData = null;
        }
        public void SetData(int nNum, int nBoltHead)
        {
            m_nWaveNum = nNum;
            m_nBoltHead = nBoltHead;
        }
        ~Digitalsimulation()
        {

        }
        bool _bisCalOK = false;
        public bool bisCalOK
        {
            get { return _bisCalOK; }
            set { _bisCalOK = value; }
        }
        public float[] AliData
        {
            get { return m_pAliData; }
        }
        /// <summary>
        /// Returns the field v itself, not a copy, so a later call overwrites what an earlier
        /// caller received.
        /// </summary>
        public float[] GetWave()
        {
            int i = 0;
            for (i = 0; i < 1024; i++)
            {
                f[i] = 0;
                v[i] = 0;
            }
            // Writes 2·m_Fre samples of sin(i / m_Fre · 3.14), roughly one full cycle: positive in
            // the first half and negative in the second. With m_Fre = 50, sample 25 lies near the
            // peak of 15000. An m_Fre above 512 runs past the 1024-entry array.
            for (i = 0; i < m_Fre * 2; i++)
            {
                f[i] = (float)(m_Amp * Math.Sin((float)(i) / (float)(m_Fre) * 3.14));
            }
            PileData[] Pile = new PileData[100];
            for (i = 0; i < 100; i++)
            {
                Pile[i] = new PileData();
            }
            for (i = 0; i < 100; i++)
            {
                Pile[i].js = m_Js;
                Pile[i].Qk = m_Qk;
                // Shaft resistance rises linearly with depth. Segment 0 has none, and segment 50
                // gets half of m_Ru, which is 22,000,000 with the default.
                Pile[i].Ru = m_Ru * i / 100;
                Pile[i].Z = m_Z;
                Pile[i].Ql = 14560;
                Pile[i].Rl = 1000000;
                Pile[i].A = 0.8f;
                Pile[i].E = 38400;
            }
            PBData Bottom = new PBData();
            Bottom.Gap = 0.5f;
            Bottom.jp = 1.5f;
            Bottom.js = Pile[99].js;
            Bottom.Qk = Pile[99].Qk;
            Bottom.Ru = Pile[99].Ru * 10000000;
            Bottom.Ql = 5;

            // The segment length is m_Len / 100 (0.1 with the default of 10) and the time step is
            // m_Interval. All 1024 samples of f are simulated as the force input.
            CmpWave cWave = new CmpWave(Pile, Bottom, m_Len / 100, m_Interval, 100, 1024);
            cWave.CmpWaveV(f);
            cWave.GetCmpWaveV(ref v);

            // Records the peak absolute force and peak absolute velocity over the whole record.
            WaveMax1 = 0; WaveMax2 = 0;
            for (i = 0; i < 1024; i++)
            {
                if (WaveMax1 < Math.Abs(f[i]))
                {
                    WaveMax1 = Math.Abs(f[i]);
                }
                if (WaveMax2 < Math.Abs(v[i]))
                {
                    WaveMax2 = Math.Abs(v[i]);
                }
            }
            return v;
        }
        /// <summary>
        /// Shifts the simulated wave so its sample 0 lands at index m_nBoltHead, cut off at
        /// m_nWaveNum. Example: with m_nWaveNum = 1000 and m_nBoltHead = 100, simulated samples 0
        /// to 899 land at 100 to 999. With 2048, all 1024 samples fit and indexes past 1123 stay
        /// zero. A negative m_nBoltHead throws IndexOutOfRangeException.
        /// </summary>
        public void CalAligmentWave()
        {
            float[] m_pSimData = GetWave();
            if (m_pAliData != null)
            {
                m_pAliData = null;
            }
            List<float> m_listData = new List<float>();
            for (int i = 0; i < 1024; i++)
            {
                m_listData.Add(m_pSimData[i]);
            }
            //在进行校准
            m_pAliData = new float[m_nWaveNum];
            for (int i = 0; i < m_nWaveNum; i++)
            {
                m_pAliData[i] = 0.0f;
            }
            if (m_nWaveNum >= (1024 + m_nBoltHead))
            {
                for (int i = m_nBoltHead; i < (1024 + m_nBoltHead); i++)
                {
                    m_pAliData[i] = m_pSimData[i - m_nBoltHead];
                }
            }
            else
            {
                for (int i = m_nBoltHead; i < m_nWaveNum; i++)
                {
                    m_pAliData[i] = m_pSimData[i - m_nBoltHead];
                }
            }
        }

    }
}
