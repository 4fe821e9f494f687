/*
 * Plain settable holder pairing an int pileClasses value with a completeState string.
 */
namespace GARNOMEX
{
    public class AnalyseInfo_Xml
    {
        public int pileClasses { get; set; }
        public string completeState { get; set; }
    }
}
