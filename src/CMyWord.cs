using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Saving;
using Aspose.Words.Tables;
using Microsoft.Win32;

using System.Linq;
using System.Runtime.InteropServices;

using Newtonsoft.Json;
using System.Diagnostics;

namespace GARNOMEX
{
    /// <summary>
    /// Holds one Document and one DocumentBuilder per instance. Every generation method adds its
    /// content to that same document, so all sections, tables and footers built during the object's
    /// life end up in the one output.
    /// </summary>
    public class CMyWord
    {
        #region 变量声明

        /// <summary>
        /// The document every report is built into. Initilized creates it, and every table, section
        /// and footer in this class is created against it, because Aspose nodes must belong to the
        /// document they are inserted into.
        /// </summary>
        private Document doc;
        /// <summary>
        /// Builder bound to doc. Its PageSetup and ParagraphFormat act on the section the builder
        /// currently points at, so InsertPageNumber moves it with MoveToSection before changing
        /// per-section page settings.
        /// </summary>
        private DocumentBuilder builder;
        /// <summary>
        /// Table style that CreateTableStyle either finds under the built-in name or adds to the
        /// document.
        /// </summary>
        private Style _tableStyle;

        /// <summary>
        /// Output path read by Save and by GengratePreviewProReport_Thread2. DoExportReport,
        /// DoExportReport_old or the property set it. While it is empty, Save writes nothing and
        /// deletes no temp files.
        /// </summary>
        private string m_strDocFilePath = string.Empty;
        public string StrDocFilePath
        {
            get { return m_strDocFilePath; }
            set { m_strDocFilePath = value; }
        }

        /// <summary>
        /// Caller-supplied stream that GengratePreviewProReport writes XPS into. Only the SetValue
        /// overloads that take a MemoryStream assign it.
        /// </summary>
        private MemoryStream m_ms;
        /// <summary>
        /// Private settings copy that drives page margins and the report layout. Both constructors
        /// replace this initializer with a JSON round-trip copy, and ClearValue sets it to null.
        /// </summary>
        private PrintSetInfo m_printSetInfo = new PrintSetInfo();
        /// <summary>
        /// Single wave record for the current-state report. SetValue(PrintSetInfo, PRTWavePara)
        /// sets it, and GetContentByColumnName(string) reads it for the title cells.
        /// </summary>
        private PRTWavePara m_prtWavePara;
        /// <summary>
        /// Data source for project and statistics reports. It supplies the pile list LPRTWavePara,
        /// the parallel LDataNode check flags (same index as the piles) and the project-level
        /// CProjectMessagePara.
        /// </summary>
        private CExportDataController m_prtExportDataManage;

        private string m_transFromImageType = "";
        /// <summary>
        /// A4 page size in millimetres. The vector-graph export divides a millimetre crop height by
        /// A4_HEIGHT to get the fraction of the page image to trim.
        /// </summary>
        private const double A4_HEIGHT = 297.0;//A4纸张高度（单位mm）
        private const double A4_WIDTH = 210.0;//A4纸张宽度（单位mm）

        /// <summary>
        /// Ten temp-file slots that RemoveAllTmpFile deletes after every Save. Slots that are null
        /// or name a missing file are skipped, because File.Exists returns false for them.
        /// </summary>
        private string[] tmpfilePathArr = new string[10];
        /// <summary>
        /// A further temp path that RemoveAllTmpFile deletes when it exists. While it is empty,
        /// File.Exists returns false and nothing happens.
        /// </summary>
        private string szPilePicPath = "";

        /// <summary>
        /// One curve renderer shared by every picture this instance draws. Each picture first calls
        /// its SetValue with that picture's size, margins, wave and report type, so no earlier
        /// picture's settings carry into the next.
        /// </summary>
        private PRTCurveSimple pRTCurveSimple = new PRTCurveSimple() { IsJustForExprotImage = true };
        /// <summary>
        /// Model renderer shared by the current-state report's pictures. AddTableToCell creates its
        /// own PRTModel for each pile instead.
        /// </summary>
        private PRTModel pRTModel = new PRTModel();
        /// <summary>
        /// Spectrum renderer used for the spectrum picture in the configurable per-pile layout.
        /// </summary>
        private PRTAnalyCurve pRTAnalyCurve = new PRTAnalyCurve();
        /// <summary>
        /// Drawing scale for pictures. Curves, models and spectra are rendered this many times
        /// larger than the shape that shows them. For example, a 200 pt wide wave shape gets a
        /// drawing 360 pt wide, which the shape then scales down.
        /// </summary>
        private double m_extend = 1.8;

        /// <summary>
        /// 用于统计的静态变量
        /// </summary>
        private int[] ClassPileNum = new int[4];

        #endregion

        #region 构造

        /// <summary>
        /// Copies App.PRTPrintSetInfo with a JSON serialize/deserialize round trip, so later edits
        /// on either side do not affect the other. The copy must exist before Initilized runs,
        /// because SetPageSetup reads its margins, header/footer distances and line spacing.
        /// </summary>
        public CMyWord()
        {

            //对导出参数进行设置
            m_printSetInfo = JsonConvert.DeserializeObject<PrintSetInfo>(JsonConvert.SerializeObject(App.PRTPrintSetInfo));
            Initilized();
        }
        /// <summary>
        /// Same as the default constructor, but copies the settings passed in, so the page geometry
        /// follows those values and not the application-wide ones.
        /// </summary>
        public CMyWord(PrintSetInfo pRTPrintSetInfo)
        {
            //对导出参数进行设置
            m_printSetInfo = JsonConvert.DeserializeObject<PrintSetInfo>(JsonConvert.SerializeObject(pRTPrintSetInfo));
            Initilized();
        }

        ~CMyWord()
        {
            doc = null;
            builder = null;
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// Shows a save dialog and stores the chosen path in m_strDocFilePath for a later Save. It
        /// returns true only when the user confirms. On cancel it returns false and leaves the
        /// previous path in place. The filter offers doc, docx, dot, xps and pdf, which matches the
        /// extensions Save switches on.
        /// </summary>
        public bool DoExportReport_old(string title)
        {
            bool bFlag = false;
            string Url = "报告";
            //保存报告
            SaveFileDialog savefiledialog = new SaveFileDialog();
            savefiledialog.Title = title;
            savefiledialog.FileName = "报告";
            savefiledialog.ValidateNames = true;
            savefiledialog.Filter = "doc报告|*.doc|docx报告|*.docx|模板|*.dot|Xps|*.xps|Pdf|*.pdf";
            savefiledialog.DefaultExt = "doc";
            savefiledialog.AddExtension = true;
            savefiledialog.CheckFileExists = false;
            savefiledialog.CheckPathExists = false;
            savefiledialog.CreatePrompt = false;
            savefiledialog.OverwritePrompt = true;
            savefiledialog.ValidateNames = true;
            // ShowDialog returns a nullable bool. Comparing it with true makes a null result
            // behave like a cancel.
            if (savefiledialog.ShowDialog() == true)
            {
                Url = savefiledialog.FileName;
                m_strDocFilePath = Url;
                bFlag = true;
            }
            else
            {
                bFlag = false;
            }

            return bFlag;
        }

        /// <summary>
        /// Makes a new empty .dot file in the system temp folder, named title + GUID, and uses it
        /// as the output path. Because of the extension, a later Save writes Dot format there. The
        /// method always returns true. The title is inserted into the file name unchanged, so it
        /// must contain only characters that are valid in a file name.
        /// </summary>
        public bool DoExportReport(string title)
        {
            string temp = title;
            string tempPath = System.IO.Path.GetTempPath();

            m_strDocFilePath = tempPath + temp + System.Guid.NewGuid().ToString() + ".dot";
            // If a file with the generated name already exists, new GUIDs are drawn until the name
            // is free, so an existing file is never reused or overwritten.
            while (System.IO.File.Exists(m_strDocFilePath))
            {
                m_strDocFilePath = tempPath + temp + System.Guid.NewGuid().ToString() + ".dot";
            }
            // The file is created and its handle closed at once. The path then exists on disk, and
            // no open stream blocks the later doc.Save to the same file.
            System.IO.File.Create(m_strDocFilePath).Close();


            return true;
        }
        /// <summary>
        /// Creates the document and builder, applies page geometry from m_printSetInfo, then looks
        /// up or creates the table style. The constructors call it only after the settings copy
        /// exists, because SetPageSetup reads it.
        /// </summary>
        private void Initilized()
        {
            doc = new Document();
            builder = new DocumentBuilder(doc);

            SetPageSetup(builder);
            CreateTableStyle();
        }
        /// <summary>
        /// Sets portrait A4 and converts every millimetre setting to points as mm / 25.4 × 72. For
        /// example, a 25 mm top margin becomes 70.87 pt and a 10 mm footer distance becomes 28.35
        /// pt.
        /// </summary>
        private void SetPageSetup(DocumentBuilder builder)
        {
            //设置页面样式为纵向
            builder.PageSetup.Orientation = Orientation.Portrait;
            //设置纸张大小为A4
            builder.PageSetup.PaperSize = PaperSize.A4;

            builder.PageSetup.TopMargin = m_printSetInfo.PageUpmargin / 25.4 * 72;
            builder.PageSetup.LeftMargin = m_printSetInfo.PageLeftMargin / 25.4 * 72;
            builder.PageSetup.BottomMargin = m_printSetInfo.PageDownMargin / 25.4 * 72;
            builder.PageSetup.RightMargin = m_printSetInfo.PageRightMargin / 25.4 * 72;
            builder.PageSetup.FooterDistance = m_printSetInfo.FooterDistance / 25.4 * 72;
            builder.PageSetup.HeaderDistance = m_printSetInfo.HeaderDistance / 25.4 * 72;

            //设置行间距
            builder.ParagraphFormat.LineSpacingRule = LineSpacingRule.AtLeast;
            // Line spacing is applied as a minimum (AtLeast) converted the same way, so 5 mm gives
            // at least 14.17 pt per line and taller content can still grow.
            builder.ParagraphFormat.LineSpacing = m_printSetInfo.LineSpacing / 25.4 * 72;

            SetPageInfo();
        }
        private void SetPageInfo()
        {
        }

        /// <summary>
        /// Replaces the settings copy (again by JSON round trip) and supplies the data source and
        /// image type. Page geometry was already applied in the constructor and is not applied
        /// again. Only values the generators read later, such as grid size, flags and fonts, come
        /// from this new copy.
        /// </summary>
        internal void SetValue(PrintSetInfo printSetInfo, CExportDataController pRTExportDataManage, string transFromImageType)
        {
            m_printSetInfo = JsonConvert.DeserializeObject<PrintSetInfo>(JsonConvert.SerializeObject(printSetInfo));
            m_prtExportDataManage = pRTExportDataManage;
            m_transFromImageType = transFromImageType;
        }

        /// <summary>
        /// Supplies only the data source and image type. The settings copied at construction stay
        /// in use, so this overload must not follow ClearValue, which would leave m_printSetInfo
        /// null.
        /// </summary>
        internal void SetValue(CExportDataController pRTExportDataManage, string transFromImageType)
        {
            m_prtExportDataManage = pRTExportDataManage;
            m_transFromImageType = transFromImageType;
        }

        /// <summary>
        /// Prepares a current-state report: a fresh settings copy plus the single wave record that
        /// GetContentByColumnName(string) reads for the title row.
        /// </summary>
        internal void SetValue(PrintSetInfo printSetInfo, PRTWavePara prtWavePara)
        {
            m_printSetInfo = JsonConvert.DeserializeObject<PrintSetInfo>(JsonConvert.SerializeObject(printSetInfo));
            m_prtWavePara = prtWavePara;
        }

        /// <summary>
        /// Prepares GengratePreviewProReport, which writes XPS into ms, with a fresh settings copy
        /// and the data source.
        /// </summary>
        internal void SetValue(MemoryStream ms, PrintSetInfo pRTPrintSetInfo, CExportDataController prtExportDataMng)
        {
            m_ms = ms;
            m_printSetInfo = JsonConvert.DeserializeObject<PrintSetInfo>(JsonConvert.SerializeObject(pRTPrintSetInfo));
            m_prtExportDataManage = prtExportDataMng;
        }

        /// <summary>
        /// Like the previous overload but keeps the current settings copy, so m_printSetInfo must
        /// still be set.
        /// </summary>
        internal void SetValue(MemoryStream ms, CExportDataController prtExportDataMng)
        {
            m_ms = ms;
            m_prtExportDataManage = prtExportDataMng;
        }
        /// <summary>
        /// Drops settings, wave and data source after a report. Every generator dereferences these
        /// fields, so the next generation on this instance needs a SetValue call that restores
        /// them, including the settings.
        /// </summary>
        internal void ClearValue()
        {
            m_printSetInfo = null;
            m_prtWavePara = null;
            m_prtExportDataManage = null;
        }
        /// <summary>
        /// Looks for a style whose name is exactly Table Normal, using an ordinal string compare.
        /// If none exists, it adds a table style named myTableStyle with left alignment, at-least
        /// line spacing and 12 pt 宋体 text. It does nothing before doc and builder exist.
        /// </summary>
        private void CreateTableStyle()
        {
            if (doc == null || builder == null)
            {
                return;
            }
            _tableStyle = null;

            string styleName = "Table Normal";
            StyleCollection styles = doc.Styles;
            if (styles != null && styles.Count > 0)
            {
                foreach (Style s in styles)
                {
                    if (string.Compare(s.Name, styleName) == 0)
                    {
                        _tableStyle = s;
                        break;
                    }
                }
            }

            if (_tableStyle == null)
            {
                styleName = "myTableStyle";
                _tableStyle = styles.Add(StyleType.Table, styleName);
                _tableStyle.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                _tableStyle.ParagraphFormat.LineSpacingRule = LineSpacingRule.AtLeast;
                _tableStyle.Font.Size = 12;
                _tableStyle.Font.Name = "宋体";
            }
        }
        #endregion

        #region word渐进报告生成

        #region 统计报告生成
        /// <summary>
        /// 生成统计报告线程
        /// </summary>
        public void GengrateUnitStatisticReport_Thread()
        {
            // Picks the statistics layout from StatInformation: 0 is a portrait table with a
            // summary, 1 is landscape with a signature line and a summary, 2 is portrait with a
            // bold title and no summary. Any other value adds no content, but Save still runs.
            // Unlike the project entry points, this one calls neither InsertPageNumber nor
            // ClearValue.
            GC.Collect();

            if (m_printSetInfo.StatInformation == 0)
            {
                UnitStatisticReport_Style1(m_printSetInfo, m_prtExportDataManage);
            }
            else if (m_printSetInfo.StatInformation == 1)
            {
                UnitStatisticReport_Style2(m_printSetInfo, m_prtExportDataManage);
            }
            else if (m_printSetInfo.StatInformation == 2)
            {
                UnitStatisticReport_Style3(m_printSetInfo, m_prtExportDataManage);
            }

            // Save(true) writes by extension, removes temp files, and opens the result unless the
            // application is in report mode.
            Save(true);
        }
        #endregion

        /// <summary>
        /// 生成渐进报告
        /// </summary>
        public void GengrateProReport()
        {
            // Page numbers come after the report body, because InsertPageNumber walks the sections
            // that GengrateProjectReport has just created. Save then writes and opens the file,
            // and ClearValue drops the inputs, so the next report needs SetValue again.
            GengrateProjectReport(m_printSetInfo, m_prtExportDataManage);
            InsertPageNumber();
            Save(true);
            ClearValue();
        }

        /// <summary>
        /// 生成当前实时报告
        /// </summary>
        public void GengrateCurrentStateReport()
        {
            // Builds the single-wave table into the first section, then saves and opens it. This
            // entry point adds no page numbers or headers.
            GengrateCurrentStateReport(m_printSetInfo, m_prtWavePara);
            Save(true);
            ClearValue();
        }

        /// <summary>
        /// 生成实时报告图片
        /// </summary>
        /// <param name="StrDocFilePath"></param>
        public void GengratePreviewCurrentStateReport(string StrDocFilePath)
        {
            // Renders the current-state page and saves only its first page as an image. The type
            // is the text after the last dot of the path: emf in any case gives EMF, anything else
            // gives PNG. A path with no dot makes LastIndexOf return −1, so the whole path is
            // treated as the type and PNG is written.
            GengrateCurrentStateReport(m_printSetInfo, m_prtWavePara);

            string sImageType = StrDocFilePath.Remove(0, StrDocFilePath.LastIndexOf('.') + 1);
            ImageSaveOptions imageSaveOption = AsposeHelper.GetImageSaveOption(sImageType.ToLower() == "emf" ? SaveFormat.Emf : SaveFormat.Png);
            imageSaveOption.PageIndex = 0;
            doc.Save(StrDocFilePath, imageSaveOption);
            // Cleanup removes unused styles and lists from the document after the image is
            // written. The forced collection follows the large render.
            doc.Cleanup();
            GC.Collect();


            // Hands the image path to OpenCurPic, which starts it in a maximized window and
            // swallows any start failure.
            OpenCurPic(StrDocFilePath);
        }

        /// <summary>
        /// Renders the project report with page numbers straight into the caller's stream as XPS,
        /// with Aspose memory optimization on. Nothing is written to disk, and the inputs are not
        /// cleared, so the same instance still holds its data source afterwards.
        /// </summary>
        public void PrintProReport(MemoryStream ms)
        {
            GengrateProjectReport(m_printSetInfo, m_prtExportDataManage);
            InsertPageNumber();
            XpsSaveOptions xpsSaveOptions = new XpsSaveOptions(SaveFormat.Xps) { MemoryOptimization = true };
            doc.Save(ms, xpsSaveOptions);
        }

        public void GengratePreviewProReport()
        {
            // Same steps as PrintProReport, but the XPS goes to the stream stored by a
            // MemoryStream SetValue overload. That stream must have been supplied before this
            // call.
            GengrateProjectReport(m_printSetInfo, m_prtExportDataManage);
            InsertPageNumber();
            XpsSaveOptions xpsSaveOptions = new XpsSaveOptions(SaveFormat.Xps) { MemoryOptimization = true };

            doc.Save(m_ms, xpsSaveOptions);
        }
        /// <summary>
        /// 获取图谱
        /// </summary>
        /// <param name="StrDocFilePath"></param>
        public void GengratePreviewProReportPic(string StrDocFilePath, int LDataNodeIndex = -1)
        {
            // LDataNodeIndex −1 renders every checked pile. Any other index renders only that
            // pile, and only when its check flag is set. Both switch branches create EMF options.
            // A one-page result goes to the given path. Otherwise page i goes to name_第{i+1}页.ext,
            // so out.emf becomes out_第1页.emf, out_第2页.emf and so on.
            GengrateProjectReport(m_printSetInfo, m_prtExportDataManage, LDataNodeIndex);
            string sImageType = StrDocFilePath.Remove(0, StrDocFilePath.LastIndexOf('.') + 1);
            ImageSaveOptions imageSaveOption;
            switch (sImageType.ToLower())
            {
                case "emf":
                    imageSaveOption = new ImageSaveOptions(SaveFormat.Emf);
                    break;
                default:
                    imageSaveOption = new ImageSaveOptions(SaveFormat.Emf);
                    break;
            }
            if (doc.PageCount == 1)
            {
                imageSaveOption.PageIndex = 0;
                doc.Save(StrDocFilePath, imageSaveOption);
            }
            else
            {
                string StrGengrateFileName = "";
                for (int i = 0; i < doc.PageCount; i++)
                {
                    // The page file name is the path without its extension, the page suffix, then
                    // the original extension. For C:\r\a.emf and page 3 this gives C:\r\a_第3页.emf.
                    StrGengrateFileName = StrDocFilePath.Remove(StrDocFilePath.LastIndexOf('.')) + string.Format("_第{0}页.", (i + 1).ToString()) + sImageType;
                    imageSaveOption.PageIndex = i;
                    doc.Save(StrGengrateFileName, imageSaveOption); ;
                }
                // After a multi-page export only the last page's file is passed to OpenCurPic.
                StrDocFilePath = StrGengrateFileName;
            }

            OpenCurPic(StrDocFilePath);

        }

        /// <summary>
        /// 获取矢量图谱
        /// </summary>
        /// <param name="StrDocFilePath"></param>
        /// <param name="LDataNodeIndex"></param>
        public void GengratePreviewProReportvectorgraph(string StrDocFilePath, int LDataNodeIndex = -1)
        {
            //单张图片的A4纸张底边的占比
            double A4MarginBottomRatio = 0;

            // The last argument (true) builds sections with zero header and footer distances and
            // skips InsertHeaderAndFooter, so the page image holds only the pile grid and can be
            // cropped by measuring from the page bottom.
            GengrateProjectReport(m_printSetInfo, m_prtExportDataManage, LDataNodeIndex, true);
            string sImageType = StrDocFilePath.Remove(0, StrDocFilePath.LastIndexOf('.') + 1);
            // Pages are rendered as PNG raster images, which CutPictureBottom later crops with
            // System.Drawing.
            ImageSaveOptions imageSaveOption = AsposeHelper.GetImageSaveOption(SaveFormat.Png);

            // Counts chosen piles the same way GengrateProjectReport selects them, either all
            // checked piles or the single index when it is checked. The count therefore matches
            // the grid cells actually filled.
            int LChoseNumber = 0;//选择图谱个数
            // Rows per page (ProjectLineNumber + 3) and columns per page (ProjectColumnNumber +
            // 1), the same grid GengrateProjectReport lays out. LPageColumn holds the row count
            // and LPageRow the column count.
            int LPageColumn = m_printSetInfo.ProjectLineNumber + 3;//A4纸张行数
            int LPageRow = m_printSetInfo.ProjectColumnNumber + 1;//A4纸张列数

            if (LDataNodeIndex == -1)
            {
                for (int i = 0; i < m_prtExportDataManage.LPRTWavePara.Count; i++)
                {
                    if (m_prtExportDataManage.LDataNode[i].IsCheckOrNot)
                    {
                        LChoseNumber++;
                    }
                }
            }
            else
            {
                if (m_prtExportDataManage.LDataNode[LDataNodeIndex].IsCheckOrNot)
                {
                    LChoseNumber++;
                }
            }

            if (doc.PageCount == 1)
            {
                #region 计算A4纸张底边的图谱占A4纸张的占比
                //根据所选图谱个数，计算单张图片的A4纸张底边的占比
                A4MarginBottomRatio = 0;
                // With one column, each chosen pile fills one row. The crop is the empty rows
                // below the used ones, each (297 − PageNumberHeight) / rows mm tall, plus the
                // page-number strip itself.
                if (LPageRow == 1)
                {
                    // Example: 3 rows, PageNumberHeight 10 mm and 2 piles give 287 / 3 × (3 − 2) +
                    // 10 ≈ 105.67 mm to cut from the bottom.
                    A4MarginBottomRatio = (A4_HEIGHT - m_printSetInfo.PageNumberHeight) / LPageColumn * (LPageColumn - LChoseNumber) + m_printSetInfo.PageNumberHeight;
                }
                else
                {
                    // With more than one column, the rows used are piles / 2 rounded up. In a 3 ×
                    // 2 grid, 3 piles use 2 rows, leaving 287 / 3 × 1 + 10 ≈ 105.67 mm. Four piles
                    // also use 2 rows and give the same crop.
                    if (LChoseNumber % 2 == 0)
                    {
                        A4MarginBottomRatio = (A4_HEIGHT - m_printSetInfo.PageNumberHeight) / LPageColumn * (LPageColumn - LChoseNumber / 2) + m_printSetInfo.PageNumberHeight;
                    }
                    else
                    {
                        A4MarginBottomRatio = (A4_HEIGHT - m_printSetInfo.PageNumberHeight) / LPageColumn * (LPageColumn - (LChoseNumber / 2 + 1)) + m_printSetInfo.PageNumberHeight;
                    }
                }
                #endregion

                //实现图片下部裁剪
                if (m_printSetInfo.BPIsShowProjectName == true)
                {
                    // When the project name line is printed above the grid, 5 mm less is cut, so
                    // the grid rows moved down by that line stay inside the image.
                    A4MarginBottomRatio = A4MarginBottomRatio - 5;
                }
                imageSaveOption.PageIndex = 0;
                doc.Save(StrDocFilePath, imageSaveOption);
                doc.Cleanup();
                GC.Collect();
                // The crop fraction is millimetres over the 297 mm page height. For example,
                // 105.67 / 297 ≈ 0.356 trims the bottom 35.6% of the page image. The image must be
                // written to disk first, because CutPictureBottom reads and rewrites the file.
                CutPictureBottom(A4MarginBottomRatio / A4_HEIGHT, StrDocFilePath);//切割
            }
            else
            {
                string StrGengrateFileName = "";
                for (int i = 0; i < doc.PageCount; i++)
                {
                    StrGengrateFileName = StrDocFilePath.Remove(StrDocFilePath.LastIndexOf('.')) + string.Format("_第{0}页.", (i + 1).ToString()) + sImageType;
                    imageSaveOption.PageIndex = i;
                    doc.Save(StrGengrateFileName, imageSaveOption);

                    #region 对每页进行图片裁剪
                    // Every page except the last is full, so it only loses the page-number strip
                    // at the bottom.
                    A4MarginBottomRatio = m_printSetInfo.PageNumberHeight;
                    if (i == doc.PageCount - 1)//最后一张图片
                    {
                        // Piles on the last page are the total minus those on the full pages.
                        // Example: 14 piles in a 3 × 2 grid over 3 pages gives 14 − 2 × 6 = 2, one
                        // row used. Cut = 287 / 3 × 2 + 10 ≈ 201.3 mm.
                        int ConutImage = LChoseNumber - (doc.PageCount - 1) * LPageColumn * LPageRow;
                        if (LPageRow == 1)
                        {
                            A4MarginBottomRatio = (A4_HEIGHT - m_printSetInfo.PageNumberHeight) / LPageColumn * (LPageColumn - ConutImage) + m_printSetInfo.PageNumberHeight;
                        }
                        else
                        {
                            if (ConutImage % 2 == 0)
                            {
                                A4MarginBottomRatio = (A4_HEIGHT - m_printSetInfo.PageNumberHeight) / LPageColumn * (LPageColumn - ConutImage / 2) + m_printSetInfo.PageNumberHeight;
                            }
                            else
                            {
                                A4MarginBottomRatio = (A4_HEIGHT - m_printSetInfo.PageNumberHeight) / LPageColumn * (LPageColumn - (ConutImage / 2 + 1)) + m_printSetInfo.PageNumberHeight;
                            }
                        }
                    }
                    if (m_printSetInfo.BPIsShowProjectName == true)
                    {
                        A4MarginBottomRatio = A4MarginBottomRatio - 5;
                    }
                    CutPictureBottom(A4MarginBottomRatio / A4_HEIGHT, StrGengrateFileName);//切割
                    #endregion
                }

                // Cleanup and a collection run only after every page has been saved and cropped.
                doc.Cleanup();
                GC.Collect();

                StrDocFilePath = StrGengrateFileName;
            }

            // The image is opened only for the all-piles export. A single-pile render just leaves
            // its file on disk.
            if (LDataNodeIndex == -1)
            {
                OpenCurPic(StrDocFilePath);
            }
        }
        /// <summary>
        /// 把图片进行截取
        /// </summary>
        /// <param name="dPercentage">图谱下部占A4打印纸张的比例</param>
        /// <param name="sFileName">图谱绝对路径</param>
        private void CutPictureBottom(double dPercentage, string sFileName)
        {
            // A fraction of 1 or more would leave no height, so the file is left untouched.
            if (dPercentage >= 1)
            {
                return;
            }

            // The file is read into memory first. The bitmap is then built from a memory copy and
            // does not keep the file open, which lets destBitmap.Save write back to the same path.
            MemoryStream imageStream = new MemoryStream(File.ReadAllBytes(sFileName));
            System.Drawing.Image image = System.Drawing.Image.FromStream(imageStream);
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image);
            // Keeps the top part of the image: height = H − H × fraction, truncated to an int. A
            // 3508 px tall page at fraction 0.356 keeps 2259 px.
            System.Drawing.Rectangle rec = new System.Drawing.Rectangle(0, 0, image.Width, (int)(image.Height - image.Height * dPercentage));
            System.Drawing.Bitmap destBitmap = bitmap.Clone(rec, bitmap.PixelFormat);
            // Overwrites the original file with the cropped copy. The bitmaps and stream are
            // disposed right after.
            destBitmap.Save(sFileName);
            image.Dispose();
            destBitmap.Dispose();
            bitmap.Dispose();
            imageStream.Dispose();
        }

        /// <summary>
        /// 弹出指定名称的word文档
        /// </summary>
        /// <param name="wordPath"></param>
        private void OpenCurPic(string m_strDocFilePath)
        {
            try
            {
                // Starts a process for the path in a maximized window. Any exception from creating
                // or starting it is caught and ignored, so an image export never fails at this
                // last step.
                Process process = new Process();
                process.StartInfo.FileName = m_strDocFilePath;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                process.Start();
            }
            catch { }
        }

        /// <summary>
        /// 生成渐进报告线程
        /// </summary>
        public void GengratePreviewProReport_Thread2()
        {
            // Builds the project report with page numbers and writes XPS to m_strDocFilePath
            // whatever its extension. The file is not opened, and the inputs are cleared.
            GengrateProjectReport(m_printSetInfo, m_prtExportDataManage);
            InsertPageNumber();
            XpsSaveOptions xpsSaveOptions = new XpsSaveOptions(SaveFormat.Xps);
            doc.Save(m_strDocFilePath, xpsSaveOptions);
            ClearValue();

        }

        /// <summary>
        /// Returns without writing or deleting temp files when no path is set. The format comes
        /// from Path.GetExtension compared case-sensitively, so .DOCX or any unrecognised extension
        /// falls through to the default and is written as a Word 97-2003 .doc.
        /// </summary>
        private void Save(bool bOpen = false)
        {

            if (string.IsNullOrEmpty(m_strDocFilePath))
            {
                return;
            }
            try
            {
                string sFormat = Path.GetExtension(m_strDocFilePath);
                switch (sFormat)
                {
                    case ".doc":
                        DocSaveOptions saveOption = new DocSaveOptions(SaveFormat.Doc);
                        doc.Save(m_strDocFilePath, saveOption);
                        break;
                    case ".docx":
                        doc.Save(m_strDocFilePath, SaveFormat.Docx);
                        break;
                    case ".dot":
                        doc.Save(m_strDocFilePath, SaveFormat.Dot);
                        break;
                    case ".dotm":
                        doc.Save(m_strDocFilePath, SaveFormat.Dotm);
                        break;
                    case ".xps":
                        XpsSaveOptions xpsSaveOptions = new XpsSaveOptions(SaveFormat.Xps);
                        doc.Save(m_strDocFilePath, xpsSaveOptions);
                        break;
                    case ".pdf":
                        PdfSaveOptions pdfSaveOptions = new PdfSaveOptions();
                        doc.Save(m_strDocFilePath, pdfSaveOptions);
                        break;
                    default:
                        //默认保存为word2003
                        DocSaveOptions option = new DocSaveOptions(SaveFormat.Doc);
                        doc.Save(m_strDocFilePath, option);
                        break;
                }
            }
            catch (Exception)
            {
                // On any save error the wait indicator is stopped and a localized failure message
                // is shown. Opening is then cancelled. The exception is not rethrown, so callers
                // cannot tell from this method that the save failed.
                CustomWait.Stop();
                System.Windows.MessageBox.Show(System.Windows.Application.Current.FindResource("IXREMEX_ExportRprFailCloseFile") as string, null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                bOpen = false;
            }
            // Temp files are removed whether the save succeeded or not.
            RemoveAllTmpFile();
            // The saved file is opened only when the caller asked for it, the save did not fail,
            // and App.IsReportMode is off.
            if (bOpen && !App.IsReportMode)
            {
                OpenCurWord(m_strDocFilePath);
            }

        }

        /// <summary>
        /// 删除所有临时文件
        /// </summary>
        private void RemoveAllTmpFile()
        {
            // Walks all ten slots, deleting each one that names an existing file. Null and empty
            // entries fail File.Exists and are skipped.
            for (int i = 0; i < 10; ++i)
            {
                if (File.Exists(tmpfilePathArr[i]))
                {
                    File.Delete(tmpfilePathArr[i]);
                }
            }

            if (File.Exists(szPilePicPath))
            {
                File.Delete(szPilePicPath);
            }
        }


        /// <summary>
        /// 弹出指定名称的word文档
        /// </summary>
        /// <param name="wordPath"></param>
        private void OpenCurWord(string wordPath)
        {
            // Starts the saved document in a maximized window. Unlike OpenCurPic there is no catch
            // here, and Save calls it outside its try, so a start failure reaches Save's caller.
            Process process = new Process();
            process.StartInfo.FileName = wordPath;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
            process.Start();
        }

        #endregion

        #region word报告生成

        /// <summary>
        /// Adds a page-number text box to the footer of every section. It reads the
        /// application-wide App.PRTPrintSetInfo, not this instance's copy. Each section gets fixed
        /// text for StartPageNumber + section index rather than a page field. For example, start 5
        /// over three sections shows 5, 6, 7, which matches the printed pages when each section is
        /// one page, as in the project report.
        /// </summary>
        private void InsertPageNumber()
        {
            // Returns at once when page numbering is turned off in the application settings.
            if (!App.PRTPrintSetInfo.IsPrintPageNumber)
            {
                return;
            }

            for (int i = 0; i < builder.Document.Sections.Count; i++)
            {
                builder.MoveToSection(i);
                SetPageNumberStyle();//页码格式

                // The section's starting page number is set to the same value the text box shows.
                builder.CurrentSection.PageSetup.PageStartingNumber = App.PRTPrintSetInfo.StartPageNumber + i;

                // When InsertHeaderAndFooter has added no footer, this appends a primary footer
                // holding one empty paragraph. The section's last child is then a footer with a
                // first paragraph that can host the number box.
                if (App.PRTPrintSetInfo.IsPrintPageFooter == false)
                {
                    HeaderFooter footer = new HeaderFooter(doc, HeaderFooterType.FooterPrimary);
                    Paragraph pf = new Paragraph(doc);
                    string fontName = App.PRTPrintSetInfo.PageFooterFont;
                    float fontSize = GetHeaderFontSize(App.PRTPrintSetInfo.PageHeaderFontSize);
                    AddRunToParagraph(pf, "", fontName, fontSize, false, false);

                    footer.Paragraphs.Add(pf);
                    builder.CurrentSection.InsertAfter(footer, builder.CurrentSection.LastChild);
                }
                // Relies on the footer being the section's last child. Both this method and
                // InsertHeaderAndFooter make sure of that by inserting footers after LastChild.
                HeaderFooter builderFooter = builder.CurrentSection.LastChild as HeaderFooter;


                //添加页码
                Shape pageNumber = new Shape(doc, ShapeType.TextBox);
                Paragraph parPageNumber = new Paragraph(doc);
                // The number sits in a borderless, unfilled 144 × 144 pt text box with 9 pt Times
                // New Roman text, anchored in the footer's first paragraph. The box's own
                // paragraph uses the Footer style.
                pageNumber.ChildNodes.Add(parPageNumber);

                ((Paragraph)builderFooter.FirstChild).Runs.Add(pageNumber);




                pageNumber.DistanceBottom = 0;
                pageNumber.DistanceLeft = 9;
                pageNumber.DistanceRight = 9;
                pageNumber.DistanceTop = 0;
                pageNumber.Height = 12 * 12;
                pageNumber.Width = 12 * 12;
                pageNumber.WrapSide = WrapSide.Both;
                pageNumber.Filled = false;
                pageNumber.Stroked = false;
                pageNumber.StrokeWeight = 0.75;
                pageNumber.VerticalAlignment = VerticalAlignment.None;
                pageNumber.Font.Size = 9;
                pageNumber.Font.Name = "Times New Roman";
                parPageNumber.ParagraphFormat.StyleIdentifier = StyleIdentifier.Footer;

                // PageLocation 0 centres both the paragraph and the box, 1 aligns them left and 2
                // right. Other values leave the defaults.
                switch (App.PRTPrintSetInfo.PageLocation)
                {
                    case 0:
                        {
                            parPageNumber.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                            pageNumber.HorizontalAlignment = HorizontalAlignment.Center;
                            break;
                        }
                    case 1:
                        {
                            parPageNumber.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                            pageNumber.HorizontalAlignment = HorizontalAlignment.Left;
                            break;
                        }
                    case 2:
                        {
                            parPageNumber.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                            pageNumber.HorizontalAlignment = HorizontalAlignment.Right;
                            break;
                        }
                }

                // Styles 0 to 2 take their whole text from GetPageNumberStr. Styles 3 and 4 build
                // 第, the number and 页 from three separate runs, and style 4 appends the configured
                // TotalPageNumber rather than a counted total. Other style values add no text to
                // the box.
                switch (App.PRTPrintSetInfo.PageStyle)
                {
                    case 0:
                        {
                            Run run = new Run(doc);
                            run.Font.Size = 9;
                            run.Font.Name = "Times New Roman";
                            run.Text = GetPageNumberStr(i);
                            parPageNumber.ChildNodes.Add(run);
                            break;
                        }
                    case 1:
                        {
                            Run run = new Run(doc);
                            run.Font.Size = 9;
                            run.Font.Name = "Times New Roman";
                            run.Text = GetPageNumberStr(i);
                            parPageNumber.ChildNodes.Add(run);
                            break;
                        }
                    case 2:
                        {
                            Run run = new Run(doc);
                            run.Font.Size = 9;
                            run.Font.Name = "Times New Roman";
                            run.Text = GetPageNumberStr(i);
                            parPageNumber.ChildNodes.Add(run);
                            break;
                        }
                    case 3:
                        {
                            Run run = new Run(doc);
                            run.Font.Size = 9;
                            run.Font.Name = "Times New Roman";
                            run.Text = "第";
                            Run run1 = new Run(doc);
                            run1.Font.Size = 9;
                            run1.Font.Name = "Times New Roman";
                            run1.Text = (App.PRTPrintSetInfo.StartPageNumber + i).ToString();
                            Run run2 = new Run(doc);
                            run2.Font.Size = 9;
                            run2.Font.Name = "Times New Roman";
                            run2.Text = "页";
                            parPageNumber.ChildNodes.Add(run);
                            parPageNumber.ChildNodes.Add(run1);
                            parPageNumber.ChildNodes.Add(run2);
                            break;
                        }
                    case 4:
                        {
                            Run run = new Run(doc);
                            run.Font.Size = 9;
                            run.Font.Name = "Times New Roman";
                            run.Text = "第";
                            Run run1 = new Run(doc);
                            run1.Font.Size = 9;
                            run1.Font.Name = "Times New Roman";
                            run1.Text = (App.PRTPrintSetInfo.StartPageNumber + i).ToString();
                            Run run2 = new Run(doc);
                            run2.Font.Size = 9;
                            run2.Font.Name = "Times New Roman";
                            run2.Text = "页 共" + App.PRTPrintSetInfo.TotalPageNumber.ToString() + "页";
                            parPageNumber.ChildNodes.Add(run);
                            parPageNumber.ChildNodes.Add(run1);
                            parPageNumber.ChildNodes.Add(run2);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Turns PageStyle into text for n = StartPageNumber + index. Style 0 gives 3, 1 gives - 3
        /// -, 2 gives III via IntToRoman, 3 gives 第3页, and 4 gives 第3页共N页 with N from
        /// TotalPageNumber. Any other style gives an empty string.
        /// </summary>
        private string GetPageNumberStr(int index)
        {
            string resultStr = string.Empty;
            if (App.PRTPrintSetInfo.PageStyle == 0)
            {
                resultStr = (App.PRTPrintSetInfo.StartPageNumber + index).ToString();
            }
            if (App.PRTPrintSetInfo.PageStyle == 1)
            {
                resultStr = "- " + (App.PRTPrintSetInfo.StartPageNumber + index).ToString() + " -";
            }
            if (App.PRTPrintSetInfo.PageStyle == 2)
            {
                resultStr = IntToRoman((App.PRTPrintSetInfo.StartPageNumber + index));
            }
            if (App.PRTPrintSetInfo.PageStyle == 3)
            {
                // Style 3 also switches the builder's current section page setup to a custom
                // number style.
                builder.PageSetup.PageNumberStyle = NumberStyle.Custom;
                resultStr = "第" + (App.PRTPrintSetInfo.StartPageNumber + index).ToString() + "页";
            }
            if (App.PRTPrintSetInfo.PageStyle == 4)
            {
                resultStr = "第" + (App.PRTPrintSetInfo.StartPageNumber + index).ToString() + "页共" + App.PRTPrintSetInfo.TotalPageNumber.ToString() + "页";
            }
            return resultStr;
        }


        /// <summary>
        /// 将fontsize下拉菜单里的Item转换为word里面的字体大小
        /// </summary>
        /// <param name="fontsize"></param>
        private float GetHeaderFontSize(int fontsize)
        {
            // Maps a font-size dropdown index to points, descending from index 0 at 42 pt to index
            // 15 at 5 pt. Index 10, for example, gives 10.5 pt. Indexes outside 0 to 15 fall back
            // to 12 pt.
            float resSize = 12;
            switch (fontsize)
            {
                case 0: resSize = 42; break;
                case 1: resSize = 36; break;
                case 2: resSize = 26; break;
                case 3: resSize = 24; break;
                case 4: resSize = 22; break;
                case 5: resSize = 18; break;
                case 6: resSize = 16; break;
                case 7: resSize = 15; break;
                case 8: resSize = 14; break;
                case 9: resSize = 12; break;
                case 10: resSize = 10.5f; break;
                case 11: resSize = 9; break;
                case 12: resSize = 7.5f; break;
                case 13: resSize = 6.5f; break;
                case 14: resSize = 5.5f; break;
                case 15: resSize = 5; break;
            }

            return resSize;
        }
        /// <summary>
        /// 设置页码格式（阿拉伯数字或罗马数字）
        /// </summary>
        private void SetPageNumberStyle()
        {
            // Sets the number format on builder.PageSetup, which applies to the section
            // InsertPageNumber has just moved to. Styles 0, 3 and 4 get Arabic, 1 gets
            // number-in-dash, and 2 gets upper-case Roman. Any other style leaves the format
            // unchanged.
            if (App.PRTPrintSetInfo.PageStyle == 0)
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.Arabic;
            }
            if (App.PRTPrintSetInfo.PageStyle == 1)
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.NumberInDash;
            }
            if (App.PRTPrintSetInfo.PageStyle == 2)
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.UppercaseRoman;
            }
            if (App.PRTPrintSetInfo.PageStyle == 3)
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.Arabic;
            }
            if (App.PRTPrintSetInfo.PageStyle == 4)
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.Arabic;
            }
        }
        #region 统计报告

        private void SetRowFormat(Row row, HeightRule heightRule, double height, bool isAllowBrakAcrossPages = true, bool isHeadingFormat = false)
        {
            // Applies height rule, height, the page-break flag and the repeat-as-heading flag.
            // With Exactly the height is fixed and overflow is clipped. With AtLeast the row grows
            // to fit, and Auto (height 0) sizes the row to its content.
            row.RowFormat.HeightRule = heightRule; //行高设置适应内容
            row.RowFormat.Height = height;//行高
            row.RowFormat.AllowBreakAcrossPages = isAllowBrakAcrossPages;//允许跨页断行
            row.RowFormat.HeadingFormat = isHeadingFormat;
        }

        /// <summary>
        ///将阿拉伯数字转换为罗马字符
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private string IntToRoman(int num)
        {
            // One lookup row per decimal place (units, tens, hundreds, thousands). The loop takes
            // digits from the units up and prepends each row's piece. Example: 1994 gives units 4
            // IV, tens 9 XC, hundreds 9 CM, thousands 1 M, so MCMXCIV.
            string[][] strArr ={
                                  new string[]{"","I","II","III","IV","V","VI","VII","VIII","IX"},//个位数的
                                  new string[]{ "","X","XX","XXX","XL","L","LX","LXX","LXXX","XC"},//10位数的
                                  new string[]{ "","C","CC","CCC","CD","D","DC","DCC","DCCC","CM"},//100位数的
                                  new string[]{ "","M","MM","MMM",""},//1000位数的
                               };

            int temp = 0;//接收余数，每一次的余数
            int index = 0;//数组下标
            string resultStr = "";//返回结果
            //循环
            while (num != 0)
            {
                //得到余数，然后除于10继续循环；直到没有余数因此num=0，退出循环
                temp = num % 10;
                // Values 1 to 3999 convert fully. 0 gives an empty string, and a thousands digit
                // of 4 maps to the empty last entry. A thousands digit above 4, a fifth digit, or
                // a negative number (negative remainder) indexes outside the table and throws.
                num = num / 10;
                //根据余数选中下标的值进行字符串的拼接，因为整数所以可以进行直接拼接即可
                resultStr = strArr[index][temp] + resultStr;
                //进入下一个循环向下一位数操作
                index++;
            }
            return resultStr;
        }

        /// <summary>
        /// 根据索引获取内容
        /// </summary>
        /// <param name="LRowOne"></param>
        /// <param name="LRowTwo"></param>
        /// <param name="iRowIndex"></param>
        /// <param name="iColumn"></param>
        /// <returns></returns>
        private string GetHeaderAndContentStr(List<string> LRowOne, List<string> LRowTwo, PRTWavePara pRTWavePara, int iRowIndex, int iColumn)
        {
            // Row 0 reads its label from LRowOne and later rows read from LRowTwo. A column beyond
            // the list leaves the label empty, which matches none of the cases below, so the cell
            // gets an empty string.
            string ItemStr = string.Empty;
            if (iRowIndex == 0)
            {
                if (iColumn < LRowOne.Count)
                {
                    ItemStr = LRowOne[iColumn];
                }
            }
            else if (iRowIndex > 0)
            {
                if (iColumn < LRowTwo.Count)
                {
                    ItemStr = LRowTwo[iColumn];
                }
            }


            // Each label, Chinese or its English code, produces label:value from the wave's
            // project data. App.PRTPrintMessageChange overrides take priority wherever the
            // matching Change flag is set. For example, 波速 with 3800 gives 波速:3800m/s, and an
            // overridden concrete grade 30 gives 强度等级: C30.
            string sRet = "";
            if (ItemStr == "工程名称")
            {
                if (App.PRTPrintMessageChange.BIsEngineNameChange)
                {
                    sRet = ItemStr + ":" + App.PRTPrintMessageChange.EngineName.Trim('\0');
                }
                else
                {
                    sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.EngineName.Trim('\0');
                }
            }
            if (ItemStr == "桩号" || ItemStr == "ID")
            {
                sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.StrPileID.Trim('\0');
            }
            if (ItemStr == "桩长" || ItemStr == "LE")
            {
                sRet = ItemStr + ":" + ShareElement.ToString(pRTWavePara.CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal) + "m";
            }
            if (ItemStr == "波速" || ItemStr == "WS")
            {
                sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.I32WaveSpeed + "m/s";
            }
            if (ItemStr == "强度等级" || ItemStr == "Con-L")
            {
                if (App.PRTPrintMessageChange.BIsConcreteGradeChange)
                {
                    sRet = ItemStr + ": C" + App.PRTPrintMessageChange.I32ConcreteGrade;
                }
                else
                {
                    sRet = ItemStr + ": C" + pRTWavePara.CProjectMessagePara.I32ConcreteGrade;
                }
            }
            if (ItemStr == "桩类别" || ItemStr == "PileType")
            {
                sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.GetPileTypestr();
            }

            // Pile shape is resolved for every label, even when the label is not the diameter: the
            // override when BIsPileShapeChange is set, otherwise the wave's own shape. Shape 0
            // prints one diameter. Any other value prints diameter × breadth, for example
            // D:800(mm)*600(mm).
            int I32PileShape = 0;
            //是否修改参与报告的桩型
            if (App.PRTPrintMessageChange.BIsPileShapeChange)
            {
                //0是圆桩，1是桩型
                I32PileShape = App.PRTPrintMessageChange.I32PileShape;
            }
            else
            {
                I32PileShape = pRTWavePara.CProjectMessagePara.I32PileShape;
            }

            if (ItemStr == "桩径" || ItemStr == "D")
            {
                //是否有更改桩径选项
                if (App.PRTPrintMessageChange.BIsPileDiameterChange)
                {
                    if (I32PileShape == 0)
                    {
                        sRet = ItemStr + ":" + App.PRTPrintMessageChange.I32PileDiameter + "(mm)";
                    }
                    else
                    {
                        sRet = ItemStr + ":" + App.PRTPrintMessageChange.I32PileDiameter + "(mm)" + "*" + App.PRTPrintMessageChange.I32PileDiameterWidth + "(mm)";
                    }
                }
                else
                {
                    if (I32PileShape == 0)
                    {
                        sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.I32PileDiameter + "(mm)";
                    }
                    else
                    {
                        sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.I32PileDiameter + "(mm)" + "*" + pRTWavePara.CProjectMessagePara.I32PileDiameterBreadth + "(mm)";
                    }
                }
            }
            // The date-and-time label has no prefix, so the result is just the date, a space and
            // the time. An overridden date is still combined with the wave's own test time.
            if (ItemStr == "测试日期加测试时间" || ItemStr == "TestDateAndTime")
            {
                if (App.PRTPrintMessageChange.BIsTestDateChange)
                {
                    sRet = App.PRTPrintMessageChange.TestDate + " " + pRTWavePara.CProjectMessagePara.TestTime;
                }
                else
                {
                    sRet = pRTWavePara.CProjectMessagePara.TestDate + " " + pRTWavePara.CProjectMessagePara.TestTime;
                }
            }
            if (ItemStr == "测试日期" || ItemStr == "TestDate")
            {
                if (App.PRTPrintMessageChange.BIsTestDateChange)
                {
                    sRet = ItemStr + ":" + App.PRTPrintMessageChange.TestDate;
                }
                else
                {
                    sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.TestDate.Trim('\0');
                }
            }

            if (ItemStr == "低通" || ItemStr == "LP")
            {
                sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.I32LowPassFilter + ("Hz");
            }
            if (ItemStr == "Exp" || ItemStr == "指数")
            {
                sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.ExponentialAmplification;
            }
            if (ItemStr == "仪器型号" || ItemStr == "InsType")
            {
                if (App.PRTPrintMessageChange.BIsInstrumentModelChange)
                {
                    sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.GetInstrumentModel(App.PRTPrintMessageChange.InstrumentModel);
                }
                else
                {
                    sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.GetInstrumentModel();
                }
            }
            if (ItemStr == "备注" || ItemStr == "Remark")
            {
                sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.STRMemo.Trim('\0');
            }

            // GroutingDate must have at least ten characters. Substring(0, 10) keeps only the
            // leading ten, and a shorter value throws ArgumentOutOfRangeException.
            if (ItemStr == "施工日期" || ItemStr == "CommDate")
            {
                sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.GroutingDate.Substring(0, 10);
            }
            // 龄期 and Age print the same concrete age and differ only in the unit suffix.
            if (ItemStr == "龄期")
            {
                sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.ConcreteAge + "天";
            }
            if (ItemStr == "Age")
            {
                sRet = ItemStr + ":" + pRTWavePara.CProjectMessagePara.ConcreteAge + "days";
            }
            return sRet;
        }

        /// <summary>
        /// 统计报告导出--样式一
        /// </summary>
        /// <param name="printSetInfo"></param>
        /// <param name="pRTExportDataManage"></param>
        private void UnitStatisticReport_Style1(PrintSetInfo printSetInfo, CExportDataController pRTExportDataManage)
        {
            // Builds the portrait statistics page in the builder's current section, in this order:
            // a borderless one-cell title table, the project name line, the results table (a
            // header row plus one row per checked pile), a blank line, the total and per-category
            // summary, then header and footer.
            GC.Collect();

            //节设置
            Section section = builder.CurrentSection;
            section.PageSetup.PageNumberStyle = NumberStyle.Arabic;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LineStartingNumber = 0;//指定行编号的起始编号
            section.PageSetup.HeaderDistance = 10;

            // The title sits in its own one-row table so it can be centred at the 510 pt width of
            // the results table below.
            Aspose.Words.Tables.Table AllElementgTable = new Table(doc);
            string strHeaderOrContent = string.Empty;
            ///设置标题行
            Paragraph PpTitle;
            Aspose.Words.Tables.Table allTable;
            int SumPileNumber;

            /*******************************************构造标题行********************************************/
            Aspose.Words.Tables.Row rowTitle = new Aspose.Words.Tables.Row(doc);
            SetRowFormat(rowTitle, HeightRule.Auto, 0, true, false);

            Aspose.Words.Tables.Cell rowTitlecellTitle = new Aspose.Words.Tables.Cell(doc);
            Aspose.Words.Paragraph rowTitlecellPTitle = new Paragraph(doc);
            SetParaFormat(rowTitlecellPTitle, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 12, true, true, true);
            string sTitle = string.Empty;
            sTitle = System.Windows.Application.Current.FindResource("IXREMEX_LowTestResultTable") as string;

            SetCellFormat(rowTitlecellTitle, 170, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false, 5.4, 5.4);
            AddRunToParagraph(rowTitlecellPTitle, sTitle, "宋体", 16, false, false);

            rowTitlecellTitle.ChildNodes.Add(rowTitlecellPTitle);
            rowTitle.Cells.Add(rowTitlecellTitle);


            AllElementgTable.Rows.Add(rowTitle);
            // The title table's borders are cleared and it is centred at a preferred 510 pt width,
            // so only the text shows.
            AllElementgTable.ClearBorders();
            AllElementgTable.LeftIndent = 0;
            AllElementgTable.PreferredWidth = PreferredWidth.FromPoints(510);
            AllElementgTable.StyleOptions = TableStyleOptions.RowBands | TableStyleOptions.ColumnBands;
            AllElementgTable.Alignment = TableAlignment.Center;
            section.Body.Paragraphs.Add(AllElementgTable);
            PpTitle = new Paragraph(doc);
            // The project name line uses the MC_ProjectName resource as its label, followed by the
            // engine name with trailing NUL characters trimmed.
            AddRunToParagraph(PpTitle, "  " + System.Windows.Application.Current.FindResource("MC_ProjectName") + "：" + pRTExportDataManage.CProjectMessagePara.EngineName.Trim('\0'), "宋体", 10.5, false, false);
            section.Body.Paragraphs.Add(PpTitle);
            /*******************************************构造内容********************************************/

            ///内容设置，首先构造表的结构

            allTable = new Aspose.Words.Tables.Table(doc);
            // The counters are reset here because GetContentByColumnName increments ClassPileNum
            // each time it fills a row's category column. Reset must come before the row loop, or
            // counts from an earlier table would be added in.
            SumPileNumber = 0;
            //统计桩数
            for (int j = 0; j < ClassPileNum.Length; j++)
            {
                ClassPileNum[j] = 0;
            }

            //1、构造表头
            List<string> ListHeaderOne = new List<string>();
            // Header texts and their point widths are built in two parallel lists, so index i in
            // one always matches index i in the other. Optional columns follow the
            // App.PRTPrintSetInfo flags, and the category column is always present, so the summary
            // counts are always gathered.
            List<double> ListHeaderWidth = new List<double>();

            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_SerialNumber") as string);//添加序号
            ListHeaderWidth.Add(40);
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileId") as string);//添加桩号
            ListHeaderWidth.Add(50);
            // The test date column is 150 pt when the time is also shown and 80 pt otherwise,
            // because GetContentByColumnName then appends the time to the date.
            if (App.PRTPrintSetInfo.BSIsShowTestDate == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_TestDate") as string);
                if (App.PRTPrintSetInfo.BSIsShowTestTime == true)
                {
                    ListHeaderWidth.Add(150);
                }
                else
                {
                    ListHeaderWidth.Add(80);
                }
            }
            // The construction date (80 pt) or the concrete age (40 pt) is shown, chosen by
            // BSisConstructionDateOrStadium. Only one of the two columns can appear.
            if (App.PRTPrintSetInfo.BSIsShowConstructionMaterial == true)
            {
                if (App.PRTPrintSetInfo.BSisConstructionDateOrStadium == true)
                {
                    ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_ConstructionDate") as string);
                    ListHeaderWidth.Add(80);
                }
                else
                {
                    ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Stadium") as string);
                    ListHeaderWidth.Add(40);
                }
            }

            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_MeasurePileLength") as string);
            ListHeaderWidth.Add(55);
            if (App.PRTPrintSetInfo.BSIsShowExpandedBase == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileDiameterExpanded") as string);
                ListHeaderWidth.Add(70);
            }
            else
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileDiameter") as string);
                ListHeaderWidth.Add(60);
            }
            if (App.PRTPrintSetInfo.BSIsShowStrength == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Strength") as string);
                ListHeaderWidth.Add(40);
            }
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_WaveVelocity") as string);
            ListHeaderWidth.Add(45);
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileIntegrity") as string);
            ListHeaderWidth.Add(80);
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Category") as string);
            ListHeaderWidth.Add(35);

            if (App.PRTPrintSetInfo.BSIsShowRemark == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Remarks") as string);
                ListHeaderWidth.Add(40);
            }

            // k runs to Count inclusive. k = 0 is the header row, and k ≥ 1 is pile k − 1, skipped
            // when its check flag is false. With five piles and LDataNode[1] unchecked, rows are
            // built for k = 0, 1, 3, 4 and 5.
            for (int k = 0; k < pRTExportDataManage.LPRTWavePara.Count + 1; k++)
            {
                if (k > 0 && pRTExportDataManage.LDataNode[k - 1].IsCheckOrNot == false)
                {
                    continue;
                }

                if (k > 0)
                {
                    // SumPileNumber counts only the checked piles that actually receive a row. It
                    // is the denominator for the percentages in the summary.
                    SumPileNumber++;
                }

                Aspose.Words.Tables.Row tRow = new Aspose.Words.Tables.Row(doc);
                if (k == 0)
                {
                    // The header row is fixed at 40 pt so two-line header texts fit. Data rows are
                    // at least 22 pt and grow with wrapped content.
                    SetRowFormat(tRow, HeightRule.Exactly, 40, true, false);
                }
                else
                {
                    SetRowFormat(tRow, HeightRule.AtLeast, 22, true, false);
                }

                for (int cell = 0; cell < ListHeaderOne.Count; cell++)
                {
                    Aspose.Words.Tables.Cell tCell = new Aspose.Words.Tables.Cell(doc);
                    Paragraph tPragraph = new Paragraph(doc);
                    SetParaFormat(tPragraph, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 12, true, true, true);
                    if (k == 0)
                    {
                        SetCellFormat(tCell, ListHeaderWidth[cell], TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.First, true, false, 5.4, 5.4);
                        AddRunToParagraph(tPragraph, ListHeaderOne[cell], "宋体", 9, false, false);
                    }

                    if (k > 0)
                    {
                        // Cell text comes from matching the localized header text against the
                        // names GetContentByColumnName knows, so resource strings must equal those
                        // names exactly. k is passed as the row number, so the serial column shows
                        // each pile's position in the full list, and numbers of unchecked piles
                        // are skipped.
                        string str2 = GetContentByColumnName(pRTExportDataManage, ListHeaderOne[cell], k);
                        SetCellFormat(tCell, ListHeaderWidth[cell], TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 0, 5.4);
                        AddRunToParagraph(tPragraph, str2, "宋体", 9, false, false);
                    }
                    tCell.ChildNodes.Add(tPragraph);
                    tRow.Cells.Add(tCell);
                    tRow.RowFormat.AllowBreakAcrossPages = true;
                }
                allTable.Rows.Add(tRow);
            }

            allTable.PreferredWidth = PreferredWidth.FromPoints(510);
            allTable.LeftIndent = 0;
            allTable.StyleOptions = TableStyleOptions.RowBands | TableStyleOptions.ColumnBands;
            allTable.Alignment = Aspose.Words.Tables.TableAlignment.Center;
            allTable.AllowAutoFit = true;
            section.Body.Paragraphs.Add(allTable);
            Paragraph pStr1 = new Paragraph(doc);
            AddRunToParagraph(pStr1, " ", "宋体", 10.5, false, false);
            section.Body.Paragraphs.Add(pStr1);

            /*******************************************构造结尾行描述********************************************/
            string s;
            // The summary is written in Chinese only when the language code is exactly zh-CN.
            // Every other code gets the English wording.
            if (App.PRTSystemSetData.SLanguage == "zh-CN")
            {
                s = "本次试验共检测" + SumPileNumber.ToString() + "根工程桩，其中";
            }
            else
            {
                s = "The tests were detected in " + SumPileNumber.ToString() + " engineering piles";
            }
            Paragraph pStr = new Paragraph(doc);
            AddRunToParagraph(pStr, s, "宋体", 10.5, false, false);
            section.Body.Paragraphs.Add(pStr);

            //1、第一类桩
            string str1 = "";
            // Each category with at least one pile adds its count and its share of SumPileNumber,
            // formatted 0.#. For example, 3 of 8 gives 37.5% and 1 of 3 gives 33.3%. Every part
            // after the first is joined with a semicolon. If no category has a pile, the summary
            // line is empty.
            if (ClassPileNum[0] > 0)
            {
                string Value = ((float)ClassPileNum[0] / (float)SumPileNumber * 100).ToString(("0.#")) + "%";
                if (App.PRTSystemSetData.SLanguage == "zh-CN")
                {
                    str1 = "I 类桩" + ClassPileNum[0].ToString() + " 根，占所测桩数的 " + Value;
                }
                else
                {
                    str1 = "The Number of Pile in Grade I is " + ClassPileNum[0].ToString() + " ,According for " + Value;
                }
            }
            //2、第二类桩
            if (ClassPileNum[1] > 0)
            {
                string Value = ((float)ClassPileNum[1] / (float)SumPileNumber * 100).ToString(("0.#")) + "%";
                if (App.PRTSystemSetData.SLanguage == "zh-CN")
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "Ⅱ 类桩" + ClassPileNum[1].ToString() + " 根，占所测桩数的 " + Value;
                }
                else
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "The Number of Pile in Grade Ⅱ is " + ClassPileNum[1].ToString() + " ,According for " + Value;
                }
            }
            //3、第三类桩
            if (ClassPileNum[2] > 0)
            {
                string Value = ((float)ClassPileNum[2] / (float)SumPileNumber * 100).ToString(("0.#")) + "%";
                if (App.PRTSystemSetData.SLanguage == "zh-CN")
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "Ⅲ 类桩" + ClassPileNum[2].ToString() + " 根，占所测桩数的 " + Value;
                }
                else
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "The Number of Pile in Grade Ⅲ is " + ClassPileNum[2].ToString() + " ,According for " + Value;
                }
            }
            //4、第四类桩
            if (ClassPileNum[3] > 0)
            {
                string Value = ((float)ClassPileNum[3] / (float)SumPileNumber * 100).ToString(("0.#")) + "%";
                if (App.PRTSystemSetData.SLanguage == "zh-CN")
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "Ⅳ 类桩" + ClassPileNum[3].ToString() + " 根，占所测桩数的 " + Value;
                }
                else
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "The Number of Pile in Grade Ⅳ is " + ClassPileNum[3].ToString() + " ,According for " + Value;
                }
            }

            Paragraph p1Str = new Paragraph(doc);
            AddRunToParagraph(p1Str, str1, "宋体", 10.5, false, false);
            section.Body.Paragraphs.Add(p1Str);
            // Adds the configured header and footer to this section, so InsertPageNumber can later
            // find the footer as the last child.
            InsertHeaderAndFooter(ref section, 0);
        }

        /// <summary>
        /// 统计报告导出--样式二
        /// </summary>
        /// <param name="printSetInfo"></param>
        /// <param name="pRTExportDataManage"></param>
        private void UnitStatisticReport_Style2(PrintSetInfo printSetInfo, CExportDataController pRTExportDataManage)
        {
            // Same structure as style 1 with these differences: a landscape page with 710 pt
            // tables, wider columns, 28 pt minimum data rows, 5.4 pt padding on both sides of data
            // cells, and a right-aligned inspector/auditor line between the table and the summary.
            GC.Collect();

            //节设置
            Section section = builder.CurrentSection;
            section.PageSetup.PageNumberStyle = NumberStyle.Arabic;
            // Landscape is set on the current section only, so the width budget of 710 pt fits the
            // rotated page.
            section.PageSetup.Orientation = Orientation.Landscape;
            section.PageSetup.LineStartingNumber = 0;//指定行编号的起始编号
            section.PageSetup.HeaderDistance = 10;

            Aspose.Words.Tables.Table AllElementgTable = new Table(doc);
            string strHeaderOrContent = string.Empty;
            ///设置标题行
            Paragraph PpTitle;
            Aspose.Words.Tables.Table allTable;
            int SumPileNumber;

            /*******************************************构造标题行********************************************/
            Aspose.Words.Tables.Row rowTitle = new Aspose.Words.Tables.Row(doc);
            SetRowFormat(rowTitle, HeightRule.Auto, 0, true, false);

            Aspose.Words.Tables.Cell rowTitlecellTitle = new Aspose.Words.Tables.Cell(doc);
            Aspose.Words.Paragraph rowTitlecellPTitle = new Paragraph(doc);
            SetParaFormat(rowTitlecellPTitle, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 12, true, true, true);
            string sTitle = string.Empty;
            sTitle = System.Windows.Application.Current.FindResource("IXREMEX_LowTestResultTable") as string;

            SetCellFormat(rowTitlecellTitle, 280, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false, 5.4, 5.4);
            AddRunToParagraph(rowTitlecellPTitle, sTitle, "宋体", 16, false, false);

            rowTitlecellTitle.ChildNodes.Add(rowTitlecellPTitle);
            rowTitle.Cells.Add(rowTitlecellTitle);


            AllElementgTable.Rows.Add(rowTitle);
            AllElementgTable.ClearBorders();
            AllElementgTable.LeftIndent = 0;
            AllElementgTable.PreferredWidth = PreferredWidth.FromPoints(710);
            AllElementgTable.StyleOptions = TableStyleOptions.RowBands | TableStyleOptions.ColumnBands;
            AllElementgTable.Alignment = TableAlignment.Center;
            section.Body.Paragraphs.Add(AllElementgTable);
            PpTitle = new Paragraph(doc);
            // The project name label comes from the MV_ProjectName resource with leading spaces,
            // placed before the trimmed engine name.
            AddRunToParagraph(PpTitle, "       " + System.Windows.Application.Current.FindResource("MV_ProjectName") + "：" + pRTExportDataManage.CProjectMessagePara.EngineName.Trim('\0'), "宋体", 10.5, false, false);
            section.Body.Paragraphs.Add(PpTitle);
            /*******************************************构造内容********************************************/

            ///内容设置，首先构造表的结构

            allTable = new Aspose.Words.Tables.Table(doc);
            // Counters are reset before the rows are filled, as in style 1.
            SumPileNumber = 0;
            //统计桩数
            for (int j = 0; j < ClassPileNum.Length; j++)
            {
                ClassPileNum[j] = 0;
            }

            //1、构造表头
            List<string> ListHeaderOne = new List<string>();
            List<double> ListHeaderWidth = new List<double>();

            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_SerialNumber") as string);//添加序号
            ListHeaderWidth.Add(60);
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileId") as string);//添加桩号
            ListHeaderWidth.Add(75);
            if (App.PRTPrintSetInfo.BSIsShowTestDate == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_TestDate") as string);
                if (App.PRTPrintSetInfo.BSIsShowTestTime == true)
                {
                    ListHeaderWidth.Add(210);
                }
                else
                {
                    ListHeaderWidth.Add(120);
                }
            }
            if (App.PRTPrintSetInfo.BSIsShowConstructionMaterial == true)
            {
                if (App.PRTPrintSetInfo.BSisConstructionDateOrStadium == true)
                {
                    ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_ConstructionDate") as string);
                    ListHeaderWidth.Add(120);
                }
                else
                {
                    ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Stadium") as string);
                    ListHeaderWidth.Add(60);
                }
            }

            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_MeasurePileLength") as string);
            ListHeaderWidth.Add(80);
            if (App.PRTPrintSetInfo.BSIsShowExpandedBase == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileDiameterExpanded") as string);
                ListHeaderWidth.Add(105);
            }
            else
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileDiameter") as string);
                ListHeaderWidth.Add(90);
            }
            if (App.PRTPrintSetInfo.BSIsShowStrength == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Strength") as string);
                ListHeaderWidth.Add(60);
            }
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_WaveVelocity") as string);
            ListHeaderWidth.Add(65);
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileIntegrity") as string);
            ListHeaderWidth.Add(140);
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Category") as string);
            ListHeaderWidth.Add(55);

            if (App.PRTPrintSetInfo.BSIsShowRemark == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Remarks") as string);
                ListHeaderWidth.Add(60);
            }

            // Same row selection as style 1: header at k = 0, then one row for each checked pile k
            // − 1, with k as the serial number.
            for (int k = 0; k < pRTExportDataManage.LPRTWavePara.Count + 1; k++)
            {
                if (k > 0 && pRTExportDataManage.LDataNode[k - 1].IsCheckOrNot == false)
                {
                    continue;
                }

                if (k > 0)
                {
                    SumPileNumber++;
                }
                Aspose.Words.Tables.Row tRow = new Aspose.Words.Tables.Row(doc);
                if (k == 0)
                {
                    SetRowFormat(tRow, HeightRule.Exactly, 40, true, false);
                }
                else
                {
                    SetRowFormat(tRow, HeightRule.AtLeast, 28, true, false);
                }

                for (int cell = 0; cell < ListHeaderOne.Count; cell++)
                {
                    Aspose.Words.Tables.Cell tCell = new Aspose.Words.Tables.Cell(doc);
                    Paragraph tPragraph = new Paragraph(doc);
                    SetParaFormat(tPragraph, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 12, true, true, true);
                    if (k == 0)
                    {
                        SetCellFormat(tCell, ListHeaderWidth[cell], TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.First, true, false, 5.4, 5.4);
                        AddRunToParagraph(tPragraph, ListHeaderOne[cell], "宋体", 9, false, false);
                    }

                    if (k > 0)
                    {
                        string str2 = GetContentByColumnName(pRTExportDataManage, ListHeaderOne[cell], k);
                        SetCellFormat(tCell, ListHeaderWidth[cell], TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                        AddRunToParagraph(tPragraph, str2, "宋体", 9, false, false);
                    }
                    tCell.ChildNodes.Add(tPragraph);
                    tRow.Cells.Add(tCell);
                    tRow.RowFormat.AllowBreakAcrossPages = true;
                }
                allTable.Rows.Add(tRow);
            }

            allTable.PreferredWidth = PreferredWidth.FromPoints(710);
            allTable.LeftIndent = 0;
            allTable.StyleOptions = TableStyleOptions.RowBands | TableStyleOptions.ColumnBands;
            allTable.Alignment = Aspose.Words.Tables.TableAlignment.Center;
            allTable.AllowAutoFit = true;
            section.Body.Paragraphs.Add(allTable);
            Paragraph pStr1 = new Paragraph(doc);
            // The signature line is right-aligned, with tab gaps after the inspector and auditor
            // labels left for handwritten names.
            SetParaFormat(pStr1, ParagraphAlignment.Right, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 12, true, true, true);
            AddRunToParagraph(pStr1, System.Windows.Application.Current.FindResource("IXREMEX_Inspector") + "：\t\t\t " + System.Windows.Application.Current.FindResource("IXREMEX_Auditor") + "：  \t\t\t ", "宋体", 10.5, false, false);
            section.Body.Paragraphs.Add(pStr1);

            /*******************************************构造结尾行描述****************************/
            string s;
            // The total-count sentence follows the same zh-CN rule as style 1.
            if (App.PRTSystemSetData.SLanguage == "zh-CN")
            {
                s = "本次试验共检测" + SumPileNumber.ToString() + "根工程桩，其中";
            }
            else
            {
                s = "The tests were detected in " + SumPileNumber.ToString() + " engineering piles";
            }

            Paragraph pStr = new Paragraph(doc);
            AddRunToParagraph(pStr, s, "宋体", 10.5, false, false);
            section.Body.Paragraphs.Add(pStr);


            //1、第一类桩
            string str1 = "";
            if (ClassPileNum[0] > 0)
            {
                string Value = ((float)ClassPileNum[0] / (float)SumPileNumber * 100).ToString(("0.#")) + "%";
                if (App.PRTSystemSetData.SLanguage == "zh-CN")
                {
                    str1 = "I 类桩" + ClassPileNum[0].ToString() + " 根，占所测桩数的 " + Value;
                }
                else
                {
                    str1 = "The Number of Pile in Grade I is " + ClassPileNum[0].ToString() + " ,According for " + Value;
                }
            }
            //2、第二类桩
            if (ClassPileNum[1] > 0)
            {
                string Value = ((float)ClassPileNum[1] / (float)SumPileNumber * 100).ToString(("0.#")) + "%";
                if (App.PRTSystemSetData.SLanguage == "zh-CN")
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "Ⅱ 类桩" + ClassPileNum[1].ToString() + " 根，占所测桩数的 " + Value;
                }
                else
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "The Number of Pile in Grade Ⅱ is " + ClassPileNum[1].ToString() + " ,According for " + Value;
                }
            }
            //3、第三类桩
            if (ClassPileNum[2] > 0)
            {
                string Value = ((float)ClassPileNum[2] / (float)SumPileNumber * 100).ToString(("0.#")) + "%";
                if (App.PRTSystemSetData.SLanguage == "zh-CN")
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "Ⅲ 类桩" + ClassPileNum[2].ToString() + " 根，占所测桩数的 " + Value;
                }
                else
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "The Number of Pile in Grade Ⅲ is " + ClassPileNum[2].ToString() + " ,According for " + Value;
                }
            }
            //4、第四类桩
            if (ClassPileNum[3] > 0)
            {
                string Value = ((float)ClassPileNum[3] / (float)SumPileNumber * 100).ToString(("0.#")) + "%";
                if (App.PRTSystemSetData.SLanguage == "zh-CN")
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "Ⅳ 类桩" + ClassPileNum[3].ToString() + " 根，占所测桩数的 " + Value;
                }
                else
                {
                    str1 += (str1.Length > 0 ? "; " : "") + "The Number of Pile in Grade Ⅳ is " + ClassPileNum[3].ToString() + " ,According for " + Value;
                }
            }

            Paragraph p1Str = new Paragraph(doc);
            AddRunToParagraph(p1Str, str1, "宋体", 10.5, false, false);
            section.Body.Paragraphs.Add(p1Str);

            InsertHeaderAndFooter(ref section, 0);
        }

        /// <summary>
        /// 统计报告导出--样式三
        /// </summary>
        /// <param name="printSetInfo"></param>
        /// <param name="pRTExportDataManage"></param>
        private void UnitStatisticReport_Style3(PrintSetInfo printSetInfo, CExportDataController pRTExportDataManage)
        {
            // Portrait variant of style 1 with an 18 pt bold title, an empty line in place of the
            // project name, and no summary. Category counts are still gathered by
            // GetContentByColumnName, but nothing here prints them.
            GC.Collect();

            //节设置
            Section section = builder.CurrentSection;
            section.PageSetup.PageNumberStyle = NumberStyle.Arabic;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LineStartingNumber = 0;//指定行编号的起始编号
            section.PageSetup.HeaderDistance = 10;

            Aspose.Words.Tables.Table AllElementgTable = new Table(doc);
            string strHeaderOrContent = string.Empty;
            ///设置标题行
            Paragraph PpTitle;
            Aspose.Words.Tables.Table allTable;
            int SumPileNumber;

            /*******************************************构造标题行********************************************/
            Aspose.Words.Tables.Row rowTitle = new Aspose.Words.Tables.Row(doc);
            SetRowFormat(rowTitle, HeightRule.Auto, 0, true, false);

            Aspose.Words.Tables.Cell rowTitlecellTitle = new Aspose.Words.Tables.Cell(doc);
            Aspose.Words.Paragraph rowTitlecellPTitle = new Paragraph(doc);
            SetParaFormat(rowTitlecellPTitle, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 12, true, true, true);
            string sTitle = string.Empty;
            sTitle = System.Windows.Application.Current.FindResource("IXREMEX_LowTestResultTable") as string;

            SetCellFormat(rowTitlecellTitle, 170, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false, 5.4, 5.4);
            // Only this style sets the title bold, at 18 pt rather than 16.
            AddRunToParagraph(rowTitlecellPTitle, sTitle, "宋体", 18, true, false);

            rowTitlecellTitle.ChildNodes.Add(rowTitlecellPTitle);
            rowTitle.Cells.Add(rowTitlecellTitle);


            AllElementgTable.Rows.Add(rowTitle);
            AllElementgTable.ClearBorders();
            AllElementgTable.LeftIndent = 0;
            AllElementgTable.PreferredWidth = PreferredWidth.FromPoints(510);
            AllElementgTable.StyleOptions = TableStyleOptions.RowBands | TableStyleOptions.ColumnBands;
            AllElementgTable.Alignment = TableAlignment.Center;
            section.Body.Paragraphs.Add(AllElementgTable);
            PpTitle = new Paragraph(doc);
            // An empty 10.5 pt paragraph keeps the gap between title and table.
            AddRunToParagraph(PpTitle, "", "宋体", 10.5, false, false);
            section.Body.Paragraphs.Add(PpTitle);
            /*******************************************构造内容********************************************/

            ///内容设置，首先构造表的结构

            allTable = new Aspose.Words.Tables.Table(doc);
            SumPileNumber = 0;
            //统计桩数
            for (int j = 0; j < ClassPileNum.Length; j++)
            {
                ClassPileNum[j] = 0;
            }

            //1、构造表头
            List<string> ListHeaderOne = new List<string>();
            List<double> ListHeaderWidth = new List<double>();

            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_SerialNumber") as string);//添加序号
            ListHeaderWidth.Add(40);
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileId") as string);//添加桩号
            ListHeaderWidth.Add(50);
            if (App.PRTPrintSetInfo.BSIsShowTestDate == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_TestDate") as string);
                if (App.PRTPrintSetInfo.BSIsShowTestTime == true)
                {
                    ListHeaderWidth.Add(150);
                }
                else
                {
                    ListHeaderWidth.Add(80);
                }
            }
            if (App.PRTPrintSetInfo.BSIsShowConstructionMaterial == true)
            {
                if (App.PRTPrintSetInfo.BSisConstructionDateOrStadium == true)
                {
                    ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_ConstructionDate") as string);
                    ListHeaderWidth.Add(80);
                }
                else
                {
                    ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Stadium") as string);
                    ListHeaderWidth.Add(40);
                }
            }

            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_MeasurePileLength") as string);
            ListHeaderWidth.Add(55);
            if (App.PRTPrintSetInfo.BSIsShowExpandedBase == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileDiameterExpanded") as string);
                ListHeaderWidth.Add(70);
            }
            else
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileDiameter") as string);
                ListHeaderWidth.Add(60);
            }
            if (App.PRTPrintSetInfo.BSIsShowStrength == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Strength") as string);
                ListHeaderWidth.Add(40);
            }
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_WaveVelocity") as string);
            ListHeaderWidth.Add(45);
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_PileIntegrity") as string);
            ListHeaderWidth.Add(80);
            ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Category") as string);
            ListHeaderWidth.Add(35);

            if (App.PRTPrintSetInfo.BSIsShowRemark == true)
            {
                ListHeaderOne.Add(System.Windows.Application.Current.FindResource("IXREMEX_Remarks") as string);
                ListHeaderWidth.Add(40);
            }

            // Same header-plus-checked-piles loop as the other styles.
            for (int k = 0; k < pRTExportDataManage.LPRTWavePara.Count + 1; k++)
            {
                if (k > 0 && pRTExportDataManage.LDataNode[k - 1].IsCheckOrNot == false)
                {
                    continue;
                }

                if (k > 0)
                {
                    SumPileNumber++;
                }

                Aspose.Words.Tables.Row tRow = new Aspose.Words.Tables.Row(doc);
                if (k == 0)
                {
                    SetRowFormat(tRow, HeightRule.Exactly, 40, true, false);
                }
                else
                {
                    SetRowFormat(tRow, HeightRule.AtLeast, 22, true, false);
                }

                for (int cell = 0; cell < ListHeaderOne.Count; cell++)
                {
                    Aspose.Words.Tables.Cell tCell = new Aspose.Words.Tables.Cell(doc);
                    Paragraph tPragraph = new Paragraph(doc);
                    SetParaFormat(tPragraph, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 12, true, true, true);
                    if (k == 0)
                    {
                        SetCellFormat(tCell, ListHeaderWidth[cell], TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.First, true, false, 5.4, 5.4);
                        AddRunToParagraph(tPragraph, ListHeaderOne[cell], "宋体", 9, false, false);
                    }

                    if (k > 0)
                    {
                        string str2 = GetContentByColumnName(pRTExportDataManage, ListHeaderOne[cell], k);
                        SetCellFormat(tCell, ListHeaderWidth[cell], TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                        AddRunToParagraph(tPragraph, str2, "宋体", 9, false, false);
                    }
                    tCell.ChildNodes.Add(tPragraph);
                    tRow.Cells.Add(tCell);
                    tRow.RowFormat.AllowBreakAcrossPages = true;
                }
                allTable.Rows.Add(tRow);
            }

            allTable.PreferredWidth = PreferredWidth.FromPoints(510);
            allTable.LeftIndent = 0;
            allTable.StyleOptions = TableStyleOptions.RowBands | TableStyleOptions.ColumnBands;
            allTable.Alignment = Aspose.Words.Tables.TableAlignment.Center;
            allTable.AllowAutoFit = true;
            section.Body.Paragraphs.Add(allTable);

            // Header and footer are added to the same section as in the other styles.
            InsertHeaderAndFooter(ref section, 0);
        }

        private void GengrateProjectReport(PrintSetInfo printSetInfo, CExportDataController pRTExportDataManage, int LDataNodeIndex = -1, bool bIsPic = false)
        {
            // Lays out the project report as a grid of per-pile tables, one page-sized grid table
            // per section. Grid size comes from the settings. The piles are either all checked
            // ones or one given index, and AddTableToCell fills each cell.
            GC.Collect();
            bool b = false;
            // Templates 5 and 7 use English labels for the project name line and in
            // AddTableToCell.
            if (printSetInfo.ProjectReportTemplateFileID == 5 || printSetInfo.ProjectReportTemplateFileID == 7)
            {
                b = true;
            }

            // Margins and the page-number strip are converted from millimetres to points (mm /
            // 25.4 × 72).
            double topMargin = printSetInfo.PageUpmargin / 25.4 * 72;
            double leftMargin = printSetInfo.PageLeftMargin / 25.4 * 72;
            double downMargin = printSetInfo.PageDownMargin / 25.4 * 72;
            double rightMargin = printSetInfo.PageRightMargin / 25.4 * 72;
            double pageNumberHeight = printSetInfo.PageNumberHeight / 25.4 * 72;


            decimal A4Width = 420;
            decimal A4Height = 594;
            // A4 in points, 210 mm and 297 mm × 72 / 25.4. These assignments replace the two
            // values just above.
            A4Width = 595.2755905511812m;
            A4Height = 841.8897637795276m;

            // The usable area is A4 minus the margins, and for the height also minus the
            // page-number strip. With 20 mm side margins the width is 595.28 − 2 × 56.69 ≈ 481.9
            // pt.
            decimal Awidth = 0;
            decimal Aheight = 0;
            //页面可用的宽度
            Awidth = A4Width - (decimal)leftMargin - (decimal)rightMargin;
            //页面可用高度 = A4纸张高度 - -上边距 - 下边距-页码高度           最初页面高度420  
            Aheight = A4Height - (decimal)topMargin - (decimal)downMargin - (decimal)pageNumberHeight;

            // The grid has ProjectLineNumber + 3 rows and ProjectColumnNumber + 1 columns per
            // page, so settings 0 and 1 give a 3 × 2 grid of six piles.
            int RowStripCount = printSetInfo.ProjectLineNumber + 3;
            int ColumnStripCount = printSetInfo.ProjectColumnNumber + 1;
            int tbLineCount = 0;
            double eachCellH = (double)Aheight / 10;
            double eachCellW = (double)Awidth / 2;

            // 2 × (rows − 1) + (columns − 1) is passed to AddTableToCell as its reportType
            // argument. For a 3 × 2 grid the value is 5.
            tbLineCount = 2 * (RowStripCount - 1) + (ColumnStripCount - 1);
            // The /10 and /2 above cancel against these ×10 and ×2, so each cell is Aheight / rows
            // tall and Awidth / columns wide. With 3 rows in 700 pt, each cell is 233.3 pt tall.
            eachCellH = eachCellH * 10 / RowStripCount;
            eachCellW = eachCellW * 2 / ColumnStripCount;

            // Piles per page is rows × columns; 6 for a 3 × 2 grid.
            int RC = RowStripCount * ColumnStripCount;//每页要打印的波的总个数
            int PageNumber = 1;//页数
            int tbPCount = 0;//桩数

            List<PRTWavePara> LPRTWavePara = new List<PRTWavePara>();
            // Selects the piles to render, in list order. With −1 every checked pile is taken.
            // With an index only that pile is taken, and only when checked, so an unchecked index
            // yields no piles.
            if (LDataNodeIndex == -1)
            {
                for (int i = 0; i < pRTExportDataManage.LPRTWavePara.Count; i++)
                {
                    if (pRTExportDataManage.LDataNode[i].IsCheckOrNot)
                    {
                        LPRTWavePara.Add(pRTExportDataManage.LPRTWavePara[i]);
                        tbPCount++;
                    }
                }
            }
            else
            {
                if (pRTExportDataManage.LDataNode[LDataNodeIndex].IsCheckOrNot)
                {
                    LPRTWavePara.Add(pRTExportDataManage.LPRTWavePara[LDataNodeIndex]);
                    tbPCount++;
                }
            }

            //2、计算页数
            if (tbPCount % RC == 0)
            {
                // Pages = piles / per page, rounded up. Seven piles at 6 per page give (7 − 1) / 6
                // + 1 = 2, exactly 12 give 2, and no piles give 0, so no section is filled.
                PageNumber = tbPCount / RC;
            }
            else
            {
                PageNumber = (tbPCount - tbPCount % RC) / RC + 1;
            }
            //3、按照相应页数新增页码和内容

            for (int i = 0; i < PageNumber - 1; i++)
            {
                // The document starts with one section. PageNumber − 1 clones of the builder's
                // current section are appended before any content exists, so every page section
                // gets the same page setup and the single empty paragraph a new section holds.
                Section NextSection = builder.CurrentSection.Clone();
                doc.Sections.Add(NextSection);
            }

            Table tbIn = null;
            Row tRowIn = null;
            Aspose.Words.Tables.Cell tCellOut = null;
            for (int k = 0; k < PageNumber; k++)
            {
                //每一页的内容
                Section SectionNow = doc.Sections[k];
                SectionNow.PageSetup.LineStartingNumber = 0;//指定行编号的起始编号
                // Image export sets header and footer distances to 0. The normal report uses a 10
                // pt header distance.
                if (bIsPic)
                {
                    SectionNow.PageSetup.HeaderDistance = 0;
                    SectionNow.PageSetup.FooterDistance = 0;
                }
                else
                {
                    SectionNow.PageSetup.HeaderDistance = 10;
                }


                //b=false表示中文标签，否则使用英文标签
                //模板7和模板3不添加项目名称
                if (printSetInfo.ProjectReportTemplateFileID != 7 && printSetInfo.ProjectReportTemplateFileID != 3)
                {
                    // Templates 3 and 7 never print the project name line. The others print it
                    // when BPIsShowProjectName is set, labelled in English for templates 5 and 7.
                    if (printSetInfo.BPIsShowProjectName == true)
                    {
                        Paragraph ParProjectName = new Paragraph(doc);
                        if (b)
                        {
                            AddRunToParagraph(ParProjectName, "Project Name：" + pRTExportDataManage.CProjectMessagePara.EngineName.Trim('\0'), "宋体", 10.5, false, false);
                        }
                        else
                        {
                            AddRunToParagraph(ParProjectName, "工程名称：" + pRTExportDataManage.CProjectMessagePara.EngineName.Trim('\0'), "宋体", 10.5, false, false);
                        }
                        SectionNow.Body.Paragraphs.Add(ParProjectName);
                    }
                }

                //添加表格
                tbIn = new Aspose.Words.Tables.Table(doc);
                // Every row is fixed at the cell height, so the grid fills the usable page height
                // and cannot spill onto a second page.
                for (int j = 0; j < RowStripCount; j++)
                {
                    tRowIn = new Aspose.Words.Tables.Row(doc);
                    SetRowFormat(tRowIn, HeightRule.Exactly, eachCellH, true, false);
                    for (int q = 0; q < ColumnStripCount; q++)
                    {
                        tCellOut = new Aspose.Words.Tables.Cell(doc);

                        // With exactly two columns, the left and right cells get zero side padding
                        // so the two pile tables sit close together. Other column counts use 5.4
                        // pt padding on both sides.
                        if (ColumnStripCount == 2 && q == 0)
                        {
                            SetCellFormatLeft(tCellOut, eachCellW, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                        }
                        else if (ColumnStripCount == 2 && q == 1)
                        {
                            SetCellFormatRight(tCellOut, eachCellW, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                        }
                        else
                        {
                            SetCellFormat(tCellOut, eachCellW, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                        }


                        // The pile index for page k, row j, column q is k × perPage + j × columns
                        // + q. For example, page 1, row 1, column 0 of a 3 × 2 grid is 6 + 2 + 0 =
                        // 8. Cells past the last pile stay empty, so the last page keeps the full
                        // grid shape.
                        if (k * RC + j * ColumnStripCount + q < LPRTWavePara.Count)
                        {
                            //添加标记行

                            string bookmark = (k * RC + j * ColumnStripCount).ToString() + "A";
                            // The wave interval setting (mm) is converted to points and subtracted
                            // from the cell width, so neighbouring pile tables keep that gap
                            // between them. AddTableToCell also subtracts it from the height.
                            double AcrossEmptySpace = printSetInfo.ProjectWaveInterval / 25.4 * 72;
                            AddTableToCell(tCellOut, LPRTWavePara[k * RC + j * ColumnStripCount + q], printSetInfo, bookmark,
                                                            eachCellW - AcrossEmptySpace, (double)Awidth, (double)Aheight, tbLineCount, eachCellH);
                        }

                        tRowIn.Cells.Add(tCellOut);
                        tCellOut = null;
                    }
                    tbIn.Rows.Add(tRowIn);
                    tRowIn = null;
                }

                // The grid table spans the usable width and is centred. Its borders and paddings
                // are cleared, so only the nested pile tables show lines.
                tbIn.PreferredWidth = PreferredWidth.FromPoints((double)Awidth);
                tbIn.Alignment = TableAlignment.Center;
                tbIn.ClearBorders();

                //设置表格每行间距
                tbIn.TopPadding = 0;
                tbIn.BottomPadding = 0;
                tbIn.LeftPadding = 0;
                tbIn.RightPadding = 0;
                SectionNow.Body.ChildNodes.Add(tbIn);
                // RemoveAt(0) removes the body's first node, which is the empty paragraph every
                // section starts with. The page then begins with the name line or the grid. This
                // must run after the grid is added and only once per section.
                SectionNow.Body.ChildNodes.RemoveAt(0);
                // Header and footer are added only for document output. The image path keeps the
                // page bare so cropping measures from the grid.
                if (!bIsPic)
                {
                    InsertHeaderAndFooter(ref SectionNow, k);//插入页眉页脚 
                }

                tbIn = null;

                //每一页之后进行一次内存回收，防止内存溢出
                GC.Collect();
            }
        }
        public void GengrateCurrentStateReport(PrintSetInfo printSetInfo, PRTWavePara pPRTWaveParaMsg)
        {
            // Builds a one-page table for a single wave in section 0. Two 18 pt title rows of four
            // cells show pile number, length, speed, category and description. Below them comes
            // one row per plotted channel, each holding a curve with its model underneath.
            GC.Collect();

            decimal A4Width = 420;
            decimal A4Height = 594;
            // Fixed table width and height in points. These assignments replace the two values
            // just above.
            A4Width = 496.06299212598424m;
            A4Height = 704.3307086614174m;

            double cellwidth = (double)A4Width;
            Table tableMain = null;
            Row tRowMain = null;
            Aspose.Words.Tables.Cell cellMain = null;

            Section Section1 = doc.Sections[0];
            Section1.PageSetup.LineStartingNumber = 0;//指定行编号的起始编号
            Section1.PageSetup.HeaderDistance = 10;

            //第一行需要的信息
            List<string> ListMsg = new List<string>() { "桩号", "桩长", "波速", "桩类别", "描述" };

            //单元格边距
            double padding = 2;
            //字体大小
            double fontSize = 12;
            //标题行所在行
            int titleLine = 1;
            //数据行列
            int numerColumn = 4;
            // The defaults are one picture column and 4 rows. GetRowAndColumnCountByWaveCount
            // changes them from the channel count, so 6 channels give one column and 7 rows, and
            // 10 channels give 2 columns and 6 rows.
            GetRowAndColumnCountByWaveCount(ref titleLine, ref numerColumn, pPRTWaveParaMsg.WaveChnNumber);
            //表格的行数 = 内容以及标题所占有的行数
            int rowCountMain = numerColumn + 2;
            int columnCountMain = 4;
            //标题行
            //每行的高度
            double hh = 18;
            //每个表格单元的高度
            double each = ((double)A4Height - hh * 2) / numerColumn;
            // Picture rows share the height left after the two 18 pt title rows. With 4 rows that
            // is (704.33 − 36) / 4 ≈ 167.1 pt each. Each of the four columns is a quarter of the
            // width.
            double eacland = (double)A4Width / 4;

            tableMain = new Table(doc);
            int num = 0;
            for (int j = 0; j < rowCountMain; j++)
            {
                tRowMain = new Aspose.Words.Tables.Row(doc);
                //列
                for (int q = 0; q < columnCountMain; q++)
                {
                    // Title cells are filled in reading order through num. The first five of the
                    // eight title cells get name:value from ListMsg, and the remaining three hold
                    // an empty run.
                    if (j < 2)//绘制标题
                    {
                        tRowMain.RowFormat.Height = hh;
                        tRowMain.RowFormat.HeightRule = HeightRule.Exactly;
                        tRowMain.RowFormat.AllowBreakAcrossPages = true;
                        cellMain = new Aspose.Words.Tables.Cell(doc);
                        Paragraph ParMainTitle = new Paragraph(doc);
                        SetParaFormat(ParMainTitle, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, 12, true, true, true);

                        SetCellFormat(cellMain, eacland, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, padding, padding);

                        ParMainTitle.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                        string itemStr = string.Empty;

                        if (num < ListMsg.Count)
                        {
                            itemStr = GetContentByColumnName(ListMsg[num]);
                        }
                        AddRunToParagraph(ParMainTitle, itemStr, "宋体", fontSize, false, false);
                        cellMain.ChildNodes.Add(ParMainTitle);
                        num++;
                        tRowMain.Cells.Add(cellMain);
                        cellMain = null;
                    }
                    else//绘制并且写入波数据
                    {
                        tRowMain.RowFormat.Height = each;
                        tRowMain.RowFormat.HeightRule = HeightRule.Exactly;
                        tRowMain.RowFormat.AllowBreakAcrossPages = true;

                        // With one picture column, cell 0 starts a merge across all four columns.
                        // With two, cells 0 and 2 each start a two-column merge. Every other cell
                        // continues the merge with width 0.
                        if ((titleLine == 1 && q == 0) || (titleLine == 2 && (q == 0 || q == 2)))//左右对齐
                        {
                            // The channel for a picture cell is the row offset j − 2, plus
                            // numerColumn for the right-hand column. With 6 rows, row j = 3 in the
                            // right column shows channel 1 + 6 = 7.
                            int chooseChannel = j - 2 + q / 2 * numerColumn;
                            //单元格中数据
                            cellMain = new Aspose.Words.Tables.Cell(doc);
                            Paragraph ParMainValue = new Paragraph(doc);
                            SetCellFormat(cellMain, (eacland * 4 / titleLine), TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false, 0, 0);

                            SetParaFormat(ParMainValue, ParagraphAlignment.Left, StyleIdentifier.Normal, "Normal", LineSpacingRule.Multiple, 12, true, true, true);

                            ParMainValue.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                            // Channels 0 through WaveChnNumber inclusive are drawn, and cells past
                            // that get an empty run. With 3 channels and the default 4 rows,
                            // channels 0 to 3 fill all four rows.
                            if (chooseChannel <= pPRTWaveParaMsg.WaveChnNumber)//代表需要写入数据
                            {
                                // The cast applies before the multiply, so the width uses the
                                // truncated quarter width in integer math: 124.015 truncates to
                                // 124, × 4 gives 496 with one column, or 248 with two.
                                int w = (int)eacland * 4 / (titleLine);
                                int h = (int)Math.Floor(each);

                                Shape shapeCell7 = new Shape(doc, ShapeType.Image);
                                int leftMargin = 10;
                                int rightMargin = 5;
                                int topMargin = 10;
                                int bottomMargin = 5;
                                // The curve is drawn at 75% of the cell height and the model at
                                // the remaining 25%, both at the cell width. Both are then drawn
                                // together into one EMF.
                                pRTCurveSimple.SetValue(w, h * 0.75, leftMargin, rightMargin, topMargin, bottomMargin,
                                                                pPRTWaveParaMsg, App.PRTPrintSetInfo, EReportType.NoReprot, chooseChannel);
                                pRTCurveSimple.IsShowYScale = true;
                                pRTCurveSimple.IsDrawBiaoShi = true;
                                pRTCurveSimple.IsDrawCoordinateAxisBox = true;


                                pRTModel.Int32LeftMargin = leftMargin;
                                pRTModel.Int32RightMargin = rightMargin;
                                pRTModel.DactualWidth = w;
                                pRTModel.DactualHeight = h * 0.25d;
                                pRTModel.SetValue(pPRTWaveParaMsg, leftMargin, chooseChannel, 2);

                                //绝对路径
                                string FileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage";
                                // Each picture is written as a new GUID-named EMF under TempImage
                                // in the application base folder, which is created on demand. The
                                // file is then loaded into the image shape.
                                if (!System.IO.Directory.Exists(FileName))
                                {
                                    System.IO.Directory.CreateDirectory(FileName);
                                }
                                string StrFilePath = FileName + "\\" + "temp_" + System.Guid.NewGuid().ToString() + ".emf";

                                #region 矢量图
                                pRTCurveSimple.DrawExportVectorgraph(pRTModel, StrFilePath);
                                shapeCell7.ImageData.SetImage(StrFilePath);
                                #endregion

                                shapeCell7.Height = h;
                                shapeCell7.Width = w;
                                shapeCell7.HorizontalAlignment = HorizontalAlignment.Center;
                                shapeCell7.VerticalAlignment = VerticalAlignment.Center;
                                shapeCell7.IsLayoutInCell = false;
                                shapeCell7.WrapSide = WrapSide.Largest;
                                // Inline wrapping keeps the picture in the paragraph flow, so it
                                // sits inside the merged cell and moves with the table.
                                shapeCell7.WrapType = WrapType.Inline;

                                ParMainValue.Runs.Add(shapeCell7);
                            }
                            else
                            {
                                AddRunToParagraph(ParMainValue, "", "宋体", fontSize, false, false);
                            }

                            cellMain.ChildNodes.Add(ParMainValue);
                            tRowMain.Cells.Add(cellMain);
                            cellMain = null;
                        }
                        else
                        {
                            cellMain = new Aspose.Words.Tables.Cell(doc);
                            Paragraph ParMainValue = new Paragraph(doc);
                            SetParaFormat(ParMainValue, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, 12, true, true, true);
                            // Merged-away cells get width 0 and an empty run. Only the cell that
                            // starts the merge defines the visible width.
                            SetCellFormat(cellMain, 0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, padding, padding);

                            ParMainValue.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                            AddRunToParagraph(ParMainValue, "", "宋体", fontSize, false, false);

                            cellMain.ChildNodes.Add(ParMainValue);
                            tRowMain.Cells.Add(cellMain);
                            cellMain = null;
                        }
                    }
                }
                tableMain.Rows.Add(tRowMain);
                tRowMain = null;
            }
            tableMain.PreferredWidth = PreferredWidth.FromPoints((double)A4Width);
            tableMain.Alignment = TableAlignment.Center;
            // Auto-fit is off, so the computed widths stay as set and the table keeps its fixed
            // 496 pt width.
            tableMain.AllowAutoFit = false;
            tableMain.StyleOptions = TableStyleOptions.RowBands | TableStyleOptions.ColumnBands;
            Section1.Body.ChildNodes.Add(tableMain);
            tableMain = null;

            GC.Collect();
        }

        private void GetRowAndColumnCountByWaveCount(ref int iColumns, ref int iRows, int waveAllCHnNumber)
        {
            // Three or fewer channels keep the caller's defaults. 4 to 8 channels give one column
            // with channels + 1 rows (6 gives 7). Nine or more give two columns with (channels +
            // 1) / 2 rounded up rows (9 gives 5, 10 gives 6).
            if (waveAllCHnNumber <= 3)
            {
                return;
            }
            if (waveAllCHnNumber < 9)
            {
                iColumns = 1;
                iRows = waveAllCHnNumber + 1;
            }
            else
            {
                iColumns = 2;
                iRows = (waveAllCHnNumber + 1) / 2 + (waveAllCHnNumber + 1) % 2;
            }
        }


        private void AddTableToCell(Aspose.Words.Tables.Cell cell, PRTWavePara pRTWavePara, PrintSetInfo printSetInfo, string Bookmark, double cellWidth, double dAcrossEmptySpace, double dVerticalEmptySpace, int reportType = 0, double RowHeight = 241.5)
        {
            // Fills one grid cell with a nested table for one pile. Templates 3 and 7 use a fixed
            // 9 × 3 layout. Every other template builds a configurable table of info rows, a wave
            // picture, optional spectrum rows and an optional integrity row. The nested table is
            // cellWidth wide, and its height is RowHeight minus the wave interval.
            PRTModel pRTPrintModel = new PRTModel();
            //设计出不同的表格
            bool b = false;
            bool bIsEnglish = false;
            // Templates 5 and 7 switch labels to their English codes.
            if (printSetInfo.ProjectReportTemplateFileID == 5 || printSetInfo.ProjectReportTemplateFileID == 7)
            {
                //使用英文标签
                b = true;
            }
            // Templates 3 and 7 use the fixed nine-row layout below, without the configurable
            // label rows.
            if (printSetInfo.ProjectReportTemplateFileID == 3 || printSetInfo.ProjectReportTemplateFileID == 7)
            {
                bIsEnglish = true;
            }

            if (bIsEnglish)
            {
                Table tableAcrossOut = new Table(doc);
                //工程报告单元格的宽度
                double w02 = cellWidth;
                // The available height is the row height less the wave interval converted to
                // points.
                double h02 = RowHeight - printSetInfo.ProjectWaveInterval / 25.4 * 72;
                double dCellCm = 0;
                double dCellMm = 0;
                double dCellMm1 = 0;
                double dCellMm2 = 0;
                double dCellMm3 = 0;
                double dCellMm4 = 0;
                double results = 0;
                double results1 = 0;
                double results2 = 0;
                double results3 = 0;

                // Nine equal rows. The columns are 1/5, 1/2 and 3/10 of the width, which add up to
                // the full width. The picture block spans six rows and the last two columns, 4/5
                // of the width.
                dCellCm = h02 / 9;
                dCellMm = w02 / 5;
                dCellMm1 = w02 / 2;
                dCellMm2 = w02 * 3 / 10;
                dCellMm3 = dCellCm * 6;
                dCellMm4 = dCellMm1 + dCellMm2;

                // Curve and model are drawn 1.8 times larger than the picture shape, split 80/20
                // in height. With 25 pt rows and a 250 pt width, the shape is 150 × 200 pt and the
                // drawings are 360 pt wide, 216 pt and 54 pt tall.
                results = 0.8 * dCellMm3 * m_extend;
                results1 = 0.2 * dCellMm3 * m_extend;
                results2 = dCellMm4 * m_extend;

                results3 = 7;
                // The font coefficient index maps to point sizes from 5 (index 0) up to 15 (index
                // 11). Any other index uses 7 pt. The configurable layout below uses the same map.
                int iFont = printSetInfo.ProjectCoefficientOfTheFont;
                switch (iFont)
                {
                    case 0:
                        {
                            results3 = 5;
                            break;
                        }
                    case 1:
                        {
                            results3 = 5.5;
                            break;
                        }
                    case 2:
                        {
                            results3 = 6.5;
                            break;
                        }
                    case 3:
                        {
                            results3 = 7.5;
                            break;
                        }
                    case 4:
                        {
                            results3 = 8;
                            break;
                        }
                    case 5:
                        {
                            results3 = 9;
                            break;
                        }
                    case 6:
                        {
                            results3 = 10;
                            break;
                        }
                    case 7:
                        {
                            results3 = 10.5;
                            break;
                        }
                    case 8:
                        {
                            results3 = 11;
                            break;
                        }
                    case 9:
                        {
                            results3 = 12;
                            break;
                        }
                    case 10:
                        {
                            results3 = 14;
                            break;
                        }
                    case 11:
                        {
                            results3 = 15;
                            break;
                        }
                    default:
                        results3 = 7;
                        break;
                }
                // Rows 0, 1 and 8 put a text block across the first two columns and a text cell in
                // the third. Rows 2 to 7 put a 1/5-width label in column 0, with the picture
                // merged over columns 1 and 2.
                for (int j = 0; j < 9; j++)
                {
                    Row tRowAcrossOut = new Row(doc);
                    SetRowFormat(tRowAcrossOut, HeightRule.Exactly, dCellCm, true);
                    for (int m = 0; m < 3; m++)
                    {
                        Aspose.Words.Tables.Cell tCellAcrossOut = new Aspose.Words.Tables.Cell(doc);

                        Paragraph ParAcrossOut = new Paragraph(doc);

                        if (j < 2)
                        {
                            //写工程报告1
                            switch (j)
                            {
                                case 0:
                                    {
                                        switch (m)
                                        {
                                            case 0:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    // The first cell starts a horizontal merge over the
                                                    // 1/5 and 1/2 columns. Column 1 of the same row
                                                    // continues it with width 0.
                                                    SetCellFormat(tCellAcrossOut, dCellMm + dCellMm1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false, 5.4, 5.4);
                                                    string TableProjectCellStr001 = "工程信息";
                                                    //存入工程名
                                                    TableProjectCellStr001 = pRTWavePara.CProjectMessagePara.EngineName.Trim('\0');
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr001))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, TableProjectCellStr001, "宋体", results3, false, false);
                                                    }

                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossOut, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    SetCellFormat(tCellAcrossOut, dCellMm2, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                                                    string STRTMachine = "仪器信息";
                                                    //仪器型号
                                                    if (App.PRTPrintMessageChange.BIsInstrumentModelChange)
                                                    {
                                                        // The instrument model comes from the override model
                                                        // when BIsInstrumentModelChange is set, otherwise
                                                        // from the wave's own setting.
                                                        STRTMachine = pRTWavePara.CProjectMessagePara.GetInstrumentModel(App.PRTPrintMessageChange.InstrumentModel);
                                                    }
                                                    else
                                                    {
                                                        STRTMachine = pRTWavePara.CProjectMessagePara.GetInstrumentModel();
                                                    }

                                                    if (!string.IsNullOrEmpty(STRTMachine))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, STRTMachine, "宋体", results3, false, false);
                                                    }
                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }
                                        }
                                        break;
                                    }

                                case 1:
                                    {
                                        switch (m)
                                        {
                                            case 0:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    SetCellFormat(tCellAcrossOut, dCellMm + dCellMm1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false, 5.4, 5.4);
                                                    string TableProjectCellStr002 = "桩号";
                                                    //存入
                                                    TableProjectCellStr002 = pRTWavePara.CProjectMessagePara.StrPileID.Trim('\0');
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr002))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, TableProjectCellStr002, "宋体", results3, false, false);
                                                    }

                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossOut, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    SetCellFormat(tCellAcrossOut, dCellMm2, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                                                    string TableProjectCellStr1 = "施工日期";
                                                    //施工日期
                                                    TableProjectCellStr1 = pRTWavePara.CProjectMessagePara.GroutingDate;
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr1))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, TableProjectCellStr1, "宋体", results3, false, false);
                                                    }

                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                            }
                        }
                        if (j >= 2 && j <= 7)
                        {
                            switch (j)
                            {

                                case 2:
                                    {
                                        switch (m)
                                        {
                                            case 0:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    SetCellFormat(tCellAcrossOut, dCellMm, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                                                    string TableProjectCellStr3 = "SZPI";
                                                    if (b)
                                                    {
                                                        TableProjectCellStr3 = "SZPI:";
                                                    }
                                                    else
                                                    {
                                                        TableProjectCellStr3 = "直径:";
                                                    }
                                                    // Pile shape 0 prints one diameter. Any other value
                                                    // prints diameter × breadth. The print-message
                                                    // overrides win when their Change flags are set.
                                                    int iShape = 0;
                                                    //存入桩径
                                                    if (App.PRTPrintMessageChange.BIsPileShapeChange)
                                                    {
                                                        //0是圆桩，1是桩型
                                                        iShape = App.PRTPrintMessageChange.I32PileShape;
                                                    }
                                                    else
                                                    {
                                                        iShape = pRTWavePara.CProjectMessagePara.I32PileShape;
                                                    }
                                                    if (App.PRTPrintMessageChange.BIsPileDiameterChange)
                                                    {
                                                        //0是圆桩，1是桩型
                                                        if (iShape == 0)
                                                        {
                                                            TableProjectCellStr3 += App.PRTPrintMessageChange.I32PileDiameter + "mm";
                                                        }
                                                        else
                                                        {
                                                            TableProjectCellStr3 += App.PRTPrintMessageChange.I32PileDiameter + "mm * " + App.PRTPrintMessageChange.I32PileDiameterWidth + "mm";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (iShape == 0)
                                                        {
                                                            TableProjectCellStr3 += pRTWavePara.CProjectMessagePara.I32PileDiameter + "mm";
                                                        }
                                                        else
                                                        {
                                                            TableProjectCellStr3 += pRTWavePara.CProjectMessagePara.I32PileDiameter + "mm * " + pRTWavePara.CProjectMessagePara.I32PileDiameterBreadth + "mm";
                                                        }
                                                    }

                                                    if (!string.IsNullOrEmpty(TableProjectCellStr3))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, TableProjectCellStr3, "宋体", results3, false, false);
                                                    }

                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    // Row 2's height is set again to one sixth of the
                                                    // six-row block, which equals the row height already
                                                    // applied.
                                                    tRowAcrossOut.RowFormat.Height = dCellMm3 / 6;
                                                    // The picture cell starts both a horizontal and a
                                                    // vertical merge. Row 2 column 2 continues the
                                                    // horizontal one. In rows 3 to 7, column 1 starts a
                                                    // horizontal merge but continues the vertical one,
                                                    // and column 2 continues both, so the picture covers
                                                    // a 2 × 6 cell block.
                                                    SetCellFormat(tCellAcrossOut, dCellMm1 + dCellMm2, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.First, true, false, 0, 0);
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Justify, StyleIdentifier.Normal, "Normal", LineSpacingRule.Multiple, 12, true, true, true);
                                                    //图片
                                                    Shape shapeCell7 = new Shape(doc, ShapeType.Image);

                                                    int leftMargin = 2;
                                                    int rightMargin = 2;
                                                    int topMargin = 10;
                                                    int bottomMargin = 5;
                                                    pRTCurveSimple.SetValue(results2, results, leftMargin, rightMargin, topMargin, bottomMargin,
                                                                                    pRTWavePara, printSetInfo, EReportType.ProjectReport);

                                                    pRTPrintModel.DactualWidth = results2;
                                                    pRTPrintModel.DactualHeight = results1;
                                                    pRTPrintModel.Int32LeftMargin = leftMargin;
                                                    pRTPrintModel.Int32RightMargin = rightMargin;
                                                    //8根波
                                                    pRTPrintModel.SetValue(pRTWavePara, 0, -1, 2);

                                                    //绝对路径
                                                    string FileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage";
                                                    if (!System.IO.Directory.Exists(FileName))
                                                    {
                                                        System.IO.Directory.CreateDirectory(FileName);
                                                    }
                                                    string StrFilePath = FileName + "\\" + "temp_" + System.Guid.NewGuid().ToString() + ".emf";

                                                    #region 矢量图
                                                    pRTCurveSimple.DrawExportVectorgraph(pRTPrintModel, StrFilePath);
                                                    // The EMF drawn for this pile is loaded into the
                                                    // shape, which is then sized to the 6-row ×
                                                    // 4/5-width block.
                                                    shapeCell7.ImageData.SetImage(StrFilePath);
                                                    #endregion

                                                    shapeCell7.Height = dCellMm3;
                                                    shapeCell7.Width = dCellMm4;
                                                    shapeCell7.HorizontalAlignment = HorizontalAlignment.Center;
                                                    shapeCell7.VerticalAlignment = VerticalAlignment.Center;
                                                    shapeCell7.IsLayoutInCell = false;
                                                    shapeCell7.WrapSide = WrapSide.Largest;
                                                    shapeCell7.WrapType = WrapType.Inline;

                                                    ParAcrossOut.Runs.Add(shapeCell7);
                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }

                                            case 2:
                                                {
                                                    SetCellFormat(tCellAcrossOut, 0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.First, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }

                                case 3:
                                    {
                                        switch (m)
                                        {
                                            case 0:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    SetCellFormat(tCellAcrossOut, dCellMm, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                                                    string TableProjectCellStr5 = "LGPI";
                                                    if (b)
                                                    {
                                                        // Pile length is formatted with the system's
                                                        // pile-length decimal setting and labelled LGPI for
                                                        // templates 5 and 7, 桩长 otherwise.
                                                        TableProjectCellStr5 = "LGPI:" + ShareElement.ToString(pRTWavePara.CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal) + "m";
                                                    }
                                                    else
                                                    {
                                                        TableProjectCellStr5 = "桩长:" + ShareElement.ToString(pRTWavePara.CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal) + "m";
                                                    }
                                                    //存入桩长
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr5))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, TableProjectCellStr5, "宋体", results3, false, false);
                                                    }

                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossOut, dCellMm1 + dCellMm2, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    SetCellFormat(tCellAcrossOut, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }

                                case 4:
                                    {
                                        switch (m)
                                        {
                                            case 0:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    SetCellFormat(tCellAcrossOut, dCellMm, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                                                    string TableProjectCellStr6 = "WSPI";
                                                    if (b)
                                                    {
                                                        // Rows 4 to 7 follow the same pattern as row 3: a
                                                        // 1/5 label cell with wave speed, low-pass,
                                                        // high-pass or exponent, while columns 1 and 2
                                                        // continue the picture merge.
                                                        TableProjectCellStr6 = "WSPI:" + pRTWavePara.CProjectMessagePara.I32WaveSpeed.ToString() + "m/s";
                                                    }
                                                    else
                                                    {
                                                        TableProjectCellStr6 = "波速:" + pRTWavePara.CProjectMessagePara.I32WaveSpeed.ToString() + "m/s";
                                                    }

                                                    if (!string.IsNullOrEmpty(TableProjectCellStr6))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, TableProjectCellStr6, "宋体", results3, false, false);
                                                    }

                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossOut, dCellMm1 + dCellMm2, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    SetCellFormat(tCellAcrossOut, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }

                                case 5:
                                    {
                                        switch (m)
                                        {
                                            case 0:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    SetCellFormat(tCellAcrossOut, dCellMm, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                                                    string TableProjectCellStr7 = "PAL0";
                                                    if (b)
                                                    {
                                                        TableProjectCellStr7 = "PAL0:" + pRTWavePara.CProjectMessagePara.I32LowPassFilter.ToString() + "Hz";
                                                    }
                                                    else
                                                    {
                                                        TableProjectCellStr7 = "低通:" + pRTWavePara.CProjectMessagePara.I32LowPassFilter.ToString() + "Hz";
                                                    }

                                                    if (!string.IsNullOrEmpty(TableProjectCellStr7))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, TableProjectCellStr7, "宋体", results3, false, false);
                                                    }
                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossOut, dCellMm1 + dCellMm2, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    SetCellFormat(tCellAcrossOut, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }

                                case 6:
                                    {
                                        switch (m)
                                        {
                                            case 0:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    SetCellFormat(tCellAcrossOut, dCellMm, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                                                    string TableProjectCellStr8 = "PAHI";
                                                    if (b)
                                                    {
                                                        TableProjectCellStr8 = "PAHI:" + pRTWavePara.CProjectMessagePara.I32HighPassFilter.ToString() + "Hz";
                                                    }
                                                    else
                                                    {
                                                        TableProjectCellStr8 = "高通:" + pRTWavePara.CProjectMessagePara.I32HighPassFilter.ToString() + "Hz";
                                                    }
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr8))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, TableProjectCellStr8, "宋体", results3, false, false);
                                                    }

                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossOut, dCellMm1 + dCellMm2, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    SetCellFormat(tCellAcrossOut, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }

                                case 7:
                                    {
                                        switch (m)
                                        {
                                            case 0:
                                                {
                                                    SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                                    ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                                    ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                                    ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                                    SetCellFormat(tCellAcrossOut, dCellMm, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                                                    string TableProjectCellStr9 = "FXEX";
                                                    if (b)
                                                    {
                                                        TableProjectCellStr9 = "FXEX:" + pRTWavePara.CProjectMessagePara.ExponentialAmplification.ToString();
                                                    }
                                                    else
                                                    {
                                                        TableProjectCellStr9 = "指数:" + pRTWavePara.CProjectMessagePara.ExponentialAmplification.ToString();
                                                    }
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr9))
                                                    {
                                                        AddRunToParagraph(ParAcrossOut, TableProjectCellStr9, "宋体", results3, false, false);
                                                    }

                                                    tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossOut, dCellMm1 + dCellMm2, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    SetCellFormat(tCellAcrossOut, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                            }
                        }
                        // Row 8 puts the test unit across the first two columns and a fixed string
                        // in the third.
                        if (j > 7)
                            switch (m)
                            {
                                case 0:
                                    {
                                        SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                        ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                        ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                        ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                        ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                        ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                        ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                        string TableProjectCellStr10 = "检测单位";
                                        SetCellFormat(tCellAcrossOut, dCellMm + dCellMm1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false, 5.4, 5.4);
                                        //存入检测机构
                                        TableProjectCellStr10 = pRTWavePara.CProjectMessagePara.TestUnit.ToString();

                                        if (!string.IsNullOrEmpty(TableProjectCellStr10))
                                        {
                                            AddRunToParagraph(ParAcrossOut, TableProjectCellStr10, "宋体", results3, false, false);
                                        }

                                        tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                        break;
                                    }

                                case 1:
                                    {
                                        SetCellFormat(tCellAcrossOut, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                                        break;
                                    }
                                case 2:
                                    {
                                        SetParaFormat(ParAcrossOut, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                        ParAcrossOut.ParagraphFormat.LeftIndent = 3;//段落的左缩进
                                        ParAcrossOut.ParagraphFormat.RightIndent = -6;//段落的右缩进
                                        ParAcrossOut.ParagraphFormat.SpaceBefore = 0;
                                        ParAcrossOut.ParagraphFormat.SpaceAfter = 0;
                                        ParAcrossOut.ParagraphFormat.SpaceAfterAuto = false;
                                        ParAcrossOut.ParagraphFormat.SpaceBeforeAuto = false;
                                        SetCellFormat(tCellAcrossOut, dCellMm2, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 5.4, 5.4);
                                        string TableProjectCellStr11 = "IXREMEX-LSPIT 1.0";
                                        if (!string.IsNullOrEmpty(TableProjectCellStr11))
                                        {
                                            AddRunToParagraph(ParAcrossOut, TableProjectCellStr11, "宋体", results3, false, false);
                                        }

                                        tCellAcrossOut.ChildNodes.Add(ParAcrossOut);
                                        break;
                                    }
                            }
                        tRowAcrossOut.Cells.Add(tCellAcrossOut);

                    }
                    tableAcrossOut.Rows.Add(tRowAcrossOut);
                }
                tableAcrossOut.PreferredWidth = PreferredWidth.FromPoints(w02);
                tableAcrossOut.Alignment = TableAlignment.Center;
                tableAcrossOut.AllowAutoFit = false;
                tableAcrossOut.StyleOptions = TableStyleOptions.RowBands | TableStyleOptions.ColumnBands;

                cell.ChildNodes.Add(tableAcrossOut);

                cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;
            }
            else
            {
                // Configurable layout. The header labels chosen by the BPIsShow* flags fill up to
                // six columns in the first info row. The seventh and any later label move to a
                // second info row under the same columns.
                Table tableAcrossOut = new Table(doc);
                WriteableBitmap theImage = null;
                //文件生成前就有值
                bool bIsShowTestTime = false;
                //文件生成前就有值
                bool bShowConstructionDateOrStadium = false;

                //文件生成前就有值
                bIsShowTestTime = printSetInfo.BPIsShowTestTime == true;
                //文件生成前就有值
                bShowConstructionDateOrStadium = printSetInfo.BPIsConstructionDateOrStadium == true;


                //检测描述栏

                System.Collections.Generic.List<string> LRowText = new System.Collections.Generic.List<string>();
                //桩号，桩长”波速，桩类别，描述
                System.Collections.Generic.List<String> LRowColumn = new System.Collections.Generic.List<String>();
                System.Collections.Generic.List<int> LElementWidth = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<int> LCellWidth = new System.Collections.Generic.List<int>();
                //显示项个数
                int RedundColumn = 0;
                //所有单元格所占的总列数
                int TotalColumn;
                int RowCount;
                double tbWidth;
                double tbHeight;
                double ColumnWidth;
                double fontSize;
                double dbTemp;
                double iMaxSpectralHeight;
                double iMaxSpectralTitleHeight;
                double iMaxIntegrityAssessmentHeight;
                double iOtherSpectralHeight;
                double iOtherIntegrityAssessmentHeight;
                double ToatlWaveHeight;
                double WaveWidth;
                double WaveScaleWidth;
                double SpectralWidth;
                double WaveImageHeight;
                double WaveModelWidth;
                bool bFlag01;
                bool bFlag02;
                int SpectralRowCount;
                //如果下列信息需要显示，那么在当前行添加，若顺序为工程名称，桩号，检测日期，桩长，桩径，
                //强度等级，波速，完整性判定，桩类别，描述，仪器型号，低通，高通，周期系数，Exp
                //打印桩个数
                if (printSetInfo.BPIsShowPileNum == true)
                {
                    // Each chosen label adds its text (English codes for templates 5 and 7) and a
                    // width weight. The order of these blocks is the column order.
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //添加“ID”字符串 工程文件中添加和读取出来的值“ID”，需要此处转换一下
                        LRowText.Add("ID");
                    }
                    else
                    {
                        //添加“桩号”字符串
                        LRowText.Add("桩号");
                    }
                    //添加内容所占列数
                    LElementWidth.Add(4);
                }
                //打印桩长度
                if (printSetInfo.BPIsShowPileLength == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //“LE”字符串替换“桩长”
                        LRowText.Add("LE");
                    }
                    else
                    {
                        //添加“桩长”字符串
                        LRowText.Add("桩长");
                    }
                    LElementWidth.Add(5);
                }
                //打印波速
                if (printSetInfo.BPIsShowWaveSpeed == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //添加“WS”字符串
                        LRowText.Add("WS");
                    }
                    else
                    {
                        //添加“波速”字符串
                        LRowText.Add("波速");
                    }
                    //添加内容所占列数
                    LElementWidth.Add(6);
                }

                //打印强度
                if (printSetInfo.BPIsShowStrengthGrade == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //添加“Con-L”字符串
                        LRowText.Add("Con-L");
                    }
                    else
                    {
                        //添加“强度等级”字符串
                        LRowText.Add("强度等级");
                    }
                    //添加内容所占列数
                    LElementWidth.Add(6);
                }

                if (printSetInfo.BPIsShowPileType == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //添加PileType字符串
                        LRowText.Add("PileType");
                    }
                    else
                    {
                        //添加“桩类别”字符串
                        LRowText.Add("桩类别");
                    }
                    //添加内容所占列数
                    LElementWidth.Add(4);
                }

                if (printSetInfo.BPIsShowPileDiameter == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //添加D字符串 工程文件中添加和读取出来的值“D”，需要此处转换一下
                        LRowText.Add("D");
                    }
                    else
                    {
                        //添加“桩径”字符串
                        LRowText.Add("桩径");
                    }
                    //添加内容所占列数
                    LElementWidth.Add(9);
                }

                if (printSetInfo.BPIsShowPileDate == true)
                {
                    RedundColumn = RedundColumn + 1;
                    // With test time shown, the date label becomes the date-and-time label with
                    // weight 9. Otherwise the date alone gets weight 8.
                    if (bIsShowTestTime)
                    {
                        if (b)
                        {
                            //添加"TestDateAndTime"字符串 工程文件中添加和读取出来的值“TestDateAndTime”，需要此处转换一下
                            LRowText.Add("TestDateAndTime");
                        }
                        else
                        {
                            //添加“测试日期加测试时间”字符串
                            LRowText.Add("测试日期加测试时间");
                        }
                        LElementWidth.Add(9);
                    }
                    else
                    {
                        if (b)
                        {
                            //添加"TestDate"字符串 工程文件中添加和读取出来的值“TestDate”，需要此处转换一下
                            LRowText.Add("TestDate");
                        }
                        else
                        {
                            //添加"测试日期"字符串
                            LRowText.Add("测试日期");
                        }
                        LElementWidth.Add(8);
                    }
                }

                //打印低通
                if (printSetInfo.BPIsShowLowPass == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //添加“LP”字符串
                        LRowText.Add("LP");
                    }
                    else
                    {
                        //添加“低通”字符串
                        LRowText.Add("低通");
                    }
                    LElementWidth.Add(5);
                }
                //打印指数
                if (printSetInfo.BPIsShowExp == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //添加“Exp”字符串
                        LRowText.Add("Exp");
                    }
                    else
                    {
                        //添加“指数”字符串
                        LRowText.Add("指数");
                    }
                    //添加内容所占列数
                    LElementWidth.Add(5);
                }

                if (printSetInfo.BPIsShowInstrumentModel == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //添加"InsType"字符串
                        LRowText.Add("InsType");
                    }
                    else
                    {
                        //添加“仪器型号”字符串
                        LRowText.Add("仪器型号");
                    }
                    LElementWidth.Add(10);
                }

                if (printSetInfo.BPIsShowRemark == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (b)
                    {
                        //添加“Remark”字符串
                        LRowText.Add("Remark");
                    }
                    else
                    {
                        //添加“备注”字符串
                        LRowText.Add("备注");
                    }
                    LElementWidth.Add(7);
                }

                if (printSetInfo.BPIsConstructionDateOrStadium == true)
                {
                    RedundColumn = RedundColumn + 1;
                    if (bShowConstructionDateOrStadium)
                    {
                        if (b)
                        {
                            LRowText.Add("CommDate");
                        }
                        else
                        {
                            //添加"施工日期"
                            LRowText.Add("施工日期");
                        }
                        LElementWidth.Add(8);
                    }
                    else
                    {
                        if (b)
                        {
                            LRowText.Add("Age");
                        }
                        else
                        {
                            LRowText.Add("龄期");
                        }
                        LElementWidth.Add(6);
                    }
                }

                //1、表格的行数设置(默认为一行)
                RowCount = 1;
                // More than six labels need a second info row.
                TotalColumn = 0;
                //当描述信息的栏数超过6的时候，那么显示的行数方位变为两行
                if (LRowText.Count > 6)
                {
                    RowCount = 2;
                }
                //2、表格的列数设置
                //表格的列数设置==每行的列数
                //计算综合指标长度
                for (int i = 0; i < LRowText.Count; i++)
                {
                    // Column widths start as the weights of the row-one labels and are raised to
                    // the weight of the row-two label below when that is larger. There are at most
                    // twelve label flags, so row two never holds more than six labels. Example:
                    // weights 4,5,6,6,4,9 plus 5,5 give columns 5,5,6,6,4,9, total 35.
                    if (i < 6)
                    {
                        LCellWidth.Add(LElementWidth[i]);
                    }
                    if (i >= 6)
                    {
                        LRowColumn.Add(LRowText[i]);
                        if (LElementWidth[i] > LElementWidth[i - 6])
                        {
                            LCellWidth[i - 6] = LElementWidth[i];
                        }
                    }
                }
                for (int i = 0; i < LCellWidth.Count; i++)
                {
                    TotalColumn += LCellWidth[i];
                }

                // The row-one list is cut to six. The rest are already in LRowColumn, which
                // GetHeaderAndContentStr reads for row two.
                for (int i = LRowText.Count - 1; i > 5; i--)
                {
                    LRowText.RemoveAt(i);
                }
                //计算每行所需要的描述列数:行Y坐标(表格两个字段的行列数相等)
                int ColumnCount_Integeity = LRowText.Count();


                //3、表格的单个单元格长和宽设置
                //动态生成页面(根据工程对话框里面返回的值)，以后需要进一步与打印区域生成的一致
                tbWidth = cellWidth;
                // The table height is the row height minus the wave interval, the same as in the
                // fixed layout.
                tbHeight = RowHeight - printSetInfo.ProjectWaveInterval / 25.4 * 72;

                //字体大小
                fontSize = 7;
                int iFont = printSetInfo.ProjectCoefficientOfTheFont;
                switch (iFont)
                {
                    case 0:
                        {
                            fontSize = 5;
                            break;
                        }
                    case 1:
                        {
                            fontSize = 5.5;
                            break;
                        }
                    case 2:
                        {
                            fontSize = 6.5;
                            break;
                        }
                    case 3:
                        {
                            fontSize = 7.5;
                            break;
                        }
                    case 4:
                        {
                            fontSize = 8;
                            break;
                        }
                    case 5:
                        {
                            fontSize = 9;
                            break;
                        }
                    case 6:
                        {
                            fontSize = 10;
                            break;
                        }
                    case 7:
                        {
                            fontSize = 10.5;
                            break;
                        }
                    case 8:
                        {
                            fontSize = 11;
                            break;
                        }
                    case 9:
                        {
                            fontSize = 12;
                            break;
                        }
                    case 10:
                        {
                            fontSize = 14;
                            break;
                        }
                    case 11:
                        {
                            fontSize = 15;
                            break;
                        }
                    default:
                        fontSize = 7;
                        break;
                }

                // Tables narrower than 400 pt print text 1 pt smaller than the chosen size.
                if (tbWidth < 400)
                {
                    fontSize = fontSize - 1;
                }

                ColumnWidth = 0;
                dbTemp = 0;
                iMaxSpectralHeight = 0;
                iMaxSpectralTitleHeight = 0;
                iMaxIntegrityAssessmentHeight = 0;
                iOtherSpectralHeight = 0;
                iOtherIntegrityAssessmentHeight = 0;
                ToatlWaveHeight = 0;
                WaveWidth = 0;
                WaveScaleWidth = 0;
                SpectralWidth = 0;
                WaveImageHeight = 0;
                WaveModelWidth = 0;
                bFlag01 = true;
                bFlag02 = true;
                SpectralRowCount = 0;

                // SpectralRowCount counts the rows after the wave row: 1 for the integrity row,
                // plus 6 for the spectrum.
                if (printSetInfo.BPIsShowIntegrityAssessment == true)
                {
                    SpectralRowCount++;
                    bFlag01 = true;
                }
                else
                {
                    bFlag01 = false;
                }

                if (printSetInfo.BPIsShowSpectral == true)
                {
                    //如果显示频谱(频谱的行数固定为6)
                    SpectralRowCount = SpectralRowCount + 6;
                    bFlag02 = true;
                }
                else
                {
                    bFlag02 = false;
                }
                //单个单元格的宽度
                ColumnWidth = tbWidth / TotalColumn;

                //单行高度
                dbTemp = tbHeight * 27 / 200;
                // Heights are shares of the table height. Each info row and the integrity row get
                // 27/200 (13.5%), the six spectrum rows share 54/200 (27%), and the wave row takes
                // what is left, from GetWaveHeight.
                if (bFlag02)
                {
                    // The spectrum text column is 1/5 of the table width and the picture 4/5. The
                    // spectrum is drawn at 1.8 times the picture's width and height.
                    iMaxSpectralHeight = tbHeight * 54 / 200;//频谱曲线区域
                    iMaxSpectralTitleHeight = tbWidth;
                    SpectralWidth = iMaxSpectralTitleHeight * m_extend * 4 / 5;
                    iOtherSpectralHeight = iMaxSpectralHeight * m_extend;
                }
                if (bFlag01)
                {
                    iMaxIntegrityAssessmentHeight = tbHeight * 27 / 200;
                }

                // Example: at 200 pt height with one info row, spectrum and integrity, the wave
                // gets 200 − 27 − 54 − 27 = 92 pt. Showing more options leaves less room for the
                // wave.
                ToatlWaveHeight = GetWaveHeight(tbHeight, dbTemp, RowCount, iMaxSpectralHeight, iMaxIntegrityAssessmentHeight);

                WaveScaleWidth = tbWidth;
                WaveWidth = WaveScaleWidth * m_extend;
                // With the simulated pile shown, the curve gets 80% and the model 20% of the wave
                // height, both scaled by 1.8. Otherwise the curve takes all of it and the model
                // height stays 0.
                if (printSetInfo.BPIsShowSimulatePile == true)
                {
                    WaveImageHeight = 0.8 * ToatlWaveHeight * m_extend;
                    iOtherIntegrityAssessmentHeight = 0.2 * ToatlWaveHeight * m_extend;
                    WaveModelWidth = WaveScaleWidth * m_extend;
                }
                else
                {
                    //不显示模拟桩的话
                    WaveImageHeight = ToatlWaveHeight * m_extend;
                }
                string StrFont = string.Empty;
                //表的行头构造，表格列=固定调整的行头数（一行6,两行12）+列*7(行数) +6
                for (int q = 0; q <= RowCount + SpectralRowCount; q++)
                {
                    //行
                    Row tRowAcrossIn = new Row(doc);
                    //////表格第一行的构造技术具体设置
                    if (q < RowCount)
                    {
                        // Rows come in this order: info rows, the wave row at index RowCount, six
                        // spectrum rows, then the integrity row. q runs to RowCount +
                        // SpectralRowCount inclusive, giving RowCount + 1 + SpectralRowCount rows.
                        SetRowFormat(tRowAcrossIn, HeightRule.Exactly, dbTemp, true);
                    }
                    else if (q == RowCount)
                    {
                        SetRowFormat(tRowAcrossIn, HeightRule.Exactly, ToatlWaveHeight, true);
                    }
                    else if (bFlag02 && (q >= RowCount + 1) && (q <= RowCount + 6))
                    {
                        SetRowFormat(tRowAcrossIn, HeightRule.Exactly, iMaxSpectralHeight / 6, true);
                    }
                    else if (bFlag01)
                    {
                        SetRowFormat(tRowAcrossIn, HeightRule.Exactly, iMaxIntegrityAssessmentHeight, true);
                    }

                    //列
                    for (int p = 0; p < ColumnCount_Integeity; p++)
                    {
                        //初始化单元格
                        Aspose.Words.Tables.Cell tCellAcrossIn = new Aspose.Words.Tables.Cell(doc);
                        Paragraph ParagraphAcrossIn = new Paragraph(doc);
                        if (q < RowCount)
                        {
                            SetParaFormat(ParagraphAcrossIn, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                            ParagraphAcrossIn.ParagraphFormat.LeftIndent = 0;
                            ParagraphAcrossIn.ParagraphFormat.RightIndent = 0;
                            ParagraphAcrossIn.ParagraphFormat.SpaceBefore = 0;
                            ParagraphAcrossIn.ParagraphFormat.SpaceAfter = 0;
                            ParagraphAcrossIn.ParagraphFormat.SpaceAfterAuto = false;
                            ParagraphAcrossIn.ParagraphFormat.SpaceBeforeAuto = false;

                            string itemStr = string.Empty;
                            itemStr = GetHeaderAndContentStr(LRowText, LRowColumn, pRTWavePara, q, p);

                            #region 单桩信息

                            // An info cell is its column weight × ColumnWidth, where ColumnWidth =
                            // table width / total weight. With 35 weights in 245 pt, a weight of 5
                            // gives 35 pt.
                            SetCellFormat(tCellAcrossIn, ColumnWidth * LCellWidth[p], TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 0, 0);

                            //添加文本
                            if (!string.IsNullOrEmpty(itemStr))
                            {
                                AddRunToParagraph(ParagraphAcrossIn, itemStr, "宋体", fontSize, false, false);
                            }
                            tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                            #endregion
                        }
                        else if (q == RowCount)
                        {
                            // In the wave row, cell 0 starts a merge across the full table width
                            // and holds the picture. Every other cell continues the merge.
                            if (p == 0)
                            {
                                //添加列边框
                                SetCellFormat(tCellAcrossIn, WaveScaleWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false, 0, 0);
                                SetParaFormat(ParagraphAcrossIn, ParagraphAlignment.Left, StyleIdentifier.Normal, "Normal", LineSpacingRule.Multiple, 12, true, true, true);

                                Shape shapeCell4 = new Shape(doc, ShapeType.Image);

                                bool blow = false;
                                // When the exported view covers the whole record, the curve is
                                // drawn as vector EMF. Otherwise a bitmap of the full record is
                                // drawn and the visible window is cut out of it.
                                if (pRTWavePara.I32EportViewLength == pRTWavePara.I32ExpoortTotalLength)
                                {
                                    blow = false;
                                }
                                else
                                {
                                    blow = true;
                                }

                                if (!blow)
                                {
                                    int leftMargin = 0;
                                    int rightMargin = 0;
                                    int topMargin = 17;
                                    int bottomMargin = 2;
                                    pRTCurveSimple.SetValue(WaveWidth, WaveImageHeight, leftMargin, rightMargin, topMargin, bottomMargin,
                                                                    pRTWavePara, printSetInfo, EReportType.ProjectReport);

                                    theImage = null;
                                    pRTPrintModel.DactualWidth = WaveModelWidth;
                                    pRTPrintModel.DactualHeight = iOtherIntegrityAssessmentHeight;
                                    pRTPrintModel.Int32LeftMargin = leftMargin;
                                    pRTPrintModel.Int32RightMargin = rightMargin;
                                    //8根波
                                    pRTPrintModel.SetValue(pRTWavePara, 0, -1, 2);

                                    //绝对路径
                                    string FileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage";
                                    if (!System.IO.Directory.Exists(FileName))
                                    {
                                        System.IO.Directory.CreateDirectory(FileName);
                                    }
                                    string StrFilePath = FileName + "\\" + "temp_" + System.Guid.NewGuid().ToString() + ".emf";

                                    #region 矢量图
                                    pRTCurveSimple.DrawExportVectorgraph(pRTPrintModel, StrFilePath);
                                    shapeCell4.ImageData.SetImage(StrFilePath);
                                    #endregion

                                    shapeCell4.Height = ToatlWaveHeight;
                                    shapeCell4.Width = WaveScaleWidth;
                                    shapeCell4.HorizontalAlignment = HorizontalAlignment.Center;
                                    shapeCell4.VerticalAlignment = VerticalAlignment.Center;
                                    shapeCell4.IsLayoutInCell = false;
                                    shapeCell4.WrapSide = WrapSide.Both;
                                    shapeCell4.WrapType = WrapType.Inline;

                                    ParagraphAcrossIn.Runs.Add(shapeCell4);
                                    tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                                }
                                else
                                {
                                    int leftMargin = 0;
                                    int rightMargin = 0;
                                    int topMargin = 17;
                                    int bottomMargin = 2;
                                    // The full-record drawing is widened so the visible window
                                    // comes out WaveWidth wide: width / (view / total), truncated.
                                    // A view of 500 out of 1000 at 432 pt gives 864.
                                    double WareWidth = ((int)((WaveWidth - leftMargin - rightMargin) / (((float)pRTWavePara.I32EportViewLength) / pRTWavePara.I32ExpoortTotalLength)));
                                    pRTCurveSimple.SetValue(WareWidth, WaveImageHeight, leftMargin, rightMargin, topMargin, bottomMargin,
                                                              pRTWavePara, printSetInfo, EReportType.ProjectReport);

                                    theImage = null;
                                    pRTPrintModel.Int32LeftMargin = leftMargin;
                                    pRTPrintModel.Int32RightMargin = rightMargin;
                                    pRTPrintModel.DactualWidth = WaveWidth;
                                    // In this bitmap path the model strip has a fixed height of
                                    // 35.
                                    pRTPrintModel.DactualHeight = 35;
                                    //8根波
                                    pRTPrintModel.SetValue(pRTWavePara, 0, -1, 2);

                                    //写入
                                    pRTCurveSimple.DrawExportBitmap(ref theImage, pRTPrintModel);

                                    //并且实现连续打印
                                    BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                                    encoder.Frames.Add(BitmapFrame.Create(theImage));
                                    theImage = null;
                                    MemoryStream stream = new MemoryStream();
                                    //保存bmp文件
                                    encoder.Save(stream);

                                    Bitmap originalImage;

                                    originalImage = new Bitmap(stream);

                                    //计算出图片的实际打印宽度
                                    int TimeAreaWidth = (int)(WareWidth * 1 * (((float)pRTWavePara.I32EportViewLength) / pRTWavePara.I32ExpoortTotalLength));
                                    // The window's pixel width is WareWidth × view / total, and
                                    // its start is offset / total × WareWidth. An offset of 250
                                    // out of 1000 at 864 gives a 432 px window starting at 216. A
                                    // start below 80 is moved to 84, so the window begins after
                                    // the 84 px left strip.
                                    int OldTimeAreaStart = (int)((((float)pRTWavePara.I32ExportOffset) / pRTWavePara.I32ExpoortTotalLength) * WareWidth);
                                    if (OldTimeAreaStart < 80)
                                    {
                                        OldTimeAreaStart = 84;
                                    }
                                    // Three slices are taken at full height: the left 84 px, the
                                    // visible window, and the right 29 px. They are drawn side by
                                    // side on a transparent bitmap of their combined width.
                                    Bitmap newBitmap1 = DrawImageTool.MakeThumbnailImage(originalImage,
                                        84, originalImage.Height,
                                        84, originalImage.Height,
                                        0, 0);


                                    Bitmap newBitmap2 = DrawImageTool.MakeThumbnailImage(originalImage,
                                       TimeAreaWidth, originalImage.Height,
                                       TimeAreaWidth, originalImage.Height,
                                       OldTimeAreaStart, 0);

                                    Bitmap newBitmap3 = DrawImageTool.MakeThumbnailImage(originalImage,
                                        29, originalImage.Height,
                                        29, originalImage.Height,
                                        originalImage.Width - 29, 0);

                                    //新建一个按照时程曲线需求所需的图片
                                    //将指定高度所需要的图片信息（不同区域不同的图片）copy出来
                                    Bitmap newBitmap11 = new Bitmap(newBitmap1.Width + newBitmap2.Width + newBitmap3.Width, newBitmap1.Height);
                                    Graphics g = Graphics.FromImage(newBitmap11);
                                    g.Clear(System.Drawing.Color.Transparent);
                                    g.DrawImage(newBitmap1, new System.Drawing.Rectangle(0, 0, newBitmap1.Width, newBitmap1.Height),
                                        0, 0, newBitmap1.Width, newBitmap1.Height, GraphicsUnit.Pixel);
                                    g.DrawImage(newBitmap2, new System.Drawing.Rectangle(newBitmap1.Width, 0, newBitmap2.Width, newBitmap2.Height),
                                        0, 0, newBitmap2.Width, newBitmap2.Height, GraphicsUnit.Pixel);
                                    g.DrawImage(newBitmap3, new System.Drawing.Rectangle(newBitmap1.Width + newBitmap2.Width, 0, newBitmap3.Width, newBitmap3.Height),
                                        0, 0, newBitmap3.Width, newBitmap3.Height, GraphicsUnit.Pixel);

                                    shapeCell4.ImageData.SetImage(newBitmap11);
                                    shapeCell4.Height = ToatlWaveHeight;
                                    shapeCell4.HorizontalAlignment = HorizontalAlignment.Center;
                                    shapeCell4.VerticalAlignment = VerticalAlignment.Center;
                                    shapeCell4.IsLayoutInCell = false;
                                    shapeCell4.WrapSide = WrapSide.Largest;
                                    shapeCell4.WrapType = WrapType.Inline;

                                    ParagraphAcrossIn.Runs.Add(shapeCell4);
                                    tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);

                                    newBitmap1.Dispose();
                                    newBitmap2.Dispose();
                                    newBitmap3.Dispose();
                                    originalImage.Dispose();
                                    g.Dispose();
                                    newBitmap11.Dispose();
                                    stream.Dispose();
                                }

                            }
                            else
                            {
                                //表格第三行(只占一个表格格子)
                                SetCellFormat(tCellAcrossIn, 0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                            }
                        }
                        //4-6行
                        else if (bFlag02 && ((q >= RowCount + 1) && (q <= RowCount + 6)))
                        {
                            // Spectrum rows: column 0 holds a label, column 1 starts a picture
                            // merge across the remaining width and down all six rows, and columns
                            // 2 to 5 continue the horizontal merge. The picture lives in column 1,
                            // so it appears only when the table has at least two info columns.
                            switch (q - RowCount)
                            {
                                // 如果是频谱
                                case 1://对应频谱表格的第一行
                                    {
                                        switch (p)
                                        {
                                            case 0:////占第一个单元格
                                                {
                                                    tRowAcrossIn.RowFormat.Height = iMaxSpectralHeight / 6;
                                                    //表行高设置
                                                    SetParaFormat(ParagraphAcrossIn, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParagraphAcrossIn.ParagraphFormat.LeftIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.RightIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBefore = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfter = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBeforeAuto = false;
                                                    // The upper spectrum bound is 1 000 000 /
                                                    // FSampleInterval / (2 × Int32RefinementIndex),
                                                    // shown without decimals. An interval of 20 with
                                                    // index 1 gives 0-25000Hz.
                                                    float SF1 = 1000000 / pRTWavePara.CProjectMessagePara.FSampleInterval / (2 * App.PRTSystemSetData.Int32RefinementIndex);
                                                    string TableProjectCellStr = "频谱范围: 0-" + SF1.ToString("f0") + "Hz";
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr))
                                                    {
                                                        // The label cell is 1/5 of the table width with 1 pt
                                                        // side padding.
                                                        SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 1, 1);
                                                        AddRunToParagraph(ParagraphAcrossIn, TableProjectCellStr, "宋体", fontSize, false, false);
                                                    }
                                                    tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight * 4 / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.First, true, false, 0, 0);
                                                    //频谱图片插入部分
                                                    SetParaFormat(ParagraphAcrossIn, ParagraphAlignment.Left, StyleIdentifier.Normal, "Normal", LineSpacingRule.Multiple, 12, true, true, true);
                                                    Shape shapeCell4 = new Shape(doc, ShapeType.Image);

                                                    int leftMargin = 15;
                                                    int rightMargin = 5;
                                                    int topMargin = 30;
                                                    int bottomMargin = 0;
                                                    #region 矢量图
                                                    string FileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage";
                                                    if (!System.IO.Directory.Exists(FileName))
                                                    {
                                                        System.IO.Directory.CreateDirectory(FileName);
                                                    }
                                                    string StrFilePath = FileName + "\\" + "temp_" + System.Guid.NewGuid().ToString() + ".emf";

                                                    // The spectrum is drawn at 1.8 times width and
                                                    // height into its own GUID-named EMF in TempImage,
                                                    // then shown at the 4/5-width × spectrum-height
                                                    // size.
                                                    pRTAnalyCurve.DrawExportVectorgraph(AnalyseWaveType.Spectrum, SpectralWidth, iOtherSpectralHeight, leftMargin, rightMargin, topMargin, bottomMargin,
                                                                                           pRTWavePara, StrFilePath);

                                                    shapeCell4.ImageData.SetImage(StrFilePath);
                                                    #endregion


                                                    shapeCell4.Height = iMaxSpectralHeight;
                                                    shapeCell4.Width = iMaxSpectralTitleHeight * 4 / 5;
                                                    shapeCell4.HorizontalAlignment = HorizontalAlignment.Center;
                                                    shapeCell4.VerticalAlignment = VerticalAlignment.Center;
                                                    shapeCell4.IsLayoutInCell = false;
                                                    shapeCell4.WrapSide = WrapSide.Largest;
                                                    shapeCell4.WrapType = WrapType.Inline;

                                                    ParagraphAcrossIn.Runs.Add(shapeCell4);
                                                    tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                                                    break;
                                                }
                                            //表格第三行
                                            case 2:
                                            case 3:
                                            case 4:
                                            case 5:
                                                {
                                                    SetCellFormat(tCellAcrossIn, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 0, 0);
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case 2: ////对应频谱表格的第二行(设置表格，文字描述部分)
                                    {
                                        switch (p)
                                        {
                                            case 0:////把第一个单元格分成6份，占第一份
                                                {
                                                    tRowAcrossIn.RowFormat.Height = iMaxSpectralHeight / 6;
                                                    SetParaFormat(ParagraphAcrossIn, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParagraphAcrossIn.ParagraphFormat.LeftIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.RightIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBefore = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfter = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBeforeAuto = false;
                                                    // Spectrum rows 2 to 6 repeat row 1's pattern with
                                                    // F0, dFL, dFD1, dFD2 and FAmax values in Hz in
                                                    // column 0, while column 1 continues the vertical
                                                    // picture merge.
                                                    string TableProjectCellStr1 = "F0:";
                                                    //测量F0
                                                    TableProjectCellStr1 += pRTWavePara.CProjectMessagePara.I32F0.ToString() + "Hz";
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr1))
                                                    {
                                                        SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 1, 1);
                                                        AddRunToParagraph(ParagraphAcrossIn, TableProjectCellStr1, "宋体", fontSize, false, false);
                                                    }

                                                    tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    //5.4为间距
                                                    SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight * 4 / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);

                                                    break;
                                                }
                                            case 2:
                                            case 3:
                                            case 4:
                                            case 5:
                                                {
                                                    SetCellFormat(tCellAcrossIn, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case 3: ////对应频谱表格的第三行
                                    {
                                        switch (p)
                                        {
                                            case 0:
                                                {
                                                    tRowAcrossIn.RowFormat.Height = iMaxSpectralHeight / 6;
                                                    SetParaFormat(ParagraphAcrossIn, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParagraphAcrossIn.ParagraphFormat.LeftIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.RightIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBefore = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfter = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBeforeAuto = false;
                                                    string TableProjectCellStr3 = "dFL:";
                                                    TableProjectCellStr3 += pRTWavePara.CProjectMessagePara.I32dFL.ToString() + "Hz";
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr3))
                                                    {
                                                        SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 1, 1);
                                                        AddRunToParagraph(ParagraphAcrossIn, TableProjectCellStr3, "宋体", fontSize, false, false);
                                                    }

                                                    tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight * 4 / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                            case 3:
                                            case 4:
                                            case 5:
                                                {
                                                    SetCellFormat(tCellAcrossIn, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case 4: ////对应频谱表格的第四行
                                    {
                                        switch (p)
                                        {
                                            case 0:
                                                {
                                                    tRowAcrossIn.RowFormat.Height = iMaxSpectralHeight / 6;
                                                    SetParaFormat(ParagraphAcrossIn, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParagraphAcrossIn.ParagraphFormat.LeftIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.RightIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBefore = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfter = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBeforeAuto = false;
                                                    string TableProjectCellStr4 = "dFD1:";
                                                    TableProjectCellStr4 += pRTWavePara.CProjectMessagePara.I32dFD1.ToString() + "Hz";
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr4))
                                                    {
                                                        SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 1, 1);
                                                        AddRunToParagraph(ParagraphAcrossIn, TableProjectCellStr4, "宋体", fontSize, false, false);
                                                    }

                                                    tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight * 4 / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                            case 3:
                                            case 4:
                                            case 5:
                                                {
                                                    SetCellFormat(tCellAcrossIn, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case 5: ////对应频谱表格的第五行
                                    {
                                        switch (p)
                                        {
                                            case 0:
                                                {
                                                    tRowAcrossIn.RowFormat.Height = iMaxSpectralHeight / 6;
                                                    SetParaFormat(ParagraphAcrossIn, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParagraphAcrossIn.ParagraphFormat.LeftIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.RightIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBefore = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfter = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBeforeAuto = false;
                                                    string TableProjectCellStr5 = "dFD2:";
                                                    TableProjectCellStr5 += pRTWavePara.CProjectMessagePara.I32dFD2.ToString() + "Hz";
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr5))
                                                    {
                                                        SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 1, 1);
                                                        AddRunToParagraph(ParagraphAcrossIn, TableProjectCellStr5, "宋体", fontSize, false, false);
                                                    }

                                                    tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight * 4 / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                            case 3:
                                            case 4:
                                            case 5:
                                                {
                                                    SetCellFormat(tCellAcrossIn, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case 6: ////对应频谱表格的第六行
                                    {
                                        switch (p)
                                        {
                                            case 0:
                                                {
                                                    tRowAcrossIn.RowFormat.Height = iMaxSpectralHeight / 6;
                                                    SetParaFormat(ParagraphAcrossIn, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.Multiple, 10, true, true, true);
                                                    ParagraphAcrossIn.ParagraphFormat.LeftIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.RightIndent = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBefore = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfter = 0;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceAfterAuto = false;
                                                    ParagraphAcrossIn.ParagraphFormat.SpaceBeforeAuto = false;
                                                    string TableProjectCellStr6 = "FAmax:";
                                                    TableProjectCellStr6 += pRTWavePara.CProjectMessagePara.I32Fmax.ToString() + "Hz";
                                                    if (!string.IsNullOrEmpty(TableProjectCellStr6))
                                                    {
                                                        SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false, 1, 1);
                                                        AddRunToParagraph(ParagraphAcrossIn, TableProjectCellStr6, "宋体", fontSize, false, false);
                                                    }
                                                    tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    //5.4是指边距
                                                    SetCellFormat(tCellAcrossIn, iMaxSpectralTitleHeight * 4 / 5, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.Previous, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                            case 2:
                                            case 3:
                                            case 4:
                                            case 5:
                                                {
                                                    SetCellFormat(tCellAcrossIn, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                            }
                        }
                        //7行
                        else if (bFlag01)
                        {
                            //对应桩身完整性表格
                            if (bFlag01)
                            {
                                switch (p)
                                {
                                    case 0:////工程报告
                                        {
                                            // Integrity row: one cell merged across the full width
                                            // holding the completion state, labelled Test Result
                                            // for templates 5 and 7.
                                            string str = "完整性评价";
                                            if (b)
                                            {
                                                //完整性评价
                                                str = "Test Result";
                                            }
                                            string TableProjectCellStr7 = str + ":" + pRTWavePara.CProjectMessagePara.STRCompleteState.Trim('\0');
                                            //桩身完整性
                                            SetCellFormat(tCellAcrossIn, tbWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false, 0, 0);
                                            AddRunToParagraph(ParagraphAcrossIn, TableProjectCellStr7, "宋体", fontSize, false, false);
                                            tCellAcrossIn.ChildNodes.Add(ParagraphAcrossIn);
                                            break;
                                        }

                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                    case 5:
                                        {
                                            SetCellFormat(tCellAcrossIn, (double)0, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false, 5.4, 5.4);
                                            break;
                                        }
                                }
                            }
                        }

                        tRowAcrossIn.Cells.Add(tCellAcrossIn);
                    }
                    tableAcrossOut.Rows.Add(tRowAcrossIn);
                }
                // The nested table is fixed at the pile cell's width with auto-fit off, and the
                // outer cell aligns it to the top.
                tableAcrossOut.PreferredWidth = PreferredWidth.FromPoints(tbWidth);
                tableAcrossOut.Alignment = TableAlignment.Center;
                tableAcrossOut.AllowAutoFit = false;
                tableAcrossOut.StyleOptions = TableStyleOptions.RowBands | TableStyleOptions.ColumnBands;
                cell.ChildNodes.Add(tableAcrossOut);
                cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;
            }
        }

        private double GetWaveHeight(double TableHeight, double StrTableHeight, int RowCountHeader, double SpectralHeight, double IntegrityAssessmentHeight)
        {
            // The wave row gets whatever height the info, spectrum and integrity rows leave.
            return TableHeight - StrTableHeight * RowCountHeader - SpectralHeight - IntegrityAssessmentHeight;
        }

        private double GetStrTouTableRowHeight(PRTWavePara pRTWavePara, List<string> LRowOne, List<string> LRowTwo, int RowCount, int Column, double rowHeight, double rowWidth)
        {
            // Estimates header height. For each header row, the label with the most characters is
            // measured in a 6 pt font on a scratch 150 × 150 bitmap. Its line count is width /
            // rowWidth truncated + 1, and the sum of all rows' lines × rowHeight is returned. A
            // 130-unit label in a 60-unit column needs 3 lines.
            int iRow = 0;
            Bitmap TBB = new Bitmap(150, 150);
            Graphics g = Graphics.FromImage(TBB);
            for (int i = 0; i < RowCount; i++)
            {
                int MaxCol = 0;
                string strTemp1 = string.Empty;//导出的最大元素字符串
                for (int j = 0; j < Column; j++)
                {
                    // GetHeaderTableStr does no bounds check, so Column must not exceed the length
                    // of either list.
                    string strTemp2 = GetHeaderTableStr(LRowOne, LRowTwo, i, j);
                    if (strTemp2.Length > MaxCol)
                    {
                        MaxCol = strTemp2.Length;
                        strTemp1 = strTemp2;
                    }
                }
                float ElementStrWidth = g.MeasureString(strTemp1, new System.Drawing.Font("黑体", 6)).Width;
                iRow = iRow + (int)(ElementStrWidth / rowWidth) + 1;
            }
            return iRow * rowHeight;
        }

        private string GetContentByColumnName(CExportDataController pRTExportDataManage, string ColumnElementName, int i)
        {
            string TableCellStr = "";
            // i is 1-based and refers to pile i − 1. Shape and diameter are resolved once, from
            // the print-message overrides when their Change flags are set, otherwise from the
            // pile. Both Chinese and English header names are matched, and an unmatched name
            // returns the IXREMEX_NoContent resource.
            int I32PileShape = 0;//使用变量暂存桩型
            int I32PileDiameter;//使用变量暂存桩径（圆桩）
            int I32PileDiameterWidth;//使用变量暂存桩径（桩型）

            //使用变量暂存桩型和桩径
            //桩型
            if (App.PRTPrintMessageChange.BIsPileShapeChange)
            {
                I32PileShape = App.PRTPrintMessageChange.I32PileShape;
            }
            else
            {
                I32PileShape = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.I32PileShape;
            }

            //桩径
            if (App.PRTPrintMessageChange.BIsPileDiameterChange)
            {
                I32PileDiameter = App.PRTPrintMessageChange.I32PileDiameter;
                I32PileDiameterWidth = App.PRTPrintMessageChange.I32PileDiameterWidth;
            }
            else
            {
                I32PileDiameter = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.I32PileDiameter;
                I32PileDiameterWidth = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.I32PileDiameterBreadth;
            }


            //桩类别
            int ClassPie = 0;

            switch (ColumnElementName)
            {
                case "序号":
                case "Number"://序号列
                    {
                        // The serial number is i itself, the pile's 1-based position in the full
                        // list.
                        TableCellStr = i.ToString();
                        break;
                    }
                case "桩号":
                case "Pile Number":
                    {
                        TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.StrPileID.Trim('\0');
                        break;
                    }
                case "测试日期":
                case "DetectDate":
                    {
                        if (App.PRTPrintMessageChange.BIsTestDateChange)
                        {
                            bool bIsShowTestTime = App.PRTPrintSetInfo.BSIsShowTestTime == true;
                            if (bIsShowTestTime)
                            {
                                TableCellStr = App.PRTPrintMessageChange.TestDate + " " + pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.TestTime;
                            }
                            else
                            {
                                TableCellStr = App.PRTPrintMessageChange.TestDate;
                            }
                        }
                        else
                        {
                            bool bIsShowTestTime = App.PRTPrintSetInfo.BSIsShowTestTime == true;
                            if (bIsShowTestTime)
                            {
                                TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.TestDate + " " + pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.TestTime;
                            }
                            else
                            {
                                TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.TestDate.Trim('\0');
                            }
                        }

                        break;
                    }
                case "施工日期":
                case "ConstructionDate":
                    {
                        // Only the first ten characters of the construction date are kept. A
                        // shorter stored value throws.
                        TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.GroutingDate.Substring(0, 10);//精确到某一天
                        break;
                    }
                case "龄期":
                case "Stadium":
                    {

                        TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.ConcreteAge + "天";

                        break;
                    }
                case "桩长(m)":
                case "Length(m)":
                    {

                        TableCellStr = ShareElement.ToString(pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal);
                        break;
                    }

                // Shape 0 prints one diameter, for example 800. Other shapes print 800*600.
                case "桩径(mm)":
                case "Diameter(mm)":
                    {
                        //0是圆桩，1是桩型
                        if (I32PileShape == 0)
                        {
                            TableCellStr = I32PileDiameter.ToString();
                        }
                        else
                        {
                            TableCellStr = I32PileDiameter.ToString() +
                                "*" +
                                I32PileDiameterWidth.ToString();
                        }
                        break;
                    }
                // The expanded base is appended after a slash: 800/1200 for round piles,
                // 800*600/1200*900 otherwise.
                case "桩径/扩底(mm)":
                case "PileDiameter/Expanded Bore(mm)":
                    {
                        //0是圆桩，1是桩型
                        if (I32PileShape == 0)
                        {
                            TableCellStr = I32PileDiameter.ToString();
                            string BasalExpansion = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.I32ExpandedBase.ToString();
                            TableCellStr = TableCellStr + "/" + BasalExpansion;
                        }
                        else
                        {
                            TableCellStr = I32PileDiameter.ToString() +
                                "*" +
                                I32PileDiameterWidth.ToString();

                            string BasalExpansion = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.I32ExpandedBase.ToString() + "*" + pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.I32ExpandedBaseBreadth.ToString();
                            TableCellStr = TableCellStr + "/" + BasalExpansion;
                        }
                        break;
                    }
                case "强度":
                case "Strength":
                    {
                        if (App.PRTPrintMessageChange.BIsConcreteGradeChange)
                        {
                            TableCellStr = "C" + App.PRTPrintMessageChange.I32ConcreteGrade;
                        }
                        else
                        {
                            TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.GetConcreteGradestr();
                        }
                        break;
                    }
                case "波速(m/s)":
                case "Velocity(m/s)":
                    {
                        TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.I32WaveSpeed.ToString();
                        break;
                    }
                case "桩身完整性":
                case "Integrity":
                    {
                        TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.STRCompleteState.ToString();
                        break;
                    }
                case "类别":
                case "Type":
                    {
                        // Filling the category column also counts the pile in
                        // ClassPileNum[I32PileType]. The array has four slots, so pile types must
                        // be 0 to 3. The statistics summary reads these counts.
                        ClassPie = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.I32PileType;
                        TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.GetPileTypestr();
                        ClassPileNum[ClassPie] = ClassPileNum[ClassPie] + 1;
                        break;
                    }
                case "备注":
                case "Remarks":
                    {
                        TableCellStr = pRTExportDataManage.LPRTWavePara[i - 1].CProjectMessagePara.STRMemo.Trim('\0');
                        break;
                    }
                default:
                    {
                        TableCellStr = System.Windows.Application.Current.FindResource("IXREMEX_NoContent") as string;
                        break;
                    }
            }
            return TableCellStr;
        }

        private string GetContentByColumnName(string ColumnElementName)
        {
            // Builds name:value title text from m_prtWavePara, not from the wave passed to
            // GengrateCurrentStateReport. The no-argument entry point passes that same field, so
            // the two agree there. An unknown name gives name: with nothing after it.
            string TableCellStr = "";
            switch (ColumnElementName)
            {
                case "桩号":
                    {
                        TableCellStr = m_prtWavePara.CProjectMessagePara.StrPileID.ToString();
                        break;
                    }
                case "桩长":
                    {
                        TableCellStr = ShareElement.ToString(m_prtWavePara.CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal) + "m";
                        break;
                    }
                case "波速":
                    {
                        TableCellStr = m_prtWavePara.CProjectMessagePara.I32WaveSpeed.ToString() + "m/s";
                        break;
                    }
                case "桩类别":
                    {
                        TableCellStr = m_prtWavePara.CProjectMessagePara.GetPileTypestr();
                        break;
                    }
                case "描述":
                    {
                        TableCellStr = m_prtWavePara.CProjectMessagePara.STRCompleteState.ToString();
                        break;
                    }
            }
            return ColumnElementName + ":" + TableCellStr;
        }


        /// <summary>
        /// 设置段落样式
        /// </summary>
        /// <param name="paragraph"></param>
        /// <param name="paragraphAlignment"></param>
        /// <param name="styleIdentifier"></param>
        /// <param name="styleName"></param>
        /// <param name="lineSpacingRule"></param>
        /// <param name="lineSp"></param>
        /// <param name="isAddsBFEAL"></param>
        /// <param name="isASBFEAD"></param>
        /// <param name="isWordWrap"></param>
        private void SetParaFormat(Paragraph paragraph, ParagraphAlignment paragraphAlignment, StyleIdentifier styleIdentifier,
             string styleName, LineSpacingRule lineSpacingRule, double lineSp, bool isAddsBFEAL, bool isASBFEAD, bool isWordWrap)
        {
            // Applies alignment, the style by identifier and then by name, the line spacing rule
            // and value, and the two automatic spacing flags between East Asian text and Latin
            // letters or digits.
            paragraph.ParagraphFormat.Alignment = paragraphAlignment;
            paragraph.ParagraphFormat.StyleIdentifier = styleIdentifier;
            paragraph.ParagraphFormat.StyleName = styleName;
            paragraph.ParagraphFormat.LineSpacingRule = lineSpacingRule;
            paragraph.ParagraphFormat.LineSpacing = lineSp;
            paragraph.ParagraphFormat.AddSpaceBetweenFarEastAndAlpha = isAddsBFEAL;
            paragraph.ParagraphFormat.AddSpaceBetweenFarEastAndDigit = isASBFEAD;
        }
        private void InsertHeaderAndFooter(ref Section section, int index)
        {
            // Does nothing when both header and footer printing are off.
            if (!App.PRTPrintSetInfo.IsPrintPageFooter && !App.PRTPrintSetInfo.IsPrintPageHeader)
            {
                return;
            }
            HeaderFooter footer = new HeaderFooter(doc, HeaderFooterType.FooterPrimary);
            HeaderFooter header = new HeaderFooter(doc, HeaderFooterType.HeaderPrimary);
            #region 添加页眉
            if (App.PRTPrintSetInfo.IsPrintPageHeader)
            {
                Paragraph parHeader = new Paragraph(doc);
                // The header paragraph's alignment is taken from PageFooterTitleLocation. Any
                // value other than Left, Center or Right keeps the default.
                if (App.PRTPrintSetInfo.PageFooterTitleLocation == ETitleLocation.Left)
                {
                    parHeader.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                }
                else if (App.PRTPrintSetInfo.PageFooterTitleLocation == ETitleLocation.Center)
                {
                    parHeader.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                }
                else if (App.PRTPrintSetInfo.PageFooterTitleLocation == ETitleLocation.Right)
                {
                    parHeader.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                }
                string fontName = App.PRTPrintSetInfo.PageHeaderFont;
                string titleStr = App.PRTPrintSetInfo.PageHeaderTitle;
                // The header font size is mapped through GetHeaderFontSize from the dropdown
                // index.
                float fontsize = GetHeaderFontSize(App.PRTPrintSetInfo.PageHeaderFontSize);
                AddRunToParagraph(parHeader, titleStr, fontName, fontsize, false, false);
                header.Paragraphs.Add(parHeader);
                // The header goes before the section's first child. The footer below goes after
                // its last child, which InsertPageNumber relies on to find the footer.
                section.InsertBefore(header, section.FirstChild);
            }
            #endregion

            #region 添加页脚标题（与第几页、共几页不相关）

            if (App.PRTPrintSetInfo.IsPrintPageFooter)
            {
                Paragraph parFooter = new Paragraph(doc);
                if (App.PRTPrintSetInfo.PageFooterTitleLocation == ETitleLocation.Left)
                {
                    parFooter.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                }
                else if (App.PRTPrintSetInfo.PageFooterTitleLocation == ETitleLocation.Center)
                {
                    parFooter.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                }
                else if (App.PRTPrintSetInfo.PageFooterTitleLocation == ETitleLocation.Right)
                {
                    parFooter.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                }
                string fontName = App.PRTPrintSetInfo.PageFooterFont;
                string titleStr = App.PRTPrintSetInfo.PageFooterTitle;
                // The footer font size is mapped from PageHeaderFontSize, the same setting the
                // header uses.
                float fontsize = GetHeaderFontSize(App.PRTPrintSetInfo.PageHeaderFontSize);
                AddRunToParagraph(parFooter, titleStr, fontName, fontsize, false, false);

                footer.Paragraphs.Add(parFooter);
                section.InsertAfter(footer, section.LastChild);
            }
            #endregion
        }

        /// <summary>
        /// 往段落里面添加Run
        /// </summary>
        /// <param name="paragraph"></param>
        /// <param name="str"></param>
        private void AddRunToParagraph(Paragraph paragraph, string str, string fontName, double fontsize, bool isBold, bool isItalic)
        {
            // Adds one run per call, so a paragraph built from several calls keeps separate font
            // settings for each piece.
            Run run1 = new Run(doc);
            run1.Font.Name = fontName;
            run1.Font.Size = fontsize;
            run1.Font.Bold = isBold;
            run1.Font.Italic = isItalic;
            run1.Text = str;
            paragraph.Runs.Add(run1);
        }

        /// <summary>
        /// 设置单元格样式
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="width"></param>
        /// <param name="textOrientation"></param>
        /// <param name="cellVerticalAlignment"></param>
        /// <param name="HcellMerge"></param>
        /// <param name="VcellMerge"></param>
        /// <param name="isWrapText"></param>
        /// <param name="isFitText"></param>
        /// <param name="LeftPadding"></param>
        /// <param name="RightPadding"></param>
        private void SetCellFormat(Aspose.Words.Tables.Cell cell, double width, TextOrientation textOrientation, CellVerticalAlignment cellVerticalAlignment,
            CellMerge HcellMerge, CellMerge VcellMerge, bool isWrapText = true, bool isFitText = false, double LeftPadding = 5.4, double RightPadding = 5.4)
        {
            // Sets both the fixed and the preferred width to the same point value, top and bottom
            // padding to 0, and the merge flags. Callers pass width 0 for cells that continue a
            // merge.
            cell.CellFormat.Width = width;
            cell.CellFormat.PreferredWidth = PreferredWidth.FromPoints(width);
            cell.CellFormat.LeftPadding = LeftPadding;
            cell.CellFormat.RightPadding = RightPadding;
            cell.CellFormat.TopPadding = 0;
            cell.CellFormat.BottomPadding = 0;
            cell.CellFormat.Orientation = textOrientation;
            cell.CellFormat.VerticalAlignment = cellVerticalAlignment;
            cell.CellFormat.WrapText = isWrapText;
            cell.CellFormat.FitText = isFitText;
            cell.CellFormat.HorizontalMerge = HcellMerge;
            cell.CellFormat.VerticalMerge = VcellMerge;
        }

        private void SetCellFormatRight(Aspose.Words.Tables.Cell cell, double width, TextOrientation textOrientation, CellVerticalAlignment cellVerticalAlignment,
           CellMerge HcellMerge, CellMerge VcellMerge, bool isWrapText = true, bool isFitText = false)
        {
            // Same as SetCellFormat except that both side paddings are forced to 0. It is used for
            // the right-hand cell of a two-column project grid.
            cell.CellFormat.Width = width;
            cell.CellFormat.PreferredWidth = PreferredWidth.FromPoints(width);
            //左右边距设置为0
            cell.CellFormat.LeftPadding = 0;
            cell.CellFormat.RightPadding = 0;
            cell.CellFormat.TopPadding = 0;
            cell.CellFormat.BottomPadding = 0;
            cell.CellFormat.Orientation = textOrientation;
            cell.CellFormat.VerticalAlignment = cellVerticalAlignment;
            cell.CellFormat.WrapText = isWrapText;
            cell.CellFormat.FitText = isFitText;
            cell.CellFormat.HorizontalMerge = HcellMerge;
            cell.CellFormat.VerticalMerge = VcellMerge;
        }

        private void SetCellFormatLeft(Aspose.Words.Tables.Cell cell, double width, TextOrientation textOrientation, CellVerticalAlignment cellVerticalAlignment,
            CellMerge HcellMerge, CellMerge VcellMerge, bool isWrapText = true, bool isFitText = false)
        {
            // Same settings as SetCellFormatRight. It is used for the left-hand cell of a
            // two-column project grid.
            cell.CellFormat.Width = width;
            cell.CellFormat.PreferredWidth = PreferredWidth.FromPoints(width);
            //左右边距设置为0
            cell.CellFormat.LeftPadding = 0;
            cell.CellFormat.RightPadding = 0;
            cell.CellFormat.TopPadding = 0;
            cell.CellFormat.BottomPadding = 0;
            cell.CellFormat.Orientation = textOrientation;
            cell.CellFormat.VerticalAlignment = cellVerticalAlignment;
            cell.CellFormat.WrapText = isWrapText;
            cell.CellFormat.FitText = isFitText;
            cell.CellFormat.HorizontalMerge = HcellMerge;
            cell.CellFormat.VerticalMerge = VcellMerge;
        }

        private string GetHeaderTableStr(List<string> LRowOne, List<string> LRowTwo, int iRowIndex, int iColumn)
        {
            // Row 0 reads LRowOne and later rows read LRowTwo. A negative row returns an empty
            // string, and a column beyond the list throws.
            string ItemStr = string.Empty;
            if (iRowIndex == 0)
            {
                ItemStr = LRowOne[iColumn];
            }
            else if (iRowIndex > 0)
            {
                ItemStr = LRowTwo[iColumn];
            }
            return ItemStr;
        }

        private string GetContentByName(PRTWavePara pRTWavePara, string Name)
        {
            return "";
        }




        #endregion

        #endregion

    }
}
