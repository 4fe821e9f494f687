/*
 * Drives an analysis screen with three stacked panels: the selected pulse curve with its message
 * overlay, a 3-D model, and a calculated curve with its own overlay. The boolean dependency
 * properties act as one-shot triggers. OnPropertyChanged reacts when one turns true and queues the
 * matching handler on the Dispatcher. The handler then sets the flag back to false, so the next
 * true counts again. WaveExtend and WaveCompress both end by raising IsRefreshAnalyseView, so both
 * lead into RefreshAnalyseView, which reads the selected wave and analysis type from
 * App.PRTWaveParaMsg and asks each panel to redraw. Scrolling the model panel moves the other two,
 * and scrolling the top panel stores its offset and widths in App.PRTWaveParaMsg for export.
 */
using log4net;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace GARNOMEX
{
    /// <summary>
    /// 分析视图界面
    /// </summary>
    public partial class AnalyseDisplayView : UserControl
    {
        /// <summary>
        /// 波形分析类型
        /// </summary>
        private AnalyseWaveType _analyseWaveType = AnalyseWaveType.Spectrum;
        /// <summary>
        /// 是否刷新分析界面
        /// </summary>
        public static readonly DependencyProperty IsRefreshAnalyseViewProperty = DependencyProperty.Register("IsRefreshAnalyseView",
             typeof(bool), typeof(AnalyseDisplayView), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        /// <summary>
        /// Trigger for expanding the wave: setting it to true queues WaveExtend, which sets it back
        /// to false once it has run.
        /// </summary>
        public static readonly DependencyProperty IsExtendProperty = DependencyProperty.Register("IsExtend",
             typeof(bool), typeof(AnalyseDisplayView), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        /// <summary>
        /// Trigger for compressing the wave: setting it to true queues WaveCompress.
        /// </summary>
        public static readonly DependencyProperty IsCompressProperty = DependencyProperty.Register("IsCompress",
             typeof(bool), typeof(AnalyseDisplayView), new SampleMetadata(false, SampleMetadataOptions.SampleOption));


        /// <summary>
        /// Plain field-backed value; RefreshAnalyseView and SwitchToAnalyseView read the analysis
        /// type from App.PRTWaveParaMsg instead of from here.
        /// </summary>
        public AnalyseWaveType EAnalyseWaveType { get => _analyseWaveType; set => _analyseWaveType = value; }

        /// <summary>
        /// Setting this to true schedules RefreshAnalyseView, which clears it again; setting it to
        /// false only stores the value.
        /// </summary>
        public bool IsRefreshAnalyseView
        {
            get { return (bool)GetValue(IsRefreshAnalyseViewProperty); }
            set { SetValue(IsRefreshAnalyseViewProperty, value); }
        }
        public bool IsExtend
        {
            get { return (bool)GetValue(IsExtendProperty); }
            set { SetValue(IsExtendProperty, value); }
        }
        public bool IsCompress
        {
            get { return (bool)GetValue(IsCompressProperty); }
            set { SetValue(IsCompressProperty, value); }
        }

        public AnalyseDisplayView()
        {
            InitializeComponent();

            // Two-way binding to STRState of the project parameters, pushing each change to the
            // source as soon as the target property changes rather than on focus loss.
            System.Windows.Data.Binding myBinding = new System.Windows.Data.Binding("STRState");  // STR状态
            myBinding.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            myBinding.Mode = System.Windows.Data.BindingMode.TwoWay;
            myBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
        }

        /// <summary>
        /// 波形界面数据更新的响应
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Notifications whose new and old value are the same object are ignored.
            if (e.NewValue == e.OldValue)
            {
                return;
            }

            string strPropName = e.Property.Name;
            // Size or visibility changes queue AdjustAnalyseDisplayView, so the width re-sync runs
            // later on the UI thread rather than inside the change notification.
            if (string.Compare(strPropName, "ActualHeight") == 0 || string.Compare(strPropName, "ActualWidth") == 0 || string.Compare(strPropName, "IsVisible") == 0)
            {
                Dispatcher.BeginInvoke(new AnalyseDisplaySizeChange(AdjustAnalyseDisplayView));
            }

            // Only a change to true starts work. When the handler resets the flag to false, that
            // change comes back through here but fails the value check.
            if (string.Compare(strPropName, "IsRefreshAnalyseView") == 0 && IsRefreshAnalyseView)
            {
                Dispatcher.BeginInvoke(new AnalyseDisplayViewchange(RefreshAnalyseView));
            }
            if (string.Compare(strPropName, "IsExtend") == 0 && IsExtend)
            {
                Dispatcher.BeginInvoke(new AnalyseDisplayViewWaveExtend(WaveExtend));
            }
            if (string.Compare(strPropName, "IsCompress") == 0 && IsCompress)
            {
                Dispatcher.BeginInvoke(new AnalyseDisplayViewWaveCompress(WaveCompress));
            }
        }

        /// <summary>
        /// 调整界面大小
        /// </summary>
        public void AdjustAnalyseDisplayView()
        {
            int ipoint = App.PRTWaveParaMsg.Int32DisplayPointCount;
            // Each inner grid takes the viewport width of its own ScrollViewer, so the content
            // fits the visible area until something widens it.
            GridPRTCurveAlanyse.Width = this.SV1.ActualWidth;
            GridPRTCurveAlanyseCal.Width = this.SV3.ActualWidth;
            GridAnalyseModel.Width = this.SV2.ActualWidth;
            ////设置波形显示区数据
            double dWidth;
            dWidth = this.SV1.ActualWidth;
        }

        /// <summary>
        /// 波形压缩
        /// </summary>
        private void WaveCompress()
        {
            int iDisplayPointCount = App.PRTWaveParaMsg.Int32DisplayPointCount;
            // When the display point count is already 3 or higher, it returns without changing
            // anything.
            if (iDisplayPointCount >= 3)
            {
                return;
            }
            //同时显示波形更新
            int iPointCount;
            iPointCount = 0;
            // This is the ratio of the point count at level 0 to the count at the current level.
            // ChangeWidthBydExtendProportion then raises IsRefreshAnalyseView, so the actual
            // redraw happens in RefreshAnalyseView.
            double dExtendProportion = App.PRTWaveParaMsg.GetPointCount(iPointCount) / App.PRTWaveParaMsg.GetPointCount(iDisplayPointCount);
            ChangeWidthBydExtendProportion(dExtendProportion);

            //恢复视标计数
            IsCompress = false;
        }

        /// <summary>
        /// 恢复波形到0(全部展开)
        /// </summary>
        public void RecoverAnalyseDisplayViewWaveExtendToZero(int iDisplayPointCount)
        {
            //同时显示波形更新
            int iPointCount;
            iPointCount = 0;
            // Public entry point for callers that supply the level themselves. It computes the
            // same ratio as WaveExtend but has no trigger flag to reset.
            double dExtendProportion = App.PRTWaveParaMsg.GetPointCount(iPointCount) / App.PRTWaveParaMsg.GetPointCount(iDisplayPointCount);
            ChangeWidthBydExtendProportion(dExtendProportion);
        }

        /// <summary>
        /// 波形展开调整
        /// </summary>
        private void WaveExtend()
        {
            //获取显示点数队列
            int iDisplayPointCount = App.PRTWaveParaMsg.Int32DisplayPointCount;
            // Levels of 0 or below count as fully expanded, so nothing happens.
            if (iDisplayPointCount <= 0)
            {
                return;
            }
            //同时显示波形更新
            int iPointCount;
            iPointCount = 0;
            double dExtendProportion = App.PRTWaveParaMsg.GetPointCount(iPointCount) / App.PRTWaveParaMsg.GetPointCount(iDisplayPointCount);
            ChangeWidthBydExtendProportion(dExtendProportion);

            //恢复视标计数
            IsExtend = false;
        }

        /// <summary>
        /// 通过展开因子更改波形状态
        /// </summary>
        /// <param name="dExtendProportion">展开因子</param>
        private void ChangeWidthBydExtendProportion(double dExtendProportion)
        {
            // If the flag is still true from a request that has not run yet, setting it again
            // raises no change, and the one refresh already queued serves both requests.
            IsRefreshAnalyseView = true;
        }

        /// <summary>
        /// 更新回溯脉搏波形
        /// </summary>
        private void RefreshAnalyseView()
        {
            //更新波形
            this.PRTCurveAnalyse.INT32CurveIndex = App.PRTWaveParaMsg.Int32CurrentSelectWave;

            // The analysis type and wave index must be set before InitData, so the calculated
            // curve prepares data for the selected wave and kind.
            this.PRTCurveCalAnalyse.EAnalyseWaveType = App.PRTWaveParaMsg.EAnalyseWaveType;
            this.PRTCurveCalAnalyse.INT32CurveIndex = App.PRTWaveParaMsg.Int32CurrentSelectWave;

            this.PRTCurveCalAnalyse.InitData();
            this.PRTCurveAnalyseCalMsg.Int32MessageType = 2;
            this.PRTCurveCalAnalyse.IsReDraw = true;

            //更新三维图
            PRTAnalyseModel.SetValue(App.PRTWaveParaMsg, 0, -1, 2);
            PRTAnalyseModel.IsReDraw = true;

            //更新视标
            this.PRTCurveAnalyse.BisSelect = true;
            // The top curve is redrawn with its selection marker turned on.
            this.PRTCurveAnalyse.IsReDraw = true;

            //恢复视标计数
            IsRefreshAnalyseView = false;
        }

        /// <summary>
        /// 更新分析波形信息
        /// </summary>
        public void UpdateAnalyseWaveMsg(int Int32Integral, float FA, float FV, float FD, float FT, float FDL, float FL, float PT, float WS, float MS,
            float FmaxY)
        {
            // The values are passed on in the same order with a trailing 0, and the overlay is
            // asked to repaint.
            PRTCurveAnalyseMsg.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL, PT, WS, MS,
                FmaxY, 0);
            PRTCurveAnalyseMsg.IsReDraw = true;
        }

        /// <summary>
        /// 更新计算波形信息
        /// </summary>
        public void UpDataAnalyseWaveCalMsg(float fFmax, float fF, float fFA, float fFDFre, float fDLen)
        {
            // The calculated-curve overlay gets the five values, then repaints.
            PRTCurveAnalyseCalMsg.SetAnalyseWaveMsgValue(fFmax,fF,  fFA, fFDFre, fDLen);
            PRTCurveAnalyseCalMsg.IsReDraw = true;
        }

        /// <summary>
        /// 将回溯界面波形切换到自己所在大小
        /// </summary>
        public void SwitchToAnalyseView()
        {
            MainWindow cMainWindow;
            cMainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            // The top overlay always uses a bottom margin of 15; the bottom overlay's margin
            // depends on the selected wave and the analysis type.
            PRTCurveAnalyseMsg.Int32BottomMargin = 15;

            // For wave 0 the grid width is left as it is and only the margin changes: 20 for
            // Spectrum, 30 for other types.
            if (App.PRTWaveParaMsg.Int32CurrentSelectWave == 0)
            {  //这里存在屏幕分辨率的影响，可能性比较大
                if (App.PRTWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.Spectrum)
                {
                    PRTCurveAnalyseCalMsg.Int32BottomMargin = 20;
                }
                else
                {
                    PRTCurveAnalyseCalMsg.Int32BottomMargin = 30;
                }
            }
            else
            {
                // For other waves, Spectrum copies the viewport width of the main display's
                // scrollViewer0 with margin 0, while other types copy the width of GridPRTCurve
                // with margin 30.
                if (App.PRTWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.Spectrum)
                {
                    GridPRTCurveAlanyseCal.Width = cMainWindow.myMainView.curveStaff.mainDisplayView.scrollViewer0.ActualWidth;
                    PRTCurveAnalyseCalMsg.Int32BottomMargin = 0;
                }
                else
                {
                    GridPRTCurveAlanyseCal.Width = cMainWindow.myMainView.curveStaff.mainDisplayView.GridPRTCurve.ActualWidth;
                    PRTCurveAnalyseCalMsg.Int32BottomMargin = 30;
                }
            }
            // Repaints so the new margin and width take effect.
            PRTCurveAnalyseCalMsg.IsReDraw = true;
        }

        /// <summary>
        /// 视口滚动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SV1ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Records the top panel's scroll state so an export can reproduce the visible slice.
            double dOff;
            double dViewLength;
            double dTotalLength;
            dOff = this.SV1.HorizontalOffset;
            dViewLength = SV1.ActualWidth;
            dTotalLength = this.PRTCurveAnalyse.ActualWidth;
            //保存数据
            App.PRTWaveParaMsg.I32ExpoortTotalLength = (int)dTotalLength;
            App.PRTWaveParaMsg.I32EportViewLength = (int)dViewLength;
            App.PRTWaveParaMsg.I32ExportOffset = (int)dOff;
        }

        private void SV2ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // SV2 drives the other two panels. Moving SV1 fires SV1ScrollChanged, which saves the
            // export values. SV3 has no handler of its own, so scrolling it moves nothing else.
            this.SV1.ScrollToHorizontalOffset(this.SV2.HorizontalOffset);
            this.SV3.ScrollToHorizontalOffset(this.SV2.HorizontalOffset);
        }
    }
}
