/*
 * Plain settable holder for a file's version, type, encryption value and save-date string.
 */
namespace GARNOMEX
{
    public class FileInfo_Xml
    {
        public string fileVer { get; set; }
        public int fileType { get; set; }
        public int encryption { get; set; }
        public string saveDate { get; set; }
    }
}
