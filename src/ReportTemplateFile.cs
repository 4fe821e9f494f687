/*
 * Wraps one Spire.Doc report template loaded from disk, with its name, path, type, language,
 * standard and bookmark list. Only the name, path, bookmark and standard properties raise
 * PropertyChanged. The constructor loads the document through GetDocumentByPath, then takes the
 * next value of the shared static counter as the template number. Templates are therefore numbered
 * 1, 2, 3 in creation order within the process, even when loading fails.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Spire.Doc;
using System.Collections.Generic;
using System.IO;

namespace GARNOMEX
{
    public class ReportTemplateFile : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances and never reset or decremented; it holds the number given to the
        /// most recent template.
        /// </summary>
        public static int intIdNum = 0;
        private int m_int32No = 0;
        private EReportType m_EReportType = EReportType.NoReprot;
        private string m_strRptTemplateName;
        private string m_strRptTemplatepath;
        private Spire.Doc.Document m_Document;
        private ReportStandrad m_ReportStandrad;
        private List<string> m_LBookmark;
        private int m_int32Language = 0;

        public int Int32No
        {
            set
            {
                if (value != m_int32No)
                {
                    m_int32No = value;

                }
            }
            get { return (m_int32No); }
        }
        public int Int32Language
        {
            set
            {
                if (value != m_int32Language)
                {
                    m_int32Language = value;

                }
            }
            get { return (m_int32Language); }
        }

        public EReportType eReportType
        {
            set
            {
                if (value != m_EReportType)
                {
                    m_EReportType = value;

                }
            }
            get { return (m_EReportType); }
        }
        public string StrRptTemplateName
        {
            set
            {
                if (value != m_strRptTemplateName)
                {
                    m_strRptTemplateName = value;
                    this.OnPropertyChanged("StrRptTemplateName");
                }
            }
            get { return (m_strRptTemplateName); }
        }
        public string StrRptTemplatepath
        {
            set
            {
                if (value != m_strRptTemplatepath)
                {
                    m_strRptTemplatepath = value;
                    this.OnPropertyChanged("StrRptTemplatepath");
                }
            }
            get { return (m_strRptTemplatepath); }
        }
        public Spire.Doc.Document EDocument
        {
            get { return (m_Document); }
        }


        public List<string> LBookmark
        {
            set 
            {
                if (value != this.m_LBookmark)
                {
                    this.m_LBookmark = value;
                    this.OnPropertyChanged("LBookmark");
                }
            }
            get
            {
                GetBookmark();
                return (m_LBookmark);
            }
        }
        private void GetBookmark()
        {
        }
        
        public ReportStandrad EReportStandrad
        {
            set
            {
                if (value != m_ReportStandrad)
                {
                    m_ReportStandrad = value;
                    this.OnPropertyChanged("EReportStandrad");
                }
            }
            get { return (m_ReportStandrad); }
        }
        /// <summary>
        /// 标准报告模板
        /// </summary>
        public ReportTemplateFile(string strPath, string strRptTemplateName = "")
        {
            // The load result is ignored: on a missing or unreadable file the template still gets
            // a number, EDocument stays null and the name is whatever was passed in.
            GetDocumentByPath(strPath, ref strRptTemplateName);
            intIdNum++;
            m_int32No = intIdNum;
            m_strRptTemplateName = strRptTemplateName;
        }

        /// <summary>
        /// On success it replaces the held document. When the name argument is empty it fills it
        /// from the file name ("C:\tpl\A.doc" gives "A.doc") and stores the full path; when a name
        /// is given, the path is not stored. The name comes back only through ref, so a direct
        /// caller must assign StrRptTemplateName itself.
        /// </summary>
        public bool GetDocumentByPath(string strPath, ref string strRptTemplateName)
        {
            if(!File.Exists(strPath))
            {
                LogHelper.WriteLog(strPath + "路径下不存在文件");
                return false;
            }
            try
            {
                // The name and path are set only after the document loads, so a load that throws
                // leaves both unchanged.
                m_Document = new Spire.Doc.Document(strPath);
                if (strRptTemplateName == "")
                {
                    strRptTemplateName = System.IO.Path.GetFileName(strPath);
                    m_strRptTemplatepath = System.IO.Path.GetFullPath(strPath);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false instead of propagating.
                LogHelper.WriteLog("获取报告模板时报错！", ex);
                return false;
            }
            return true;
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
