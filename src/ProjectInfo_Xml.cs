/*
 * Plain settable holder for one file's project and pile metadata: device identifiers, pile number
 * and file name, start time, a GPS validity int with the coordinates kept as strings, pile
 * dimensions and type, and sampling settings. It does no validation or conversion, so any value
 * checks fall to the code that fills or reads it.
 */
namespace GARNOMEX
{
    public class ProjectInfo_Xml
    {
        public string vendorId { get; set; }
        public string serialNo { get; set; }
        public string machineId { get; set; }
        public string pileNo { get; set; }
        public string fileName { get; set; }
        public string startTime { get; set; }
        public int gpsValid { get; set; }
        public string gpsLongitude { get; set; }
        public string gpsLatitude { get; set; }
        public string projectName { get; set; }
        public int pileDiameter { get; set; }
        public double pileLengthPre { get; set; }
        public int pileVelocityPre { get; set; }
        public int pileType { get; set; }
        public double sampleInterval { get; set; }
        public int sampleCount { get; set; }
        public int currentSelectWave { get; set; }
        public int samplePoints { get; set; }
        public int pointDistance { get; set; }
        public string workNo { get; set; }
        public int sideLength { get; set; }
        public string concreteStrength { get; set; }
        public string remarks { get; set; }
    }
}
