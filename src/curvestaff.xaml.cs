/*
 * Routes cursor drawing, cursor movement and zoom lookup to whichever of the three child views is
 * active. It also turns four boolean dependency properties into deferred commands. Setting
 * BWaveMove, BWaveDeal, BFlawDeal or UpdataCurrentDisplayView to true makes OnPropertyChanged
 * queue the matching handler on the dispatcher. Each handler sets its flag back to false when it
 * finishes, so the next true is again a change. Callers choose the operation through EWaveMove,
 * EWaveDeal, EFlawOperatType or EDisplayView before raising the flag, because the handler reads
 * those properties only when it runs.
 */
namespace GARNOMEX
{
    using Spire.Doc.Reporting;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public partial class CurveStaff : UserControl
    {
        /// <summary>
        /// Each trigger defaults to false and a command fires only on the change to true. Setting a
        /// trigger to true while it is still true, with its handler not yet run, raises no change
        /// and so queues no second run.
        /// </summary>
        public static readonly DependencyProperty BWaveMoveProperty = DependencyProperty.Register("BWaveMove", typeof(bool), typeof(CurveStaff), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        public static readonly DependencyProperty BWaveDealProperty = DependencyProperty.Register("BWaveDeal", typeof(bool), typeof(CurveStaff), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        public static readonly DependencyProperty BFlawDealProperty = DependencyProperty.Register("BFlawDeal", typeof(bool), typeof(CurveStaff), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        public static readonly DependencyProperty UpdataCurrentDisplayViewProperty = DependencyProperty.Register("UpdataCurrentDisplayView", typeof(bool), typeof(CurveStaff), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        /// <summary>
        /// Decides which child view the cursor methods act on and which view RefreshDisplayView
        /// makes visible; it starts on the multi-channel view.
        /// </summary>
        private DisplayView _EDisplayView = DisplayView.Main;

        public CurveStaff()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// In the multi-channel view the index picks one of the curves through
        /// GetPRTCurveBySelectWave. The analysis and single-wave views hold one curve each, so
        /// there the index is ignored. Every cursor method below uses the same three-way routing.
        /// </summary>
        public void DrawPileBottomInCursor(int int32CurrentSelectWave)
        {
            switch (this._EDisplayView)
            {
                case DisplayView.Main:
                    this.mainDisplayView.GetPRTCurveBySelectWave(int32CurrentSelectWave).DrawPileBottomInCursor();
                    break;

                case DisplayView.Analyse:
                    this.AnalyseDisplayView.PRTCurveAnalyse.DrawPileBottomInCursor();
                    break;

                case DisplayView.SingleWave:
                    this.singleWaveDisplayView.SinglePRTCurve.DrawPileBottomInCursor();
                    break;
            }
        }

        /// <summary>
        /// Same routing as the overload above; the pile bottom and isUdo flag go unchanged to the
        /// chosen curve.
        /// </summary>
        public void DrawPileBottomInCursor(int int32CurrentSelectWave, PileBottom pileBottom, bool isUdo = false)
        {
            switch (this._EDisplayView)
            {
                case DisplayView.Main:
                    this.mainDisplayView.GetPRTCurveBySelectWave(int32CurrentSelectWave).DrawPileBottomInCursor(pileBottom, isUdo);
                    break;

                case DisplayView.Analyse:
                    this.AnalyseDisplayView.PRTCurveAnalyse.DrawPileBottomInCursor(pileBottom, isUdo);
                    break;

                case DisplayView.SingleWave:
                    this.singleWaveDisplayView.SinglePRTCurve.DrawPileBottomInCursor(pileBottom, isUdo);
                    break;
            }
        }

        /// <summary>
        /// Places the defect cursor on the active view's curve; the index matters only in the
        /// multi-channel view.
        /// </summary>
        public void DrawPileDefectInCursor(int int32CurrentSelectWave)
        {
            switch (this._EDisplayView)
            {
                case DisplayView.Main:
                    this.mainDisplayView.GetPRTCurveBySelectWave(int32CurrentSelectWave).DrawPileDefectInCursor();
                    break;

                case DisplayView.Analyse:
                    this.AnalyseDisplayView.PRTCurveAnalyse.DrawPileDefectInCursor();
                    break;

                case DisplayView.SingleWave:
                    this.singleWaveDisplayView.SinglePRTCurve.DrawPileDefectInCursor();
                    break;
            }
        }

        /// <summary>
        /// Places the pile head cursor on the active view's curve, chosen as in
        /// DrawPileBottomInCursor.
        /// </summary>
        public void DrawPileHeadInCursor(int int32CurrentSelectWave)
        {
            switch (this._EDisplayView)
            {
                case DisplayView.Main:
                    this.mainDisplayView.GetPRTCurveBySelectWave(int32CurrentSelectWave).DrawPileHeadInCursor();
                    break;

                case DisplayView.Analyse:
                    this.AnalyseDisplayView.PRTCurveAnalyse.DrawPileHeadInCursor();
                    break;

                case DisplayView.SingleWave:
                    this.singleWaveDisplayView.SinglePRTCurve.DrawPileHeadInCursor();
                    break;
            }
        }

        /// <summary>
        /// Passes iCurIndex and isUdo to the active curve; int32CurrentSelectWave is read only when
        /// the multi-channel view is active.
        /// </summary>
        public void DrawPileHeadInCursor(int int32CurrentSelectWave, int iCurIndex, bool isUdo = false)
        {
            switch (this._EDisplayView)
            {
                case DisplayView.Main:
                    this.mainDisplayView.GetPRTCurveBySelectWave(int32CurrentSelectWave).DrawPileHeadInCursor(iCurIndex, isUdo);
                    break;

                case DisplayView.Analyse:
                    this.AnalyseDisplayView.PRTCurveAnalyse.DrawPileHeadInCursor(iCurIndex, isUdo);
                    break;

                case DisplayView.SingleWave:
                    this.singleWaveDisplayView.SinglePRTCurve.DrawPileHeadInCursor(iCurIndex, isUdo);
                    break;
            }
        }

        /// <summary>
        /// Reads only from the multi-channel view's curves, whatever view is active. Indices 0 to
        /// 15 map to PRTCurve0 to PRTCurve15. Any other index, such as 16 or -1, matches no case
        /// and returns the starting value of 100.
        /// </summary>
        public int GetZoonRateByCurveIndex(int int32CurveIndex)
        {
            int num = 100;
            switch (int32CurveIndex)
            {
                case 0:
                    num = this.mainDisplayView.PRTCurve0.Int32ZoonRate;
                    break;

                case 1:
                    num = this.mainDisplayView.PRTCurve1.Int32ZoonRate;
                    break;

                case 2:
                    num = this.mainDisplayView.PRTCurve2.Int32ZoonRate;
                    break;

                case 3:
                    num = this.mainDisplayView.PRTCurve3.Int32ZoonRate;
                    break;

                case 4:
                    num = this.mainDisplayView.PRTCurve4.Int32ZoonRate;
                    break;

                case 5:
                    num = this.mainDisplayView.PRTCurve5.Int32ZoonRate;
                    break;

                case 6:
                    num = this.mainDisplayView.PRTCurve6.Int32ZoonRate;
                    break;

                case 7:
                    num = this.mainDisplayView.PRTCurve7.Int32ZoonRate;
                    break;

                case 8:
                    num = this.mainDisplayView.PRTCurve8.Int32ZoonRate;
                    break;

                case 9:
                    num = this.mainDisplayView.PRTCurve9.Int32ZoonRate;
                    break;

                case 10:
                    num = this.mainDisplayView.PRTCurve10.Int32ZoonRate;
                    break;

                case 11:
                    num = this.mainDisplayView.PRTCurve11.Int32ZoonRate;
                    break;

                case 12:
                    num = this.mainDisplayView.PRTCurve12.Int32ZoonRate;
                    break;

                case 13:
                    num = this.mainDisplayView.PRTCurve13.Int32ZoonRate;
                    break;

                case 14:
                    num = this.mainDisplayView.PRTCurve14.Int32ZoonRate;
                    break;

                case 15:
                    num = this.mainDisplayView.PRTCurve15.Int32ZoonRate;
                    break;
            }
            return num;
        }

        /// <summary>
        /// Moves the cursor of the active view's curve to iCursorPoint, choosing the curve as the
        /// draw methods do.
        /// </summary>
        public void MovingCursor(int int32CurrentSelectWave, int iCursorPoint)
        {
            switch (this._EDisplayView)
            {
                case DisplayView.Main:
                    this.mainDisplayView.GetPRTCurveBySelectWave(int32CurrentSelectWave).MovingCursor(iCursorPoint);
                    break;

                case DisplayView.Analyse:
                    this.AnalyseDisplayView.PRTCurveAnalyse.MovingCursor(iCursorPoint);
                    break;

                case DisplayView.SingleWave:
                    this.singleWaveDisplayView.SinglePRTCurve.MovingCursor(iCursorPoint);
                    break;
            }
        }

        /// <summary>
        /// Turns a change of a trigger property to true into a queued call. BeginInvoke returns at
        /// once, so the work runs later on the UI thread, after the current setter and its caller
        /// have finished. Changes to false, which the handlers make themselves, start nothing.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.NewValue != e.OldValue)
            {
                string name = e.Property.Name;
                // Property names are compared as plain strings, so each must match the name passed
                // to DependencyProperty.Register above.
                if ((string.Compare(name, "UpdataCurrentDisplayView") == 0) && this.UpdataCurrentDisplayView)
                {
                    base.Dispatcher.BeginInvoke(new DisplayViewchange(this.RefreshDisplayView), new object[0]);
                }
                if ((string.Compare(name, "BWaveMove") == 0) && this.BWaveMove)
                {
                    base.Dispatcher.BeginInvoke(new WaveMoveReversechange(this.VWaveMove), new object[0]);
                }
                if ((string.Compare(name, "BWaveDeal") == 0) && this.BWaveDeal)
                {
                    base.Dispatcher.BeginInvoke(new WaveDealChange(this.VMaveDeal), new object[0]);
                }
                if ((string.Compare(name, "BFlawDeal") == 0) && this.BFlawDeal)
                {
                    base.Dispatcher.BeginInvoke(new WaveDealChange(this.VFlawDeal), new object[0]);
                }
            }
        }

        /// <summary>
        /// Flags only the active view for refresh and changes no visibility. RefreshDisplayView, by
        /// contrast, also shows that view and hides the others.
        /// </summary>
        public void RefreshCurrentDisplayView()
        {
            switch (this.EDisplayView)
            {
                case DisplayView.Main:
                    this.mainDisplayView.IsRefreshMainView = true;
                    break;

                case DisplayView.Analyse:
                    this.AnalyseDisplayView.IsRefreshAnalyseView = true;
                    break;

                case DisplayView.SingleWave:
                    this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                    break;
            }
        }

        public bool BWaveDeal
        {
            get
            {
                return (bool)base.GetValue(BWaveDealProperty);
            }
            set
            {
                base.SetValue(BWaveDealProperty, value);
            }
        }

        public bool BFlawDeal
        {
            get
            {
                return (bool)base.GetValue(BFlawDealProperty);
            }
            set
            {
                base.SetValue(BFlawDealProperty, value);
            }
        }

        public bool BWaveMove
        {
            get
            {
                return (bool)base.GetValue(BWaveMoveProperty);
            }
            set
            {
                base.SetValue(BWaveMoveProperty, value);
            }
        }

        /// <summary>
        /// Storing a new view changes nothing on screen by itself. The switch happens when
        /// UpdataCurrentDisplayView is then set to true, as the restore-all step does.
        /// </summary>
        public DisplayView EDisplayView
        {
            get
            {
                return this._EDisplayView;
            }
            set
            {
                this._EDisplayView = value;
            }
        }

        /// <summary>
        /// EFlawOperatType, EWaveDeal and EWaveMove are plain properties read by the queued
        /// handlers, so each must be set before its matching trigger turns true.
        /// </summary>
        public FlawOperatType EFlawOperatType { get; set; }

        public WaveDeal EWaveDeal { get; set; }

        public WaveMove EWaveMove { get; set; }

        public bool UpdataCurrentDisplayView
        {
            get
            {
                return (bool)base.GetValue(UpdataCurrentDisplayViewProperty);
            }
            set
            {
                base.SetValue(UpdataCurrentDisplayViewProperty, value);
            }
        }
    }
}
