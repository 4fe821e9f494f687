/*
 * Keeps a log of analysis results in Record.xml in the application base directory. SaveRecord
 * cleans the names and builds a Record. AutoSave reads the existing list, puts the new entry in
 * front and rewrites the whole file. DeleteFile reads the file, filters it by source file and
 * rewrites it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Data.OleDb;

namespace GARNOMEX
{
    public class Record
    {
        public string ProjectType = "低应变";
        public string InstrumentNo = string.Empty;
        public string ProjectName  = string.Empty;
        public string PileName     = string.Empty;
        public string OriginalFile = string.Empty;
        public string AnalysisFile = string.Empty;
        /// <summary>
        /// Set when the Record is constructed, so it holds the moment of the SaveRecord call.
        /// </summary>
        public string AnalysisTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        public int FileType = 1;
    };

    //分析保存结果记录类
    public class AnalyseSaveRecord
    {
        static void AutoSave(Record record)
        {
            string fileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"Record.xml";
            var list = new List<Record>();
            // The new record goes first and older ones follow, so the file reads newest first; an
            // identical record is added again rather than merged.
            list.Add(record);
            if (File.Exists(fileName))
            {
                list.AddRange(XMLHelper.DecodeXML<List<Record>>(fileName));
            } 
            XMLHelper.SaveObjAsXml<List<Record>>(list, fileName);
        }
        
        public static void DeleteFile(string sOriginalFile)
        {
            string fileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"Record.xml";
            if (File.Exists(fileName))
            {
                var list = XMLHelper.DecodeXML<List<Record>>(fileName);
                // Drops every record whose source path matches exactly.
                list.RemoveAll(x => x.OriginalFile == sOriginalFile);
                XMLHelper.SaveObjAsXml<List<Record>>(list, fileName);
            }                              
        }

        public static void SaveRecord(string InstrumentNo, string ProjectName, 
            string PileName, string srcfile, string dstfile, int type)
        {
            // NUL characters, which XML 1.0 does not allow in text, become spaces in both names; a
            // null name throws here before anything is saved.
            char d = (char)32;
            ProjectName = ProjectName.Replace((char)0, d);
            PileName    = PileName.Replace((char)0, d);
            AutoSave(new Record
            {
                InstrumentNo = InstrumentNo,
                ProjectName = ProjectName,
                PileName = PileName,
                OriginalFile = srcfile,
                AnalysisFile = dstfile,
                FileType = type 
            });
        }
    }
}
