/*
 * Keeps one shared pair of report tables, report data and source data, built with the same
 * columns. Those columns are a 1-based number column, a file name column and one text column per
 * display name in ReportParaDictionary.DictionaryBookMark. Callers reach it through Instance, fill
 * the tables, and ask for copies whose display-name columns are renamed to the dictionary keys.
 * ClearData and ClearSourceData empty the rows while keeping the columns.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace GARNOMEX
{
    /// <summary>
    /// 报表数据,基类 单例
    /// </summary>
    public class ReportDataExcel
    {
        /// <summary>
        /// 报表数据 声明的单例对象
        /// </summary>
        private static ReportDataExcel _instance;

        // 定义一个标识确保线程同步
        private static readonly object syncLock = new object();

        /// <summary>
        /// 报表数据
        /// </summary>
        private DataTable m_ReportDataTable;

        /// <summary>
        /// 源数据
        /// </summary>
        private DataTable m_SourceDataTable;
        /// <summary>
        /// 给公用对象赋值
        /// </summary>
        public DataTable ReportDataTable
        {
            get { return m_ReportDataTable; }
            // Assigning replaces the shared table for every later caller; the bookmark and clear
            // methods act on whatever table is set here.
            set { m_ReportDataTable = value; }
        }
        /// <summary>
        /// 给公用对象赋值
        /// </summary>
        public DataTable SourceDataTable
        {
            get { return m_SourceDataTable; }
            set { m_SourceDataTable = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        private ReportDataExcel()
        {
            // Columns are added in the dictionary's enumeration order; the values must be distinct
            // and differ from the two fixed names, or Columns.Add throws on a duplicate name.
            Dictionary<string, string> dictionary = ReportParaDictionary.DictionaryBookMark;
            m_ReportDataTable = new DataTable();
            m_ReportDataTable.Columns.Add("序号", System.Type.GetType("System.Int32"));
            m_ReportDataTable.Columns.Add("文件名", System.Type.GetType("System.String"));
            foreach (KeyValuePair<string, string> kvp in dictionary)  //遍历
            {
                m_ReportDataTable.Columns.Add(kvp.Value, System.Type.GetType("System.String"));
            }

            m_SourceDataTable = new DataTable();
            m_SourceDataTable.Columns.Add("序号", System.Type.GetType("System.Int32"));
            m_SourceDataTable.Columns.Add("文件名", System.Type.GetType("System.String"));
            foreach (KeyValuePair<string, string> kvp in dictionary)  //遍历
            {
                m_SourceDataTable.Columns.Add(kvp.Value, System.Type.GetType("System.String"));
            }
        }

        /// <summary>
        /// 单例 公共访问点
        /// </summary>
        /// <returns></returns>
        public static ReportDataExcel Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each building a table pair.
            if (_instance == null)
            {
                lock (syncLock)
                {
                    if (_instance == null)
                    {
                        _instance = new ReportDataExcel();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 报表数据书签
        /// </summary>
        /// <returns></returns>
        public DataTable GetBookMarkReportDataTable()
        {
            Dictionary<string, string> dictionary = ReportParaDictionary.DictionaryBookMark;
            // Copy takes both schema and rows, so renaming columns on the copy leaves the shared
            // table's display names in place for later calls.
            var dt = m_ReportDataTable.Copy();
            return IsReplace(dt, dictionary);
        }

        /// <summary>
        /// 源数据书签
        /// </summary>
        public DataTable GetBookMarkSourceDataTable()
        {
            Dictionary<string, string> dictionary = ReportParaDictionary.DictionaryBookMark;
            var dt = m_SourceDataTable.Copy();
            return IsReplace(dt, dictionary);

        }

        /// <summary>
        /// 替换列名为英文
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public DataTable IsReplace(DataTable dt, Dictionary<string, string> list)
        {
            // The passed table is renamed in place and the same instance returned; a null table or
            // dictionary returns dt unchanged.
            if (dt != null && list != null)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    var strTemp = dt.Columns[i].ColumnName;
                    foreach (var item in list)
                    {
                        // Each column name is matched against the trimmed display names and, on a
                        // hit, renamed to the key: 桩号 becomes lbPileId, while 序号 and 文件名 match no
                        // value and keep their names.
                        if (strTemp.Equals(item.Value.ToString().Trim()))
                        {
                            dt.Columns[i].ColumnName = item.Key.ToString().Trim();
                        }
                    }
                }
            }
            return dt;
        }
        
        /// <summary>
        /// 清空报表数据和原始数据
        /// </summary>
        public void ClearData()
        {
            // Rows are removed from the last index down so the indices still to visit do not shift
            // as rows go.
            for (int i = m_ReportDataTable.Rows.Count - 1; i >= 0; i--)
            {
                m_ReportDataTable.Rows.RemoveAt(i);
            }
            for (int i = m_SourceDataTable.Rows.Count - 1; i >= 0; i--)
            {
                m_SourceDataTable.Rows.RemoveAt(i);
            }
        }

        /// <summary>
        /// 清空原始数据
        /// </summary>
        public void ClearSourceData()
        {
            for (int i = m_SourceDataTable.Rows.Count - 1; i >= 0; i--)
            {
                m_SourceDataTable.Rows.RemoveAt(i);
            }
        }
        /// <summary>
        /// 刷新报表数据
        /// </summary>
        /// <param name="iNum"></param>
        /// <param name="operationType"></param>
        public void RefreshReportDataExcel(int iNum, OperationType operationType)
        {

        }


        private void UpdateTableNum()
        {

            for (int i = m_ReportDataTable.Rows.Count - 1; i >= 0; i--)
            {
                // Sets each row's 序号 to its 1-based position: with three rows, rows 0, 1 and 2 get
                // 1, 2 and 3.
                m_ReportDataTable.Rows[i]["序号"] = i + 1;
            }
        }
    }
}
