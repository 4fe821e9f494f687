/*
 * Plain settable holder for one recorded test: sampling time, pile length and velocity, filter and
 * sensor settings, pile head and end positions, defect text fields, and the wave samples held as a
 * single string. It only stores values, so parsing waveData is left to its users.
 */
namespace GARNOMEX
{
    public class TestData_Xml
    {
        public string sampleTime { get; set; }

        public int curNumber { get; set; }

        public double pileLength { get; set; }

        public int pileVelocity { get; set; }

        public int highFilter { get; set; }

        public int lowFilter { get; set; }

        public int integralFlag { get; set; }

        public int sensorType { get; set; }

        public double sensorSensitive { get; set; }

        public int eindex { get; set; }

        public int eindexPosition { get; set; }

        public int pileHead { get; set; }

        public int pileEnd { get; set; }

        public int pileEndType { get; set; }

        public string defectPosition { get; set; }

        public string defectType { get; set; }

        public string defectLevel { get; set; }

        public string bake { get; set; }

        public int stacking { get; set; }

        public int delayPoints { get; set; }

        public string waveData { get; set; }
    }
}
