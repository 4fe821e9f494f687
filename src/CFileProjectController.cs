/*
 * Keeps the test files found in the open file's folder, records which of them are marked analysed
 * and which one is open, and reorders them on request. GetPath runs the steps in order.
 * GetChildfilePath scans the folder and keeps readable PRT files, plus XML files when allowed.
 * UpdateOpenIndex finds the open file's position, GetfileAnalyse fills the matching analysed
 * flags, and SortFile reorders names and flags together. FileDocumentPath, FilePath and
 * IsFileAnalyse are parallel lists, and both open indices are 1-based with 0 meaning nothing
 * selected, so each is read as value minus one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace GARNOMEX
{
    public class CFileProjectController
    {
        /// <summary>
        /// Selects which branch SortFile runs; the constructor resets it to BaseFileName.
        /// </summary>
        public FileSortType m_FileSortType = FileSortType.BaseFileName;

        /// <summary>
        /// One array per folder, at the same position as that folder in FileDocumentPath, holding
        /// bare file names without the directory; IsFileAnalyse must keep the same shape, since
        /// every sort moves entries in both together.
        /// </summary>
        public List<string[]> FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Folder paths; GetChildfilePath only writes slot 0, overwriting it with the open file's
        /// folder, so in the GetPath flow the list holds a single folder.
        /// </summary>
        public List<string> FileDocumentPath
        {
            get;
            set;
        }
        /// <summary>
        /// Full path of the open file; GetChildfilePath and UpdateOpenIndex split it at the last
        /// backslash into folder and file name, and return early when it is null or empty.
        /// </summary>
        public string OpenFile
        {
            get;
            set;
        }

        /// <summary>
        /// 1-based position of the open folder in FileDocumentPath; 0 means none, which
        /// IsHaveAnalyseFile and IsHaveSourceFile treat as having no files.
        /// </summary>
        public int FileOpenDocumentIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 1-based position of the open file within FilePath[FileOpenDocumentIndex - 1]; for
        /// example 3 with a document index of 1 selects FilePath[0][2].
        /// </summary>
        public int FileOpenIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Analysed flag per file, element for element alongside FilePath; GetfileAnalyse rebuilds
        /// it from App.AppFile and the SetCurrentOpenFile methods flip single entries.
        /// </summary>
        public List<bool[]> IsFileAnalyse
        {
            get;
            set;
        }

        /// <summary>
        /// 设置是否有项目批量处理的参数
        /// 
        /// </summary>
        public List<bool> m_IsApplyAllProject { get; set; }
        /// <summary>
        /// 项目中应用批量处理的文件路径
        /// 
        /// </summary>
        public List<List<string>> m_IsNotAppleAllProjectFilePath { get; set; }

        // 增强-桩身质量分析-添加
        #region 分析参数
        public int I32HighPassFilter { get; set; }
        public int I32LowPassFilter { get; set; }
        public int I32ExponentialAmplification { get; set; }
        public int I32ExponentialInitialPosition { get; set; }
        #endregion
        #region 构造函数
        /// <summary>
        /// Starts with empty lists and both indices at 0, so nothing counts as open until GetPath
        /// runs with OpenFile set.
        /// </summary>
        public CFileProjectController()
        {
            IsFileAnalyse = new List<bool[]>();
            FilePath = new List<string[]>();
            FileDocumentPath = new List<string>();
            OpenFile = string.Empty;
            FileOpenDocumentIndex = 0;
            FileOpenIndex = 0;
            m_FileSortType = FileSortType.BaseFileName;
            m_IsApplyAllProject = new List<bool>();
            m_IsNotAppleAllProjectFilePath = new List<List<string>>();

        }
        #endregion 构造函数

        #region 析构函数
        ~CFileProjectController()
        {

        }


        #endregion 析构函数
        #region 公共方法
        /// <summary>
        /// 项目中是否有已分析的桩
        /// </summary>
        /// <returns></returns>
        public bool IsHaveAnalyseFile()
        {
            // Looks only at the open folder's flags and stops at the first true one; with no
            // folder open (index 0) or an empty folder the result is false.
            bool det = false;
            if (FileOpenDocumentIndex > 0)
            {
                for (int i = 0; i < IsFileAnalyse[FileOpenDocumentIndex - 1].Length; i++)
                {
                    if (IsFileAnalyse[FileOpenDocumentIndex - 1][i])
                    {
                        det = true;
                        break;
                    }
                }
            }
            return det;
        }

        /// <summary>
        /// 项目中是否有没有分析的桩
        /// </summary>
        /// <returns></returns>
        public bool IsHaveSourceFile()
        {
            // Same scan as IsHaveAnalyseFile but for the first false flag, so an open folder whose
            // files are all analysed, or that holds no files, gives false.
            bool det = false;
            if (FileOpenDocumentIndex > 0)
            {
                for (int i = 0; i < IsFileAnalyse[FileOpenDocumentIndex - 1].Length; i++)
                {
                    if (!IsFileAnalyse[FileOpenDocumentIndex - 1][i])
                    {
                        det = true;
                        break;
                    }
                }
            }
            return det;
        }
        /// <summary>  
        /// 判断打开的文件是否为已分析的文件
        /// </summary>
        /// <returns></returns>
        public bool IsAnalyseFile()
        {
            // Both indices must be at least 1; an index past the end throws inside the try and is
            // swallowed, so the answer is then false instead of an exception.
            bool det = false;
            try
            {
                if (FileOpenDocumentIndex > 0 && FileOpenIndex > 0)
                    if (IsFileAnalyse[FileOpenDocumentIndex - 1][FileOpenIndex - 1] == true)
                    {
                        det = true;
                    }
            }
            catch
            {

            }
            return det;
        }
        /// <summary>
        /// 设置当前文件为已分析的文件 
        /// </summary>
        /// <returns></returns>
        public bool SetCurrentOpenFileAnalyse()
        {
            // Returns true only when the flag actually changes from false to true, so a caller can
            // tell whether the file was already analysed. Both indices must already point at a
            // valid file; out-of-range values throw here.
            bool det = false;
            if (this.IsFileAnalyse[this.FileOpenDocumentIndex - 1][this.FileOpenIndex - 1] == false)
            {
                IsFileAnalyse[this.FileOpenDocumentIndex - 1][this.FileOpenIndex - 1] = true;
                det = true;
            }
            return det;
        }

        /// <summary> 展开子文件夹下的文件 </summary>
        public void GetPath()
        {
            // The order matters: the folder scan produces FilePath, the open file is located in
            // it, the flags are built with the same shape, and only then can SortFile reorder
            // names and flags together and relocate the open file.
            GetChildfilePath();
            UpdateOpenIndex();
            GetfileAnalyse();
            SortFile();
            // Pads the two batch-processing lists so each folder in FileDocumentPath has a false
            // flag and an empty path list, keeping existing entries; with one folder and empty
            // lists, one entry is added to each.
            if (m_IsNotAppleAllProjectFilePath.Count < FileDocumentPath.Count)
            {
                for (int i = m_IsNotAppleAllProjectFilePath.Count; i < FileDocumentPath.Count; i++)
                {
                    bool det = false;
                    List<string> FileList = new List<string>();
                    m_IsApplyAllProject.Add(det);
                    m_IsNotAppleAllProjectFilePath.Add(FileList);
                }
            }
        }
        /// <summary>
        /// 排序
        /// </summary> 
        public void SortFile()
        {
            // A value not matched by any case leaves the current order as it is.
            switch (m_FileSortType)
            {
                case FileSortType.BaseFileName:
                    SortByFileName();
                    break;
                case FileSortType.BaseTeseDate:
                    SortByTestDate();
                    break;
                case FileSortType.BaseTeseTime:
                    SortByTestTime();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 按项目名称排序
        /// </summary>
        private void SortByProName()
        {
            // Reorders folders alphabetically and carries each folder's file array and flag array
            // with it; the open folder is remembered by path and its new position restored.
            if (FileDocumentPath.Count > 0)
            {
                string m_FileName = string.Empty;
                // Copies of the current lists, taken before FilePath and IsFileAnalyse are
                // cleared, so entries can be picked up again by their old position.
                List<string[]> temFilePath = new List<string[]>();
                List<string> temFileDocumentPath = new List<string>();
                List<bool[]> temFileIsAnalyse = new List<bool[]>();
                if (FileOpenDocumentIndex > 0)
                {
                    m_FileName = FileDocumentPath[FileOpenDocumentIndex - 1];
                }
                // Reset so that, if the remembered folder is not found again, nothing counts as
                // open.
                FileOpenDocumentIndex = 0;
                for (int i = 0; i < FileDocumentPath.Count; i++)
                {
                    temFileDocumentPath.Add(FileDocumentPath[i]);
                }

                for (int i = 0; i < FilePath.Count; i++)
                {
                    int filecout = FilePath[i].Length;
                    int filecout1 = IsFileAnalyse[i].Length;
                    string[] path = new string[filecout];
                    bool[] path1 = new bool[filecout1];
                    for (int j = 0; j < filecout; j++)
                    {
                        path[j] = FilePath[i][j];
                    }
                    for (int j = 0; j < filecout1; j++)
                    {
                        path1[j] = IsFileAnalyse[i][j];
                    }
                    temFileIsAnalyse.Add(path1);
                    temFilePath.Add(path);
                }
                FilePath.Clear();
                IsFileAnalyse.Clear();

                FileDocumentPath.Sort();

                // For each folder in sorted order, finds the old slot holding the same path and
                // appends that slot's arrays, so the three lists line up again; for example
                // ["D:\b", "D:\a"] becomes ["D:\a", "D:\b"] and old slot 1's arrays come first.
                for (int i = 0; i < FileDocumentPath.Count; i++)
                {
                    int pIndex = 0;
                    for (int j = 0; j < FileDocumentPath.Count; j++)
                    {
                        if (FileDocumentPath[i].CompareTo(temFileDocumentPath[j]) == 0)
                        {
                            pIndex = j;
                            FilePath.Add(temFilePath[pIndex]);
                            IsFileAnalyse.Add(temFileIsAnalyse[pIndex]);
                        }
                    }
                    if (m_FileName.CompareTo(FileDocumentPath[i]) == 0)
                    {
                        FileOpenDocumentIndex = i + 1;
                    }

                }

            }
        }


        /// <summary>
        /// 桩按文件名称字典排序
        /// </summary>
        private void SortByFileName()
        {
            // Bubble-sorts the names in each folder using ShareElement.CarmpareString, moving the
            // analysed flags alongside, then finds the open file's new position by name.
            if (FileDocumentPath.Count > 0)
            {
                // The open file's name is taken from App.FileProject.OpenFile before the names
                // move, so it can be matched afterwards.
                string strFileName = System.IO.Path.GetFileName(App.FileProject.OpenFile);
                for (int i = 0; i < FilePath.Count; i++)
                {
                    // Builds parallel key and value lists from the folder's names and flags; a
                    // name the comparer treats as already present makes Add throw.
                    Dictionary<string, bool> Dic = new Dictionary<string, bool>(new MyDictionaryComparer());
                    for (int j = 0; j < FilePath[i].Length; j++)
                    {
                        Dic.Add(FilePath[i][j], IsFileAnalyse[i][j]);
                    }
                    List<string> ks = Dic.Keys.ToList();
                    List<bool> kv = Dic.Values.ToList();
                    // Each pass walks from the end towards position j and swaps a neighbouring
                    // pair whenever ShareElement.CarmpareString returns true for (earlier, later),
                    // settling one name at position j per pass; kv is swapped in step so each flag
                    // stays with its name.
                    for (int j = 0; j < ks.Count - 1; j++)
                    {
                        for (int k = ks.Count - 1; k > j; k--)
                        {
                            if (ShareElement.CarmpareString(ks[k - 1], ks[k]))
                            {
                                string temp = ks[k];
                                ks[k] = ks[k - 1];
                                ks[k - 1] = temp;
                                bool tempb = kv[k];
                                kv[k] = kv[k - 1];
                                kv[k - 1] = tempb;
                            }
                        }
                    }


                    // Writes back into the existing arrays, so their lengths stay the same and any
                    // other reference to them sees the new order.
                    for (int j = 0; j < FilePath[i].Length; j++)
                    {
                        this.FilePath[i][j] = ks[j];
                        IsFileAnalyse[i][j] = kv[j];
                    }


                }
                // Searches the open folder for the remembered name; if it is not found,
                // FileOpenIndex keeps its old value.
                for (int i = 0; i < FilePath[FileOpenDocumentIndex - 1].Length; i++)
                {
                    if (strFileName.CompareTo(FilePath[FileOpenDocumentIndex - 1][i]) == 0)
                    {
                        FileOpenIndex = i + 1;
                    }
                }
            }
        }
        /// <summary>
        /// 桩按检测日期排序
        /// </summary>
        private void SortByTestDate()
        {
            // The order here comes from file names and analysed flags only: analysed files first,
            // then the rest, each group in SortedList's default string order.
            if (FileDocumentPath.Count > 0)
            {

                // If no file in any folder is analysed there is nothing to group, so the plain
                // name sort runs instead; the break only leaves the inner loop, and the outer loop
                // keeps scanning.
                bool b = false;
                for (int i = 0; i < IsFileAnalyse.Count; i++)
                {
                    for (int j = 0; j < IsFileAnalyse[i].Length; j++)
                    {
                        if (IsFileAnalyse[i][j])
                        {
                            b = true;
                            break;
                        }
                    }

                }
                if (!b)
                {
                    SortByFileName();
                    return;
                }

                // The open file is remembered by name before the arrays are rewritten; with no
                // file open it stays empty and matches nothing later.
                string strFileName = string.Empty;
                if (FileOpenDocumentIndex > 0 && FileOpenIndex > 0)
                    strFileName = this.FilePath[FileOpenDocumentIndex - 1][FileOpenIndex - 1];

                for (int i = 0; i < FilePath.Count; i++)
                {
                    // Separate sorted lists for analysed and unanalysed names; SortedList.Add
                    // throws if a name repeats within a group.
                    SortedList<string, bool>  Dic = new SortedList<string, bool>();
                    SortedList<string, bool>  DicNoAnaly = new SortedList<string, bool>();
                    for (int j = 0; j < FilePath[i].Length; j++)
                    {
                        if (IsFileAnalyse[i][j])
                        {
                            Dic.Add(FilePath[i][j], true);
                        }
                        else
                        {
                            DicNoAnaly.Add(FilePath[i][j], false);
                        }
                    }
                    IList<string> ks = Dic.Keys;
                    IList<string> ksNoAnaly = DicNoAnaly.Keys;
                    // Analysed names fill the front of the array and the rest follow, so both
                    // counts add up to the original length; for example b (analysed), a (not), c
                    // (analysed) becomes b, c, a with flags true, true, false.
                    for (int j = 0; j < ks.Count; j++)
                    {
                        FilePath[i][j] = ks[j];
                        IsFileAnalyse[i][j] = true;
                    }
                    for (int j = ks.Count; j < ks.Count + ksNoAnaly.Count; j++)
                    {
                        FilePath[i][j] = ksNoAnaly[j-ks.Count];
                        IsFileAnalyse[i][j] = false;
                    } 
                }
                // Locates the remembered name at its new position; if it is absent, FileOpenIndex
                // is left as it was.
                for (int i = 0; i < this.FilePath[FileOpenDocumentIndex - 1].Length; i++)
                {
                    if (strFileName.CompareTo(FilePath[FileOpenDocumentIndex - 1][i]) == 0)
                    {
                        FileOpenIndex = i + 1;
                    }
                }
            }
        }
        /// <summary>
        /// 桩按检测时间排序
        /// </summary>
        private void SortByTestTime()
        {
            // Same steps as SortByTestDate: fall back to the name sort when nothing is analysed,
            // otherwise analysed files first and the rest after, each in SortedList order, with
            // the open file relocated by name.
            if (FileDocumentPath.Count > 0)
            {
                bool b = false;
                for (int i = 0; i < IsFileAnalyse.Count; i++)
                {
                    for (int j = 0; j < IsFileAnalyse[i].Length; j++)
                    {
                        if (IsFileAnalyse[i][j])
                        {
                            b = true;
                            break;
                        }
                    }

                }
                if (!b)
                {
                    SortByFileName();
                    return;
                }
                string strFileName = string.Empty;
                if (FileOpenDocumentIndex > 0 && FileOpenIndex > 0)
                    strFileName = this.FilePath[FileOpenDocumentIndex - 1][FileOpenIndex - 1];

                for (int i = 0; i < FilePath.Count; i++)
                {
                    SortedList<string, bool> Dic = new SortedList<string, bool>();
                    SortedList<string, bool> DicNoAnaly = new SortedList<string, bool>();
                    for (int j = 0; j < FilePath[i].Length; j++)
                    {
                        if (IsFileAnalyse[i][j])
                        {
                            Dic.Add(FilePath[i][j], true);
                        }
                        else
                        {
                            DicNoAnaly.Add(FilePath[i][j], false);
                        }
                    }
                    IList<string> ks = Dic.Keys;
                    IList<string> ksNoAnaly = DicNoAnaly.Keys;
                    for (int j = 0; j < ks.Count; j++)
                    {
                        FilePath[i][j] = ks[j];
                        IsFileAnalyse[i][j] = true;
                    }
                    for (int j = ks.Count; j < ks.Count + ksNoAnaly.Count; j++)
                    {
                        FilePath[i][j] = ksNoAnaly[j - ks.Count];
                        IsFileAnalyse[i][j] = false;
                    }
                }
                for (int i = 0; i < this.FilePath[FileOpenDocumentIndex - 1].Length; i++)
                {
                    if (strFileName.CompareTo(FilePath[FileOpenDocumentIndex - 1][i]) == 0)
                    {
                        FileOpenIndex = i + 1;
                    }
                }
            }
        }
        /// <summary>
        /// 展开文件夹是否是已分析的文件
        /// </summary>
        private void GetfileAnalyse()
        {
            // Rebuilds every flag array from scratch, sized to match FilePath, by asking
            // App.AppFile about the full path made from folder, backslash and file name; flags set
            // earlier through the SetCurrentOpenFile methods are replaced by what App.AppFile
            // reports.
            IsFileAnalyse.Clear();
            for (int i = 0; i < FilePath.Count; i++)
            {
                int c = FilePath[i].Length;
                bool[] tem = new bool[c];
                for (int j = 0; j < c; j++)
                {
                    tem[j] = App.AppFile.IsFileAnalyse(FileDocumentPath[i] + "\\" + FilePath[i][j]);
                }

                this.IsFileAnalyse.Add(tem);
            }
        }
        /// <summary>
        /// 设置当前文件为未分析的文件
        /// </summary>
        /// <returns></returns>
        internal bool SetCurrentOpenFileNotAnalyse()
        {
            // Mirror of SetCurrentOpenFileAnalyse: true only when the flag changes from true to
            // false, with the same need for valid indices.
            bool det = false;
            if (this.IsFileAnalyse[this.FileOpenDocumentIndex - 1][this.FileOpenIndex - 1] == true)
            {
                IsFileAnalyse[this.FileOpenDocumentIndex - 1][this.FileOpenIndex - 1] = false;
                det = true;
            }
            return det;
        }
        /// <summary>
        /// 展开子文件下的文件
        /// </summary>
        private bool GetChildfilePath()
        {
            // Returns false without touching any list when no file is open; otherwise it always
            // returns true.
            if (string.IsNullOrEmpty(OpenFile))
            {
                return false;
            }

            //获取Path 文件路径
            string PathSub = OpenFile.Remove(OpenFile.LastIndexOf("\\"));
            // The folder is everything before the last backslash, e.g. "D:\data\p1.prt" gives
            // "D:\data"; slot 0 is overwritten when present, so this method never grows the list
            // past one entry.
            if (FileDocumentPath.Count > 0)
            {
                FileDocumentPath[0] = PathSub;
            }
            else
            {
                FileDocumentPath.Add(PathSub);
            }
            //获取当前打开文档的索引
            FileOpenDocumentIndex = FileDocumentPath.IndexOf(PathSub) + 1; //1表示打开文件的索引值
            // Because slot 0 now holds this folder, the document index just computed is 1.
            // Directory.GetFiles lists only the folder's own files, not those in subfolders.
            string[] filePath = Directory.GetFiles(PathSub + "\\");
            List<string> filePathList = new List<string>();
            // First pass keeps only the files GetFileInfo accepts, which opens and parses each
            // candidate.
            for (int i = 0; i < filePath.Length; i++) //先把符合要求的桩读出来
            {
                if (GetFileInfo(filePath[i]))
                {
                    filePathList.Add(filePath[i]);
                }
            }
            int clearCount = 0;
            // Second pass cuts each path to its file name and keeps it only if its suffix is PRT,
            // or XML when App.BCanReadXMLFile is set; rejected slots become null and clearCount
            // counts the keepers so the final array can be sized exactly.
            for (int i = 0; i < filePathList.Count; i++) //第二步取得符合要求桩的名字
            {
                string strTemp = filePathList[i];
                int index = filePathList[i].LastIndexOf("\\");
                strTemp = filePathList[i].Remove(0, index + 1);


                OpenFileExtension fileSuffix = App.GetFileSuffix(filePathList[i]);

                if (App.BCanReadXMLFile)
                {
                    if (fileSuffix == OpenFileExtension.PRT || fileSuffix == OpenFileExtension.XML)
                    {
                        filePathList[i] = strTemp;
                        clearCount++;
                    }
                    else
                    {
                        filePathList[i] = null;
                    }
                }
                else
                {
                    if (fileSuffix == OpenFileExtension.PRT)
                    {
                        filePathList[i] = strTemp;
                        clearCount++;
                    }
                    else
                    {
                        filePathList[i] = null;
                    }
                }
            }

            // Third pass copies the non-null names, in order, into an array of exactly clearCount
            // entries.
            string[] fileNamePath = new string[clearCount];
            int x = 0;
            for (int i = 0; i < filePathList.Count; i++)  //第三步，清空结果筛选的空值并生成最终的结果集
            {
                if (filePathList[i] != null)
                {
                    fileNamePath[x] = filePathList[i];
                    x++;
                }
            }
            // Appends when this folder has no slot yet, otherwise replaces that folder's array, so
            // FilePath keeps one entry per folder.
            if (FilePath.Count < FileOpenDocumentIndex)
            {
                FilePath.Add(fileNamePath);
            }
            else
            {
                FilePath[FileOpenDocumentIndex - 1] = fileNamePath;
            }
            return true;
        }
        /// <summary>
        /// 获取表格文件信息
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private bool GetFileInfo(string filepath)
        {
            // Reports whether a file is a readable test record: PRT files by their content type,
            // XML files by parsing the required sections; any other suffix, and any exception,
            // gives false.
            bool bRight = false;
            OpenFileExtension fileSuffix = App.GetFileSuffix(filepath);
            if (fileSuffix == OpenFileExtension.PRT)
            {
                try
                {
                    byte[] fileContent;
                    // Reads the whole file into memory, so its length must fit in an int.
                    using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                    {
                        Int64 fileLength = fs.Length;
                        fileContent = new byte[fileLength];
                        fs.Read(fileContent, 0, (int)fileLength);
                        fs.Close();
                    }
                    // The bytes are accepted whenever App.AppFile.GetFileType returns anything
                    // other than OpenFileType.Error.
                    if (App.AppFile.GetFileType(fileContent) != OpenFileType.Error)
                    {
                        bRight = true;
                    }
                }
                catch (Exception)
                {

                    bRight = false;
                }

            }
            else if (fileSuffix == OpenFileExtension.XML)
            {
                try
                {
                    // DTD processing is set to ignore and no resolver is given, so no DTD or
                    // external entity is fetched while loading.
                    XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    XDocument xDoc;
                    using (XmlReader reader = XmlReader.Create(filepath, readerSettings))
                    {
                        xDoc = XDocument.Load(reader);
                    }
                    xDoc.Descendants("lowData");
                    // Each projection needs every named child element: a missing one makes Element
                    // return null and .Value throw, and First throws when the section is absent,
                    // both ending in the catch below. Numbers go through int.Parse and
                    // double.Parse, so unparsable text also rejects the file.
                    FileInfo_Xml fileInfo = (from p in xDoc.Descendants("fileInfo")
                                             select new FileInfo_Xml
                                             {
                                                 fileVer = p.Element("fileVer").Value,
                                                 fileType = int.Parse(p.Element("fileType").Value),
                                                 encryption = int.Parse(p.Element("encryption").Value),
                                                 saveDate = p.Element("saveDate").Value,
                                             }).First();
                    ProjectInfo_Xml projectInfo = (from p in xDoc.Descendants("projectInfo")
                                                   select new ProjectInfo_Xml
                                                   {
                                                       vendorId = p.Element("vendorId").Value,
                                                       serialNo = p.Element("serialNo").Value,
                                                       machineId = p.Element("machineId").Value,
                                                       pileNo = p.Element("pileNo").Value,
                                                       fileName = p.Element("fileName").Value,
                                                       startTime = p.Element("startTime").Value,
                                                       gpsValid = int.Parse(p.Element("gpsValid").Value),
                                                       gpsLongitude = p.Element("gpsLongitude").Value,
                                                       gpsLatitude = p.Element("gpsLatitude").Value,
                                                       projectName = p.Element("projectName").Value,
                                                       pileDiameter = int.Parse(p.Element("pileDiameter").Value),
                                                       pileLengthPre = double.Parse(p.Element("pileLengthPre").Value),
                                                       pileVelocityPre = int.Parse(p.Element("pileVelocityPre").Value),
                                                       pileType = int.Parse(p.Element("pileType").Value),
                                                       sampleInterval = double.Parse(p.Element("sampleInterval").Value),
                                                       sampleCount = int.Parse(p.Element("sampleCount").Value),
                                                       currentSelectWave = int.Parse(p.Element("currentSelectWave").Value),
                                                       samplePoints = int.Parse(p.Element("samplePoints").Value),
                                                       pointDistance = int.Parse(p.Element("pointDistance").Value),
                                                       workNo = p.Element("workNo").Value,
                                                       sideLength = int.Parse(p.Element("sideLength").Value),
                                                       concreteStrength = p.Element("concreteStrength").Value,
                                                       remarks = p.Element("remarks").Value,
                                                   }).First();
                    List<TestData_Xml> testData = (from p in xDoc.Descendants("testData")
                                                   select new TestData_Xml
                                                   {
                                                       sampleTime = p.Element("sampleTime").Value,
                                                       curNumber = int.Parse(p.Element("curNumber").Value),
                                                       pileLength = double.Parse(p.Element("pileLength").Value),
                                                       pileVelocity = int.Parse(p.Element("pileVelocity").Value),
                                                       highFilter = int.Parse(p.Element("highFilter").Value),
                                                       lowFilter = int.Parse(p.Element("lowFilter").Value),
                                                       integralFlag = int.Parse(p.Element("integralFlag").Value),
                                                       sensorType = int.Parse(p.Element("sensorType").Value),
                                                       sensorSensitive = double.Parse(p.Element("sensorSensitive").Value),
                                                       eindex = int.Parse(p.Element("eindex").Value),
                                                       eindexPosition = int.Parse(p.Element("eindexPosition").Value),
                                                       pileHead = int.Parse(p.Element("pileHead").Value),
                                                       pileEnd = int.Parse(p.Element("pileEnd").Value),
                                                       pileEndType = int.Parse(p.Element("pileEndType").Value),
                                                       defectPosition = p.Element("defectPosition").Value,
                                                       defectType = p.Element("defectType").Value,
                                                       defectLevel = p.Element("defectLevel").Value,
                                                       bake = p.Element("bake").Value,
                                                       stacking = int.Parse(p.Element("stacking").Value),
                                                       delayPoints = int.Parse(p.Element("delayPoints").Value),
                                                       waveData = p.Element("waveData").Value
                                                   }).ToList();
                    // The anaInfo section is not used afterwards, but it must exist and parse for
                    // the file to be accepted.
                    AnalyseInfo_Xml anaInfo = (from p in xDoc.Descendants("anaInfo")
                                               select new AnalyseInfo_Xml
                                               {
                                                   pileClasses = int.Parse(p.Element("pileClasses").Value),
                                                   completeState = p.Element("completeState").Value,
                                               }).First();
                    // Acceptance also needs at least one testData element.
                    if (fileInfo != null && projectInfo != null && testData.Count > 0)
                    {
                        bRight = true;
                    }

                }
                catch (Exception)
                {

                    bRight = false;
                }
            }
            return bRight;
        }
        /// <summary>
        /// Finds the open folder by its path in FileDocumentPath and the open file by exact name
        /// within that folder's array, setting both 1-based indices; with no open file it returns
        /// early, and an unmatched name leaves FileOpenIndex unchanged.
        /// </summary>
        public void UpdateOpenIndex()
        {
            if (string.IsNullOrEmpty(OpenFile))
            {
                return;
            }
            //获取Path 文件路径
            string PathSub = OpenFile.Remove(OpenFile.LastIndexOf('\\'));
            string filename = OpenFile.Remove(0, (OpenFile.LastIndexOf('\\') + 1));
            FileOpenDocumentIndex = FileDocumentPath.IndexOf(PathSub) + 1;
            for (int i = 0; i < FilePath[FileOpenDocumentIndex - 1].Length; i++)
            {
                if (filename == FilePath[FileOpenDocumentIndex - 1][i])
                {
                    FileOpenIndex = i + 1;
                }
            }
        }
        /// <summary>
        /// When batch processing is on for the open folder, records the open file's full path in
        /// that folder's list once, since Contains keeps duplicates out; both lists must already
        /// have a slot for the folder, which GetPath provides.
        /// </summary>
        public void AddNotApplyPorjectFilePath()
        {
            if (m_IsApplyAllProject[FileOpenDocumentIndex - 1] && !m_IsNotAppleAllProjectFilePath[FileOpenDocumentIndex - 1].Contains(OpenFile))
            {
                m_IsNotAppleAllProjectFilePath[FileOpenDocumentIndex - 1].Add(OpenFile);
            }
        }
        /// <summary>
        /// Empties every folder's path list but keeps the slots and the m_IsApplyAllProject flags.
        /// </summary>
        public void ClearNotApplyProjectFilePath()
        {
            for (int i = 0; i < m_IsNotAppleAllProjectFilePath.Count; i++)
            {
                m_IsNotAppleAllProjectFilePath[i].Clear();
            }
        }
        #endregion
    }
}
