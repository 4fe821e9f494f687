/*
 * Hosts one waveform curve, its model and its measurement readout in a horizontally scrolling
 * grid, and drives their redraws through three bool flags. Setting IsRefreshSingleWaveView,
 * IsExtend or IsCompress to true makes OnPropertyChanged queue a handler on the dispatcher. Each
 * handler that runs to its end sets its own flag back to false, so a later true counts as a change
 * again. Extend and compress both end by raising the refresh flag, so a scale change always leads
 * to a redraw. Size and visibility changes resize the grid, and every scroll stores the offset and
 * widths in App.PRTWaveParaMsg for export.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GARNOMEX
{
    /// <summary>
    /// SingleWaveDisplayView.xaml 的交互逻辑
    /// </summary>
    public partial class SingleWaveDisplayView : UserControl
    {
        /// <summary>
        /// Setting this to true queues RefreshView, which sets it back to false when it finishes.
        /// </summary>
        public static readonly DependencyProperty IsRefreshSingleWaveViewProperty = DependencyProperty.Register(
"IsRefreshSingleWaveView", typeof(bool), typeof(SingleWaveDisplayView),
  new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        public bool IsRefreshSingleWaveView
        {
            get { return (bool)GetValue(IsRefreshSingleWaveViewProperty); }
            set { SetValue(IsRefreshSingleWaveViewProperty, value); }
        }

        /// <summary>
        /// Setting this to true queues WaveExtend, which clears it when it finishes.
        /// </summary>
        public static readonly DependencyProperty IsExtendProperty = DependencyProperty.Register(
"IsExtend", typeof(bool), typeof(SingleWaveDisplayView),
  new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        public bool IsExtend
        {
            get { return (bool)GetValue(IsExtendProperty); }
            set { SetValue(IsExtendProperty, value); }
        }

        /// <summary>
        /// Setting this to true queues WaveCompress, which clears it when it finishes.
        /// </summary>
        public static readonly DependencyProperty IsCompressProperty = DependencyProperty.Register(
"IsCompress", typeof(bool), typeof(SingleWaveDisplayView),
  new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        public bool IsCompress
        {
            get { return (bool)GetValue(IsCompressProperty); }
            set { SetValue(IsCompressProperty, value); }
        }

        public SingleWaveDisplayView()
        {
            InitializeComponent();
            Binding STRStateBinding = new Binding("STRState");
            STRStateBinding.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            STRStateBinding.Mode = BindingMode.TwoWay;
            STRStateBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
        }

        /// <summary>  
        /// 属性修改事件  
        /// </summary>  
        /// <param name="e">改变参数</param>  
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.NewValue == e.OldValue)
                return;
            string propertyname = e.Property.Name;
            // Changes to layout size or visibility queue a grid resize, which then runs later on
            // the UI thread rather than inside this notification.
            if (string.Compare(propertyname, "ActualHeight") == 0 ||
                string.Compare(propertyname, "ActualWidth") == 0 ||
                string.Compare(propertyname, "IsVisible") == 0)
            {
                Dispatcher.BeginInvoke(new SingleDisplaySizeChange(AdjustSingleDisplayView), new object[] { });
            }
            // Each flag check also tests the new value, so a handler that resets its flag to false
            // queues nothing more.
            if ((string.Compare(propertyname, "IsRefreshSingleWaveView") == 0) && IsRefreshSingleWaveView)
            {
                Dispatcher.BeginInvoke(new SingleWaveDisplayViewchange(RefreshView), new object[] { });
            }
            if ((string.Compare(propertyname, "IsExtend") == 0) && IsExtend)
            {
                Dispatcher.BeginInvoke(new SingleWaveExtendChange(WaveExtend), new object[] { });
            }
            if ((string.Compare(propertyname, "IsCompress") == 0) && IsCompress)
            {
                Dispatcher.BeginInvoke(new SingleWaveCompressChange(WaveCompress), new object[] { });
            }
        }
        /// <summary>
        /// 窗口更改时更新显示曲线，并确定曲线宽度
        /// </summary>
        public void AdjustSingleDisplayView()
        { 
            int i32TotalPoint = 0;
            int iDisplay = App.PRTWaveParaMsg.Int32DisplayPointCount;
            double dWidthProper = (App.PRTWaveParaMsg.GetPointCount(i32TotalPoint) / App.PRTWaveParaMsg.GetPointCount(iDisplay));
           // The grid takes the scroll viewer's current width, so the curve fills the visible
           // area.
           SinglePRTGrid.Width = SV.ActualWidth;
        }
        /// <summary>
        /// 恢复显示曲线到最小的状态，并确定曲线宽度
        /// </summary>
        public void RecoverSingleDisplayViewWaveExtendToZero(int iDisplayPointCount)
        {
            int i32TotalPoint = 0;
            // The width ratio divides the point count for a total of 0 by the count for the given
            // display setting; if these gave 4000 and 1000, the grid becomes four times the viewer
            // width.
            double dWidthProper = (App.PRTWaveParaMsg.GetPointCount(i32TotalPoint) / App.PRTWaveParaMsg.GetPointCount(iDisplayPointCount));
            SinglePRTGrid.Width = SV.ActualWidth * dWidthProper;
        }


        private void WaveExtend()
        {
            int iDisplay = App.PRTWaveParaMsg.Int32DisplayPointCount;
            // A display count of zero or below leaves the scale as it is and clears IsExtend.
            if (iDisplay <= 0)
            { IsExtend = false; return; }
            int i32TotalPoint = 0;
            double dWidthProper = (App.PRTWaveParaMsg.GetPointCount(i32TotalPoint) / App.PRTWaveParaMsg.GetPointCount(iDisplay));
            ChangeWidthBydExtendProportion(dWidthProper);
            IsExtend = false;
        }
        private void WaveCompress()
        {
            int iDisplay = App.PRTWaveParaMsg.Int32DisplayPointCount;
            // A count of 3 or more clears IsCompress and returns at once.
            if (iDisplay >= 3)
            { IsCompress = false; return; }
            int i32TotalPoint = 0;
            double dWidthProper = (App.PRTWaveParaMsg.GetPointCount(i32TotalPoint) / App.PRTWaveParaMsg.GetPointCount(iDisplay));
            ChangeWidthBydExtendProportion(dWidthProper);
            IsCompress = false;
        }

        /// <summary>
        /// Raises IsRefreshSingleWaveView, which makes OnPropertyChanged queue RefreshView, so
        /// extend and compress both end in a redraw.
        /// </summary>
        private void ChangeWidthBydExtendProportion(double dExtendProportion)
        {
            IsRefreshSingleWaveView = true;
        }

        private void RefreshView()
        {
            // The curve is pointed at the currently selected wave before it is marked selected and
            // asked to redraw.
            SinglePRTCurve.INT32CurveIndex  = App.PRTWaveParaMsg.Int32CurrentSelectWave;
            SinglePRTCurve.BisSelect = true;
            SinglePRTCurve.IsReDraw = true;
            SinglePRTModel.SetValue(App.PRTWaveParaMsg, 0, -1, 2);
            SinglePRTModel.IsReDraw = true;
            // This is reset last, so a later true is a fresh change and queues another refresh.
            IsRefreshSingleWaveView = false;
        }


        /// <summary>
        /// 更新显示波形的相关参数信息
        /// </summary>
        /// <param name="Int32Integral"> 波形积分值 </param>
        /// <param name="FA"> 波形取得的最大峰值(mm) </param>
        /// <param name="FV"> 波形取得的最大振速(cm/s)  </param>
        /// <param name="FD"> 波形取得的最大振动频率值(Hz) </param>
        /// <param name="FT">当前光标线选取确定的波形时间 </param>
        /// <param name="FDL">当前相对位移(mm) </param>
        /// <param name="FL">当前回弹伸长(mm) </param>
        /// <param name="PT">当前波形波峰时间点(毫秒)</param>
        /// <param name="WS">当前波形的应力波波速(m/s) </param>
        /// <param name="MS">当前波形的质点速度(cm/s) </param>
        /// <param name="FmaxY">翻译后显示的Y坐标 </param>
        public void UpdateSingleWaveMsg(int Int32Integral, 
            float FA, float FV, float FD, float FT, float FDL, float FL, float PT, float WS, float MS, float FmaxY)
        {
            // All measured values go to the readout along with a trailing 0, and the readout is
            // then flagged to redraw.
            SinglePRTCurveMsg.SetWaveMsgValue(Int32Integral, FA, FV,
              FD, FT, FDL, FL, PT, WS, MS, FmaxY, 0);
            SinglePRTCurveMsg.IsReDraw = true;
        }
        public void SwitchToSingleView()
        {
        }

        /// <summary>
        /// Runs on every scroll, extent or viewport change and stores three pixel values for
        /// export. The int cast truncates each of them: an offset of 250.7, a viewer width of 800.4
        /// and a curve width of 3200 are stored as 250, 800 and 3200.
        /// </summary>
        private void SV_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            //曲线长度发生变化时，获取屏幕宽度，总长度,主区域衡坐标调整存储时间修改
            double I32Width = SV.HorizontalOffset;
            double I32EportViewLength = SV.ActualWidth;
            double I32TotalLength = SinglePRTCurve.ActualWidth;

            App.PRTWaveParaMsg.I32ExpoortTotalLength = (int)I32TotalLength;
            App.PRTWaveParaMsg.I32EportViewLength = (int)I32EportViewLength;
            App.PRTWaveParaMsg.I32ExportOffset = (int)I32Width;
        }

    }
}
