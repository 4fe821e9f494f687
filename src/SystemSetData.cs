/*
 * Holds display and behaviour settings for waveform viewing: zoom, move steps, refinement and
 * extension factors, colours and line types for the wave, middle and cursor lines, font size,
 * language, log retention days and a table of per-slot display point counts. Its properties store
 * and return their fields with no checks and no change notifications. The constructor builds a
 * fixed table of nine curve-style entries. The display point table changes only through
 * ClearDisplayPointCountList and UpdateDisplayPointCountList, or through writes into the array
 * that DisplayPointCountList returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows.Media;

namespace GARNOMEX
{
    public class SystemSetData
    {
        

        //系统设置
        private int _Int32WaveZoomCof;                              //设置波形放大系数
        private int _Int32WavelRMovePoints;                         //左右移动的点数
        private int _Int32WaveUDMovePre;                            //波形上下移动的百分比
        private int _Int32RefinementIndex;                          //波形细化系数                              
        private int _Int32ExtendIndexMax;                           //300米下延展至少需要的倍数
        private int _Int32IsAllowChangeTestDate;                    //是否允许设置检测时间的开关
        private int _Int32DefaultDisplayPointCount;                 //默认显示的点数位置
        private int _Int32IsHoldTensionCompressionState;            //是否保持最大拉压波形识别状态

        //颜色
        private System.Drawing.Color _WaveColor;                    //波形的颜色
        private int _LineType;                                      //波形类型  
        private System.Drawing.Color _MidLineColor;                 //标准线的颜色
        private int _MidLineType;                                   //标准线类型 
        private System.Drawing.Color _CursorLineColor;              //游标线颜色
        private int _CursorLineType ;                               //游标线类型


        /// <summary>
        /// Fixed at 16 slots; both update methods and callers of DisplayPointCountList work on this
        /// one array, and its length never changes.
        /// </summary>
        private int[] _DisplayPointCountList = new int[16];         //默认显示的点数位置
        // 添加桩长小数位数
        private int _PileLengthDecimal;
        private int _Int32ZoonRate;

        /// <summary>
        /// Extension factors start at 1 and log retention at 30, while most other numeric fields
        /// start at 0 until assigned.
        /// </summary>
        private int _Int32ExtendIndex = 1;
        private int _Int32AvgWaveExtendIndex = 1;
        private int _Int32AutoClearLogDays = 30;

        private float _FFontSize;
        /// <summary>
        /// Null until assigned, unlike StrPRTToPITPath, which has an initializer.
        /// </summary>
        private string _sLanguage;

        private string _strPRTToPITPath = "";

        private CurveStyleItem[] _curveStyleItems;
        /// <summary>
        /// Starts at 9 here, but field initializers run before the constructor body, and
        /// InitializeCurveStyle then sets it to 3, so a constructed instance holds 3 while the
        /// array has 9 entries.
        /// </summary>
        private int _curveStyleItemCount = 9;



        private int _Int32LookMode;
        /// <summary>
        /// Returns the live array, not a copy, so a caller writing into it changes these settings
        /// directly.
        /// </summary>
        public int[] DisplayPointCountList
        {
            get
            {
                return _DisplayPointCountList;
            }
        }

        /// <summary>
        /// Fills all 16 slots with the current Int32DefaultDisplayPointCount, so that property must
        /// be set first; on a fresh instance it is 0, and every slot becomes 0.
        /// </summary>
        public void ClearDisplayPointCountList()
        {
            for (int i = 0; i < 16; i++ )
            {
                _DisplayPointCountList[i] = _Int32DefaultDisplayPointCount;
            }

        }

        /// <summary>
        /// An empty list resets every slot to the default; otherwise only the first Count slots are
        /// overwritten and the rest keep their old values, e.g. a list of 3 values replaces slots 0
        /// to 2 and leaves 3 to 15 untouched. A list longer than 16 writes the first 16 slots and
        /// then throws IndexOutOfRangeException; a null list throws NullReferenceException.
        /// </summary>
        public void UpdateDisplayPointCountList(List<int> displayPointCountList)
        {
            if (displayPointCountList.Count <= 0)
            {
                ClearDisplayPointCountList();
            }
            for (int i = 0; i < displayPointCountList.Count; i++)
            {
                _DisplayPointCountList[i] = displayPointCountList[i];
            }
        }

        public int Int32AvgWaveExtendIndex
        {
            get { return _Int32AvgWaveExtendIndex; }
            set { _Int32AvgWaveExtendIndex = value; }
        }

        public int Int32ExtendIndexMax
        {
            get { return _Int32ExtendIndexMax; }
            set { _Int32ExtendIndexMax = value; }
        }
    
        public int Int32DefaultDisplayPointCount
        {
            get { return _Int32DefaultDisplayPointCount; }
            set { _Int32DefaultDisplayPointCount = value; }
        }

        public int Int32AutoClearLogDays
        {
            get { return _Int32AutoClearLogDays; }
            set { _Int32AutoClearLogDays = value; }
        }


        public float FFontSize
        {
            get { return _FFontSize; }
            set { _FFontSize = value; }
        }

        public string SLanguage
        {
            get { return  _sLanguage;  }
            set { _sLanguage = value; }
        }

        public string StrPRTToPITPath
        {
            get { return _strPRTToPITPath; }
            set { _strPRTToPITPath = value; }
        }

        // 添加波形延展倍数
        public int INt32ExtendIndex
        {
            get
            {
                return _Int32ExtendIndex;
            }
            set
            {
                _Int32ExtendIndex = value;
            }
        }

        /// <summary>
        /// Curve styles are built here, so CurveStyleItems is not null while the instance is
        /// reachable.
        /// </summary>
        public SystemSetData()
        {
            this.InitializeCurveStyle();
        }

        /// <summary>
        /// Nulls only the first _curveStyleItemCount entries, which is 3 after construction, then
        /// drops the array reference.
        /// </summary>
        ~SystemSetData()
        {
            for ( int i = 0; i < this._curveStyleItemCount; i++ )
            {
                this._curveStyleItems[i] = null;
            }
            this._curveStyleItems = null;
        }

        private void InitializeCurveStyle()
        {
            // All nine entries start black, and each label sits at a fixed index from 0 to 8.
            // These are WPF System.Windows.Media colours, while WaveColor, MidLineColor and
            // CursorLineColor use System.Drawing.Color, and this class does not convert between
            // the two.
            this._curveStyleItems = new CurveStyleItem[]
            {
                new CurveStyleItem(){sLabelContent="波形",clrValue=System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="横坐标",clrValue=System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="纵坐标",clrValue=System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="中心轴",clrValue=System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="杆头",clrValue=System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="杆底",clrValue=System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="自由端",clrValue=System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="缺陷",clrValue=System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="模拟杆",clrValue=System.Windows.Media.Colors.Black}
            }; 

            this._curveStyleItemCount = 3;
        }
      
        public void InitializeData()
        {

        }

        /// <summary>
        /// Returns the live array with all nine entries, regardless of _curveStyleItemCount, so
        /// callers can change an entry's clrValue in place.
        /// </summary>
        public CurveStyleItem[] CurveStyleItems
        {
            get
            {
                return this._curveStyleItems;
            }
        }

        #region
        public int Int32ZoonRate
        {
            get
            {
                return _Int32ZoonRate;
            }
            set
            {
                _Int32ZoonRate = value;
            }
        }
        #endregion

        public int Int32WaveZoomCof
        {
            get
            {
                return _Int32WaveZoomCof;
            }
            set
            {
                _Int32WaveZoomCof = value;
            }
        }

        public int Int32WavelRMovePoints
        {
            get
            {
                return _Int32WavelRMovePoints;
            }
            set
            {
                _Int32WavelRMovePoints = value;
            }
        }

        public int Int32WaveUDMovePre
        {
            get
            {
                return _Int32WaveUDMovePre;
            }
            set
            {
                _Int32WaveUDMovePre = value;
            }
        }

        public int Int32RefinementIndex
        {
            get
            {
                return _Int32RefinementIndex;
            }
            set
            {
                _Int32RefinementIndex = value;
            }
        }
        

 
        public int Int32IsAllowChangeTestDate
        {
            get
            {
                return _Int32IsAllowChangeTestDate;
            }
            set
            {
                _Int32IsAllowChangeTestDate = value;
            }
        }
      

    

        public int Int32IsHoldTensionCompressionState
        {
            get
            {
                return _Int32IsHoldTensionCompressionState;
            }
            set
            {
                _Int32IsHoldTensionCompressionState = value;
            }
        }

        //设置波形的颜色
        public System.Drawing.Color WaveColor
        {
            get
            {
                return _WaveColor;
            }
            set
            {
                _WaveColor = value;
            }
        }

        //设置波形类型
        public int LineType
        {
            get
            {
                return _LineType;
            }
            set
            {
                _LineType = value;
            }
        }

        //设置标准线颜色
        public System.Drawing.Color MidLineColor
        {
            get
            {
                return _MidLineColor;
            }
            set
            {
                _MidLineColor = value;
            }
        }

        //设置标准线的类型
        public int MidLineType
        {
            get
            {
                return _MidLineType;
            }
            set
            {
                _MidLineType = value;
            }
        }

        //设置游标线颜色
        public System.Drawing.Color CursorLineColor
        {
            get { return _CursorLineColor; }
            set { _CursorLineColor = value; }
        }

        //设置游标线的类型
        public int CursorLineType
        {
            get
            {
                return _CursorLineType;
            }
            set
            {
                _CursorLineType = value;
            }
        }

        // 添加桩长小数位数
        public int PileLengthDecimal
        {
            get
            {
                return _PileLengthDecimal;
            }
            set
            {
                _PileLengthDecimal = value;
            }
        }

        public int Int32LookMode
        {
            get { return _Int32LookMode; }
            set { _Int32LookMode = value; }
        }
    }
}
