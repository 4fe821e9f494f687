/*
 * Holds the page layout for printed reports as bindable properties, along with fixed A4 constants
 * and the printable area in pixels derived from them. Each setter raises PropertyChanged only when
 * the value really changes, so a bound WPF view is not sent redundant notifications. There are two
 * ways to duplicate an instance: the copy constructor and Copy. Both write the backing fields
 * directly from another instance. UsedPageWidth and UsedPageHeight read the current margins each
 * time they are called, so they follow every margin change without any extra call.
 */
using System.ComponentModel;

using Spire.Doc;

namespace GARNOMEX
{
    public class PrintPageInfo : System.ComponentModel.INotifyPropertyChanged
    {
        public PrintPageInfo()
        {
        }
        /// <summary>
        /// Creates a second settings object whose fields start equal to those of others. The
        /// strings are shared references, but strings are immutable, so later edits to either
        /// object never affect the other. A null argument throws NullReferenceException.
        /// </summary>
        public PrintPageInfo(PrintPageInfo others)
        {
            _isPrintNumber = others._isPrintNumber;
            _numberPosIndex = others._numberPosIndex;
            _startPageNum = others._startPageNum;
            _pageNumType = others._pageNumType;
            _pageTotal = others._pageTotal;
            _pageNumHeight = others._pageNumHeight;
            _isCheckHead = others._isCheckHead;
            _headHeight = others._headHeight;
            _headPosIndex = others._headPosIndex;
            _headFontIndex = others._headFontIndex;
            _headContent = others._headContent;
            _isCheckFoot = others._isCheckFoot;
            _footHeight = others._footHeight;
            _footPosIndex = others._footPosIndex;
            _footFontIndex = others._footFontIndex;
            _footContent = others._footContent;
            _topMargin = others._topMargin;
            _leftMargin = others._leftMargin;
            _bottomMargin = others._bottomMargin;
            _rightMargin = others._rightMargin;
            _gutter = others._gutter;
            _gutterpos = others._gutterpos;
        }

        /// <summary>
        /// Overwrites this object's fields from others in place. It assigns the backing fields
        /// rather than the properties, so no PropertyChanged event is raised and a view bound to
        /// this instance will not refresh from the copy by itself.
        /// </summary>
        public void Copy(PrintPageInfo others)
        {
            _isPrintNumber = others._isPrintNumber;
            _numberPosIndex = others._numberPosIndex;
            _startPageNum = others._startPageNum;
            _pageNumType = others._pageNumType;
            _pageTotal = others._pageTotal;
            _pageNumHeight = others._pageNumHeight;
            _isCheckHead = others._isCheckHead;
            _headHeight = others._headHeight;
            _headPosIndex = others._headPosIndex;
            _headFontIndex = others._headFontIndex;
            _headContent = others._headContent;
            _isCheckFoot = others._isCheckFoot;
            _footHeight = others._footHeight;
            _footPosIndex = others._footPosIndex;
            _footFontIndex = others._footFontIndex;
            _footContent = others._footContent;
            _topMargin = others._topMargin;
            _leftMargin = others._leftMargin;
            _bottomMargin = others._bottomMargin;
            _rightMargin = others._rightMargin;
            _gutter = others._gutter;
            _gutterpos = others._gutterpos;
        }
        /// <summary>
        /// Defaults to true. It also decides whether UsedPageHeight reserves room for the page
        /// number.
        /// </summary>
        private bool _isPrintNumber = true;
        public bool IsPrintNumber
        {
            get { return _isPrintNumber; }
            set { if (_isPrintNumber != value) { _isPrintNumber = value; OnPropertyChanged("IsPrintNumber"); } }
        }

        private int _numberPosIndex;
        public int NumberPosIndex
        {
            get { return _numberPosIndex; }
            set { if (_numberPosIndex != value) { _numberPosIndex = value; OnPropertyChanged("NumberPosIndex"); } }
        }

        private int _startPageNum;
        public int StartPageNum
        {
            get { return _startPageNum; }
            set { if (_startPageNum != value) { _startPageNum = value; OnPropertyChanged("StartPageNum"); } }
        }

        private int _pageNumType;
        public int PageNumType
        {
            get { return _pageNumType; }
            set { if (_pageNumType != value) { _pageNumType = value; OnPropertyChanged("PageNumType"); } }
        }

        private int _pageTotal = 1;
        public int PageTotal
        {
            get { return _pageTotal; }
            set { if (_pageTotal != value) { _pageTotal = value; OnPropertyChanged("PageTotal"); } }
        }

        private int _pageNumHeight = 12;
        public int PageNumHeight
        {
            get { return _pageNumHeight; }
            set { if (_pageNumHeight != value) { _pageNumHeight = value; OnPropertyChanged("PageNumHeight"); } }
        }

        private bool _isCheckHead = true;
        public bool IsCheckHead
        {
            get { return _isCheckHead; }
            set { if (_isCheckHead != value) { _isCheckHead = value; OnPropertyChanged("IsCheckHead"); } }
        }

        private int _headHeight = 12;
        public int HeadHeight
        {
            get { return _headHeight; }
            set { if (_headHeight != value) { _headHeight = value; OnPropertyChanged("HeadHeight"); } }
        }

        private int _headPosIndex;
        public int HeadPosIndex
        {
            get { return _headPosIndex; }
            set { if (_headPosIndex != value) { _headPosIndex = value; OnPropertyChanged("HeadPosIndex"); } }
        }

        private int _headFontIndex;
        public int HeadFontIndex
        {
            get { return _headFontIndex; }
            set { if (_headFontIndex != value) { _headFontIndex = value; OnPropertyChanged("HeadFontIndex"); } }
        }

        private string _headContent = "示例科技";
        public string HeadContent
        {
            get { return _headContent; }
            set { if (_headContent != value) { _headContent = value; OnPropertyChanged("HeadContent"); } }
        }

        private bool _isCheckFoot = true;
        public bool IsCheckFoot
        {
            get { return _isCheckFoot; }
            set { if (_isCheckFoot != value) { _isCheckFoot = value; OnPropertyChanged("IsCheckFoot"); } }
        }

        private int _footHeight = 12;
        public int FootHeight
        {
            get { return _footHeight; }
            set { if (_footHeight != value) { _footHeight = value; OnPropertyChanged("FootHeight"); } }
        }

        private int _footPosIndex;
        public int FootPosIndex
        {
            get { return _footPosIndex; }
            set { if (_footPosIndex != value) { _footPosIndex = value; OnPropertyChanged("FootPosIndex"); } }
        }

        private int _footFontIndex;
        public int FootFontIndex
        {
            get { return _footFontIndex; }
            set { if (_footFontIndex != value) { _footFontIndex = value; OnPropertyChanged("FootFontIndex"); } }
        }

        private string _footContent = "";
        public string FootContent
        {
            get { return _footContent; }
            set { if (_footContent != value) { _footContent = value; OnPropertyChanged("FootContent"); } }
        }

        /// <summary>
        /// The margins are in millimetres, the same unit as PageWidth and PageHeight, because the
        /// used-size properties subtract them straight from those sizes before converting.
        /// </summary>
        private int _leftMargin = 31;
        public int LeftMargin
        {
            get { return _leftMargin; }
            set { if (_leftMargin != value) { _leftMargin = value; OnPropertyChanged("LeftMargin"); } }
        }

        private int _topMargin = 20;
        public int TopMargin
        {
            get { return _topMargin; }
            set { if (_topMargin != value) { _topMargin = value; OnPropertyChanged("TopMargin"); } }
        }

        private int _rightMargin = 31;
        public int RightMargin
        {
            get { return _rightMargin; }
            set { if (_rightMargin != value) { _rightMargin = value; OnPropertyChanged("RightMargin"); } }
        }

        private int _bottomMargin = 25;
        public int BottomMargin
        {
            get { return _bottomMargin; }
            set { if (_bottomMargin != value) { _bottomMargin = value; OnPropertyChanged("BottomMargin"); } }
        }
        private int _gutter;
        public int Gutter
        {
            get { return _gutter; }
            set { if (_gutter != value) { _gutter = value; OnPropertyChanged("Gutter"); } }
        }

        private int _gutterpos;
        public int GutterPos
        {
            get { return _gutterpos; }
            set { if (_gutterpos != value) { _gutterpos = value; OnPropertyChanged("GutterPos"); } }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate into a local first, so a handler removed on another thread between
        /// the null test and the call cannot cause a NullReferenceException.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler eh = PropertyChanged;
            if (eh != null)
                eh(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A public field holding five font family names, at indexes 0 to 4. Any holder of the
        /// instance can replace or edit the array itself.
        /// </summary>
        public string[] FontFamilyNames = { "宋体", "黑体", "隶书", "仿宋_GB2312", "楷书_GB2312" };

        /// <summary>
        /// The paper size is fixed at A4. PageWidth and PageHeight give its size in millimetres and
        /// have no setters.
        /// </summary>
        public string sPageSize
        {
            get
            {
                return "A4";
            }
        }
        public int PageWidth//纸张宽度
        {
            get
            {
                return 210;
            }
        }
        public int PageHeight//纸张高度
        {
            get
            {
                return 297;
            }
        }
        public double LineHeight
        {
            get
            {
                return 6;
            }
        }
        /// <summary>
        /// Converts the printable width from millimetres to pixels at 96 per inch, adding 0.5
        /// before the int cast to round to the nearest pixel. With the default margins: 210 - 31 -
        /// 31 = 148 mm, and 148 / 25.4 * 96 ≈ 559.37; adding 0.5 and truncating gives 559.
        /// </summary>
        public int UsedPageWidth//全文宽度(像素)
        {
            get
            {
                return (int)((PageWidth - LeftMargin - RightMargin) / 25.4 * 96 + 0.5);
            }
        }
        /// <summary>
        /// Uses the same conversion as the width, but when page numbers are printed it subtracts 24
        /// pixels before rounding. With the defaults, 297 - 20 - 25 = 252 mm ≈ 952.44 px, which
        /// gives 928 with page numbers and 952 without.
        /// </summary>
        public int UsedPageHeight//全文高度(像素)
        {
            get
            {
                int nHeight=PageHeight - TopMargin - BottomMargin;
                if (_isPrintNumber)
                {
                    //页码所占高度
                    nHeight =(int)(nHeight / 25.4*96 - 24+0.5);//最大高度
                }
                else
                {
                    nHeight = (int)(nHeight / 25.4 * 96 + 0.5);//最大高度
                }
                return nHeight;
            }
        }
        /// <summary>
        /// HeaderToTop, FooterToBottom and MaxCharCountPerLine are constants. Changing the header
        /// or footer height or the margins never changes them.
        /// </summary>
        public int HeaderToTop//页眉距纸张上沿宽度
        {
            get
            {
                return 57;
            }
        }
        public int FooterToBottom//页脚距纸张下沿宽度
        {
            get 
            {
                return 66;
            }
        }

        public int MaxCharCountPerLine//仿宋字小4
        {
            get
            {
                return 30;
            }
        }
    }
}
