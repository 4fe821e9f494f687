/*
 * Produces Word or image reports from templates. DoExportReport first chooses the output path:
 * either a fresh empty .dot file in the temp folder, or a location picked in a save dialog.
 * GengrateReport then refreshes the export data, has GetDocumentByData clone the matching template
 * through GetDocumentById and mail-merge the bookmark data table into it, and writes the result to
 * that path. The output is a .doc saved by Spire.Doc or one EMF or PNG page rendered by
 * Aspose.Words, opened afterwards unless App.IsReportMode is set. The stored path is the shared
 * state, so DoExportReport must run before GengrateReport.
 */
using System;
using Spire.Doc;

using System.Data;
using Spire.Doc.Reporting;
using System.Drawing;
using Aspose.Words.Saving;
using System.IO;
using Microsoft.Win32;

using AsposeWords = Aspose.Words;

namespace GARNOMEX
{
    /// <summary>
    /// Word操作辅助类
    /// </summary>
    public class CReportController
    {
        #region 声明变量


        /// <summary>
        /// 报表模板枚举类型
        /// </summary>
        public ReportTemplateFile EReportTemplateFile { get => m_ReportTemplateFile; set => m_ReportTemplateFile = value; }

        /// <summary>
        /// Output path read by GengrateReport and set by DoExportReport.
        /// </summary>
        public string StrDocFilePath { get => m_strDocFilePath; set => m_strDocFilePath = value; }



        private string m_strDocFilePath = string.Empty;
        private ReportTemplateFile m_ReportTemplateFile;




        #endregion

        #region 构造函数
        public CReportController()
        {

        }




        #endregion 构造函数

        #region 析构函数
        ~CReportController()
        {

        }
        #endregion 析构函数
        private void initDictionary()
        {

        }

        #region 与UI交互事件

        /// <summary>
        /// 导出报表数据（两个路径的组合，目标路径中的固定项+文件路径中变化项）
        /// </summary>
        /// <returns></returns>
        public bool DoExportReport(string title, string filename, string transFromEMFOrBMPImage = "")
        {
            // Mode "FileFormat" reserves a temp file, "ImageType" asks the user for a path, and
            // any other value returns false with the stored path left unchanged.
            bool bResult = false;
            if (transFromEMFOrBMPImage == "FileFormat")
            {

                string tempFilePath = System.IO.Path.GetTempFileName();
                string tempPath = System.IO.Path.GetTempPath();
                // The GUID makes the name unique; the loop retries with a new GUID if the path
                // already exists, and the empty file is created and closed at once so the path is
                // taken.
                this.m_strDocFilePath = tempPath + filename + System.Guid.NewGuid().ToString() + ".dot";
                while (System.IO.File.Exists(this.m_strDocFilePath))
                {
                    this.m_strDocFilePath = tempPath + filename + System.Guid.NewGuid().ToString() + ".dot";
                }
                System.IO.File.Create(this.m_strDocFilePath).Close();
                bResult = true;
            }
            else if (transFromEMFOrBMPImage == "ImageType")
            {
                // Microsoft.Win32.SaveFileDialog returns a nullable bool; only true counts, so
                // cancelling or closing the dialog gives false and keeps the old path.
                SaveFileDialog SaveFileImageDialog = new SaveFileDialog();
                SaveFileImageDialog.Title = title;
                SaveFileImageDialog.FileName = filename;
                SaveFileImageDialog.ValidateNames = true;
                SaveFileImageDialog.Filter = "EMF Files|*.emf|Png Files|*.png";
                SaveFileImageDialog.DefaultExt = "emf";
                SaveFileImageDialog.AddExtension = true;
                SaveFileImageDialog.CheckFileExists = false;
                SaveFileImageDialog.CheckPathExists = false;
                SaveFileImageDialog.CreatePrompt = false;
                SaveFileImageDialog.OverwritePrompt = true;
                SaveFileImageDialog.ValidateNames = true;

                Nullable<bool> result = SaveFileImageDialog.ShowDialog();
                const bool tureBool = true;
                if (result == tureBool)
                {
                    filename = SaveFileImageDialog.FileName;
                    this.m_strDocFilePath = filename;
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            return bResult;
        }
        // 带参传值事件
        private void MailMerge_MergeImageField(object sender, MergeImageFieldEventArgs field)
        {

            // The merge field's value is read as an image file path; an empty value or a path that
            // does not exist leaves the field without an image.
            string ImageFileSpec = field.FieldValue as string;
            if (!string.IsNullOrEmpty(ImageFileSpec))
            {
                if (File.Exists(ImageFileSpec))
                {
                    field.Image = Image.FromFile(ImageFileSpec);
                }
                else { }
            }
        }
        // 带参传值事件 图片大小
        private void MailMerge_MergeImageFieldWithSize(object sender, MergeImageFieldEventArgs field)
        {
            // Same as MailMerge_MergeImageField, but the picture is set to 425 by 230 whatever its
            // own size; GetDocumentByData attaches this handler.
            float picWidth = (float)425;
            float picHeight = (float)230;
            string ImageFileSpec = field.FieldValue as string;
            if (!string.IsNullOrEmpty(ImageFileSpec))
            {
                if (File.Exists(ImageFileSpec))
                {
                    field.Image = Image.FromFile(ImageFileSpec);
                    field.PictureSize = new SizeF(picWidth, picHeight);
                }
                else { }
            }
        }

        private void MailMerge_MergeImageField2(object sender, MergeImageFieldEventArgs field)
        {

            // Here the field value is encoded image data, not a path, and is turned into an image
            // by MyBitConvert.StringToImage; "-" marks a field with no image.
            string ImageFileSpec = field.FieldValue as string;
            if (!string.IsNullOrEmpty(ImageFileSpec) && ImageFileSpec != "-")
            {
                field.Image = MyBitConvert.StringToImage(ImageFileSpec);
            }
        }

        /// <summary>
        /// 生成word或图片报表
        /// </summary>
        /// <returns></returns>
        public bool GengrateReport(PrintSetInfo printSetInfo, CExportDataController exportDataController, string transFromImageType)
        {
            // Returns false only when GetDocumentByData yields no document; the two
            // App.PRTExportDataMng calls run before the template is filled.
            App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
            App.PRTExportDataMng.SetReportDic();
            Document doc = GetDocumentByData(printSetInfo, exportDataController, transFromImageType);
            if (doc == null)
            {
                return false;
            }
            // An empty type means Word output: the merged document is saved as .doc to the path
            // chosen earlier, a save error is logged instead of thrown, and the file is opened
            // unless App.IsReportMode is set.
            if (transFromImageType == "")
            {
                try
                {
                    doc.SaveToFile(m_strDocFilePath, Spire.Doc.FileFormat.Doc);
                }
                catch (System.Exception ex)
                {
                    LogHelper.WriteLog("", ex);
                }
                if (App.IsReportMode == false)
                {
                    OpenCurWord(this.m_strDocFilePath);
                }
            }
            else
            {
                // Aspose.Words loads the document from a file, so the Spire document is first
                // written as a uniquely named .docx under a TempImage folder in the application
                // directory, created when missing.
                int curpage = exportDataController.CurrentSelectIndex;

                //保存到临时目录，如果不存在则创建
                string applicationPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage";
                //判断文件夹是否存在
                if (!Directory.Exists(applicationPath))

                    Directory.CreateDirectory(applicationPath);

                string applicationFileName = applicationPath + "\\temp_" + Guid.NewGuid().ToString() + ".docx";
                doc.SaveToFile(applicationFileName, FileFormat.Docx);

                //生成图片报表
                AsposeWords.Document aspDoc = new AsposeWords.Document(applicationFileName);
                // "emf" in any letter case selects EMF and any other non-empty value renders PNG;
                // only the page at the export controller's CurrentSelectIndex is saved.
                ImageSaveOptions save_options = AsposeHelper.GetImageSaveOption(transFromImageType.ToLower() == "emf" ? AsposeWords.SaveFormat.Emf : AsposeWords.SaveFormat.Png);
                save_options.PageIndex = curpage;

                aspDoc.Save(this.m_strDocFilePath, save_options);
                aspDoc.Cleanup();
                GC.Collect();
                if (App.IsReportMode == false)
                {
                    OpenCurPic(this.m_strDocFilePath);
                }
            }
            doc.Close();
            return true;
        }
        /// <summary>
        /// 打开图片类型文件
        /// </summary>
        /// <param name="m_strDocFilePath"></param>
        private void OpenCurPic(string m_strDocFilePath)
        {
            try
            {
                // Starts a process with the file path as its target; any failure to open is
                // ignored.
                System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                myProcess.StartInfo.FileName = m_strDocFilePath;
                myProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                myProcess.Start();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 打开word文件
        /// </summary>
        /// <param name="wordPath"></param>
        private void OpenCurWord(string wordPath)
        {
            // Unlike OpenCurPic, exceptions from Process.Start are not caught here and reach the
            // caller.
            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
            myProcess.StartInfo.FileName = wordPath;
            myProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
            myProcess.Start();
        }
        /// <summary>
        /// 得到数据填充化后的word报表
        /// </summary>
        /// <returns></returns>
        public Document GetDocumentByData(PrintSetInfo printSetInfo, CExportDataController exportDataController, string transFromImageTypes)
        {
            // Starts from the project template, then chooses by App.PRTCurrentEReportType; for any
            // other report type the project template stays.
            Document doc = GetDocumentById(printSetInfo.ProjectReportTemplateFileID, EReportType.ProjectReport);


            if (App.PRTCurrentEReportType == EReportType.SingleReprot)
            {
                doc = GetDocumentById(printSetInfo.ESingleReportTemplateFileID, EReportType.SingleReprot);
            }
            else if (App.PRTCurrentEReportType == EReportType.ProjectReport)
            {
                doc = GetDocumentById(printSetInfo.ProjectReportTemplateFileID, EReportType.ProjectReport);
            }

            // With no data table the method returns null, which GengrateReport treats as failure.
            System.Data.DataTable curDataTable = ReportDataExcel.Instance().GetBookMarkReportDataTable();

            if (curDataTable == null)
            {
                return null;
            }
            // Execute fills the document's merge fields from the table's columns, and image fields
            // go through the fixed-size handler.
            doc.MailMerge.MergeImageField += new MergeImageFieldEventHandler(MailMerge_MergeImageFieldWithSize);

            doc.MailMerge.Execute(curDataTable);
            return doc;
        }

        /// <summary>
        /// 通过ID得到文档对象
        /// </summary>
        /// <param name="I32Id"></param>
        /// <returns></returns>
        public static Document GetDocumentById(int I32Id, EReportType eReportType)
        {
            // Linear search for a template whose number and report type both match; the clone
            // keeps the cached template unchanged by the merge, and null means no match.
            if (App.PRTReportTemplateFileLists.Count > 0)
            {
                foreach (ReportTemplateFile tmpReportTemplateFile in App.PRTReportTemplateFileLists)
                {
                    if (tmpReportTemplateFile.Int32No == I32Id && tmpReportTemplateFile.eReportType == eReportType)
                    {
                        return tmpReportTemplateFile.EDocument.Clone();
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
