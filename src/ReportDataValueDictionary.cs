/*
 * CValueFormBase is an empty class. ReportDataValueDictionary maps parameter names to value
 * strings for one report. GetFieldValues and GetFieldNames walk that map in the same order, and
 * GetFieldNames turns each parameter back into its bookmark name through
 * ReportParaDictionary.DictionaryBookMark. GetTableByLabelDic turns a list of these maps into a
 * DataTable with one column per bookmark.
 */
using System.Data;
using System.Collections.Generic;
using WinForms = System.Windows.Forms;

namespace GARNOMEX
{
    public class CValueFormBase
    {
        public CValueFormBase()
        {
        }
    }

    /// <summary>
    /// 报告数据字典
    /// </summary>
    public class ReportDataValueDictionary
    {
        public Dictionary<string, string> DicParaToData
        {
            // Replaces the whole map, and a null value is stored too, after which the other
            // methods throw NullReferenceException.
            set 
            {
                if (this.m_DicParaToData != value)
                {
                    this.m_DicParaToData = value;
                }
            }
            get { return this.m_DicParaToData; }
        }

        private Dictionary<string, string> m_DicParaToData;

        /// <summary>
        /// 增加写报告变量和对应的参数
        /// </summary>
        public ReportDataValueDictionary()
        {
            this.m_DicParaToData = new Dictionary<string, string>();
        }

        public void AddData(string paraName, string value)
        {
            // First value wins: adding an existing name again is ignored rather than overwriting.
            if(!this.m_DicParaToData.ContainsKey(paraName))
                this.m_DicParaToData.Add(paraName, value);
        }

        public void RemoveData(string paraName)
        {
            if (this.m_DicParaToData.ContainsKey(paraName))
                this.m_DicParaToData.Remove(paraName);
        }

        public string[] GetFieldValues()
        {
            string[] strValues = new string[this.m_DicParaToData.Count];
            int i = 0;
            foreach (KeyValuePair<string, string> BToP in this.m_DicParaToData)
            {
                strValues[i] = BToP.Value;
                i++;
            }
            return strValues;
        }

        /// <summary>
        /// Reverse lookup: for each parameter it scans the bookmark dictionary for entries whose
        /// value is that parameter. The last match wins, and a parameter with no match leaves null
        /// at that index. Indexes line up with GetFieldValues as long as the map is not changed
        /// between the two calls.
        /// </summary>
        public string[] GetFieldNames()
        {
            Dictionary<string, string> PToL = ReportParaDictionary.DictionaryBookMark; 
            string[] strNames = new string[this.m_DicParaToData.Count];

            int j = 0;
            foreach (KeyValuePair<string, string> BToP in this.m_DicParaToData)
            {
                foreach (KeyValuePair<string, string> PToV in PToL)
                {
                    if (PToV.Value == BToP.Key)
                    {
                        strNames[j] = PToV.Key;
                    }
                }
                j++;
            }
            return strNames;
        }
        
        /// <summary>
        /// 将标签+数据转化为DataTable
        /// </summary>
        /// <param name="LReportDataDictionary"></param>
        public static DataTable GetTableByLabelDic(List<ReportDataValueDictionary> LReportDataDictionary)
        {
            Dictionary<string, string> PToL = ReportParaDictionary.DictionaryBookMark;//参数与标签的字典
            // An empty list yields null rather than an empty table; a null list throws on this
            // line.
            if (LReportDataDictionary.Count <= 0)
                return null;
            DataTable dt = new DataTable();
            foreach (KeyValuePair<string, string> PToV in PToL)
            {
                dt.Columns.Add(PToV.Key, System.Type.GetType("System.String"));
            }
            foreach (ReportDataValueDictionary RDataDictionary in LReportDataDictionary)
            {
                System.Data.DataRow dr = dt.NewRow();
                foreach (KeyValuePair<string, string> PToV in PToL)
                {
                    // A value of "0" and a missing parameter both print as "-": {Speed:"0"} and {}
                    // give "-", while {Speed:"3500"} gives "3500".
                    if (RDataDictionary.DicParaToData.ContainsKey(PToV.Value) && RDataDictionary.DicParaToData[PToV.Value] == "0")
                    {
                        dr[PToV.Key] = "-";
                    }
                    else if (RDataDictionary.DicParaToData.ContainsKey(PToV.Value))
                        dr[PToV.Key] = RDataDictionary.DicParaToData[PToV.Value];
                    else
                        dr[PToV.Key] = "-";

                }
                dt.Rows.Add(dr);
            };
            return dt;
        }
    }
}
