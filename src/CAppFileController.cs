/*
 * Loads pile-test waveform files into one set of shared model objects and writes those objects
 * back out, either in one of several fixed binary layouts or as XML. OpenFile picks a reader by
 * file extension. Binary files are read whole and classified by GetFileType, using the header
 * version and the section offsets, then parsed section by section; JSON and XML files are mapped
 * onto the same objects. Each reader clears the model in place first, so a controller holds only
 * the last file it opened, and the valid-channel list and count are rebuilt from the loaded wave
 * data. The save methods depend on the type OpenFile recorded: they lay out a zero-filled buffer
 * for that type and pass it to the private SaveFile, while static helpers run OpenFile followed by
 * a save or a recover over every file of the current project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Xml;
using System.Xml.Linq;


namespace GARNOMEX
{
    /// <summary>
    /// v2.0.24.202(20240109)(搜索J2024010901)     打开analysed文件时，检查波形条数，排除头尾的波形，避免报错
    /// V2.0.24(20220123)-由打桩一体机地址处理那里提取过来的
    /// </summary>
    public class CAppFileController : INotifyPropertyChanged
    {
        /// <summary>
        /// Version numbers compared with the header's I32Fileversion in GetFileType. Several of
        /// them lead to the same check: 3, 612, 1036, 1007 and 1008 all end up in the PRTV3 test, 1
        /// in the PIT test and 4 in the PRTV4 test.
        /// </summary>
        private static int FILE_VERSION_NUMBER_PITSOURCE = 1;
        private static int FILE_VERSION_NUMBER_SOURCE = 3;
        private static int FILE_VERSION_NUMBER_SOURCE_NEW = 4;
        private static int FILE_VERSION_NUMBER_WZYADD = 612;
        private static int FILE_VERSION_NUMBER_ANALYZEDLOW = 1007;
        private static int FILE_VERSION_NUMBER_ANALYZED = 1008;
        private static int FILE_VERSION_NUMBER_LZQBD = 1030;
        private static int FILE_VERSION_NUMBER_LZQADD = 1024;
        private static int FILE_VERSION_NUMBER_LZQBDA = 1036;
        /// <summary>
        /// Value 1042 is both a GetFileType branch (OldAnalyse, then APRTV100_1, then APRTV100) and
        /// the version SaveFile(string, PRTWavePara) stamps on every file it writes. A file saved
        /// that way therefore reopens through this branch.
        /// </summary>
        private static int FILE_VERSION_NUMBER_LZQBDB = 1042;
        /// <summary>
        /// Value 100 routes GetFileType to the PRTV100_1 and PRTV100 checks. RecoverAsFile writes
        /// 100 for the PRTV100, APRTV100, OldAnalyse and _1 types, so recovered files come back
        /// through this path.
        /// </summary>
        private static int FILE_VERSION_NUMBER_SOURCE_NEW2 = 100;
        /// <summary>
        /// 另存的文件版本号
        /// </summary>
        private static int FILE_VERSION_NUMBER_SAVEAS = 1048;
        /// <summary>
        /// 加密方式
        /// </summary>
        private static int iencryption = 0;
        /// <summary>
        /// 打开文件的后缀
        /// </summary>
        private OpenFileExtension m_OpenFileExtension = OpenFileExtension.PRT;
        /// <summary>
        /// 打开文件的路径
        /// </summary>
        private string m_StrFilePath = "";
        /// <summary>
        /// 打开文件类型
        /// </summary>
        private OpenFileType m_OpenFileType = OpenFileType.Error;
        #region get set
        /// <summary>
        /// Waveform count of the loaded file. The binary readers take it from the parsed test
        /// arguments and the XML reader from projectInfo.sampleCount. The JSON reader writes its
        /// count only to CPRTTestArgs.I32SampleNumber, and ClearCPRTByteMessage does not reset this
        /// field.
        /// </summary>
        public int Int32SampleNumber
        {
            get { return m_Int32SampleNumber; }
        }
        /// <summary>
        /// The C-prefixed getters return model objects that are created once in the constructor and
        /// never replaced. Readers clear and refill these instances, and the save methods read from
        /// them, so a caller holding a reference sees each later open.
        /// </summary>
        public FileHeader CPRTFileHeader
        {
            get { return m_PRTFileHeader; }
        } 
        public ArgsLocation CPRTArgsLocation
        {
            get { return m_PRTArgsLocation; }
        } 
        public TestArgs CPRTTestArgs
        {
            get { return m_PRTTestArgs; }
        } 
        public ExtendTestArgs CPRTExtendTestArgs
        {
            get { return m_PRTExtendTestArgs; }
        } 
        public TestData CPRTTestData
        {
            get { return m_PRTTestData; }
        } 
        public AnalyseResult CPRTAnalyseResult
        {
            get { return m_PRTAnalyseResult; }
        } 
        public TestMethod CPRTTestMethod
        {
            get { return m_PRTTestMethod; }
        }
        public Coordinate CPRTCoordinate
        {
            get { return m_PRTCoordinate; }
        }
        /// <summary>
        /// Set true by any read branch that completes. At the end of OpenFile, a read that leaves
        /// it false puts back the value it had before the call, so a failed open does not by itself
        /// mark an already open controller closed.
        /// </summary>
        public bool IsOpen
        {
            get { return _bIsOpen; }
            set { this._bIsOpen = value; }
        }
        /// <summary>
        /// OpenFile sets this to the detected layout, or to Error. RecoverAsFile and
        /// SaveFile(string, PRTWavePara) switch on it to choose sizes and offsets, so assigning it
        /// from outside changes the layout they write.
        /// </summary>
        public OpenFileType PRTOpenFileType
        {
            get { return m_OpenFileType; }
            set { m_OpenFileType = value; }
        }
        /// <summary>
        /// Filled during SaveAsFile and SaveFile(string, PRTWavePara) through GetValue and
        /// TransData. ClearCPRTByteMessage does not reset it.
        /// </summary>
        public PRTAnalyseSaveData CPRTAnalyseSaveData
        {
            get { return m_PRTAnalyseSaveData; }
        }
        /// <summary>
        /// 打开文件的路径
        /// </summary>
        public string StrFilePath
        {
            get { return m_StrFilePath; }
            set { m_StrFilePath = value; }
        }
        /// <summary>
        /// 现在有效的通道
        /// </summary>
        public List<bool> LSTBIsChNum
        {
            // One flag per loaded waveform, in load order. A flag is true when the waveform has
            // any sample whose magnitude exceeds float.Epsilon. OpenFile rebuilds the list from
            // CPRTTestData.LSTBIsChNum after each read.
            get { return lstBIsChNum; }
            set { lstBIsChNum = value; }
        }
        /// <summary>
        /// Number of true flags in LSTBIsChNum. The save methods pass it to TransData as the
        /// valid-channel count.
        /// </summary>
        public int IEffectChNum
        {
            get { return m_iEffectChNum; }
            set { m_iEffectChNum = value; }
        }
        #endregion

        #region private
        private FileHeader m_PRTFileHeader;
        private ArgsLocation m_PRTArgsLocation;
        private TestArgs m_PRTTestArgs;
        private ExtendTestArgs m_PRTExtendTestArgs;
        private TestData m_PRTTestData;
        private AnalyseResult m_PRTAnalyseResult;
        private TestMethod m_PRTTestMethod;
        private Coordinate m_PRTCoordinate;
        private PRTAnalyseSaveData m_PRTAnalyseSaveData;
        /// <summary>
        /// Copied from the parsed arguments before any wave, analysis or buffer-length step. Every
        /// later read in the binary branches sizes its work from this field and
        /// m_Int32SampleLength.
        /// </summary>
        private int m_Int32SampleNumber;
        /// <summary>
        /// Samples per waveform. Before saving, the save methods also copy it into
        /// CPRTAnalyseResult.Int32SampleLength.
        /// </summary>
        private int m_Int32SampleLength;
        private bool _bIsOpen;
        /// <summary>
        /// v2.0.8(20200513)ADD(搜索J202005132)
        /// </summary>
        private byte[] m_OldPileBufferData;
        /// <summary>
        /// One length shared by two jobs: the size of that copy on open, and the output buffer size
        /// in the save methods. Each save path recomputes it before allocating its buffer.
        /// </summary>
        private long m_originalBufferLength;
        /// <summary>
        /// 列表：某个通道是否有效
        /// </summary>
        private List<bool> lstBIsChNum = new List<bool>();
        /// <summary>
        /// 表示当前文件列表有效通道数
        /// </summary>
        private int m_iEffectChNum;
        #endregion
        /// <summary>
        /// Each model object is created here exactly once. Every later open clears and refills
        /// these same instances instead of allocating new ones.
        /// </summary>
        public CAppFileController()
        {
            m_PRTFileHeader = new FileHeader();
            m_PRTArgsLocation = new ArgsLocation();
            m_PRTTestArgs = new TestArgs();
            m_PRTExtendTestArgs = new ExtendTestArgs();
            m_PRTTestData = new TestData();
            m_PRTAnalyseResult = new AnalyseResult();
            m_PRTTestMethod = new TestMethod();
            m_PRTCoordinate = new Coordinate();
            m_PRTAnalyseSaveData = new PRTAnalyseSaveData();
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~CAppFileController()
        {

        }

        #region 加载文件
        /// <summary>
        /// 绑定事件，必须要加上的项
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)//注意属性名称要与赋值一致
        {
            //1、获取事件处理器（系统的）
            PropertyChangedEventHandler handler = PropertyChanged;
            //2、处理数据
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region old save file
        /// <summary>
        /// v2.0.8(20201105)MODI(搜索J202011051)直接保存当前主文件
        /// </summary>
        /// <param name="path">保存文件路径</param>
        /// <returns>保存文件是否成功</returns>
        private bool SaveFile(string path)
        {
            bool bIsOpen = false;
            try
            {
                byte[] filedata = null;
                filedata = new byte[10];
                if (filedata != null)
                {
                    using (System.IO.FileStream fw = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        fw.Write(filedata, 0, filedata.Length);
                        fw.Flush();
                        fw.Close();
                    }
                    bIsOpen = true;
                    App.PRTJSONIni.DocProjectmessageChange(App.PRTWaveParaMsg.CProjectMessagePara, App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1]);
                    App.PRTJSONIni.WritePRTJsonIni(App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1]);
                }
                else
                {
                    bIsOpen = false;
                }
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "保存文件错误", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (FileNotFoundException ex)
            {
                MessageBox.Show(ex.Message, "保存文件错误", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (FileLoadException ex)
            {
                MessageBox.Show(ex.Message, "保存文件错误", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "保存文件错误", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            return bIsOpen;
        }

        /// <summary>
        /// 保存文件,文件头部加密信息暂时未修改(2021-09-27)
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="filedata">要保存的数据</param>
        /// <param name="isSaveProject">是否要保存项目</param>
        /// <returns>保存文件成功与否</returns>
        private bool SaveFile(string path,byte[] filedata,bool isSaveProject=true)
        {
            // Writes the prepared buffer as the entire file. FileMode.Create truncates any
            // existing file, so the file length on disk equals filedata.Length.
            bool bIsOpen = false;
            try
            {
                // A null buffer returns false without creating or touching the file.
                if (filedata != null)
                {
                    using (System.IO.FileStream fw = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        fw.Write(filedata, 0, filedata.Length);
                        fw.Flush();
                        fw.Close();
                    }
                    bIsOpen = true;
                    // When isSaveProject is true, the project message settings are also pushed
                    // into the project's JSON ini for the currently open document.
                    // SaveFile(string, OpenFileType) passes false to skip this step.
                    if (isSaveProject)
                    {
                        // FileOpenDocumentIndex is treated as one-based, so it must be at least 1
                        // for this lookup to succeed.
                        App.PRTJSONIni.DocProjectmessageChange(App.PRTWaveParaMsg.CProjectMessagePara, App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1]);
                        App.PRTJSONIni.WritePRTJsonIni(App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1]);
                    }
                }
                else
                {
                    bIsOpen = false;
                }
            }
            catch (ArgumentException ex)
            {
                // Each failure is shown in a dialog and logged, and the method returns false
                // instead of throwing. The specific catches come before IOException because
                // FileNotFoundException and FileLoadException derive from it, and Exception is
                // last to catch anything else.
                MessageBox.Show(ex.Message, "保存文件错误-参数无效", MessageBoxButton.OK, MessageBoxImage.Hand);
                LogHelper.WriteLog("保存文件错误-参数无效", ex);
            }
            catch (FileNotFoundException ex)
            {
                MessageBox.Show(ex.Message, "保存文件错误-文件不存在", MessageBoxButton.OK, MessageBoxImage.Hand);
                LogHelper.WriteLog("保存文件错误-参数无效", ex);
            }
            catch (FileLoadException ex)
            {
                MessageBox.Show(ex.Message, "保存文件错误-文件加载异常", MessageBoxButton.OK, MessageBoxImage.Hand);
                LogHelper.WriteLog("保存文件错误-文件加载异常", ex);
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "保存文件错误-IO异常", MessageBoxButton.OK, MessageBoxImage.Hand);
                LogHelper.WriteLog("保存文件错误-IO异常",ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "保存文件错误", MessageBoxButton.OK, MessageBoxImage.Hand);
                LogHelper.WriteLog("保存文件错误", ex);
            }
            return bIsOpen;
        }
        #endregion
        /// <summary>
        /// 关闭文件 
        /// （暂时不用，因为切换文件时会自动覆盖掉所有数据）
        /// </summary>
        public void CloseFile()
        {
            // Only the flag changes. The model objects keep their data until the next open clears
            // them.
            IsOpen = false;
        }
        /// <summary>
        /// 以禁用DTD的方式载入XML文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>XML文件</returns>
        private static XDocument LoadXmlDocument(string filePath)
        {
            // With DtdProcessing.Prohibit, XmlReader throws on any DOCTYPE. With a null resolver,
            // no external resource is fetched. Both XML readers in this class parse only the
            // document's own content.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            // XDocument.Load reads the whole document before the using block disposes the reader,
            // so the returned XDocument does not need the file to stay open.
            using (XmlReader reader = XmlReader.Create(filePath, settings))
            {
                return XDocument.Load(reader);
            }
        }
        /// <summary>
        /// 复制文件开头指定长度的原始数据
        /// </summary>
        /// <param name="filebyte">文件数据</param>
        /// <param name="length">要复制的长度</param>
        /// <returns>原始数据的副本</returns>
        private static byte[] CopyOriginalBuffer(byte[] filebyte, long length)
        {
            // Lengths outside 0..filebyte.Length throw InvalidDataException. Inside OpenFile that
            // lands in the outer catch, which logs and returns false. Example: wave offset 592
            // with 3 waveforms of 1024 samples needs 592 + 4*3*1024 = 12880 bytes, so a shorter
            // file fails here.
            if (length < 0 || length > filebyte.Length)
            {
                throw new InvalidDataException("文件数据长度与文件头不符");
            }
            byte[] data = new byte[length];
            // The long overload of Array.Copy copies the first length bytes into a new array, so
            // later changes to filebyte do not affect the copy.
            Array.Copy(filebyte, data, length);
            return data;
        }
        /// <summary>
        /// v0.8.8(20200902)打开文件
        /// v0.8.9(20200903) ADD (搜索J202009031)重载函数，以让它可以不用对主文件进行判断是否保存
        /// v0.8.11(20200924)项目下所有文件目录修改（搜索J202009241）
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="isMarkSave">判断是否对原文件进行保存</param>
        /// <returns>打开成功与否</returns>
        public bool OpenFile(string filePath,bool isMarkSave=true)
        {
            // When isMarkSave is true and the current file has unsaved changes, SwitchOpenFile
            // runs and the dirty flag is cleared before anything is read, except when the export
            // window is active. Batch callers either clear BIsDeal first or pass false to skip
            // this step.
            if (isMarkSave)
            {
                //判断打开文件是否需要保存
                if (App.PRTWaveParaMsg.BIsDeal)//文件未保存
                {
                    if (App.PRTCurrentEWindowDefine != EWindowDefine.Export)//界面不是导出界面
                    {
                        App.PRTWaveParaMsg.SwitchOpenFile();
                        App.PRTWaveParaMsg.BIsDeal = false;
                    }
                }
            }
            bool bIsOpen = false;
            // Saved so that the end of the method can put IsOpen back when this open does not
            // succeed.
            bool bOldOpenState = IsOpen;//备份前一个状态
            // Extension, path, type and buffer length are reset before the file is checked. Even a
            // failed open leaves StrFilePath on the new path and the type at Error, unless a
            // branch below sets the type.
            m_OpenFileExtension = App.GetFileSuffix(filePath);
            m_StrFilePath = filePath;
            m_OpenFileType = OpenFileType.Error;
            m_originalBufferLength = 0x00;//文件大小

            // A missing file skips every reader. IsOpen is set false and then restored at the end,
            // so the call just returns false.
            if (File.Exists(filePath)==true)
            {
                try
                {
                    #region old buffer file
                    // PRT, DEFAULT and PFV share the binary reader, and the bytes, not the
                    // extension, decide which layout is parsed. An extension that matches no
                    // branch here, nor JSON nor XML, reads nothing and returns false.
                    if (m_OpenFileExtension == OpenFileExtension.PRT
                        || m_OpenFileExtension == OpenFileExtension.DEFAULT
                        || m_OpenFileExtension == OpenFileExtension.PFV)
                    {
                        // The whole file is read into memory with a single Read call. The cast to
                        // int limits this path to files below 2 GB.
                        FileStream fw = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                        long fileLen = fw.Length;
                        byte[] filebyte = new byte[fileLen];
                        fw.Read(filebyte, 0, ((int)fileLen));
                        fw.Close();

                        // GetFileType parses its own FileHeader and offset table, so
                        // classification does not depend on the shared objects that
                        // ClearCPRTByteMessage resets next.
                        m_OpenFileType = GetFileType(filebyte);
                        ClearCPRTByteMessage();
                        #region 打开文件处理，读取文件的各个设置信息输入到相应的结构体中
                        // Every case reads the header at offset 0 and the offset table at offset
                        // 14, then uses the table to locate the test arguments and the wave data.
                        // The cases differ in three ways: how they size the argument block, how
                        // much of the file they keep as the original buffer, and which optional
                        // sections they read.
                        switch (m_OpenFileType)
                        {
                            // IsOpen is set false here but is restored to its earlier value before
                            // returning. The false return value is what reports the failure to the
                            // caller.
                            case OpenFileType.Error:
                                MessageBox.Show("文件格式错误", "文件格式错误", MessageBoxButton.OK, MessageBoxImage.Hand);
                                this.IsOpen = false;
                                bIsOpen = false;
                                break;
                            case OpenFileType.OldAnalyse://(兼容旧的已经分析过的文件)(搜索J202006031)
                                this.CPRTFileHeader.ReadFileHeader(filebyte, 0);
                                this.CPRTArgsLocation.ReadArgsLocation(filebyte, 14);
                                // A zero argument offset is treated as "no argument block". The
                                // reads are skipped and the sample counts below come from whatever
                                // Clear left in TestArgs.
                                if (this.CPRTArgsLocation.I32TestArgsIndex != 0)
                                {
                                    // dwReadSize is the byte gap between the argument block and
                                    // the wave data, and its size selects which argument reader is
                                    // tried first. Example: offsets 50 and 592 give 542, which is
                                    // 226 or more, so the new-format reader is given 542 - 116 =
                                    // 426 bytes.
                                    int dwReadSize = (int)this.CPRTArgsLocation.I32WaveDataIndex - (int)this.CPRTArgsLocation.I32TestArgsIndex;//长度差
                                    #region switch file部分
                                    // A gap of 103 or less holds only an argument block. The
                                    // old-format reader is tried on those bytes, and the
                                    // new-format reader is used when it returns false.
                                    if (dwReadSize <= 103)
                                    {
                                        this.CPRTTestArgs.ReadOldPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize);
                                        //有时候会读取成功但读取的位置并不正确
                                        if (!this.CPRTTestArgs.ReadOldPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize))
                                        {
                                            this.CPRTTestArgs.ReadPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize);
                                        }
                                    }
                                    else if (dwReadSize < 226)
                                    {
                                        // A gap from 104 to 225 holds arguments followed by the
                                        // extended block, and 0x74 (116) bytes are taken off the
                                        // gap for that block. Example: a gap of 200 gives 84 bytes
                                        // of arguments, with the extended block starting at
                                        // TestArgsIndex + 84.
                                        if (!this.CPRTTestArgs.ReadOldPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize - 0x74))
                                        {
                                            this.CPRTTestArgs.ReadPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize - 0x74);
                                        }
                                        // Each block is read in one format first, and the other
                                        // format is tried only when the first reader returns
                                        // false.
                                        if (!this.CPRTExtendTestArgs.ReadExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize - 0x74))
                                        {
                                            this.CPRTExtendTestArgs.ReadOldExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize - 0x74);
                                        }
                                    }
                                    else if (dwReadSize >= 226)
                                    {
                                        // For a gap of 226 or more, the order is reversed: the new
                                        // argument format is tried first and the old one is the
                                        // fallback.
                                        if (!this.CPRTTestArgs.ReadPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize - 0x74))
                                        {
                                            this.CPRTTestArgs.ReadOldPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize - 0x74);
                                        }
                                        if (!this.CPRTExtendTestArgs.ReadExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize - 0x74))
                                        {
                                            this.CPRTExtendTestArgs.ReadOldExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize - 0x74);
                                        }
                                    }
                                    #endregion
                                }
                                // A wrong argument parse shows up here first, because these two
                                // counts drive every later data read, the buffer copy and the size
                                // of every save.
                                m_Int32SampleNumber = this.CPRTTestArgs.I32SampleNumber;
                                m_Int32SampleLength = this.CPRTTestArgs.I32SampleLength;

                                #region 备份保存原始数据的缓存以及长度
                                // For this type the original buffer is the entire file, not only
                                // the bytes up to the end of the wave data.
                                m_originalBufferLength = filebyte.Length;
                                m_OldPileBufferData = new byte[m_originalBufferLength];
                                Array.Copy(filebyte, m_OldPileBufferData, m_originalBufferLength);
                                #endregion

                                // In this case the wave data is read without checking whether its
                                // offset is zero.
                                this.CPRTTestData.ReadPRTTestData(filebyte,
                                    (int)this.CPRTArgsLocation.I32WaveDataIndex,
                                    m_Int32SampleNumber, m_Int32SampleLength);


                                // An optional section is read only when its offset is neither 0
                                // nor exactly the file length. Both values are treated as "section
                                // absent".
                                if (this.CPRTArgsLocation.I32TestMethodIndex != 0
                                    && this.CPRTArgsLocation.I32TestMethodIndex != fileLen)
                                {
                                    this.CPRTTestMethod.ReadTestMethod(filebyte,
                                        (int)this.CPRTArgsLocation.I32TestMethodIndex);

                                }
                                if (this.CPRTArgsLocation.I32CoordinateIndex != 0
                                    && this.CPRTArgsLocation.I32CoordinateIndex != fileLen)
                                {
                                    // The coordinate block is parsed with Coordinate's own
                                    // ReadTestMethod, starting at its own offset.
                                    this.CPRTCoordinate.ReadTestMethod(filebyte,
                                        (int)this.CPRTArgsLocation.I32CoordinateIndex);//某些文件可能会读取溢出，这里主要处理

                                }
                                if (this.CPRTArgsLocation.I32AnalyseResultIndex != 0
                                    && this.CPRTArgsLocation.I32AnalyseResultIndex != fileLen)
                                {
                                    // A false return or an exception from the analysis reader
                                    // clears the result instead of keeping partial data, and the
                                    // open still succeeds.
                                    try
                                    {
                                        if (!this.m_PRTAnalyseResult.ReadOldPRTAnalyseResult(filebyte,
                                            this.CPRTArgsLocation.I32AnalyseResultIndex,
                                                m_Int32SampleNumber, m_Int32SampleLength))
                                        {
                                            this.CPRTAnalyseResult.Clear();
                                        }
                                    }
                                    catch
                                    {
                                        this.CPRTAnalyseResult.Clear();
                                    }
                                }

                                bIsOpen = true;
                                this.IsOpen = true;//打开文件
                                
                                break;
                            case OpenFileType.APRTV100://动检仪录入系统新加了一个打桩机地址
                                this.CPRTFileHeader.ReadFileHeader(filebyte, 0);
                                this.CPRTArgsLocation.ReadArgsLocation(filebyte, 14);
                                if (this.CPRTArgsLocation.I32TestArgsIndex != 0)
                                {
                                    // In this layout the gap also contains 0x74 (116) extended
                                    // bytes and a further 200 bytes, and both are taken off. A
                                    // result below 213, or of 226 and above, is forced to 226, so
                                    // the argument length always ends up between 213 and 226.
                                    // Example: offsets 50 and 592 give 542 - 116 - 200 = 226.
                                    int dwReadSize = (int)this.CPRTArgsLocation.I32WaveDataIndex - (int)this.CPRTArgsLocation.I32TestArgsIndex-0x74-200;//长度差 200是所有的
                                    if (dwReadSize < 213 || dwReadSize >= 226)
                                    {
                                        dwReadSize = 226;
                                    }
                                    this.CPRTTestArgs.ReadPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize);
                                    // The extended block is read immediately after the argument
                                    // bytes, at TestArgsIndex + dwReadSize.
                                    this.CPRTExtendTestArgs.ReadExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize);

                                }

                                m_Int32SampleNumber = this.CPRTTestArgs.I32SampleNumber;
                                m_Int32SampleLength = this.CPRTTestArgs.I32SampleLength;

                                #region 备份保存原始数据的缓存以及长度
                                // The original length is the wave offset plus 4 bytes per sample
                                // across all waveforms. The 4L literal makes the product long, so
                                // a large count times length does not overflow int. Example: 592 +
                                // 4*3*1024 = 12880.
                                m_originalBufferLength =this.CPRTArgsLocation.I32WaveDataIndex+ 4L * m_Int32SampleNumber * m_Int32SampleLength;
                                m_OldPileBufferData = CopyOriginalBuffer(filebyte, m_originalBufferLength);
                                #endregion

                                this.CPRTTestData.ReadPRTTestData(filebyte,
                                    (int)this.CPRTArgsLocation.I32WaveDataIndex,
                                    m_Int32SampleNumber, m_Int32SampleLength);


                                if (this.CPRTArgsLocation.I32TestMethodIndex != 0
                                    && this.CPRTArgsLocation.I32TestMethodIndex != fileLen)
                                {
                                    this.CPRTTestMethod.ReadTestMethod(filebyte,
                                        (int)this.CPRTArgsLocation.I32TestMethodIndex);

                                }
                                if (this.CPRTArgsLocation.I32CoordinateIndex != 0
                                    && this.CPRTArgsLocation.I32CoordinateIndex != fileLen)
                                {
                                    this.CPRTCoordinate.ReadTestMethod(filebyte,
                                        (int)this.CPRTArgsLocation.I32CoordinateIndex);//某些文件可能会读取溢出，这里主要处理

                                }
                                // Unlike the OldAnalyse case, this analysis read has no local
                                // catch, so an exception here fails the whole open through the
                                // outer handler.
                                if (this.CPRTArgsLocation.I32AnalyseResultIndex != 0
                                    && this.CPRTArgsLocation.I32AnalyseResultIndex != fileLen  )
                                {
                                    this.CPRTAnalyseResult.ReadPRTAnalyseResult(filebyte,
                                        (int)this.CPRTArgsLocation.I32AnalyseResultIndex, m_Int32SampleNumber,
                                        m_Int32SampleLength);

                                }

                                bIsOpen = true;
                                this.IsOpen = true;//打开文件

                                break;
                            case OpenFileType.PRTV100:
                                this.CPRTFileHeader.ReadFileHeader(filebyte, 0);
                                this.CPRTArgsLocation.ReadArgsLocation(filebyte, 14);
                                if (this.CPRTArgsLocation.I32TestArgsIndex != 0)
                                {
                                    // The same sizing as APRTV100: subtract 116 and 200 from the
                                    // gap, then clamp into 213..226.
                                    int dwReadSize = (int)this.CPRTArgsLocation.I32WaveDataIndex - (int)this.CPRTArgsLocation.I32TestArgsIndex-0x74-200;//长度差 200是所有的
                                    if (dwReadSize < 213 || dwReadSize >= 226)
                                    {
                                        dwReadSize = 226;
                                    }
                                    this.CPRTTestArgs.ReadPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize);
                                    // If the extended block does not read in the current format,
                                    // the old format is tried at the same offset.
                                    if(!this.CPRTExtendTestArgs.ReadExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize))
                                    {
                                        //补了兼容性
                                        this.CPRTExtendTestArgs.ReadOldExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize);
                                    }
                                }

                                m_Int32SampleNumber = this.CPRTTestArgs.I32SampleNumber;
                                m_Int32SampleLength = this.CPRTTestArgs.I32SampleLength;

                                #region 备份保存原始数据的缓存以及长度
                                m_originalBufferLength = this.CPRTArgsLocation.I32WaveDataIndex + 4L * m_Int32SampleNumber * m_Int32SampleLength;
                                m_OldPileBufferData = CopyOriginalBuffer(filebyte, m_originalBufferLength);
                                #endregion

                                // Wave data is read only when its offset is neither 0 nor the file
                                // length.
                                if (this.CPRTArgsLocation.I32WaveDataIndex != 0
                                    && this.CPRTArgsLocation.I32WaveDataIndex != fileLen)
                                {
                                    this.CPRTTestData.ReadPRTTestData(filebyte,
                                        (int)this.CPRTArgsLocation.I32WaveDataIndex,
                                        m_Int32SampleNumber, m_Int32SampleLength);
                                }


                                if (this.CPRTArgsLocation.I32TestMethodIndex != 0
                                    && this.CPRTArgsLocation.I32TestMethodIndex != fileLen)
                                {
                                    this.CPRTTestMethod.ReadTestMethod(filebyte,
                                        (int)this.CPRTArgsLocation.I32TestMethodIndex);

                                }
                                // The coordinate block is read for any non-zero offset, without
                                // the file-length check that the method block gets.
                                if (this.CPRTArgsLocation.I32CoordinateIndex != 0)
                                {
                                    this.CPRTCoordinate.ReadTestMethod(filebyte,
                                        (int)this.CPRTArgsLocation.I32CoordinateIndex);//某些文件可能会读取溢出，这里主要处理

                                }

                                // This type reads no analysis section, so CPRTAnalyseResult stays
                                // in the state ClearCPRTByteMessage left it.
                                bIsOpen = true;
                                this.IsOpen = true;//打开文件

                                break;
                            case OpenFileType.PRTV4:
                                this.CPRTFileHeader.ReadFileHeader(filebyte, 0);
                                this.CPRTArgsLocation.ReadArgsLocation(filebyte, 14);
                                if (this.CPRTArgsLocation.I32TestArgsIndex != 0)
                                {
                                    // Old-format arguments and extended block, with 116 bytes
                                    // taken off the gap for the extended block and no clamping.
                                    // Example: offsets 50 and 0x10D (269) give 219 - 116 = 103
                                    // bytes of arguments, so the extended block starts at 50 + 103
                                    // = 153 (0x99).
                                    int dwReadSize = (int)this.CPRTArgsLocation.I32WaveDataIndex - (int)this.CPRTArgsLocation.I32TestArgsIndex-0x74;//长度差
                                    this.CPRTTestArgs.ReadOldPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize);
                                    this.CPRTExtendTestArgs.ReadOldExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize);

                                }
                                m_Int32SampleNumber = this.CPRTTestArgs.I32SampleNumber;
                                m_Int32SampleLength = this.CPRTTestArgs.I32SampleLength;

                                #region 备份保存原始数据的缓存以及长度
                                m_originalBufferLength = this.CPRTArgsLocation.I32WaveDataIndex + 4L * m_Int32SampleNumber * m_Int32SampleLength;
                                m_OldPileBufferData = CopyOriginalBuffer(filebyte, m_originalBufferLength);
                                #endregion

                                // Only header, arguments and wave data are read for this type.
                                // Method, coordinate and analysis sections are not read.
                                if (this.CPRTArgsLocation.I32WaveDataIndex != 0)
                                {
                                    this.CPRTTestData.ReadPRTTestData(filebyte,
                                        (int)this.CPRTArgsLocation.I32WaveDataIndex,
                                        m_Int32SampleNumber, m_Int32SampleLength);
                                }
                                bIsOpen = true;
                                this.IsOpen = true;//打开文件

                                break;
                            case OpenFileType.PRTV3:
                                this.CPRTFileHeader.ReadFileHeader(filebyte, 0);
                                this.CPRTArgsLocation.ReadArgsLocation(filebyte, 14);
                                if (this.CPRTArgsLocation.I32TestArgsIndex != 0)
                                {
                                    // The whole gap is argument data, because this layout has no
                                    // extended block. Example: wave offset 0x99 (153) minus 50
                                    // gives 103 bytes.
                                    int dwReadSize = (int)this.CPRTArgsLocation.I32WaveDataIndex - (int)this.CPRTArgsLocation.I32TestArgsIndex;//长度差
                                    this.CPRTTestArgs.ReadOldPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize);
                                }
                                m_Int32SampleNumber = this.CPRTTestArgs.I32SampleNumber;
                                m_Int32SampleLength = this.CPRTTestArgs.I32SampleLength;

                                #region 备份保存原始数据的缓存以及长度
                                m_originalBufferLength = this.CPRTArgsLocation.I32WaveDataIndex + 4L * m_Int32SampleNumber * m_Int32SampleLength;
                                // Unlike the other cases, an out-of-range length does not fail the
                                // open. A zero-filled buffer the size of the file is stored
                                // instead.
                                if (m_originalBufferLength >= 0 && m_originalBufferLength <= filebyte.Length)
                                {
                                    m_OldPileBufferData = CopyOriginalBuffer(filebyte, m_originalBufferLength);
                                }
                                else
                                {
                                    m_OldPileBufferData = new byte[filebyte.Length];
                                }
                                #endregion

                                if (this.CPRTArgsLocation.I32WaveDataIndex != 0)
                                {
                                    this.CPRTTestData.ReadPRTTestData(filebyte,
                                        (int)this.CPRTArgsLocation.I32WaveDataIndex,
                                        m_Int32SampleNumber, m_Int32SampleLength);
                                }
                                bIsOpen = true;
                                this.IsOpen = true;//打开文件

                                break;
                            case OpenFileType.PIT:
                                this.CPRTFileHeader.ReadFileHeader(filebyte, 0);
                                this.CPRTArgsLocation.ReadArgsLocation(filebyte, 14);
                                if (this.CPRTArgsLocation.I32TestArgsIndex != 0)
                                {
                                    // Same sizing as PRTV4: 116 bytes of the gap go to the
                                    // old-format extended block that follows the arguments.
                                    int dwReadSize = (int)this.CPRTArgsLocation.I32WaveDataIndex - (int)this.CPRTArgsLocation.I32TestArgsIndex-0x74;//长度差
                                    this.CPRTTestArgs.ReadOldPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize);
                                    this.CPRTExtendTestArgs.ReadOldExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize);
                                }
                                m_Int32SampleNumber = this.CPRTTestArgs.I32SampleNumber;
                                m_Int32SampleLength = this.CPRTTestArgs.I32SampleLength;

                                #region 备份保存原始数据的缓存以及长度
                                m_originalBufferLength = this.CPRTArgsLocation.I32WaveDataIndex + 4L * m_Int32SampleNumber * m_Int32SampleLength;
                                m_OldPileBufferData = CopyOriginalBuffer(filebyte, m_originalBufferLength);
                                #endregion

                                if (this.CPRTArgsLocation.I32WaveDataIndex != 0)
                                {
                                    this.CPRTTestData.ReadPRTTestData(filebyte,
                                       (int)this.CPRTArgsLocation.I32WaveDataIndex,
                                       m_Int32SampleNumber, m_Int32SampleLength);
                                }
                                bIsOpen = true;
                                this.IsOpen = true;//打开文件
                                break;
                            case OpenFileType.PRTSAVEAS:
                                this.CPRTFileHeader.ReadFileHeader(filebyte, 0);
                                this.CPRTArgsLocation.ReadArgsLocation(filebyte, 14);
                                if (this.CPRTArgsLocation.I32TestArgsIndex != 0)
                                {
                                    // This layout uses fixed sizes instead of the gap: 226 bytes
                                    // of arguments, then the extended block at TestArgsIndex +
                                    // 226.
                                    this.CPRTTestArgs.ReadPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, 226);
                                    this.CPRTExtendTestArgs.ReadExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + 226);
                                }
                                m_Int32SampleNumber = this.CPRTTestArgs.I32SampleNumber;
                                m_Int32SampleLength = this.CPRTTestArgs.I32SampleLength;

                                #region 备份保存原始数据的缓存以及长度
                                // The original length uses the fixed wave offset 0x242 (578), not
                                // the value in the offset table.
                                m_originalBufferLength = 0x242 + 4L * m_Int32SampleNumber * m_Int32SampleLength;
                                // A file longer than the first size is taken as having room for
                                // one extra waveform, matching SaveAsFile, which reserves
                                // sampleNumber + 1. Example with 3 x 1024: first 578 + 12288 =
                                // 12866, and a longer file uses 578 + 16384 = 16962. A file
                                // between those two sizes makes CopyOriginalBuffer throw.
                                if (filebyte.Length > m_originalBufferLength)//动态检测仪文件有春末波形却没加在计算公式里(搜索J202009211)
                                {
                                    m_originalBufferLength = 0x242 + 4L * (m_Int32SampleNumber+1) * m_Int32SampleLength;
                                }
                                #endregion
                                m_OldPileBufferData = CopyOriginalBuffer(filebyte, m_originalBufferLength);

                                if (this.CPRTArgsLocation.I32WaveDataIndex != 0)
                                {
                                    this.CPRTTestData.ReadPRTTestData(filebyte,
                                        (int)this.CPRTArgsLocation.I32WaveDataIndex,
                                        m_Int32SampleNumber, m_Int32SampleLength);
                                }
                                bIsOpen = true;
                                this.IsOpen = true;//打开文件
                                
                                break;
                            case OpenFileType.APRTV100_1://(已经打包到了动检仪，此为新加的与8E略有不同版本)(搜索J202006231)
                                this.CPRTFileHeader.ReadFileHeader(filebyte, 0);
                                this.CPRTArgsLocation.ReadArgsLocation(filebyte, 14);
                                if (this.CPRTArgsLocation.I32TestArgsIndex != 0)
                                {
                                    // Only 116 bytes are taken off the gap here, followed by the
                                    // same 213..226 clamp. Example: offsets 50 and 0x188 (392)
                                    // give 342 - 116 = 226.
                                    int dwReadSize = (int)this.CPRTArgsLocation.I32WaveDataIndex - (int)this.CPRTArgsLocation.I32TestArgsIndex - 0x74;//长度差
                                    if (dwReadSize < 213 || dwReadSize >= 226)
                                    {
                                        dwReadSize = 226;
                                    }
                                    this.CPRTTestArgs.ReadPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize);
                                    this.CPRTExtendTestArgs.ReadExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize);

                                }

                                m_Int32SampleNumber = this.CPRTTestArgs.I32SampleNumber;
                                m_Int32SampleLength = this.CPRTTestArgs.I32SampleLength;

                                #region 备份保存原始数据的缓存以及长度
                                // The kept copy also includes 10 bytes past the end of the wave
                                // data. RecoverAsFile and SaveFile(string, PRTWavePara) reserve
                                // the same extra 10 bytes for the _1 types.
                                m_originalBufferLength = this.CPRTArgsLocation.I32WaveDataIndex + 4L * m_Int32SampleNumber * m_Int32SampleLength + 10;//另加10(推测之前传感器编号长度为10)
                                m_OldPileBufferData = CopyOriginalBuffer(filebyte, m_originalBufferLength);
                                #endregion

                                if (this.CPRTArgsLocation.I32WaveDataIndex != 0
                                    && this.CPRTArgsLocation.I32WaveDataIndex != fileLen)
                                {
                                    this.CPRTTestData.ReadPRTTestData(filebyte,
                                        (int)this.CPRTArgsLocation.I32WaveDataIndex,
                                        m_Int32SampleNumber, m_Int32SampleLength);
                                }


                                if (this.CPRTArgsLocation.I32TestMethodIndex != 0
                                    && this.CPRTArgsLocation.I32TestMethodIndex != fileLen)
                                {
                                    // For this type the method offset is read with ReadVersion.
                                    // SaveFile(string, PRTWavePara) writes the same position with
                                    // WriteVersionFile for the _1 types.
                                    this.CPRTTestMethod.ReadVersion(filebyte,
                                        (int)this.CPRTArgsLocation.I32TestMethodIndex);

                                }
                                if (this.CPRTArgsLocation.I32CoordinateIndex != 0)
                                {
                                    this.CPRTCoordinate.ReadTestMethod(filebyte,
                                        (int)this.CPRTArgsLocation.I32CoordinateIndex);//某些文件可能会读取溢出，这里主要处理

                                }
                                // The analysis section is read whenever its offset is non-zero,
                                // with no file-length check and no fallback.
                                if (this.CPRTArgsLocation.I32AnalyseResultIndex != 0)
                                {
                                    this.CPRTAnalyseResult.ReadPRTAnalyseResult(filebyte, this.CPRTArgsLocation.I32AnalyseResultIndex, m_Int32SampleNumber, m_Int32SampleLength);
                                    
                                }

                                bIsOpen = true;
                                this.IsOpen = true;//打开文件

                                break;
                            case OpenFileType.PRTV100_1://(已经打包到了动检仪里，在之前版本是乱改协议的)(搜索J202006231)
                                this.CPRTFileHeader.ReadFileHeader(filebyte, 0);
                                this.CPRTArgsLocation.ReadArgsLocation(filebyte, 14);
                                if (this.CPRTArgsLocation.I32TestArgsIndex != 0)
                                {
                                    int dwReadSize = (int)this.CPRTArgsLocation.I32WaveDataIndex - (int)this.CPRTArgsLocation.I32TestArgsIndex-0x74;//长度差
                                    if (dwReadSize < 213 || dwReadSize >= 226)
                                    {
                                        dwReadSize = 226;
                                    }
                                    this.CPRTTestArgs.ReadPRTTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex, (int)dwReadSize);
                                    this.CPRTExtendTestArgs.ReadExtendTestArgs(filebyte, this.CPRTArgsLocation.I32TestArgsIndex + (int)dwReadSize);
                                }

                                m_Int32SampleNumber = this.CPRTTestArgs.I32SampleNumber;
                                m_Int32SampleLength = this.CPRTTestArgs.I32SampleLength;

                                #region 备份保存原始数据的缓存以及长度
                                // If the file is shorter than wave offset plus wave data, the copy
                                // is cut to the file length instead of failing.
                                m_originalBufferLength = this.CPRTArgsLocation.I32WaveDataIndex + 4L * m_Int32SampleNumber * m_Int32SampleLength;
                                if (filebyte.Length < m_originalBufferLength)//动检仪文件有春末波形却没加在计算公式里(搜索J202009211)
                                {
                                    m_originalBufferLength = filebyte.Length;
                                }
                                m_OldPileBufferData = CopyOriginalBuffer(filebyte, m_originalBufferLength);
                                #endregion

                                if (this.CPRTArgsLocation.I32WaveDataIndex != 0
                                    && this.CPRTArgsLocation.I32WaveDataIndex != fileLen)
                                {
                                    this.CPRTTestData.ReadPRTTestData(filebyte,
                                        (int)this.CPRTArgsLocation.I32WaveDataIndex,
                                        m_Int32SampleNumber, m_Int32SampleLength);
                                }


                                if (this.CPRTArgsLocation.I32TestMethodIndex != 0
                                    && this.CPRTArgsLocation.I32TestMethodIndex != fileLen)
                                {
                                    this.CPRTTestMethod.ReadTestMethod(filebyte,
                                        (int)this.CPRTArgsLocation.I32TestMethodIndex);

                                }
                                if (this.CPRTArgsLocation.I32CoordinateIndex != 0)
                                {
                                    this.CPRTCoordinate.ReadTestMethod(filebyte,
                                        (int)this.CPRTArgsLocation.I32CoordinateIndex);//某些文件可能会读取溢出，这里主要处理

                                }

                                bIsOpen = true;
                                this.IsOpen = true;//打开文件

                                break;
                        }
                        #endregion

                    }
                    #endregion
                    #region New file json

                    // The JSON text is deserialized with Newtonsoft.Json. A null object, a missing
                    // data list or an empty data list is rejected with the format dialog.
                    if (m_OpenFileExtension == OpenFileExtension.JSON)
                    {
                        ClearCPRTByteMessage();
                        string strAllText = System.IO.File.ReadAllText(filePath);
                        JsonFileObject_New jsonIXREMEX3004 = JsonConvert.DeserializeObject<JsonFileObject_New>(strAllText);
                        //判断文件是否有效
                        if (jsonIXREMEX3004 == null || jsonIXREMEX3004.data == null || jsonIXREMEX3004.data.Count < 1)
                        {
                            MessageBox.Show("文件格式错误", "文件格式错误", MessageBoxButton.OK, MessageBoxImage.Hand);
                            this.IsOpen = false;
                            bIsOpen = false;
                        }
                        else
                        {
                            try
                            {
                                m_OpenFileType = OpenFileType.JSON;
                                //文件是有效的
                                //声明常用变量

                                int Int32SampleNumber = jsonIXREMEX3004.data.Count;
                                // Every channel is sized from the first data record's
                                // samplelength, and the waveform count is the number of data
                                // records.
                                int int32SampleLength = Convert.ToInt32(jsonIXREMEX3004.data[0].samplelength);
                                this.CPRTTestArgs.I32SampleLength = int32SampleLength;
                                this.CPRTTestArgs.I32SampleNumber = Int32SampleNumber;

                                // The project name is the part of the pile number before its first
                                // dash. Example: "P1-07" gives "P1". A pile number without a dash
                                // leaves the cleared name.
                                if (jsonIXREMEX3004.head[0].pileno.Contains("-"))
                                {
                                    this.CPRTTestArgs.STRProjectName = jsonIXREMEX3004.head[0].pileno.Split('-')[0];

                                }

                                this.CPRTTestArgs.FSampleInterval = jsonIXREMEX3004.data[0].sampleinterval;
                                this.CPRTTestArgs.FProbeCoefficient = jsonIXREMEX3004.data[0].sensorsensitive;
                                // A sensitivity of 0.001 or less is replaced by 1, so the scaling
                                // below never divides by zero or by a very small value.
                                if (this.CPRTTestArgs.FProbeCoefficient <= 0.001f)
                                {
                                    this.CPRTTestArgs.FProbeCoefficient = 1;
                                }

                                this.CPRTExtendTestArgs.STRSerialNumber = jsonIXREMEX3004.head[0].serialno;
                                this.CPRTTestArgs.STRPileID = jsonIXREMEX3004.head[0].pileno;



                                this.CPRTTestArgs.FPresetLength = jsonIXREMEX3004.head[0].pilelength;
                                this.CPRTTestArgs.I32PileDiameter = Convert.ToInt32(jsonIXREMEX3004.head[0].pilediameter);
                                // The test time is parsed, moved back 28800 seconds and stored as
                                // seconds through ShareElement.GetSeconds. The XML reader and
                                // SetAnalyseDataToSource use the same conversion.
                                DateTime dtnewtime = Convert.ToDateTime(jsonIXREMEX3004.head[0].testtime);
                                dtnewtime = dtnewtime.AddSeconds(-28800);
                                this.CPRTTestArgs.Int32TestDate = (int)ShareElement.GetSeconds(dtnewtime.ToString());

                                this.CPRTTestArgs.I32DefaultWaveSpeed = jsonIXREMEX3004.head[0].pilevelocity;
                                // The grade starts at 35. With a "C", the letter is removed and
                                // the rest must parse, or the open fails. Without it, a value that
                                // does not parse keeps 35.
                                int concreteStrength = 35;
                                if (jsonIXREMEX3004.head[0].concretestrength.Contains("C"))
                                {
                                    concreteStrength = Convert.ToInt32(jsonIXREMEX3004.head[0].concretestrength.Replace("C", ""));
                                }
                                else
                                {
                                    try
                                    {
                                        concreteStrength = Convert.ToInt32(jsonIXREMEX3004.head[0].concretestrength);
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Integer division maps strength to a grade index. Examples: 35
                                // gives (35 - 15) / 5 = 4, 30 gives 3, and 32 also gives 3.
                                this.CPRTExtendTestArgs.I32ConcreteGrade = (concreteStrength - 15) / 5;
                                this.CPRTCoordinate.Flongitude = jsonIXREMEX3004.head[0].gpslongitude;
                                this.CPRTCoordinate.Fdimensionality = jsonIXREMEX3004.head[0].gpslatitude;
                                // Signal type 0 sets integration on and 1 sets it off, and both
                                // set sensor type 0. Any other value leaves both at their cleared
                                // values.
                                if (jsonIXREMEX3004.data[0].signaltype == 0)
                                {
                                    this.CPRTTestArgs.I32IsIntegrate = 1;
                                    this.CPRTTestArgs.I32SensorType = 0;
                                }
                                else if (jsonIXREMEX3004.data[0].signaltype == 1)
                                {
                                    this.CPRTTestArgs.I32IsIntegrate = 0;
                                    this.CPRTTestArgs.I32SensorType = 0;
                                }
                                foreach (JsonFile_Data_New ord in jsonIXREMEX3004.data)
                                {
                                    int nDataVersion = ord.dataversion;
                                    // A new array of the first record's length is made for each
                                    // channel, so a channel with fewer decoded samples keeps zeros
                                    // at the end.
                                    float[] farrayToxel = new float[int32SampleLength];
                                    string base64str = ord.channeldata;
                                    // channeldata is Base64 text. The decoded bytes are read two
                                    // at a time as 16-bit samples with BitConverter.
                                    byte[] binaryToxel = System.Convert.FromBase64String(System.Text.Encoding.ASCII.GetString(System.Text.Encoding.ASCII.GetBytes(base64str)));
                                    int saD = 0;
                                    int sampleBefore = 0;
                                    bool isExist = false;
                                    // The loop stops at whichever runs out first: the sample
                                    // length, or the pairs of decoded bytes.
                                    for (int j = 0; j < int32SampleLength && j < binaryToxel.Length / 2; j++)
                                    {
                                        Int16 nData = ((Int16)BitConverter.ToInt16(binaryToxel, j * 2));

                                        saD += (sampleBefore + nData) / 2;
                                        sampleBefore = nData;//J202101131
                                        float fData = (float)((1.0f) * (nData));
                                        //第一版原始文件，精度5伏特，最大量程32768 ，有时候可能采样的时候有波动出现负极大值/正极大值，表现为在原试差异很大
                                        if (1 == nDataVersion)//自主波传感器方式
                                        {
                                            // Samples are scaled only when dataversion is 1: raw
                                            // value × 5 / 32768 / sensitivity. Example: raw 16384
                                            // with sensitivity 1 gives 2.5. Any other version
                                            // leaves the array at zero, so the channel is flagged
                                            // empty.
                                            farrayToxel[j] = (float)((fData) * (5.0) / (32768.0) / this.CPRTTestArgs.FProbeCoefficient);
                                        }
                                        //另加一个判断是否有数据
                                        if (farrayToxel[j] < -float.Epsilon || farrayToxel[j] > float.Epsilon)
                                        {
                                            //通道最大值与最小值有具体区别时
                                            isExist = true;
                                        }

                                    }
                                    // The waveform and its flag are appended together, so index i
                                    // in both lists always refers to the same channel.
                                    this.CPRTTestData.LFATestData.Add(farrayToxel);
                                    this.CPRTTestData.LSTBIsChNum.Add(isExist);
                                }

                                bIsOpen = true;
                                this.IsOpen = true;//打开文件
                            }
                            catch (Exception)
                            {
                                // Any exception while mapping fields is reported only through the
                                // false return. Channels appended before the failure stay in the
                                // model.
                                bIsOpen = false;
                                this.IsOpen = false;
                            }
                        }


                    }
                    #endregion
                    #region New file xml
                    else if (m_OpenFileExtension == OpenFileExtension.XML)
                    {
                        ClearCPRTByteMessage();
                        try
                        {
                            // The type is set before parsing so that the catch below can replace
                            // it with Error.
                            m_OpenFileType = OpenFileType.XML;
                            XDocument doc = LoadXmlDocument(filePath);
                            var xmllowElement = doc.Descendants("lowData");
                            //fileInfo
                            FileInfo_Xml fileInfo = doc.Descendants("fileInfo").Select(p => new FileInfo_Xml
                            {
                                fileVer = p.Element("fileVer").Value,
                                fileType = int.Parse(p.Element("fileType").Value),
                                encryption = int.Parse(p.Element("encryption").Value),
                                saveDate = p.Element("saveDate").Value,

                            }).First();
                            //projectInfo
                            ProjectInfo_Xml projectInfo = doc.Descendants("projectInfo").Select(p => new ProjectInfo_Xml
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
                                pileLengthPre = Double.Parse(p.Element("pileLengthPre").Value),
                                pileVelocityPre = int.Parse(p.Element("pileVelocityPre").Value),
                                pileType = int.Parse(p.Element("pileType").Value),
                                sampleInterval = Double.Parse(p.Element("sampleInterval").Value),
                                sampleCount = int.Parse(p.Element("sampleCount").Value),
                                currentSelectWave = int.Parse(p.Element("currentSelectWave").Value),
                                samplePoints = int.Parse(p.Element("samplePoints").Value),
                                pointDistance = int.Parse(p.Element("pointDistance").Value),
                                workNo = p.Element("workNo").Value,
                                sideLength = int.Parse(p.Element("sideLength").Value),
                                concreteStrength = p.Element("concreteStrength").Value,
                                remarks = p.Element("remarks").Value,

                            }).First();
                            //testData可能有几条
                            List<TestData_Xml> lstTestData = doc.Descendants("testData").Select(p => new TestData_Xml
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
                                stacking = int.Parse(p.Element("stacking").Value),//这个是字符类型的0或者1
                                delayPoints = int.Parse(p.Element("delayPoints").Value),
                                waveData = p.Element("waveData").Value
                            }).ToList();
                            //analyseInfo
                            AnalyseInfo_Xml analyseInfo = doc.Descendants("anaInfo").Select(p => new AnalyseInfo_Xml
                            {
                                pileClasses = int.Parse(p.Element("pileClasses").Value),
                                completeState = p.Element("completeState").Value,
                            }).First();
                            //赋值
                            m_Int32SampleNumber = projectInfo.sampleCount;
                            // Each Element(...).Value and each int.Parse or Double.Parse in the
                            // section queries above must succeed, and First() throws when a
                            // section is missing. Any such failure ends the XML open in the catch
                            // below.
                            m_Int32SampleLength = projectInfo.samplePoints;


                            this.CPRTTestArgs.STRProjectName = projectInfo.projectName;
                            this.CPRTTestArgs.FPresetLength = (float)projectInfo.pileLengthPre;
                            this.CPRTTestArgs.I32PileDiameter = projectInfo.pileDiameter;
                            this.CPRTTestArgs.I32DefaultWaveSpeed = projectInfo.pileVelocityPre;
                            // Filters, integration, sensor type, exponent, head and tail
                            // positions, and sensitivity all come from the testData entry at
                            // currentSelectWave, so that index must lie inside the list.
                            this.CPRTTestArgs.I32HighPassFilter = lstTestData[projectInfo.currentSelectWave].highFilter;
                            this.CPRTTestArgs.I32LowPassFilter = lstTestData[projectInfo.currentSelectWave].lowFilter;
                            this.CPRTTestArgs.I32IsIntegrate = lstTestData[projectInfo.currentSelectWave].integralFlag;
                            this.CPRTTestArgs.I32SensorType = lstTestData[projectInfo.currentSelectWave].sensorType;
                            this.CPRTTestArgs.I32E = lstTestData[projectInfo.currentSelectWave].eindex;
                            this.CPRTTestArgs.I32HeadPosition = lstTestData[projectInfo.currentSelectWave].pileHead;
                            this.CPRTTestArgs.I32BottomPosition = lstTestData[projectInfo.currentSelectWave].pileEnd;
                            this.CPRTTestArgs.FSampleInterval = (float)projectInfo.sampleInterval;
                            this.CPRTTestArgs.FProbeCoefficient = (float)lstTestData[projectInfo.currentSelectWave].sensorSensitive;
                            this.CPRTTestArgs.I32SampleNumber = m_Int32SampleNumber;
                            this.CPRTTestArgs.I32SampleLength = m_Int32SampleLength;
                            this.CPRTTestArgs.STRRemark = projectInfo.remarks;
                            this.CPRTTestArgs.FExponentialAmplificationLoc = lstTestData[projectInfo.currentSelectWave].eindexPosition;
                            // The same conversion as the JSON reader: parse, shift back 28800
                            // seconds, then store as seconds.
                            DateTime dt = Convert.ToDateTime(projectInfo.startTime);
                            dt = dt.AddSeconds(-28800);
                            this.CPRTTestArgs.Int32TestDate = (int)ShareElement.GetSeconds(dt.ToString());//测试时间

                            this.CPRTTestArgs.STRPileID = projectInfo.pileNo;

                            this.CPRTExtendTestArgs.I32PileShape = projectInfo.pileType;
                            this.CPRTExtendTestArgs.I32PileDiameterDiameter = projectInfo.sideLength;
                            this.CPRTExtendTestArgs.I32PointSourceFrom = projectInfo.pointDistance;
                            this.CPRTExtendTestArgs.STRSerialNumber = projectInfo.serialNo;
                            //砼强度存在字母
                            int concreteStrength = 0;
                            // Same parsing as in the JSON reader, but the default is 0. An
                            // unparsable value without a "C" therefore gives a grade of (0 - 15) /
                            // 5 = -3.
                            if (projectInfo.concreteStrength.Contains("C"))
                            {
                                concreteStrength = Convert.ToInt32(projectInfo.concreteStrength.Replace("C", ""));
                            }
                            else
                            {
                                try
                                {
                                    concreteStrength = Convert.ToInt32(projectInfo.concreteStrength);
                                }
                                catch
                                {
                                }
                            }
                            this.CPRTExtendTestArgs.I32ConcreteGrade = (concreteStrength - 15) / 5;
                            // GetXmlDocumentByPara writes pileClasses as I32PileType + 1, so one
                            // is subtracted here to get the same value back.
                            this.CPRTExtendTestArgs.I32PileClasses = analyseInfo.pileClasses - 1;
                            // Coordinates are decoded with the class-wide iencryption mode. See
                            // Decode for what empty or invalid text returns.
                            this.CPRTCoordinate.Flongitude = Decode(projectInfo.gpsLongitude, iencryption);
                            this.CPRTCoordinate.Fdimensionality = Decode(projectInfo.gpsLatitude, iencryption);

                            int cout = 0;
                            // When the file has one more testData entry than sampleCount, the
                            // first entry is skipped for the test data. GetXmlDocumentByPara
                            // writes WaveChnNumber + 1 entries starting at LFPRTDrawData[0].
                            // Example: sampleCount 3 with 4 entries loads entries 1 to 3.
                            if (lstTestData.Count == m_Int32SampleNumber + 1)
                            {
                                cout = 1;
                            }
                            for (int i = cout; i < lstTestData.Count; i++)
                            {
                                bool isExist = false;
                                List<float> lstFloat = GetFloatArrayByString(lstTestData[i].waveData);

                                float[] lowChn = new float[m_Int32SampleLength];
                                // A waveform whose value count differs from samplePoints stays all
                                // zeros and is flagged empty. It is still added, so channel
                                // positions stay aligned.
                                if (lstFloat.Count == m_Int32SampleLength)
                                {
                                    for (int j = 0; j < m_Int32SampleLength; j++)
                                    {
                                        lowChn[j] = lstFloat[j];
                                        if (lowChn[j] < -float.Epsilon || lowChn[j] > float.Epsilon)
                                        {
                                            //通道最大值与最小值有具体区别时
                                            isExist = true;
                                        }
                                    }
                                }
                                this.CPRTTestData.LFATestData.Add(lowChn);
                                this.CPRTTestData.LSTBIsChNum.Add(isExist);
                            }
                            // fileType 1 marks an analysed file, which is the value
                            // GetXmlDocumentByPara writes. The analysis lists are then rebuilt
                            // from the XML.
                            if (fileInfo.fileType == 1)//分析过的zd文件
                            {
                                m_OpenFileType = OpenFileType.XML_A;
                                CPRTAnalyseResult.ClearAllList();
                                // The analysis count is the number of testData entries, which can
                                // be one more than the number of loaded test waveforms.
                                CPRTAnalyseResult.I32AnalyCount = lstTestData.Count;
                                for (int i = 0; i < lstTestData.Count - 1; i++)
                                {
                                    CPRTAnalyseResult.ByteAAverageWave[i] = 1;
                                }
                                CPRTAnalyseResult.I32CurrentSelectWave = projectInfo.currentSelectWave;
                                CPRTAnalyseResult.StrAnalyTestDate = projectInfo.startTime;
                                CPRTAnalyseResult.I32PileShape = projectInfo.pileType;
                                CPRTAnalyseResult.I32PileDiameter = projectInfo.pileDiameter;
                                CPRTAnalyseResult.I32PileDiameterBreadth = projectInfo.sideLength;
                                CPRTAnalyseResult.I32PileType = analyseInfo.pileClasses - 1;
                                CPRTAnalyseResult.ConcreteGrade = (concreteStrength - 15) / 5;
                                CPRTAnalyseResult.FProbeCoefficient = (float)lstTestData[projectInfo.currentSelectWave].sensorSensitive;
                                CPRTAnalyseResult.STRMemo = projectInfo.remarks;
                                CPRTAnalyseResult.I32PointSourceFrom = projectInfo.pointDistance;
                                CPRTAnalyseResult.StrPileID = projectInfo.pileNo;
                                // Each entry adds one item to every analysis list, including an
                                // entry skipped for test data. These lists can therefore be one
                                // longer than CPRTTestData.LFATestData.
                                for (int i = 0; i < lstTestData.Count; i++)
                                {
                                    CPRTAnalyseResult.LI32ChannelNumber.Add(lstTestData[i].curNumber);
                                    CPRTAnalyseResult.LFPileLength.Add((float)lstTestData[i].pileLength);
                                    CPRTAnalyseResult.LI32WaveSpeed.Add(lstTestData[i].pileVelocity);
                                    CPRTAnalyseResult.LI32HighPassFilter.Add(lstTestData[i].highFilter);
                                    CPRTAnalyseResult.LI32LowPassFilter.Add(lstTestData[i].lowFilter);
                                    CPRTAnalyseResult.LI32ExponentialAmplification.Add(lstTestData[i].eindex);
                                    CPRTAnalyseResult.LI32ExponentialInitialPosition.Add(lstTestData[i].eindexPosition);
                                    CPRTAnalyseResult.LI32PileHeadPosition.Add(lstTestData[i].pileHead);
                                    CPRTAnalyseResult.LI32PileBottomPosition.Add(lstTestData[i].pileEnd);
                                    CPRTAnalyseResult.LI32PileBottomType.Add(lstTestData[i].pileEndType);
                                    int iIntegral = lstTestData[i].integralFlag;
                                    int iSensor = lstTestData[i].sensorType;
                                    // The integration count comes from the flag and sensor pair.
                                    // Integrate with sensor 0 gives 2, integrate with sensor 1
                                    // gives 1, no integration with sensor 0 gives 1, and no
                                    // integration with sensor 1 gives 0. Any other pair adds no
                                    // entry. SetAnalyseDataToSource reverses this mapping.
                                    if (iIntegral == 1 && iSensor == 1)
                                    {
                                        CPRTAnalyseResult.IntegralCount.Add(1);
                                    }
                                    else if (iIntegral == 1 && iSensor == 0)
                                    {
                                        CPRTAnalyseResult.IntegralCount.Add(2);
                                    }
                                    else if (iIntegral == 0 && iSensor == 0)
                                    {
                                        CPRTAnalyseResult.IntegralCount.Add(1);
                                    }
                                    else if (iIntegral == 0 && iSensor == 1)
                                    {
                                        CPRTAnalyseResult.IntegralCount.Add(0);
                                    }

                                    // Defect lists are comma-separated integers, and a list that
                                    // does not parse becomes empty. Only as many defects as the
                                    // shortest of the three lists are kept. Example: positions
                                    // "10,20", types "1" and levels "2,3" keep one defect.
                                    List<int> lstPosition = GetArrayByString(lstTestData[i].defectPosition);
                                    List<int> lstType = GetArrayByString(lstTestData[i].defectType);
                                    List<int> lstLevel = GetArrayByString(lstTestData[i].defectLevel);
                                    int iDefect = 0;
                                    iDefect = new List<int>() { lstPosition.Count, lstType.Count, lstLevel.Count }.Min();

                                    DefectDefine defect = new DefectDefine();
                                    defect.DefectNumber = iDefect;
                                    CPRTAnalyseResult.LbyteDefectNumber.Add((byte)iDefect);
                                    for (byte n = 0; n < iDefect; n++)
                                    {
                                        defect.Int32DefectPoint[n] = lstPosition[n];
                                        defect.defectType[n] = (DefectType)lstType[n];
                                        defect.defectSeverity[n] = (DefectSeverity)lstLevel[n];
                                    }
                                    CPRTAnalyseResult.LDefectDefine.Add(defect);

                                    // The analysis copy of each waveform follows the same rule as
                                    // the test data: a count mismatch leaves zeros.
                                    float[] highChn = new float[m_Int32SampleLength];
                                    List<float> lstFloatHigh = GetFloatArrayByString(lstTestData[i].waveData);
                                    if (lstFloatHigh.Count == m_Int32SampleLength)
                                    {
                                        for (int j = 0; j < m_Int32SampleLength; j++)
                                        {
                                            highChn[j] = lstFloatHigh[j];
                                        }
                                    }
                                    CPRTAnalyseResult.LFAWaveData.Add(highChn);
                                }
                            }
                            bIsOpen = true;
                            this.IsOpen = true;
                        }
                        catch (Exception)
                        {
                            // Any missing element, parse error or bad index ends up here. The type
                            // becomes Error, bIsOpen stays false, and objects filled before the
                            // failure are left as they are.
                            m_OpenFileType = OpenFileType.Error;
                        }
                    }
                    #endregion
                    // Runs after whichever reader ran and counts the channels flagged non-empty.
                    // Example: flags true, false, true give IEffectChNum 2 and a three-item
                    // LSTBIsChNum.
                    foreach (bool item in CPRTTestData.LSTBIsChNum)
                    {
                        if (item)
                        {
                            m_iEffectChNum++;
                        }
                        lstBIsChNum.Add(item);
                    }
                    LogHelper.WriteLog(string.Format("打开文件成功！文件类型为:{0}；文件路径:{1}。",
                        m_OpenFileType, filePath));
                }
                catch (Exception ex)
                {

                    // Any exception from reading or parsing is logged, including
                    // CopyOriginalBuffer's length check. The method returns false at once, so the
                    // IsOpen restore below does not run on this path.
                    string strLogMsg = "打开文件异常！";
                    LogHelper.WriteLog(strLogMsg);
                    LogHelper.WriteLog(strLogMsg, ex);
                    return false;
                }
               

            }
            else
            {
                this.IsOpen = false;
                bIsOpen = false;
            }

            // Puts back the state saved at the start when this call did not leave the controller
            // open.
            if(!IsOpen)
            {
                IsOpen = bOldOpenState;
            }
            return bIsOpen;
            
        }
        /// <summary>
        /// 打开RSM3004文件
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <returns>操作文件成功与否</returns>
        public bool OpenIXREMEXFile(string filePath)
        {
            // Reads the whole file, clears the model and parses it with readIXREMEXFile.
            // m_OpenFileType, IsOpen and the valid-channel list are not set on this path, and any
            // exception returns false.
            bool blRes = false;//true: OK; false: Failure
            if (System.IO.File.Exists(filePath) == true)
            {
                try
                {
                    FileStream fw = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    long fileLen = fw.Length;
                    byte[] filebyte = new byte[fileLen];
                    fw.Read(filebyte, 0, ((int)fileLen));
                    fw.Close();
                    ClearCPRTByteMessage();
                    readIXREMEXFile(filebyte);
                    blRes = true;
                    
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                blRes = false;
            }
            return blRes;
        }
        #region 解析文件
        /// <summary>
        /// readIXREMEXFile 解析RSM文件
        /// </summary>
        /// <param name="buffer">字符快</param>
        private void readIXREMEXFile(byte[] buffer)
        {
            // Walks a fixed layout with a running offset, advancing by each field's size. A field
            // that is not used must still be stepped over, or every later field would be read from
            // the wrong position.
            int offset = 0x00;
            float   f32RealData = 0.0f;     // 实数
            double f64RealData = 0.0f;
            string buf = "";    // stream buffer
            short int16 = 0x00; //

            //  1. 找出文件版本
            buf = BitConverterHelper.GetString(buffer, offset, 4);
            offset += 4;

            // 找出工程名字
            buf = BitConverterHelper.GetString(buffer, offset, 14);
            offset += 14;

            // 剩余部分
            buf = BitConverterHelper.GetString(buffer, offset, 44).Trim('\0');
            // 44 bytes of text carry the site and the time. Nulls, newlines, tabs and question
            // marks are turned into spaces before the markers are searched for.
            offset += 44;

            buf = buf.Replace('\0', ' ');
            buf = buf.Replace('\n', ' ');
            buf = buf.Replace('\t', ' ');
            buf = buf.Replace('?', ' ');
            if (buf.Contains("Site:") && buf.Contains("Time:"))
            {
                // The project name is the trimmed text between "Site:" and "Time:". The time is
                // everything after "Time:", with slashes changed to dashes and "20" put in front
                // of the two-digit year.
                this.CPRTTestArgs.STRProjectName = buf.Substring(buf.IndexOf("Site:") + 5, buf.IndexOf("Time:") - buf.IndexOf("Site:") - 5).Trim();
                string strtesttime = buf.Substring(buf.IndexOf("Time:") + 5);
                strtesttime = strtesttime.Replace('/', '-');
                strtesttime = "20" + strtesttime;
                DateTime dtNow = DateTime.Now;
                try
                {
                    // Only the first 19 characters are parsed. Too few characters or a parse
                    // failure keeps the current time, and so does a parsed value whose year is
                    // 1971 or earlier with both month and day equal to 1.
                    dtNow = DateTime.Parse(strtesttime.Substring( 0, 19));//如果带里面包含的有时间，可以进行解析
                    if (dtNow.Year <= 1971 && dtNow.Month <= 1 && dtNow.Day <= 1)
                    {
                        dtNow = DateTime.Now;
                    }
                }
                catch (Exception)
                {
                }
                // This reader stores the time without the 28800-second shift that the JSON and XML
                // readers apply.
                this.CPRTTestArgs.Int32TestDate = (int)ShareElement.GetSeconds(dtNow.ToString());

            }

            buf = BitConverterHelper.GetString(buffer, offset, 2);
            offset += 2;

            // 4. 管桩直径
            f32RealData = BitConverterHelper.GetFloat(buffer, offset);
            // The diameter float is multiplied by 1000 and converted with Convert.ToInt32, which
            // rounds. Example: 0.5 gives 500.
            offset += sizeof(float);

            // 桩径
            this.CPRTTestArgs.I32PileDiameter = Convert.ToInt32(f32RealData*1000);

            // 5.电动摆锤敲击： 0
            f32RealData = BitConverterHelper.GetFloat(buffer, offset);
            offset += sizeof(float);
            // 桩身强度等级： 0
            int16 = BitConverterHelper.GetShort(buffer, offset);
            offset += sizeof(short);
            // 桩型：0：其他，1：灌注桩，2：预制桩，3：钢管桩，4：H型钢桩，5：管桩，6：纤维桩
            int16 = BitConverterHelper.GetShort(buffer, offset);
            offset += sizeof(short);
            //传感器类型：0：加速度，1：速度，2：位移
            int16 = BitConverterHelper.GetShort(buffer, offset);
            offset += sizeof(short);


            // 6.传感器类型
            // senser_type
            if (int16 != 0) int16 = 1;
            // Any non-zero sensor code is folded to 1, so the stored sensor type is always 0 or 1.
            this.CPRTTestArgs.I32SensorType = int16;

            // 7.传感器量程
            f32RealData = BitConverterHelper.GetFloat(buffer, offset);
            offset += sizeof(float);
            // 传感器灵敏系数
            f32RealData = BitConverterHelper.GetFloat(buffer, offset);
            offset += sizeof(float);
            // 应变片系数
            f32RealData = BitConverterHelper.GetFloat(buffer, offset);
            // Of the three consecutive floats, only the third is kept, as FProbeCoefficient.
            offset += sizeof(float);

            // 8. 传感器系数
            this.CPRTTestArgs.FProbeCoefficient = f32RealData;
            // 高通滤波

            int16 = BitConverterHelper.GetShort(buffer, offset);
            offset += sizeof(short);
            // yDataSave
            int16 = BitConverterHelper.GetShort(buffer, offset);
            offset += sizeof(short);
            // 低通滤波
            int16 = BitConverterHelper.GetShort(buffer, offset);
            // Of these four shorts, only the third is stored, as I32LowPassFilter.
            offset += sizeof(short);
            this.CPRTTestArgs.I32LowPassFilter = int16;//这里应该是低通滤波，但是RSM3004判断反了
            // xDataSave
            BitConverterHelper.GetShort(buffer, offset);
            offset += sizeof(short);

            // 9. 地面质量
            f32RealData = BitConverterHelper.GetFloat(buffer, offset);
            offset += sizeof(float);
            // 实际桩长 会经过修正
            f32RealData = BitConverterHelper.GetFloat(buffer, offset);
            offset += sizeof(float);
            // 实际波速 会经过修正
            f32RealData = BitConverterHelper.GetFloat(buffer, offset);
            offset += sizeof(float);
            // 文件Dirty Flag （0: 文件无修改，1：文件经过修改(一般需采集完ReleaseMode))
            BitConverterHelper.GetByte(buffer, offset);
            offset += sizeof(byte);

            // 10.dpile_id
            buf = BitConverterHelper.GetString(buffer, offset, 15);
            offset += 15;

            // 11. e
            int16 = BitConverterHelper.GetShort(buffer, offset);
            offset += sizeof(short);
            int16 = BitConverterHelper.GetShort(buffer, offset);
            offset += sizeof(short);
            // The second of the two shorts becomes I32E, and a value of zero or less falls back to
            // 1.
            if (int16 > 0)
            {
                this.CPRTTestArgs.I32E = int16;
            }
            else
            {
                this.CPRTTestArgs.I32E = 1;
            }

            // 12. 桩长
            f64RealData = BitConverterHelper.GetDouble(buffer, offset);
            offset += sizeof(double);
            // The 8-byte double is narrowed to float for the preset length.
            this.CPRTTestArgs.FPresetLength = (float)f64RealData;

            // 13. 波速
            int16 = BitConverterHelper.GetShort(buffer, offset);
            offset += sizeof(short);
            this.CPRTTestArgs.I32DefaultWaveSpeed = int16;
            int16 = BitConverterHelper.GetShort(buffer, offset);
            // The sample interval is stored directly from a 16-bit integer.
            offset += sizeof(short);
            // 采样间隔
            this.CPRTTestArgs.FSampleInterval = int16;

            // 以后的信息：一些配置信息，如Titles, ComRef等已知，不需要进一步解包。
            buf = BitConverterHelper.GetString(buffer, offset, 114);
            // With every field above stepped over, the offset here reaches 256, and the wave data
            // starts right after these 114 bytes.
            offset += 114;

            //解析波形采样条数
            this.CPRTTestArgs.I32AutoSampleInterval = 1;
            // Sample length and count are fixed at 1024 and 3 instead of being read from the file.
            // The wave data read that follows uses these two values.
            this.CPRTTestArgs.I32SampleLength = 1024;
            this.CPRTTestArgs.I32HighPassFilter = 0;
            this.CPRTTestArgs.I32IsIntegrate = 1;
            this.CPRTTestArgs.I32TransferMode = 1;
            this.CPRTTestArgs.I32SampleNumber = 3;
            this.CPRTTestArgs.FExponentialAmplificationLoc = 50;
            this.CPRTTestArgs.STRRemark = "\0";


            

            this.CPRTTestData.ReadPRTTestData(buffer,
                            (int)offset,
                            this.CPRTTestArgs.I32SampleNumber, this.CPRTTestArgs.I32SampleLength);

        }
        #endregion
        #endregion

        #region 保存文件
        
        /// <summary>
        /// 清除数据
        /// </summary>
        private void ClearCPRTByteMessage()
        {
            // Each model object and the valid-channel data are reset in place. The sample counts,
            // the open type, the original buffer and the analysis save data are not reset here.
            m_PRTFileHeader.Clear();
            m_PRTArgsLocation.Clear();
            m_PRTTestArgs.Clear();
            m_PRTExtendTestArgs.Clear();
            m_PRTTestData.Clear();
            m_PRTAnalyseResult.Clear();
            m_PRTTestMethod.Clear();
            m_PRTCoordinate.Clear();
            m_iEffectChNum = 0;
            //重置实际通道
            lstBIsChNum.Clear();
        }
        /// <summary>
        /// 恢复文件为初始存储状态(已经分析过的文件)
        /// v2.0.12(20211020)ADD(搜索J202110186)
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>保存文件成功与否</returns>
        public bool RecoverAsFile(string filePath="")
        {
            // Writes a file containing header, offset table, arguments and wave data in the layout
            // of the type this controller opened, with no analysis, method or coordinate data, and
            // saves it through SaveFile with the project update.
            int sampleNumber = CPRTTestArgs.I32SampleNumber;//测试次数
            int int32SampleLength = CPRTTestArgs.I32SampleLength;//采样长度
            // Buffer size is a fixed data offset plus 4 bytes per sample. Example for PRTV100 with
            // 3 x 1024: 592 + 12288 = 12880 bytes.
            switch (m_OpenFileType)
            {
                case OpenFileType.PIT:
                    m_originalBufferLength = 0x10D + 4 * sampleNumber * int32SampleLength;
                    break;
                case OpenFileType.PRTV3:
                    m_originalBufferLength = 0x99 + 4 * sampleNumber * int32SampleLength;
                    break;
                case OpenFileType.PRTV4:
                    m_originalBufferLength = 0x10D + 4 * sampleNumber * int32SampleLength;
                    break;
                case OpenFileType.OldAnalyse://传过来的就是已分析过的文件(搜索J202007082)
                case OpenFileType.PRTV100://传过来的就是已分析过的文件(搜索J202007082)
                case OpenFileType.APRTV100://动检仪打包出来的8文件
                    m_originalBufferLength = 592 + 4 * sampleNumber * int32SampleLength;
                    break;
                case OpenFileType.PRTV100_1://传过来的就是已分析过的文件(搜索J202007082)
                case OpenFileType.APRTV100_1://动检仪打包出来的8文件实是分析过的文件(搜索J202007082)
                    m_originalBufferLength = 0x188 + 4 * sampleNumber * int32SampleLength + 10;
                    break;
                case OpenFileType.PRTSAVEAS://传过来的就是已分析过的文件(搜索J202007082)
                    m_originalBufferLength = 0x242 + 4 * sampleNumber * int32SampleLength;
                    break;
                default:
                    m_originalBufferLength = 0x188 + 4 * sampleNumber * int32SampleLength;
                    break;
            }

            // The new array is zero-filled, so every byte that no writer below touches is zero in
            // the output.
            byte[] buffer = new byte[m_originalBufferLength];//(文件新建) 置0
            switch (m_OpenFileType)
            {
                case OpenFileType.PIT:
                    //填充文件头
                    this.CPRTFileHeader.I32Fileversion = 1;
                    this.CPRTFileHeader.WriteFile(ref buffer, 0);
                    //填充各数据区起始地址
                    this.CPRTArgsLocation.I32TestArgsIndex = 50;
                    this.CPRTArgsLocation.I32WaveDataIndex = 0x10D;
                    // The analysis offset points at the end of the wave data, which is also the
                    // end of this buffer, so no analysis bytes follow.
                    this.CPRTArgsLocation.I32AnalyseResultIndex = 0x10D + 4 * sampleNumber * int32SampleLength;
                    this.CPRTArgsLocation.WriteFile(ref buffer, 14);
                    //填充波形参数设置
                    this.CPRTTestArgs.WriteOldFile(ref buffer, 0x32);
                    this.CPRTExtendTestArgs.WriteOldFile(ref buffer, 0x99);
                    //填充波形数据
                    this.CPRTTestData.WriteFile(ref buffer, 0x10D, sampleNumber, int32SampleLength);
                    break;
                case OpenFileType.PRTV3:
                    //填充文件头
                    this.CPRTFileHeader.I32Fileversion = 3;
                    this.CPRTFileHeader.WriteFile(ref buffer, 0);
                    //填充各数据区起始地址
                    this.CPRTArgsLocation.I32TestArgsIndex = 50;
                    // PRTV3 has no extended block, so the waves start at 0x99 directly after 103
                    // bytes of arguments.
                    this.CPRTArgsLocation.I32WaveDataIndex = 0x99;
                    this.CPRTArgsLocation.I32AnalyseResultIndex = 0x99 + 4 * sampleNumber * int32SampleLength;
                    this.CPRTArgsLocation.WriteFile(ref buffer, 14);
                    //填充波形参数设置
                    this.CPRTTestArgs.WriteOldFile(ref buffer, 0x32);
                    //填充波形数据
                    this.CPRTTestData.WriteFile(ref buffer, 0x99, sampleNumber, int32SampleLength);
                    break;
                case OpenFileType.PRTV4:
                    //填充文件头
                    this.CPRTFileHeader.I32Fileversion = 4;
                    this.CPRTFileHeader.WriteFile(ref buffer, 0);
                    //填充各数据区起始地址
                    this.CPRTArgsLocation.I32TestArgsIndex = 50;
                    this.CPRTArgsLocation.I32WaveDataIndex = 0x10D;
                    this.CPRTArgsLocation.I32AnalyseResultIndex = 0x10D + 4 * sampleNumber * int32SampleLength;
                    this.CPRTArgsLocation.WriteFile(ref buffer, 14);
                    //填充波形参数设置
                    this.CPRTTestArgs.WriteOldFile(ref buffer, 0x32);
                    this.CPRTExtendTestArgs.WriteOldFile(ref buffer, 0x99);
                    //填充波形数据
                    this.CPRTTestData.WriteFile(ref buffer, 0x10D, sampleNumber, int32SampleLength);
                    break;
                case OpenFileType.OldAnalyse://动态检测仪打包出来的8文件
                case OpenFileType.PRTV100://动态检测仪打包出来的8文件
                case OpenFileType.APRTV100://动检仪打包出来的8文件
                    //填充文件头
                    this.CPRTFileHeader.STRFfileheader = "RSMPRTS";
                    this.CPRTFileHeader.STRFMiniVersion = "";//走二进制中
                    // OldAnalyse, PRTV100 and APRTV100 are all rewritten as version 100 with waves
                    // at 592 and the method and coordinate offsets cleared. On reopen, GetFileType
                    // sends the file to its version-100 checks instead of the 1042 checks.
                    this.CPRTFileHeader.I32Fileversion = 100;
                    this.CPRTFileHeader.WriteFile(ref buffer, 0);
                    //填充各数据区起始地址
                    this.CPRTArgsLocation.I32TestArgsIndex = 50;
                    this.CPRTArgsLocation.I32WaveDataIndex = 592;
                    this.CPRTArgsLocation.I32AnalyseResultIndex = 592 + 4 * sampleNumber * int32SampleLength;
                    this.CPRTArgsLocation.I32TestMethodIndex = 0;
                    this.CPRTArgsLocation.I32CoordinateIndex = 0;
                    this.CPRTArgsLocation.WriteFile(ref buffer, 14);
                    //填充波形参数设置
                    this.CPRTTestArgs.WriteFile(ref buffer, 50);
                    // The extended block at 0x114 (276) starts right after 226 argument bytes that
                    // begin at 50.
                    this.CPRTExtendTestArgs.WriteFile(ref buffer, 0x114);
                    //填充波形数据
                    this.CPRTTestData.WriteFile(ref buffer, 592, sampleNumber, int32SampleLength);
                    break;
                case OpenFileType.PRTSAVEAS:
                    //填充文件头
                    this.CPRTFileHeader.I32Fileversion = FILE_VERSION_NUMBER_SAVEAS;
                    this.CPRTFileHeader.WriteFile(ref buffer, 0);
                    //填充各数据区起始地址
                    this.CPRTArgsLocation.I32TestArgsIndex = 50;
                    this.CPRTArgsLocation.I32WaveDataIndex = 0x242;
                    this.CPRTArgsLocation.I32AnalyseResultIndex = 0x242 + 4 * sampleNumber * int32SampleLength;
                    this.CPRTArgsLocation.I32TestMethodIndex = 0;
                    this.CPRTArgsLocation.I32CoordinateIndex = 0;
                    this.CPRTArgsLocation.WriteFile(ref buffer, 14);
                    //填充波形参数设置
                    this.CPRTTestArgs.WriteFile(ref buffer, 50);
                    this.CPRTExtendTestArgs.WriteFile(ref buffer, 0x114);
                    //填充波形数据
                    this.CPRTTestData.WriteFile(ref buffer, 0x242, sampleNumber, int32SampleLength);
                    break;
                case OpenFileType.PRTV100_1:
                case OpenFileType.APRTV100_1:
                    //填充文件头
                    this.CPRTFileHeader.STRFfileheader = "RSMPRTS";
                    // The _1 types get mini version "1" and WriteFileWithMiniVersion, and
                    // IsPRTV100_1 looks for that mini version together with the 0x188 wave offset.
                    this.CPRTFileHeader.STRFMiniVersion = "1";
                    this.CPRTFileHeader.I32Fileversion = 100;
                    this.CPRTFileHeader.WriteFileWithMiniVersion(ref buffer, 0);
                    //填充各数据区起始地址
                    this.CPRTArgsLocation.I32TestArgsIndex = 50;
                    this.CPRTArgsLocation.I32WaveDataIndex = 0x188;
                    this.CPRTArgsLocation.I32AnalyseResultIndex = 0x188 + 4 * sampleNumber * int32SampleLength;
                    this.CPRTArgsLocation.I32TestMethodIndex = 0;
                    this.CPRTArgsLocation.I32CoordinateIndex = 0;
                    this.CPRTArgsLocation.WriteFile(ref buffer, 14);
                    //填充波形参数设置
                    this.CPRTTestArgs.WriteFile(ref buffer, 50);
                    this.CPRTExtendTestArgs.WriteFile(ref buffer, 0x114);
                    //填充波形数据
                    this.CPRTTestData.WriteFile(ref buffer, 0x188, sampleNumber, int32SampleLength);
                    break;
            }

            // Passes true, so the project's JSON ini is updated along with the file.
            return SaveFile(filePath, buffer,true);// 拿去保存文件

        }
        /// <summary>
        /// v0.9.4(20200924)处理所有文件，全部保存为新文件
        /// ADD(搜索J2009241)
        /// </summary>
        /// <param name="prtWavePara">波形分析界面同源参数设置类</param>
        /// <param name="filePath">保存路径</param>
        /// <returns>保存文件成功与否</returns>
        public bool SaveAsFile(PRTWavePara prtWavePara, string filePath="")
        {
            // Builds a version-1048 file laid out as header, offsets, arguments, extended block,
            // every waveform at 0x242, then the extra waveform from WriteAveFile. The analysis
            // offset is written as 0. BIsDeal is saved here and put back after the arguments are
            // refreshed.
            bool isDeal = prtWavePara.BIsDeal;
            //直接保存文件
            //程序处理过程中临时变量
            int sampleNumber = CPRTTestArgs.I32SampleNumber;//测试次数
            int int32SampleLength = CPRTTestArgs.I32SampleLength;//采样长度
            
            #region 计算捆绑文件的长度
            // Space is reserved for sampleNumber + 1 waveforms. Example: 3 x 1024 gives 578 +
            // 4*4*1024 = 16962 bytes, the larger size that OpenFile's PRTSAVEAS case accepts.
            m_originalBufferLength = 0x242 + 4 * (sampleNumber + 1) * int32SampleLength;
            #endregion
            byte[] buffer = new byte[m_originalBufferLength];
            CPRTFileHeader.I32Fileversion = FILE_VERSION_NUMBER_SAVEAS;
            CPRTFileHeader.STRFMiniVersion = "";//走二进制中
            (System.Windows.Application.Current.MainWindow as MainWindow).myMainView.messageControl.UpdateValue();
            //设置默认列表通道数
            m_PRTAnalyseSaveData.GetValue(prtWavePara);
            CPRTAnalyseResult.Int32SampleLength = m_Int32SampleLength;
            // The analysis save data is gathered from the UI parameters and the valid-channel
            // count of the last open. This happens before SetAnalyseDataToSource overwrites the
            // arguments.
            m_PRTAnalyseSaveData.TransData(CPRTAnalyseResult, m_iEffectChNum, prtWavePara);
            
            //保存修改后的参数到原始数据
            SetAnalyseDataToSource(prtWavePara);
            prtWavePara.BIsDeal = isDeal;//处理这句的目的是，之前有计算好的分桩号就不要重新计算直接保存即可。
            // The header is written only after SetAnalyseDataToSource, and every section goes into
            // the same buffer at fixed offsets.
            CPRTFileHeader.WriteFile(ref buffer, 0);
            //填充各数据区起始地址
            CPRTArgsLocation.I32TestArgsIndex = 0x32;
            CPRTArgsLocation.I32WaveDataIndex = 0x242;
            // An analysis offset of 0 marks that no analysis section is present.
            CPRTArgsLocation.I32AnalyseResultIndex = 0;
            CPRTArgsLocation.WriteFile(ref buffer, 0x0E);
            //填充波形参数设置
            CPRTTestArgs.WriteFile(ref buffer, 0x32);
            CPRTExtendTestArgs.WriteFile(ref buffer, 0x114);
            //填充波形数据
            CPRTTestData.WriteFile(ref buffer, 0x242, sampleNumber, int32SampleLength);
            //计算平均通道波形数据
            CPRTTestData.WriteAveFile(ref buffer, 0x242 + 4 * sampleNumber * int32SampleLength, sampleNumber, int32SampleLength);

            // Uses the default isSaveProject, so the project ini is also updated.
            return SaveFile(filePath, buffer);// 拿去保存文件
            
        }
        /// <summary>
        /// 设置一些波形参数设置的数据源
        /// </summary>
        /// <param name="prtWavePara">波形分析设置参数类</param>
        private void SetAnalyseDataToSource(PRTWavePara prtWavePara)
        {
            // Copies the edited analysis values for the selected waveform back into the test
            // arguments. Every list indexed with chnSelectedIndex must have an entry at that
            // index, and StrAnalyTestDate must parse, or this throws out of SaveAsFile.
            int chnSelectedIndex = prtWavePara.Int32CurrentSelectWave;

            this.CPRTTestArgs.STRProjectName = prtWavePara.CProjectMessagePara.EngineName;
            this.CPRTTestArgs.STRPileID = prtWavePara.CProjectMessagePara.StrPileID;
            DateTime dt = DateTime.Parse(CPRTAnalyseResult.StrAnalyTestDate);
            dt = dt.AddSeconds(-28800);
            this.CPRTTestArgs.Int32TestDate = (int)ShareElement.GetSeconds(dt.ToString());//测试时间

            this.CPRTExtendTestArgs.I32PileShape = CPRTAnalyseResult.I32PileShape;
            this.CPRTTestArgs.I32PileDiameter = CPRTAnalyseResult.I32PileDiameter;
            this.CPRTExtendTestArgs.I32PileDiameterDiameter = CPRTAnalyseResult.I32PileDiameterBreadth;
            this.CPRTTestArgs.FPresetLength = CPRTAnalyseResult.LFPileLength[chnSelectedIndex];
            this.CPRTExtendTestArgs.I32PileClasses = CPRTAnalyseResult.I32PileType;
            this.CPRTTestArgs.I32DefaultWaveSpeed = CPRTAnalyseResult.LI32WaveSpeed[chnSelectedIndex];
            this.CPRTTestArgs.I32HighPassFilter = CPRTAnalyseResult.LI32HighPassFilter[chnSelectedIndex];
            this.CPRTTestArgs.I32LowPassFilter = CPRTAnalyseResult.LI32LowPassFilter[chnSelectedIndex];
            this.CPRTTestArgs.I32E = CPRTAnalyseResult.LI32ExponentialAmplification[chnSelectedIndex];
            this.CPRTTestArgs.FProbeCoefficient = CPRTAnalyseResult.FProbeCoefficient;
            this.CPRTExtendTestArgs.I32ConcreteGrade = CPRTAnalyseResult.ConcreteGrade;
            this.CPRTTestArgs.I32HeadPosition = CPRTAnalyseResult.LI32PileHeadPosition[chnSelectedIndex];
            this.CPRTTestArgs.I32BottomPosition = CPRTAnalyseResult.LI32PileBottomPosition[chnSelectedIndex];
            // Integration is set only for sensor type 0 with an integration count of 2, the
            // inverse of the XML reader's mapping. Every other pair clears it.
            if (this.CPRTTestArgs.I32SensorType == 0
                && CPRTAnalyseResult.IntegralCount[chnSelectedIndex] == 2)//加速度传感器积分2次了
            {
                this.CPRTTestArgs.I32IsIntegrate = 1;
            }
            else
            {
                this.CPRTTestArgs.I32IsIntegrate = 0;
            }
            // LFPRTDrawData is offset by one: entry 0 is not copied, and test channel i takes
            // entry i + 1.
            for (int i = 0; i < prtWavePara.WaveChnNumber; i++)
            {
                CPRTTestData.LFATestData[i] = prtWavePara.LFPRTDrawData[i + 1];
            }

        }
        /// <summary>
        /// v2.0.11(20210708)ADD(搜索J202107082)(拿之前的基础再进行了修改为统一的方式)
        /// 保存原来版本的文件(不安版本打开的文件直接保存为其文件类型)
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="prtWavePara">波形分析设置参数类</param>
        /// <returns>保存原文件是否成功</returns>
        public bool SaveFile(string filePath, PRTWavePara prtWavePara)
        {
            //根据原先访问后的文件格式去判断最后文件的保存方式
            //程序处理过程中临时变量
            int sampleNumber = CPRTTestArgs.I32SampleNumber;//测试次数
            // Writes the analysed form of the opened file, made up of the wave data, the analysis
            // result, the method block and, for most types, the coordinate block.
            int int32SampleLength = CPRTTestArgs.I32SampleLength;//采样长度
            int nAnalyseLength = 0;
            int nByteLength = 0;

            // Two layout groups. Most types use waves at 592 with 16 extra bytes after the
            // analysis result, and the _1 types use 392 (0x188) with 10 extra bytes.
            switch (m_OpenFileType)
            {
                case OpenFileType.OldAnalyse:
                case OpenFileType.PIT:
                case OpenFileType.PRTV3:
                case OpenFileType.PRTV4:
                case OpenFileType.PRTV100://传过来的就是已分析过的文件(搜索J202007082)
                case OpenFileType.APRTV100://动检仪打包出来的8文件
                case OpenFileType.PRTSAVEAS:
                case OpenFileType.JSON:
                case OpenFileType.XML:
                case OpenFileType.XML_A:
                    m_originalBufferLength = 592 + 4 * sampleNumber * int32SampleLength;
                    nByteLength = 16;
                    break;
                case OpenFileType.PRTV100_1://传过来的就是已分析过的文件(搜索J202007082)
                case OpenFileType.APRTV100_1://动检仪打包出来的8文件
                    m_originalBufferLength = 392 + 4 * sampleNumber * int32SampleLength;
                    nByteLength = 10;
                    break;
            }
            // Every save stamps version 1042, so on reopen GetFileType tries the OldAnalyse,
            // APRTV100_1 and APRTV100 checks in that order.
            CPRTFileHeader.I32Fileversion = FILE_VERSION_NUMBER_LZQBDB;
            #region CAppFileController先给当前List通道赋值(搜索J202108201)
            m_PRTAnalyseSaveData.GetValue(prtWavePara);
            CPRTAnalyseResult.Int32SampleLength = m_Int32SampleLength;
            m_PRTAnalyseSaveData.TransData(CPRTAnalyseResult, m_iEffectChNum, prtWavePara);
            #endregion
            // GetByteLength runs after TransData and is called again below with the same
            // prtWavePara. Both results must agree for the offsets to match the buffer size.
            nAnalyseLength = CPRTAnalyseResult.GetByteLength(prtWavePara);
            // Example: 3 x 1024 samples with a 400-byte analysis result gives 592 + 12288 + 400 +
            // 16 = 13296 bytes.
            byte[] buffer = new byte[m_originalBufferLength + nAnalyseLength + nByteLength];//预设置文件大小
            switch (m_OpenFileType)
            {
                case OpenFileType.OldAnalyse:
                case OpenFileType.PIT:
                case OpenFileType.PRTV3:
                case OpenFileType.PRTV4:
                case OpenFileType.PRTV100:
                case OpenFileType.APRTV100:
                case OpenFileType.PRTSAVEAS:
                case OpenFileType.JSON:
                case OpenFileType.XML:
                case OpenFileType.XML_A:
                    //填充文件头
                    if (m_OpenFileType == OpenFileType.PIT)
                    {
                        CPRTFileHeader.STRFMiniVersion = "";
                    }
                    //20210809add 加一个b波形复姓结果的标志
                    CPRTFileHeader.STRFfileheader = "B-RSMPRTS";
                    // The header tag is replaced with the B- prefixed tag, which both IsPRTV100
                    // and IsPRTV100_1 accept when the file is opened again.
                    CPRTFileHeader.WriteFile(ref buffer, 0);
                    //填充各数据区起始地址
                    CPRTArgsLocation.I32TestArgsIndex = 50;
                    CPRTArgsLocation.I32WaveDataIndex = 592;
                    CPRTArgsLocation.I32AnalyseResultIndex = 592 + 4 * sampleNumber * int32SampleLength;
                    // The method block follows the analysis result, and the coordinate block sits
                    // 8 bytes after it. Example: a result at 12880 of 400 bytes puts the method at
                    // 13280 and the coordinates at 13288.
                    int iindex = CPRTArgsLocation.I32AnalyseResultIndex + CPRTAnalyseResult.GetByteLength(prtWavePara);
                    CPRTArgsLocation.I32TestMethodIndex = iindex;
                    CPRTArgsLocation.I32CoordinateIndex = iindex + 8;
                    CPRTArgsLocation.WriteFile(ref buffer, 0x0E);
                    //填充波形参数设置
                    CPRTTestArgs.WriteFile(ref buffer, 0x32);
                    CPRTExtendTestArgs.WriteFile(ref buffer, 0x114);
                    //填充波形数据
                    CPRTTestData.WriteFile(ref buffer, 592, sampleNumber, int32SampleLength);
                    //填充数据分析结果
                    CPRTAnalyseResult.WriteFile(ref buffer, 592 + 4 * sampleNumber * int32SampleLength, prtWavePara);
                    //填充公共测试方式
                    CPRTTestMethod.WriteFile(ref buffer, iindex);
                    //填充测试坐标
                    CPRTCoordinate.WriteFile(ref buffer, iindex + 8);
                    break;
                case OpenFileType.PRTV100_1:
                case OpenFileType.APRTV100_1:
                    //填充文件头
                    CPRTFileHeader.STRFfileheader = "B-RSMPRTS";
                    CPRTFileHeader.STRFMiniVersion = "";
                    // The mini version is cleared here. On reopen, IsPRTV100_1 still accepts the
                    // file because the 0x188 wave offset comes with the B- prefixed tag.
                    CPRTFileHeader.WriteFileWithMiniVersion(ref buffer, 0);
                    //填充各数据区起始地址
                    CPRTArgsLocation.I32TestArgsIndex = 50;
                    CPRTArgsLocation.I32WaveDataIndex = 392;
                    CPRTArgsLocation.I32AnalyseResultIndex = 392 + 4 * sampleNumber * int32SampleLength;
                    // Only the method offset is assigned for these types, and that position gets
                    // the version block instead of a coordinate block.
                    int iVersionIndex = CPRTArgsLocation.I32AnalyseResultIndex + CPRTAnalyseResult.GetByteLength(prtWavePara);
                    CPRTArgsLocation.I32TestMethodIndex = iVersionIndex;
                    CPRTArgsLocation.WriteFile(ref buffer, 0x0E);
                    //填充波形参数设置
                    CPRTTestArgs.WriteFile(ref buffer, 0x32);
                    CPRTExtendTestArgs.WriteFile(ref buffer, 0x114);
                    //填充波形数据
                    CPRTTestData.WriteFile(ref buffer, 392, sampleNumber, int32SampleLength);
                    //填充数据分析结果
                    CPRTAnalyseResult.WriteFile(ref buffer, 392 + 4 * sampleNumber * int32SampleLength, prtWavePara);
                    //填充版本信息
                    CPRTTestMethod.WriteVersionFile(ref buffer, iVersionIndex);
                    break;
            }

            // Files opened from XML or JSON get ".prt" appended to the given path. Example:
            // "a.xml" is saved as "a.xml.prt".
            if (m_OpenFileType == OpenFileType.XML || m_OpenFileType == OpenFileType.XML_A)
            {
                filePath += ".prt";
            }
            else if (m_OpenFileType == OpenFileType.JSON)
            {
                filePath += ".prt";
            }

            return SaveFile(filePath, buffer);// 拿去保存文件
        }
        /// <summary>
        /// v2.0.11(20210708)ADD(搜索J202107083)(拿之前的保存基础再进行了修改为统一的方式):二进制prt文件的添加(参考原版本的保存方式和项目名称有关作为主要名称)
        /// 文件类型保存为XML或json等格式的文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="prtWavePara">波形分析设置参数类</param>
        /// <returns>保存为xml文件成功与否</returns>
        public bool SaveXmlFile(string filePath, PRTWavePara prtWavePara)
        {
            // Always returns true. Errors while building or saving the document are thrown to the
            // caller.
            bool bFlag = true;
            XDocument xDocument = GetXmlDocumentByPara(prtWavePara);
            //只改后缀，如果后缀处理前也为xml的话

            if (!filePath.EndsWith("xml") && filePath.Contains('.'))
            {
                // The last extension is replaced with ".xml" when the path has a dot and does not
                // already end in "xml". Example: "p1.prt" becomes "p1.xml". A path with no dot is
                // saved as given.
                filePath = filePath.Substring(0, filePath.LastIndexOf('.')) + ".xml";
            }
            xDocument.Save(filePath);
            return bFlag;
        }
        /// <summary>
        /// 根据变量赋值获得xml文件对象
        /// </summary>
        /// <param name="prtWavePara">波形分桩号设置参数类</param>
        /// <returns>XML文件</returns>
        private XDocument GetXmlDocumentByPara(PRTWavePara prtWavePara)
        {
            // The root is lowData, with fileInfo, projectInfo, dataInfo and anaInfo beneath it.
            // These are the element names the XML reader in OpenFile looks up with Descendants.
            XDocument xDocument = new XDocument(new XElement("lowData"));
            XElement root = xDocument.Root;
            #region 文件信息fileInfo
            XElement fileInfoElement = ConvertObjectToXElement(new FileInfo_Xml()
            {
                fileVer = myAppVersionInfo.AppVersion,
                fileType = 1,
                encryption = iencryption, //加密方式 0：不加密，1：Base64加密，2：SM2加密
                saveDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            }, "fileInfo");
            root.Add(fileInfoElement);
            #endregion
            #region 工程信息projectInfo
            // The remarks text is derived from the defect entry of the selected waveform.
            DefectDefine defect = prtWavePara.LSTDefectDefect[prtWavePara.Int32CurrentSelectWave];
            string completeState = prtWavePara.GetComleteStateByDefect(defect);
            XElement projectElement = ConvertObjectToXElement(new ProjectInfo_Xml()
            {
                vendorId = "IXREMEX",//动测仪还是超低应变
                serialNo = CPRTExtendTestArgs.STRSerialNumber, //序列号(20200625:之所以需要放在这里那是因为动检仪录入界面和分桩号界面对此信息是由需要的
                machineId = prtWavePara.CProjectMessagePara.GetInstrumentModel(),//仪器型号
                 pileNo = CPRTTestArgs.STRPileID,//桩编号
                fileName=System.IO.Path.GetFileNameWithoutExtension(App.FileProject.OpenFile),
                startTime = prtWavePara.CProjectMessagePara.TestDate + " " + prtWavePara.CProjectMessagePara.TestTime,//测试开始时间
                gpsValid = 0,//gps是否有效//可能无用的值
                gpsLongitude = Encryption(CPRTCoordinate.Flongitude, iencryption),//经度//可能无用的值
                gpsLatitude =Encryption(CPRTCoordinate.Fdimensionality, iencryption),//纬度//可能无用的值
                projectName = prtWavePara.CProjectMessagePara.EngineName, //工程名称
                pileDiameter = CPRTTestArgs.I32PileDiameter,  //桩径，mm
                pileLengthPre = CPRTTestArgs.FPresetLength, //桩预设置长
                pileVelocityPre = CPRTTestArgs.I32DefaultWaveSpeed,  //桩预设置波速
                pileType = CPRTAnalyseResult.I32PileMold,  //桩形状类型：0:圆形;1:方形 2H型钢桩(网纹，很多库的测试数据由此字段) 3管桩 4钢管桩 5气动打锤(似乎和游标的类型相同但是从某个版本游标已经没有这个类型了)
                sampleInterval = CPRTTestArgs.FSampleInterval, //采样间隔
                sampleCount = CPRTTestArgs.I32SampleNumber,  //采样长度(采样次数)
                currentSelectWave = prtWavePara.Int32CurrentSelectWave,  //当前选择的波形
                samplePoints = CPRTTestArgs.I32SampleLength,  //采样点数 动检仪使用的是1024测试&分析
                pointDistance =  CPRTAnalyseResult.I32PointSourceFrom,  //打点距离 0：扁担 1：皮尺 2：中心
                workNo = "",  //施工号
                sideLength = CPRTAnalyseResult.I32PileDiameterBreadth,  //边长，mm
                concreteStrength = "C" + prtWavePara.CProjectMessagePara.I32ConcreteGrade.ToString(),  //砼强度 (前面带C)
                remarks = completeState,  //备注信息(桩身质量检测备注)
            }, "projectInfo");
            root.Add(projectElement);
            #endregion
            #region 多条波形数据
            //testData, 有多条通道波形可能
            List<TestData_Xml> lstTestData = new List<TestData_Xml>();
            // Writes WaveChnNumber + 1 testData entries, indices 0 through WaveChnNumber.
            // LCWaveMessage, LInt32PileHead, LInt32PileBottom, LSTDefectDefect and LFPRTDrawData
            // must each have an entry for every one of those indices. On reopen, the reader skips
            // entry 0 for test data when there are sampleCount + 1 entries.
            for (int i = 0; i <= prtWavePara.WaveChnNumber; i++)
            {
                TestData_Xml testData = new TestData_Xml()
                {
                    sampleTime = prtWavePara.CProjectMessagePara.TestDate + " " + prtWavePara.CProjectMessagePara.TestTime,//采样时间
                    curNumber = i,//通道号
                    pileLength = prtWavePara.LCWaveMessage[i].m_FMeasureLength,//桩长度,
                    pileVelocity = prtWavePara.LCWaveMessage[i].m_I32DefaultWaveSpeed,  //桩预设置波速
                    highFilter = prtWavePara.LCWaveMessage[i].m_I32HighPassFilter,  //高通滤波参数
                    lowFilter = prtWavePara.LCWaveMessage[i].m_I32LowPassFilter,  //低通滤波参数
                    integralFlag = CPRTTestArgs.I32IsIntegrate,  //是否积分标志：0:不积分;1:积分
                    sensorType = CPRTTestArgs.I32SensorType,  //传感器类型.处理时采用的方式：0:自动;1:速度型;2:加速度型;3:位移型
                    sensorSensitive = CPRTTestArgs.FProbeCoefficient,  //传感器灵敏度系数
                    eindex = prtWavePara.LCWaveMessage[i].m_ExponentialAmplification,  //指数放大系数
                    eindexPosition = (int)prtWavePara.LCWaveMessage[i].m_ExponentialInitialPosition,  //指数放大初始位置
                    pileHead = prtWavePara.LInt32PileHead[i],  //桩头位置点
                    pileEnd = prtWavePara.LInt32PileBottom[i],  //桩尾位置点
                    defectPosition = "", //缺陷位置集
                    defectType = "",  //缺陷类型集
                    defectLevel = "",  //缺陷等级
                    bake = prtWavePara.GetComleteStateByDefect(prtWavePara.LSTDefectDefect[i]),  //缺陷判定
                    stacking = CPRTExtendTestArgs.I32StackingWay,  //叠加方式0：次数;1：时间
                    delayPoints = 0,  //延迟采样点数
                    waveData = "",//波形数据浮点型
                };
                // Defect positions, types and levels are flattened into three parallel
                // comma-separated strings, which the reader splits back and cuts to the shortest.
                DefectDefine tempDf = prtWavePara.LSTDefectDefect[i];
                List<int> lstPosition = new List<int>();
                List<int> lstType = new List<int>();
                List<int> lstLevel = new List<int>();
                if (tempDf.DefectNumber > 0)
                {
                    for (int j = 0; j < tempDf.DefectNumber; j++)
                    {
                        lstPosition.Add(tempDf.Int32DefectPoint[j]);
                        lstType.Add((int)tempDf.defectType[j]);
                        lstLevel.Add((int)tempDf.defectSeverity[j]);
                    }
                }
                testData.defectPosition = GetStringByArray(lstPosition);
                testData.defectType = GetStringByArray(lstType);
                testData.defectLevel = GetStringByArray(lstLevel);
                // Every drawn sample is written as comma-joined text, so the number of values must
                // equal samplePoints for the reader to load the wave.
                testData.waveData = GetStringByArray(prtWavePara.LFPRTDrawData[i].ToList());
                lstTestData.Add(testData);
            }
            // The reader uses Descendants("testData"), so these elements are found inside the
            // dataInfo wrapper.
            List<XElement> arrTestData = GetlstElementByData(lstTestData);
            XElement dataInfoElement = new XElement("dataInfo", arrTestData);
            root.Add(dataInfoElement);
            #endregion
            #region 分析信息anaInfo
            // The pile class is written one higher than I32PileType, and the reader subtracts one.
            AnalyseInfo_Xml analyseInfo = new AnalyseInfo_Xml()
            {
                pileClasses = prtWavePara.CProjectMessagePara.I32PileType + 1,  //桩身类别;
            };
            // The complete state is refreshed before STRCompleteState is read.
            prtWavePara.UpdateCompleteState();

            analyseInfo.completeState = prtWavePara.CProjectMessagePara.STRCompleteState;  //桩身完整性描述
            XElement anaInfo = ConvertObjectToXElement(analyseInfo, "anaInfo");
            root.Add(anaInfo);
            #endregion

            return xDocument;
        }
        /// <summary>
        /// 按逗号分割将列表转换为字符串
        /// </summary>
        /// <param name="lstIntArray">整型数组</param>
        /// <returns>转换后字符串</returns>
        private string GetStringByArray(List<int> lstIntArray)
        {
            // Builds "a,b,c" by appending each value and a comma, then cutting off the last comma.
            // An empty list gives an empty string, which GetArrayByString reads back as an empty
            // list.
            string resData = "";
            if (lstIntArray.Count > 0)
            {
                foreach (int item in lstIntArray)
                {
                    resData += item + ",";
                }
                //移除最后一个逗号字符
                if (resData.EndsWith(","))
                {
                    resData = resData.Substring(0, resData.LastIndexOf(','));
                }
            }
            return resData;
        }
        /// <summary>
        /// 将字符串按照逗号分割成数组
        /// </summary>
        /// <param name="str">要分割的字符串</param>
        /// <returns>按照逗号分割的整型数组</returns>
        private List<int> GetArrayByString(string str)
        {
            // The list is assigned only after every piece parses. Any bad piece, including an
            // empty one from ",,", gives an empty result instead of a partial one.
            List<int> lstIntArray = new List<int>();
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    lstIntArray = str.Split(',').Select(int.Parse).ToList();
                }
            }
            catch (Exception)
            {
            }
            return lstIntArray;
        }
        /// <summary>
        ///  将字符串按照逗号分割成浮点型数组
        /// </summary>
        /// <param name="str">要分割的字符串</param>
        /// <returns>按照逗号分割的浮点型数组</returns>
        private List<float> GetFloatArrayByString(string str)
        {
            // Same all-or-nothing rule as GetArrayByString. float.Parse uses the current culture,
            // as does the float-to-text step in GetStringByArray.
            List<float> lstIntArray = new List<float>();
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    lstIntArray = str.Split(',').Select(float.Parse).ToList();
                }
            }
            catch (Exception)
            {
            }
            return lstIntArray;
        }
        /// <summary>
        ///  按逗号分割将列表转换为字符串
        /// </summary>
        /// <param name="lstFloatArray">浮点型整型数组</param>
        /// <returns>转换后字符串</returns>
        private string GetStringByArray(List<float> lstFloatArray)
        {
            // Float values are converted with the current culture's number format before joining,
            // the counterpart of GetFloatArrayByString.
            string resData = "";
            if (lstFloatArray.Count > 0)
            {
                foreach (float item in lstFloatArray)
                {
                    resData += item + ",";
                }
                //移除最后一个逗号字符
                if (resData.EndsWith(","))
                {
                    resData = resData.Substring(0, resData.LastIndexOf(','));
                }
            }
            return resData;
        }
        /// <summary>
        /// 加密经纬度
        /// </summary>
        /// <param name="flongitude">经纬度</param>
        /// <param name="iencryption">加密方式</param>
        /// <returns>加密后的数据</returns>
        private string Encryption(float flongitude,int iencryption)
        {
            // A value of exactly 0 gives an empty string, and Decode turns that back into 0. Mode
            // 0 writes the plain number, and mode 1 writes Base64 of the value widened to double.
            string strencryption = "";
            if (flongitude != 0)
            {
                if (iencryption == 0)
                {
                    strencryption = flongitude.ToString();
                }
                else if (iencryption == 1)//Base64加密
                {
                    strencryption = EncodeDoubleToBase64(flongitude);
                }
                else if (iencryption == 2)//SM2加密
                {
                    strencryption = EncryptDoubleWithSM2(flongitude);
                }
            }

            return strencryption;
        }
        /// <summary>
        /// 将double类型数据进行Base64编码
        /// </summary>
        /// <param name="value">浮点数</param>
        /// <returns>Base64加密后的数据</returns>
        public string EncodeDoubleToBase64(double value)
        {
            //将double转换为字节数组  
            byte[] bytes = BitConverter.GetBytes(value);
            //使用Base64编码  
            string base64String = Convert.ToBase64String(bytes);
            // BitConverter gives 8 bytes, and Base64 turns 8 bytes into 12 characters ending in
            // one "=".
            return base64String;
        }
        /// <summary>
        /// 将double类型数据进行Sm2加密
        /// </summary>
        /// <param name="value">浮点型数据</param>
        /// <returns>加密后Sun2的文本</returns>
        public string EncryptDoubleWithSM2(double value)
        {
            string encryptedData = "";
            return encryptedData;
        }
        /// <summary>
        /// 对分析类加密里面的桩经纬度解密的过程
        /// </summary>
        /// <param name="flongitude">经纬度</param>
        /// <param name="iencryption">加密方式</param>
        /// <returns>解密后的数据</returns>
        private float Decode(string flongitude, int iencryption)
        {
            // Empty text, an unknown mode or a conversion error all give 0 instead of an
            // exception.
            float fRes = 0.0f;
            if (!string.IsNullOrEmpty(flongitude))
            {
                try
                {
                    if (iencryption == 0)
                    {
                        fRes = Convert.ToSingle(flongitude);
                    }
                    else if (iencryption == 1)//Base64加密
                    {
                        fRes = DecodeDoubleToBase64(flongitude);
                    }
                    else if (iencryption == 2)//SM2加密
                    {
                        fRes = DecryptDoubleWithSM2(flongitude);
                    }
                }
                catch (Exception)
                {
                }
            }
            return fRes;
        }
        /// <summary>
        /// 将Base64编码后字符串转换成double
        /// </summary>
        /// <param name="value">编码后的文本</param>
        /// <returns>解码后的浮点数</returns>
        public float DecodeDoubleToBase64(string value)
        {
            // 解码Base64字符串为字节数组
            byte[] bytes = Convert.FromBase64String(value);

            // 将字节数组转换为double  
            return (float)BitConverter.ToDouble(bytes, 0);
        }
        /// <summary>
        /// 将Sm2加密后字符串转换为解密
        /// </summary>
        /// <param name="value">编码后的文本</param>
        /// <returns>解码后的浮点数</returns>
        public float DecryptDoubleWithSM2(string value)
        {
            return 0.0f;
        }
        /// <summary>
        /// 获得测试数据的XML节点列表
        /// </summary>
        /// <param name="lstTestData">测试数据类</param>
        /// <returns>数组解释类列表</returns>
        private List<XElement> GetlstElementByData(List<TestData_Xml> lstTestData)
        {
            // Produces one testData element per entry, so an empty list leaves dataInfo with no
            // children.
            List<XElement> lstAnaInfo = new List<XElement>();

            if (lstTestData.Count > 0)
            {
                foreach (TestData_Xml item in lstTestData)
                {
                    XElement anaInfo = ConvertObjectToXElement(item, "testData");
                    lstAnaInfo.Add(anaInfo);
                }
            }

            return lstAnaInfo;
        }
        /// <summary>
        ///转换类对应的XML格式的节点
        /// </summary>
        /// <param name="obj">类</param>
        /// <param name="strTitle">节点名</param>
        /// <returns>XML节点</returns>
        public static XElement ConvertObjectToXElement(object obj,string strTitle="")
        {
            // The element is named after strTitle, or after the runtime type when strTitle is
            // empty. Each public property becomes a child element named after the property, with
            // its value as text, in the order GetProperties returns. A null value gives an empty
            // element. The reader's element names therefore depend on these property names.
            XElement xElement;
            if (string.IsNullOrEmpty(strTitle))
            {
                xElement = new XElement(obj.GetType().Name);
            }
            else
            {
                xElement = new XElement(strTitle);
            }
            foreach (var item in obj.GetType().GetProperties())
            {
                xElement.Add(new XElement(item.Name, item.GetValue(obj, null)));
            }
            return xElement;
        }
        #region 文件的保存方式
        /// <summary>
        /// 保存以前版本的文件(保存为PRTV03版本)
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="openFileType">文件类型</param>
        /// <returns>文件保存是否成功</returns>
        public bool SaveFile(string filePath, OpenFileType openFileType)
        {
            // Writes only the PRTV3 layout: old-format arguments at 50 and waves at 0x99, with no
            // project update. Example with 3 x 1024: 153 + 12288 = 12441 bytes.
            int sampleNumber = CPRTTestArgs.I32SampleNumber;//测试次数
            int int32SampleLength = CPRTTestArgs.I32SampleLength;//采样长度
            if (openFileType == OpenFileType.PRTV3)
            {
                m_originalBufferLength = 0x99 + 4 * sampleNumber * int32SampleLength;
            }

            // The tag and version 3 set here are the values that GetFileType's PRTV3 path checks
            // for.
            this.CPRTFileHeader.STRFfileheader = "GARNOMEX";
            this.CPRTFileHeader.STRFMiniVersion = "A";
            this.CPRTFileHeader.I32Fileversion = 3;

            byte[] buffer = new byte[m_originalBufferLength];//预设置文件大小

            if (openFileType == OpenFileType.PRTV3)
            {
                //填充文件头
                this.CPRTFileHeader.WriteFile(ref buffer, 0);
                //填充各数据区起始地址
                this.CPRTArgsLocation.I32TestArgsIndex = 50;
                this.CPRTArgsLocation.I32WaveDataIndex = 0x99;
                this.CPRTArgsLocation.WriteFile(ref buffer, 14);
                //填充波形参数设置
                this.CPRTTestArgs.WriteOldFile(ref buffer, 50);
                //填充波形数据
                this.CPRTTestData.WriteFile(ref buffer, 0x99, sampleNumber, int32SampleLength);
            }
            return SaveFile(filePath, buffer,false);// 拿去保存文件

        }

        #endregion
        #endregion
        #region 文件类型的判断
        /// <summary>
        /// 根据文件的头部判断文件类型
        /// </summary>
        /// <param name="buffer">数组</param>
        /// <returns>文件类型的枚举值</returns>
        public OpenFileType GetFileType(byte[] buffer)
        {
            // Reads the version from a separate header, then confirms the layout with the check
            // for that version. A version with no branch, or a failed check, gives Error. For
            // versions 100 and 1042 the order of the checks matters, because a buffer can pass
            // more than one of them.
            OpenFileType openFileType = OpenFileType.Error;
            FileHeader PRTFileHeader = new FileHeader();
            // An empty buffer returns Error before any header parsing.
            if (buffer.Length > 0)
            {
                PRTFileHeader.ReadFileHeader(buffer, 0);//读取头文件
            }
            else
            {
                return OpenFileType.Error;
            }

            if (PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_SAVEAS)
            {
                if (IsPRTSAVEAS(buffer) == true)
                {
                    openFileType = OpenFileType.PRTSAVEAS;
                }
            }
            else if (PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_SOURCE_NEW2)
            {
                if (IsPRTV100_1(buffer) == true)
                {
                    openFileType = OpenFileType.PRTV100_1;
                }
                else if (IsPRTV100(buffer) == true)
                {
                    openFileType = OpenFileType.PRTV100;
                }
            }
            else if (PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_LZQBDB)
            {
                if (IsOldAnalyse(buffer) == true)
                {
                    openFileType = OpenFileType.OldAnalyse;
                }
                else if (IsPRTV100_1(buffer) == true)
                {
                    openFileType = OpenFileType.APRTV100_1;
                }
                else if (IsPRTV100(buffer) == true)
                {
                    openFileType = OpenFileType.APRTV100;
                }
            }
            else if (PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_SOURCE_NEW)
            {
                if (IsPRTV4(buffer) == true)
                {
                    openFileType = OpenFileType.PRTV4;
                }
            }
            else if (PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_SOURCE 
                || PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_WZYADD 
                || PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_LZQBDA 
                || PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_ANALYZEDLOW 
                || PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_ANALYZED)
            {
                if (IsPRTV3(buffer) == true)
                {
                    openFileType = OpenFileType.PRTV3;
                }
            }
            else if (PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_PITSOURCE)
            {
                if (IsPIT(buffer) == true)
                {
                    openFileType = OpenFileType.PIT;
                }
            }

            return openFileType;
        }
        /// <summary>
        /// 判断文件是AnalyseResult,是哪个文件
        /// </summary>
        /// <param name="buffer">字节数组</param>
        /// <returns>是哪个文件的检验值</returns>
        private bool IsOldAnalyse(byte[] buffer)
        {
            // The file counts as OldAnalyse when the 32-bit value at the analysis offset is 0 or
            // less, or above 16. Example: 0 gives true and 3 gives false, so the later checks run.
            // An offset at or past the end of the buffer, or a read error, gives false.
            bool blRes = false;
            try
            {
                ArgsLocation ArgsLocation = new ArgsLocation();
                ArgsLocation.ReadArgsLocation(buffer, 14);
                if (buffer.Length > ArgsLocation.I32AnalyseResultIndex)
                {
                    int sampleCount = BitConverterHelper.GetInt32(buffer, (int)ArgsLocation.I32AnalyseResultIndex);
                    if (sampleCount <= 0 || sampleCount > 16)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {

            }
            return blRes;

        }
        /// <summary>
        /// 判断文件是否为APRTV100
        /// </summary>
        /// <param name="buffer">数组</param>
        /// <returns>是否正确</returns>
        private bool IsPRTV100(byte[] buffer)
        {
            // Accepts wave offset 592 with a mini version other than "1" and a header that starts
            // with one of four accepted tags. Errors are logged and give false.
            bool blRes = false;
            try
            {
                FileHeader PRTFileHeader = new FileHeader();
                PRTFileHeader.ReadFileHeader(buffer, 0);

                ArgsLocation ArgsLocation = new ArgsLocation();
                ArgsLocation.ReadArgsLocation(buffer, 14);

                if (PRTFileHeader.STRFMiniVersion != "1" && ArgsLocation.I32WaveDataIndex == 592)
                {
                    if (IsCompareToString(PRTFileHeader.STRFfileheader, "GARNOMEX") == true
                        || IsCompareToString(PRTFileHeader.STRFfileheader, "RSMPRTS") == true
                        || IsCompareToString(PRTFileHeader.STRFfileheader, "A-RSMPRTS") == true
                        || IsCompareToString(PRTFileHeader.STRFfileheader, "B-RSMPRTS") == true)
                    {
                        blRes = true;
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("判断文件是否为APRTV100时报错",ex);
                return false;
            }



            return blRes;
        }
        /// <summary>
        /// 判断是否为PRTV3文件
        /// </summary>
        /// <param name="buffer">数组</param>
        /// <returns>是否正确</returns>
        private bool IsPRTV3(byte[] buffer)
        {
            // Only the first 8 bytes are compared, decoded as GB2312 with trailing spaces trimmed.
            // Errors are logged and give false.
            bool blRes = false;
            try
            {
                ArgsLocation ArgsLocation = new ArgsLocation();
                ArgsLocation.ReadArgsLocation(buffer, 14);
                char strFilter = ' ';

                if (System.Text.Encoding.GetEncoding("GB2312").GetString(buffer, 0, 8).TrimEnd(strFilter).CompareTo("GARNOMEX") == 0)
                {
                    blRes = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("判断文件格式时出错", ex);
            }



            return blRes;
        }
        /// <summary>
        /// 判断是不是PRTSAVEAS类
        /// </summary>
        /// <param name="buffer">数组</param>
        /// <returns>是否正确</returns>
        private bool IsPRTSAVEAS(byte[] buffer)
        {
            // Decided only by the wave offset: 0x242 means the save-as layout.
            bool blRes = false;
            try
            {
                ArgsLocation ArgsLocation = new ArgsLocation();
                ArgsLocation.ReadArgsLocation(buffer, 14);

                char strFilter = ' ';

                string SrtiFileheader = System.Text.Encoding.GetEncoding("GB2312").GetString(buffer, 0, 6).TrimEnd(strFilter);
                if (ArgsLocation.I32WaveDataIndex == 0x242)
                {
                    blRes = true;
                }

            }
            catch (Exception)
            {
            }



            return blRes;
        }
        /// <summary>
        /// 判断是不是APRTV100_1类
        /// </summary>
        /// <param name="buffer">数组</param>
        /// <returns>是否正确</returns>
        private bool IsPRTV100_1(byte[] buffer)
        {
            // Wave offset 0x188 together with mini version "1" is enough. With any other mini
            // version, the header must also start with one of three accepted tags.
            bool blRes = false;
            try
            {
                FileHeader PRTFileHeader = new FileHeader();
                PRTFileHeader.ReadFileHeader(buffer, 0);

                ArgsLocation ArgsLocation = new ArgsLocation();
                ArgsLocation.ReadArgsLocation(buffer, 14);
                if (ArgsLocation.I32WaveDataIndex == 0x188 && PRTFileHeader.STRFMiniVersion == "1")
                {
                    blRes = true;
                }
                else if (ArgsLocation.I32WaveDataIndex == 0x188)
                {
                    if (IsCompareToString(PRTFileHeader.STRFfileheader, "RSMPRTS") == true
                        || IsCompareToString(PRTFileHeader.STRFfileheader, "A-RSMPRTS") == true
                        || IsCompareToString(PRTFileHeader.STRFfileheader, "B-RSMPRTS") == true)
                    {
                        blRes = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("判断文件格式时出错", ex);

            }
            return blRes;
        }
        /// <summary>
        /// 判断是不是PRTV4类
        /// </summary>
        /// <param name="buffer">数组</param>
        /// <returns>是否正确</returns>
        private bool IsPRTV4(byte[] buffer)
        {
            // Needs both the 8-byte tag and wave offset 0x10D (269).
            bool blRes = false;
            try
            {
                ArgsLocation ArgsLocation = new ArgsLocation();
                ArgsLocation.ReadArgsLocation(buffer, 14);
                char strFilter = ' ';

                if (System.Text.Encoding.GetEncoding("GB2312").GetString(buffer, 0, 8).TrimEnd(strFilter).CompareTo("GARNOMEX") == 0
                    && ArgsLocation.I32WaveDataIndex == 0x10D)
                {
                    blRes = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("判断文件格式时出错", ex);

            }

            return blRes;
        }
        /// <summary>
        /// 判断是不是PIT类
        /// </summary>
        /// <param name="buffer">数组</param>
        /// <returns>是否正确</returns>
        private bool IsPIT(byte[] buffer)
        {
            // Six bytes, with trailing spaces and then nulls trimmed, must match the tag, and the
            // header version must be 1.
            bool blRes = false;
            try
            {
                FileHeader PRTFileHeader = new FileHeader();
                PRTFileHeader.ReadFileHeader(buffer, 0);
                char strFilter = ' ';

                if (System.Text.Encoding.GetEncoding("GB2312").GetString(buffer, 0, 6).TrimEnd(strFilter).Trim('\0').CompareTo("RSMPIT") == 0
               && PRTFileHeader.I32Fileversion == FILE_VERSION_NUMBER_PITSOURCE)
                {
                    blRes = true;
                }
            }
            catch (Exception)
            {

            }

            return blRes;
        }
        /// <summary>
        /// 判断字符串是否相同
        /// </summary>
        /// <param name="buffer">字符串</param>
        /// <param name="strGarnoMex">文件串</param>
        /// <returns>是否相同</returns>
        private bool IsCompareToString(string buffer, string strGarnoMex)
        {

            // Compares only the first strGarnoMex.Length characters, with trailing spaces trimmed,
            // so a longer header that starts with the tag matches. Example: header "ABCDEF" with
            // tag "ABC" matches, while header "AB" fails on length.
            bool blres = false;
            char strFilter = ' ';
            if (buffer.Length < strGarnoMex.Length)
            {
                blres = false;
            }
            else if (buffer.Substring(0, strGarnoMex.Length).TrimEnd(strFilter).CompareTo(strGarnoMex) == 0)
            {
                blres = true;
            }
            return blres;
        }

        #endregion
        /// <summary>
        /// 判断文件是否为已分析文件(主要适用于判主窗体面过来的)
        /// </summary>
        /// <param name="filepath">文件路径</param>
        /// <returns>是否为打开的已分析文件</returns>
        public bool IsFileAnalyse(string filepath)
        {
            // For XML, the file counts as analysed when fileInfo/fileType is 1, and any read error
            // gives false. JSON files always give false. Any other existing file is read whole and
            // classified by GetFileType, with no try around that read.
            bool blRes = false;
            if (System.IO.File.Exists(filepath) == true)
            {
                //针对XML进行判断
                if (App.GetFileSuffix(filepath) == OpenFileExtension.XML )
                {
                    try
                    {
                        XDocument doc = LoadXmlDocument(filepath);
                        var xmllowElement = doc.Descendants("lowData");
                        //fileInfo
                        FileInfo_Xml fileInfo = doc.Descendants("fileInfo").Select(p => new FileInfo_Xml
                        {
                            fileVer = p.Element("fileVer").Value,
                            fileType = int.Parse(p.Element("fileType").Value),
                            encryption = int.Parse(p.Element("encryption").Value),
                            saveDate = p.Element("saveDate").Value,

                        }).First();

                        if (fileInfo.fileType == 1)
                        {
                            blRes = true;
                        }
                        else
                        {
                            blRes = false;
                        }
                    }
                    catch (Exception)
                    {
                        blRes = false;
                    }
                }
                else if (App.GetFileSuffix(filepath) == OpenFileExtension.JSON)//如果不能进行判断的话，先在载入时进行判断，如果不能播放就提示没有分桩号结果
                {
                    blRes = false;
                }
                //其他方式
                else
                {
                    byte[] filebyte;
                    using (FileStream fw = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                    {
                        long fileLen = fw.Length;

                        filebyte = new byte[fileLen];
                        fw.Read(filebyte, 0, ((int)fileLen));
                        fw.Close();
                    }

                    OpenFileType openFileType = GetFileType(filebyte);
                    if (IsAnalyseFileType(openFileType) || openFileType == OpenFileType.OldAnalyse)
                    {
                        blRes = true;
                    }
                }
            }
            return blRes;
        }
        /// <summary>
        /// v2.0.12(20211020)利用红开分析该项目的打开文件并保存之(搜索J202110189)
        /// </summary>
        public static void SaveAllFileInProject()
        {
            // For the current document, each file not yet marked analysed is opened in its own
            // controller and parameter set, saved in place with SaveFile, and then marked
            // analysed. Files that fail to open are skipped and stay unmarked.
            int icurrentIndex = App.FileProject.FileOpenDocumentIndex;
            for (int j = 0; j < App.FileProject.IsFileAnalyse[icurrentIndex - 1].Length; j++)
            {
                // FileOpenIndex is set to the one-based file number before the open, including for
                // files that are then skipped.
                App.FileProject.FileOpenIndex = j + 1;
                if (App.FileProject.IsFileAnalyse[icurrentIndex - 1][j] == false)
                {
                    string strFilePath = App.FileProject.FileDocumentPath[icurrentIndex - 1] + "\\" + App.FileProject.FilePath[icurrentIndex - 1][j];
                    CAppFileController fileController = new CAppFileController();
                    PRTWavePara prtWavePara = new PRTWavePara();//声明你所有的波形处理类数值都是关于本条文件的
                    // Clearing the dirty flag first makes OpenFile skip its save prompt even
                    // though isMarkSave defaults to true.
                    App.PRTWaveParaMsg.BIsDeal = false;//先关文件处理类
                    if (!fileController.OpenFile(strFilePath))
                    {
                        continue;
                    }
                    // The parameters are loaded from the freshly opened controller and the fixed
                    // arguments before the save reads them.
                    prtWavePara.SetValue(fileController, false);
                    prtWavePara.SetFixArgsValue(App.PRTFixArgs);
                    fileController.SaveFile(strFilePath, prtWavePara);
                    //将当前文件设置为已分析
                    App.FileProject.IsFileAnalyse[icurrentIndex - 1][j] = true;
                }
            }
        }
        /// <summary>
        /// v2.0.12(20211020)利用红开分析该项目的打开文件并保存之(搜索J202110187)
        /// (具体方法是将文件恢复到一开始的状态)
        /// </summary>
        public static void RecoverAllFileInProject()
        {
            // The reverse pass: each file marked analysed is opened, rewritten by RecoverAsFile in
            // its opened layout, and marked not analysed. Files that fail to open keep their mark.
            int icurrentIndex = App.FileProject.FileOpenDocumentIndex;
            for (int j = 0; j < App.FileProject.IsFileAnalyse[icurrentIndex - 1].Length; j++)
            {
                if (App.FileProject.IsFileAnalyse[icurrentIndex - 1][j] == true)
                {
                    string strFilePath = App.FileProject.FileDocumentPath[icurrentIndex - 1] + "\\" + App.FileProject.FilePath[icurrentIndex - 1][j];
                    CAppFileController fileController = new CAppFileController();
                    if (!fileController.OpenFile(strFilePath))
                    {
                        continue;
                    }
                    fileController.RecoverAsFile(strFilePath);
                    //将当前文件设置为未分析
                    App.FileProject.IsFileAnalyse[icurrentIndex - 1][j] = false;
                }
            }
        }
        #region 静态方法
        /// <summary>
        /// v2.0.12(20211020)用于判断该类型是否为分析过的波形文件(打包2.0.13)
        /// </summary>
        /// <param name="openFileType">文件类型枚举值</param>
        /// <returns>该文件是否为分析过的波形文件</returns>
        public static bool IsAnalyseFileType(OpenFileType openFileType)
        {
            // APRTV100, APRTV100_1, OldAnalyse and XML_A count as analysed. The first three are
            // the types GetFileType returns for version 1042, which is the version
            // SaveFile(string, PRTWavePara) writes.
            switch (openFileType)
            {
                case OpenFileType.APRTV100:
                case OpenFileType.APRTV100_1:
                case OpenFileType.OldAnalyse:
                    return true;
                default:
                    break;
            }
            if (openFileType == OpenFileType.XML_A)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
