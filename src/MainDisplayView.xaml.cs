/*
 * Lays out one main chart and fifteen channel charts, each a curve stacked over a model strip,
 * with a matching information panel in a parallel column, and keeps them sized, shown, highlighted
 * and scrolled from the shared App.PRTWaveParaMsg state. The three Boolean dependency properties
 * act as one-shot requests: setting one to true makes OnPropertyChanged queue the matching work on
 * the Dispatcher, and that work sets the flag back to false. Changes to ActualHeight or
 * ActualWidth go through the same handler, which rescales every height and then every width. Each
 * width change raises IsRefreshMainView, which queues CurverControl to re-apply visibility,
 * selection and width. Controls are reached either by field or by building names such as
 * "PRTCurve"+n for FindName, so an index with no matching name is skipped without error. The
 * scroll handlers keep the channel column and the panel column at the same vertical offset and
 * store the horizontal viewport in App.PRTWaveParaMsg for export.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace GARNOMEX
{
    /// <summary>
    /// MainDisplayView.xaml 的交互逻辑
    /// </summary>
    public partial class MainDisplayView : UserControl
    {
        /// <summary>
        /// dependency property for ut is refresh main view
        /// </summary>
        public static readonly DependencyProperty IsRefreshMainViewProperty =
            DependencyProperty.Register("IsRefreshMainView", typeof(Boolean), typeof(MainDisplayView),
            new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        /// <summary>
        /// dependency property for ut is extend
        /// </summary>
        public static readonly DependencyProperty IsExtendProperty =
            DependencyProperty.Register("IsExtend", typeof(Boolean), typeof(MainDisplayView),
            new SampleMetadata(false, SampleMetadataOptions.SampleOption));


        /// <summary>
        /// dependency property for ut is compress
        /// </summary>
        public static readonly DependencyProperty IsCompressProperty =
            DependencyProperty.Register("IsCompress", typeof(Boolean), typeof(MainDisplayView),
            new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        public MainDisplayView()
        {
            // Creates every named curve, model and panel. All other methods reach them by field or
            // FindName, so none of them may run before this call.
            InitializeComponent();
        }
        /// <summary>
        /// 获取或设置是否重绘主视图
        /// </summary>
        public Boolean IsRefreshMainView
        {
            // Setting this to true queues CurverControl. CurverControl sets it back to false when
            // it finishes, so the next true starts a new refresh.
            set { SetValue(IsRefreshMainViewProperty, value); }
            get { return (Boolean)GetValue(IsRefreshMainViewProperty); }
        }
        /// <summary>
        /// 获取或设置是否拉伸
        /// </summary>
        public Boolean IsExtend
        {
            // Setting this to true queues Extend, which clears the flag again after resizing the
            // selected chart.
            set { SetValue(IsExtendProperty, value); }
            get { return (Boolean)GetValue(IsExtendProperty); }
        }
        /// <summary>
        /// 获取或设置是否压缩
        /// </summary>
        public Boolean IsCompress
        {
            // Setting this to true queues Compress, which clears the flag again after resizing the
            // selected chart.
            set { SetValue(IsCompressProperty, value); }
            get { return (Boolean)GetValue(IsCompressProperty); }
        }
        /// <summary>
        /// 当属性改变的时候调用该函数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.NewValue == e.OldValue)
                return;
            String strTag = e.Property.Name;
            // Both size properties queue the same rescale, so a resize that changes width and
            // height together queues AdjuseMainDisplaySize twice. The work is queued on the
            // Dispatcher, not run inside the property-change notification.
            if (string.Compare(strTag, "ActualHeight") == 0
                || string.Compare(strTag, "ActualWidth") == 0)//界面缩放
                this.Dispatcher.BeginInvoke(new MainDisplaySizeChange(AdjuseMainDisplaySize));

            // The test on IsRefreshMainView means only a change to true queues work. The reset to
            // false at the end of CurverControl falls through here, so the refresh does not loop.
            if (string.Compare(strTag, "IsRefreshMainView") == 0 && IsRefreshMainView)//刷新界面
                this.Dispatcher.BeginInvoke(new MainDisplayViewchange(CurverControl));

            // As with the refresh flag, only the change to true queues Extend; Extend's own reset
            // to false does nothing here.
            if (string.Compare(strTag, "IsExtend") == 0 && IsExtend)//拉伸波形
                this.Dispatcher.BeginInvoke(new MainDisplayExtend(Extend));

            if (string.Compare(strTag, "IsCompress") == 0 && IsCompress)//压缩波形
                this.Dispatcher.BeginInvoke(new MainDisplayCompress(Compress));

        }

        /// <summary>
        /// 根据用户改变的窗口大小动态调整波形控件的大小
        /// </summary>
        public void AdjuseMainDisplaySize()
        {
            // Every height below is a fixed fraction of this view's ActualHeight, so all charts
            // and panels grow and shrink together with the window.
            double dWaveRatio = 0.30254777070063693;
            double dMsgRatio = 0.23248407643312102;
            double dWaveDispalyRatio = 0.8245614035087719;// 220 / 267 = 0.824;波形显示控件所占比
            double dModelDispalyRatio = 0.771689497716895;//690/895 = 0.771;弦高显示控件所占比

            // Worked example with ActualHeight 800: the main pair gets 800 × 0.30255 ≈ 242.0,
            // which splits into a curve of about 199.6 and a model strip of about 42.5.
            PRTCurve0.Height = ActualHeight * dWaveRatio * dWaveDispalyRatio;
            // Curve0 and Mode0 together fill exactly ActualHeight * dWaveRatio. That is the height
            // given to PRTCurveMsg0 below, so the main chart and its panel stay the same height.
            PRTMode0.Height = ActualHeight * dWaveRatio * (1-dWaveDispalyRatio);

            // The main curve's font height gets the same value as each channel curve's height.
            PRTCurve0.DDisplayFontHeight = ActualHeight * dMsgRatio*dModelDispalyRatio;

            // Each channel's curve and model together fill exactly ActualHeight * dMsgRatio, the
            // height given to every PRTCurveMsg below. This keeps channel n level with panel n, so
            // mirrored vertical offsets show the same channel in both columns. At 800 the pair is
            // about 186.0, split into about 143.5 and 42.5.
            PRTCurve1.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode1.Height = ActualHeight * dMsgRatio *(1- dModelDispalyRatio);

            PRTCurve2.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode2.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve3.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode3.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve4.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode4.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve5.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode5.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve6.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode6.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve7.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode7.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve8.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode8.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve9.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode9.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve10.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode10.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve11.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode11.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve12.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode12.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve13.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode13.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve14.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode14.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);

            PRTCurve15.Height = ActualHeight * dMsgRatio * dModelDispalyRatio;
            PRTMode15.Height = ActualHeight * dMsgRatio * (1 - dModelDispalyRatio);
             
            // Truncated to an integer, so at ActualHeight 800 the value 185.99 becomes 185.
            PRTCurveMsg0.Int32DisplayFontLength = (int)(ActualHeight * dMsgRatio);
            PRTCurveMsg0.Height = ActualHeight * dWaveRatio;

            // These heights must stay equal to each channel's curve-plus-model height, or the two
            // scrolled columns drift apart as the user scrolls down.
            PRTCurveMsg1.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg2.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg3.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg4.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg5.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg6.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg7.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg8.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg9.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg10.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg11.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg12.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg13.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg14.Height = ActualHeight * dMsgRatio;
            PRTCurveMsg15.Height = ActualHeight * dMsgRatio;

            // Widths are set after the heights. This call ends by setting IsRefreshMainView to
            // true, which queues CurverControl.
            AdjuseExtendWidth();
        }
        /// <summary>
        /// 根据拉伸比例确定页面宽度
        /// </summary>
        public void AdjuseExtendWidth()
        {
            // The bound is inclusive, so WaveChnNumber + 1 charts are handled: the main chart plus
            // the channels. With WaveChnNumber 3, indexes 0 to 3 are resized. An index above 15
            // matches no case in ChangeWidthBydExtendProportion.
            for (Int32 i = 0; i <= App.PRTWaveParaMsg.WaveChnNumber; i++)
            {
                double dE_Proportion = 1;
                // The proportion stays 1 when DisplayPointCountList is null or has no entry for
                // index i.
                if (App.PRTWaveParaMsg.DisplayPointCountList != null && i < App.PRTWaveParaMsg.DisplayPointCountList.Count)
                    dE_Proportion = App.PRTWaveParaMsg.GetPointCount(0) / App.PRTWaveParaMsg.GetPointCount(App.PRTWaveParaMsg.DisplayPointCountList[i]);

                // Each call sets IsRefreshMainView to true. Only the first change from false
                // queues CurverControl; later calls set the same value and raise no change.
                ChangeWidthBydExtendProportion(i, dE_Proportion);
                
            }
        }
        /// <summary>
        /// 压缩波形
        /// </summary>
        private void Compress()
        {
            // Int32DisplayPointCount is the index passed to GetPointCount. Compress does nothing
            // when it is 3 or more, and the flag is then cleared.
            Int32 iSelectWave = App.PRTWaveParaMsg.Int32DisplayPointCount;
            if (iSelectWave >= 3)
            {
                IsCompress = false;
                return;
            }
            Int32 i0wave = 0;
            double dProportion = App.PRTWaveParaMsg.GetPointCount(i0wave) / App.PRTWaveParaMsg.GetPointCount(iSelectWave);
            // Only the chart at Int32CurrentSelectWave is resized. Its index goes through the same
            // 0–15 switch as every other width change.
            ChangeWidthBydExtendProportion(App.PRTWaveParaMsg.Int32CurrentSelectWave, dProportion);
            // Clearing the flag lets the next true start a new compress. OnPropertyChanged ignores
            // this false value.
            IsCompress = false;
        }
        
        /// <summary>
        /// 拉伸波形
        /// </summary>
        private void Extend()
        {
            // This guard mirrors the one in Compress: nothing happens when the index is 0 or
            // below, and IsExtend is then cleared.
            Int32 iSelectWave = App.PRTWaveParaMsg.Int32DisplayPointCount;
            if (iSelectWave <= 0)
            {
                IsExtend = false;
                return;
            }
            Int32 i0wave = 0;
            double dProportion = App.PRTWaveParaMsg.GetPointCount(i0wave) / App.PRTWaveParaMsg.GetPointCount(iSelectWave);
            // As in Compress, only the currently selected chart is resized.
            ChangeWidthBydExtendProportion(App.PRTWaveParaMsg.Int32CurrentSelectWave, dProportion);
            // Clearing the flag lets the next true start a new extend.
            IsExtend = false;

        }
        /// <summary>
        /// 根据拉伸比例改变波形宽度
        /// </summary>
        /// <param name="iSelectWave">拉伸或压缩波形（0，1，2，3，4）</param>
        /// <param name="dExtendProportion">拉伸比例</param>
        private void ChangeWidthBydExtendProportion(Int32 iSelectWave,double dExtendProportion)
        {
            // Index 0 is the main chart and 1 to 15 are the channels. Any other index changes no
            // width but still reaches the refresh request at the end.
            switch (iSelectWave)
            {
                case 0:
                    // Each curve and its model strip get the same width, read from the main scroll
                    // viewer's current ActualWidth.
                    PRTCurve0.Width = scrollViewer0.ActualWidth;
                    PRTMode0.Width = scrollViewer0.ActualWidth;
                    break;
                case 1:
                    // Channel charts also take scrollViewer0's width, not scrollViewer's, so every
                    // chart ends up with one common width. The export code relies on this when it
                    // reads PRTCurve1.ActualWidth for whichever channel is selected.
                    PRTCurve1.Width = scrollViewer0.ActualWidth ;
                    PRTMode1.Width = scrollViewer0.ActualWidth;
                    break;
                case 2:
                    PRTCurve2.Width = scrollViewer0.ActualWidth;
                    PRTMode2.Width = scrollViewer0.ActualWidth;
                    break;
                case 3:
                    PRTCurve3.Width = scrollViewer0.ActualWidth;
                    PRTMode3.Width = scrollViewer0.ActualWidth;
                    break;
                case 4:
                    PRTCurve4.Width = scrollViewer0.ActualWidth;
                    PRTMode4.Width = scrollViewer0.ActualWidth;
                    break;
                case 5:
                    PRTCurve5.Width = scrollViewer0.ActualWidth;
                    PRTMode5.Width = scrollViewer0.ActualWidth;
                    break;
                case 6:
                    PRTCurve6.Width = scrollViewer0.ActualWidth;
                    PRTMode6.Width = scrollViewer0.ActualWidth;
                    break;
                case 7:
                    PRTCurve7.Width = scrollViewer0.ActualWidth;
                    PRTMode7.Width = scrollViewer0.ActualWidth;
                    break;
                case 8:
                    PRTCurve8.Width = scrollViewer0.ActualWidth;
                    PRTMode8.Width = scrollViewer0.ActualWidth;
                    break;
                case 9:
                    PRTCurve9.Width = scrollViewer0.ActualWidth;
                    PRTMode9.Width = scrollViewer0.ActualWidth;
                    break;
                case 10:
                    PRTCurve10.Width = scrollViewer0.ActualWidth;
                    PRTMode10.Width = scrollViewer0.ActualWidth;
                    break;
                case 11:
                    PRTCurve11.Width = scrollViewer0.ActualWidth;
                    PRTMode11.Width = scrollViewer0.ActualWidth;
                    break;
                case 12:
                    PRTCurve12.Width = scrollViewer0.ActualWidth;
                    PRTMode12.Width = scrollViewer0.ActualWidth;
                    break;
                case 13:
                    PRTCurve13.Width = scrollViewer0.ActualWidth;
                    PRTMode13.Width = scrollViewer0.ActualWidth;
                    break;
                case 14:
                    PRTCurve14.Width = scrollViewer0.ActualWidth;
                    PRTMode14.Width = scrollViewer0.ActualWidth;
                    break;
                case 15:
                    PRTCurve15.Width = scrollViewer0.ActualWidth;
                    PRTMode15.Width = scrollViewer0.ActualWidth;
                    break;
            }
            // Requests a refresh. CurverControl reaches this line through AdjuseExtendWidth while
            // the flag is already true, so it queues no second run of itself and then clears the
            // flag.
            IsRefreshMainView = true;
        }
        /// <summary>
        /// 还原波形为零点压缩状态
        /// </summary>
        /// <param name="iDisplayPointCount">当前压缩比例（0,1,2,3）</param>
        public void RecoverMainDisplayViewWaveExtendToZero(Int32 iDisplayPointCount)
        {
            // Covers the same WaveChnNumber + 1 charts as AdjuseExtendWidth.
            for (Int32 iSelectWave = 0; iSelectWave < App.PRTWaveParaMsg.WaveChnNumber + 1; iSelectWave++)
            {
                // The same proportion is computed for every chart from iDisplayPointCount, not
                // from a per-chart list.
                double dProportion = App.PRTWaveParaMsg.GetPointCount(0) / App.PRTWaveParaMsg.GetPointCount(iDisplayPointCount);
                ChangeWidthBydExtendProportion(iSelectWave, dProportion);
            }    
        }

        /*************************************************************/
        /// <summary>
        /// 选择要展示的波形
        /// </summary>
        /// <param name="data">0（超声波形），1，2，3，4,,依次类推</param>
        public void ControlSelectPRTCurve(int data)
        {
            // Exactly one of the sixteen flags is true, so exactly one curve and model pair is
            // highlighted. A value outside 0–15 leaves the current highlight as it is.
            switch (data)
            {
                case 0:                                  //超声波形
                    // The first argument drives PRTCurve0, the main chart in the upper scroll
                    // viewer.
                    IsPRTCureSelect(true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);                  
                    break;
                case 1:
                    IsPRTCureSelect(false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                    break;
                case 2:
                    IsPRTCureSelect(false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false);
                    break;
                case 3:
                    IsPRTCureSelect(false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false);
                    break;
                case 4:
                    IsPRTCureSelect(false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false);
                    break;
                case 5:
                    IsPRTCureSelect(false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false);
                    break;
                case 6:
                    IsPRTCureSelect(false, false, false, false, false, false, true, false,false, false, false, false, false, false, false, false);
                    break;
                case 7:
                    IsPRTCureSelect(false, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false);
                    break;
                case 8:
                    IsPRTCureSelect(false, false, false, false, false, false, false, false,true, false, false, false, false, false, false, false);
                    break;
                case 9:
                    IsPRTCureSelect(false, false, false, false, false, false, false, false, false, true, false, false, false, false, false, false);
                    break;
                case 10:
                    IsPRTCureSelect(false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, false);
                    break;
                case 11:
                    IsPRTCureSelect(false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false);
                    break;
                case 12:
                    IsPRTCureSelect(false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false);
                    break;
                case 13:
                    IsPRTCureSelect(false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false);
                    break;
                case 14:
                    IsPRTCureSelect(false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false);
                    break;
                case 15:
                    IsPRTCureSelect(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true);
                    break;
            }
            // Scrolls the channel column even when the selection did not change, so reselecting a
            // channel brings it back into view.
            AdjustScrollViewrBySelectIndex(data);
        }
        /// <summary>
        /// 调整滚动条位置
        /// </summary>
        /// <param name="SelectIndex">选中的索引</param>
        private void AdjustScrollViewrBySelectIndex(Int32 SelectIndex)
        {
            // Channel count is read from the shared parameters at call time, not cached.
            Int32 Int32WaveCount = App.PRTWaveParaMsg.WaveChnNumber;
            // Index 0 is the main chart in scrollViewer0, which never moves the channel column.
            // With three or fewer channels, this method never scrolls the channel column.
            if (SelectIndex > 0 && Int32WaveCount> 3)//第一个波形特殊处理，始终一个界面 
            {
                //根据选择的波形确定滚动条的位置
                double dOldViewTop = scrollViewer.VerticalOffset;
                double dOffset = dOldViewTop;
                double dScrollViewerActualHeight = scrollViewer.ActualHeight;
                double dHeightMsg = PRTCurveMsg1.ActualHeight;
                // GetOffset returns the curve's position inside its parent GridPRTCurve. That is
                // content coordinates, directly comparable with VerticalOffset.
                dOffset = System.Windows.Media.VisualTreeHelper.GetOffset(GetPRTCurveBySelectWave(SelectIndex)).Y;
                // Selected curve lies below the view: message height 190, curve at 1140, top at
                // 500 gives 500 < 1140 − 380 = 760. The view then scrolls to the curve two
                // channels earlier, so the selected one sits lower in the view.
                if (dOldViewTop < dOffset - (dHeightMsg*2))
                {
                    dOffset = System.Windows.Media.VisualTreeHelper.GetOffset(GetPRTCurveBySelectWave(SelectIndex - 2)).Y;
                    scrollViewer.ScrollToVerticalOffset(dOffset);//移动到显示视图的倒数第二个
                }
                else if (dOldViewTop > dOffset)
                {
                    dOffset = System.Windows.Media.VisualTreeHelper.GetOffset(GetPRTCurveBySelectWave(SelectIndex)).Y;
                    scrollViewer.ScrollToVerticalOffset(dOffset);
                }
                
            }
        }

        /// <summary>
        /// 设置曲线是否显示
        /// </summary>
        /// <param name="b1">波形0</param>
        /// <param name="b2">波形1</param>
        /// <param name="b3">波形2</param>
        /// <param name="b4">波形3</param>
        /// <param name="b5">波形4</param>
        /// <param name="b6">波形5</param>
        /// <param name="b7">波形6</param>
        /// <param name="b8">波形7</param>
        /// <param name="b9">波形8</param>
        /// <param name="b10">波形9</param>
        /// <param name="b11">波形10</param>
        /// <param name="b12">波形11</param>
        /// <param name="b13">波形12</param>
        /// <param name="b14">波形13</param>
        /// <param name="b15">波形14</param>
        /// <param name="b16">波形15</param>
        private void IsPRTCureSelect(bool b1, bool b2, bool b3,bool b4, 
                                            bool b5, bool b6, bool b7,bool b8,
                                            bool b9, bool b10, bool b11,bool b12,
                                             bool b13, bool b14, bool b15,bool b16)
        {
            // A curve and its model strip share one flag, so they are highlighted together. b1
            // drives the main chart and b2 to b16 drive channels 1 to 15.
            PRTCurve0.BisSelect = b1;
            PRTMode0.BisSelect = b1;

            PRTCurve1.BisSelect = b2;
            PRTMode1.BisSelect = b2;

            PRTCurve2.BisSelect = b3;
            PRTMode2.BisSelect = b3;

            PRTCurve3.BisSelect = b4;
            PRTMode3.BisSelect = b4;

            PRTCurve4.BisSelect = b5;
            PRTMode4.BisSelect = b5;

            PRTCurve5.BisSelect = b6;
            PRTMode5.BisSelect = b6;

            PRTCurve6.BisSelect = b7;
            PRTMode6.BisSelect = b7;

            PRTCurve7.BisSelect = b8;
            PRTMode7.BisSelect = b8;

            PRTCurve8.BisSelect = b9;
            PRTMode8.BisSelect = b9;

            PRTCurve9.BisSelect = b10;
            PRTMode9.BisSelect = b10;

            PRTCurve10.BisSelect = b11;
            PRTMode10.BisSelect = b11;

            PRTCurve11.BisSelect = b12;
            PRTMode11.BisSelect = b12;

            PRTCurve12.BisSelect = b13;
            PRTMode12.BisSelect = b13;

            PRTCurve13.BisSelect = b14;
            PRTMode13.BisSelect = b14;

            PRTCurve14.BisSelect = b15;
            PRTMode14.BisSelect = b15;

            PRTCurve15.BisSelect = b16;
            PRTMode15.BisSelect = b16;
        }
        /// <summary>
        /// 波形主显示控件可视设置
        /// </summary>
        public void CurverControl()
        {
            // Builds one visibility per channel. Entry i belongs to channel i + 1, because the
            // main chart is not in this list.
            List<System.Windows.Visibility> LSTvVisibility = new List<Visibility>();
            for (int i = 0; i < 15; i++)
            {
                // A channel with no entry in LSTBIsChNum, or with a false entry, is hidden.
                if (App.PRTWaveParaMsg.LSTBIsChNum.Count > i && App.PRTWaveParaMsg.LSTBIsChNum[i])
                {
                    LSTvVisibility.Add(Visibility.Visible);
                }
                else
                {
                    // Hidden still reserves layout space. Hidden rows keep their height, so the
                    // channel and panel columns keep their row positions and stay aligned.
                    LSTvVisibility.Add(Visibility.Hidden);
                }
            }
            // Order matters: visibility first, then selection (which may scroll the channel
            // column), then widths. The refresh flag is cleared last, once all three are applied.
            IsPRTCurveVisibilty(LSTvVisibility);
            ControlSelectPRTCurve(App.PRTWaveParaMsg.Int32CurrentSelectWave);
            AdjuseExtendWidth();
            IsRefreshMainView = false;
        }
        /// <summary>
        /// 波形主显示控件显示设置
        /// </summary>
        /// <param name="lstVisibility">0,1,2:可见性集合</param>
        private void IsPRTCurveVisibilty(List<System.Windows.Visibility> lstVisibility)
        {
            // The main chart and its model are redrawn every time, whatever the list holds.
            PRTCurve0.IsReDraw = true;
            PRTMode0.IsReDraw = true;

            // lstVisibility must hold at least 15 entries; CurverControl always builds exactly 15.
            for (int i = 0; i < 15; i++)
            {
                // Names are built from i + 1 because channel controls are numbered 1 to 15.
                String strCurve = "PRTCurve" + (i + 1).ToString();
                String strMode = "PRTMode" + (i + 1).ToString(); 
                String strMsg = "PRTCurveMsg" + (i + 1).ToString(); 
                Object ob = FindName(strCurve);//波形绘制控件库中图像显示(在PRTCurve控件库中按照名称查找）                                       
                if (ob != null && ob is PRTCurve)
                    (ob as PRTCurve).Visibility = lstVisibility[i];

                Object oMode = FindName(strMode);//波形绘制控件库中图像显示(在PRTCurve控件库中按照名称查找）                                       
                if (oMode != null && oMode is PRTModel)
                    (oMode as PRTModel).Visibility = lstVisibility[i];

                Object oMsg = FindName(strMsg);//波形绘制控件库中图像显示(在PRTCurve控件库中按照名称查找）                                       
                if (oMsg != null && oMsg is PRTCurveMessage)
                    (oMsg as PRTCurveMessage).Visibility = lstVisibility[i];
                
                // Only curves that end up visible are asked to redraw. Hidden curves keep their
                // current drawing.
                if ((ob as PRTCurve).Visibility == Visibility.Visible)
                {
                    (ob as PRTCurve).IsReDraw = true;
                }
                
            }
        }
        /*************************************************************/
        /// <summary>
        /// 更新波形控件曲线数据信息
        /// </summary>
        /// <param name="UpdateChn">0,1,2,3,4</param>
        public void UpdateWaveMsg(Int32 UpdateChn, Int32 Int32Integral,
                                        float FA, float FV, float FD, float FT, float FDL, float FL, float PL, float WS, float MS,float MAX,
                                        float fFontSize)
        {
            // UpdateChn 0 reaches PRTCurveMsg0, the main panel, and 1 to 15 reach the channel
            // panels. Any other number matches no name and nothing changes.
            String strMsg = "PRTCurveMsg" + UpdateChn.ToString();
            Object oMsg = FindName(strMsg);//波形绘制控件库中图像显示(在PRTCurve控件库中按照名称查找）                                       
            // The new values are stored first and a redraw is requested afterwards.
            if (oMsg != null && oMsg is PRTCurveMessage)
            {
                (oMsg as PRTCurveMessage).SetWaveMsgValue(Int32Integral,FA, FV, FD, FT, FDL, FL, PL, WS, MS,MAX, fFontSize);
                (oMsg as PRTCurveMessage).IsReDraw = true;

                
            }
        }
        /// <summary>
        /// Same name lookup as UpdateWaveMsg, but for a model strip. The trailing 0 is passed as it
        /// stands.
        /// </summary>
        public void UpdateModel(Int32 UpdateChn, PRTWavePara prtWaveParaMsg,float fFontSize)
        {
            String oModel = "PRTMode" + UpdateChn.ToString();
            Object oMsgMode = FindName(oModel);//波形绘制控件库中图像显示(在PRTCurve控件库中按照名称查找）                                       
            if (oMsgMode != null && oMsgMode is PRTModel)
            {
                (oMsgMode as PRTModel).SetValue(UpdateChn,prtWaveParaMsg, fFontSize,0);
                (oMsgMode as PRTModel).IsReDraw = true;
            }
        }
        public void UpdateModel(Int32 UpdateChn, Int32 Int32WavePosition, Int32 Int32GanBottom)
        {
            // When the position equals the bottom value, the strip is left unchanged and no redraw
            // is requested.
            if (Int32WavePosition == Int32GanBottom)
                return;
            String oModel = "PRTMode" + UpdateChn.ToString();
            Object oMsgMode = FindName(oModel);//波形绘制控件库中图像显示(在PRTCurve控件库中按照名称查找）                                       
            if (oMsgMode != null && oMsgMode is PRTModel)
            {
                (oMsgMode as PRTModel).SetValue(Int32WavePosition, Int32GanBottom);
                (oMsgMode as PRTModel).IsReDraw = true;
            }
        }
        /*************************************************************/
        //响应滚动条


        private void ScroolViewerLoaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Gives the channel controls starting heights based on the main chart's rendered size.
        /// AdjuseMainDisplaySize replaces these values whenever it next runs.
        /// </summary>
        private void MainDisplayViewLoaded(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < 15; i++)
            {
                String strCurve = "PRTCurve" + (i + 1).ToString();
                Object ob = FindName(strCurve);//波形绘制控件库中图像显示(在PRTCurve控件库中按照名称查找）                                       
                if (ob != null && ob is PRTCurve)
                    (ob as PRTCurve).Height = PRTCurve0.ActualHeight * 35 / 47;

                String strMsg = "PRTCurveMsg" + (i + 1).ToString();
                Object oMsg = FindName(strMsg);//波形绘制控件库中图像显示(在PRTCurve控件库中按照名称查找）                                       
                if (oMsg != null && oMsg is PRTCurveMessage)
                    (oMsg as PRTCurveMessage).Height = PRTCurveMsg0.ActualHeight;
            }
        }

        private void scrollViewerMsg_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Moving the panel column moves the channel column to the same offset; the handler
            // below does the reverse, keeping the two columns level.
            scrollViewer.ScrollToVerticalOffset(e.VerticalOffset);
        }

        private void scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Keeps the panel column level with the channel column. Rows line up because each
            // panel is as tall as its curve-plus-model pair.
            scrollViewerMsg.ScrollToVerticalOffset(e.VerticalOffset);

            // Channel export values are recorded only while a channel (not the main chart) is
            // selected. The upper viewer's handler covers index 0.
            if (App.PRTWaveParaMsg.Int32CurrentSelectWave != 0)
            {
                double dOldViewLeft = scrollViewer.HorizontalOffset;
                double dScrollViewerActualWidth = scrollViewer.ActualWidth;
                double dWidthCurve = PRTCurve1.ActualWidth;
                // PRTCurve1's width stands for every channel, because all charts are given one
                // common width. Example: width 2400, viewport 800, scrolled 600 stores 2400, 800
                // and 600.
                App.PRTWaveParaMsg.I32ExpoortTotalLength = (Int32)dWidthCurve;
                App.PRTWaveParaMsg.I32EportViewLength = (Int32)dScrollViewerActualWidth;
                App.PRTWaveParaMsg.I32ExportOffset = (Int32)dOldViewLeft;
            }
            
        }

        private void MainDisplayView_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        private void ScrollViewer0_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Records the export window only while the main chart is selected, using the main
            // curve's width and the upper viewer's viewport and horizontal offset.
            if (App.PRTWaveParaMsg.Int32CurrentSelectWave == 0)
            {
                double dOldViewLeft = scrollViewer0.HorizontalOffset;
                double dScrollViewerActualWidth = scrollViewer0.ActualWidth;
                double dWidthCurve = PRTCurve0.ActualWidth;
                App.PRTWaveParaMsg.I32ExpoortTotalLength = (Int32)dWidthCurve;
                App.PRTWaveParaMsg.I32EportViewLength = (Int32)dScrollViewerActualWidth;
                App.PRTWaveParaMsg.I32ExportOffset = (Int32)dOldViewLeft;
            }
        }

        public PRTCurve GetPRTCurveBySelectWave(Int32 int32CurrentSelectWave)
        {
            // Never returns null. When no control has the built name, the fresh detached PRTCurve
            // is returned instead, and its offset in AdjustScrollViewrBySelectIndex is zero.
            PRTCurve prtCurve = new PRTCurve();
            String strCurve = "PRTCurve" + int32CurrentSelectWave.ToString();
            Object ob = FindName(strCurve);//波形绘制控件库中图像显示(在PRTCurve控件库中按照名称查找）                                       
            if (ob != null && ob is PRTCurve)
                prtCurve = (ob as PRTCurve);
            return prtCurve;
        }
    }
}
