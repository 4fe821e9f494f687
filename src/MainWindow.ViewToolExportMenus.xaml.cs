/*
 * Handles the main window's menu commands for fill mode, look mode, head position, calculation
 * mode, view switching, panel and bar visibility, the analysis tools and Word/Excel export. Most
 * commands come as an Executed/CanExecute pair. The Executed side writes shared state on App
 * (PRTWaveParaMsg, PRTSystemSetData, PRTFixArgs, PRTExportDataMng) and on myMainView.curveStaff,
 * then sets the menu check marks by hand. Redraws are requested by setting
 * curveStaff.UpdataCurrentDisplayView to true rather than by a direct call. Export commands are
 * enabled only in the Export window, and most others only when a file is open in the Main window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Microsoft.Win32;
using log4net;
using log4net.Config;

namespace GARNOMEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        //填充模式相关
        private void OnForwardfillmode(object sender, ExecutedRoutedEventArgs e)
        {
            // Raising BWaveMove with EWaveMove set to FillMode asks curveStaff to run a fill-mode
            // pass; the chosen mode is stored in EFillMode just below.
            this.myMainView.curveStaff.BWaveMove = true;
            this.myMainView.curveStaff.EWaveMove = WaveMove.FillMode;

            App.PRTWaveParaMsg.EFillMode = FillMode.Forwardfill;

            //当前菜单项设置为选中状态
            this.ForwardFill.IsChecked = true;

            // The four fill items act as a radio group kept exclusive by hand, so each fill
            // handler clears the other three items.
            this.BackFill.IsChecked = false;
            this.TwoWayFill.IsChecked = false;
            this.NOFill.IsChecked = false;

        }
        private void CanExecute_Forwardfillmode(object sender, CanExecuteRoutedEventArgs e)
        {
            // The usual gate in this file: the command stays disabled until a file is open and the
            // active window is Main, so the handler never runs against an empty document.
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        private void OnBackfillmode(object sender, ExecutedRoutedEventArgs e)
        {
            this.myMainView.curveStaff.BWaveMove = true;
            this.myMainView.curveStaff.EWaveMove = WaveMove.FillMode;

            App.PRTWaveParaMsg.EFillMode = FillMode.Backfill;

            //当前菜单项设置为选中状态
            this.ForwardFill.IsChecked = false;

            this.BackFill.IsChecked = true;
            this.TwoWayFill.IsChecked = false;
            this.NOFill.IsChecked = false;
        }
        private void CanExecute_Backfillmode(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        private void OnTwoWayfillmode(object sender, ExecutedRoutedEventArgs e)
        {
            this.myMainView.curveStaff.BWaveMove = true;
            this.myMainView.curveStaff.EWaveMove = WaveMove.FillMode;

            App.PRTWaveParaMsg.EFillMode = FillMode.TwoWayfill;

            //当前菜单项设置为选中状态
            this.ForwardFill.IsChecked = false;
            this.BackFill.IsChecked = false;

            this.TwoWayFill.IsChecked = true;
            this.NOFill.IsChecked = false;
        }
        private void CanExecute_TwoWayfillmode(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        private void OnNofillmode(object sender, ExecutedRoutedEventArgs e)
        {
            this.myMainView.curveStaff.BWaveMove = true;
            this.myMainView.curveStaff.EWaveMove = WaveMove.FillMode;

            App.PRTWaveParaMsg.EFillMode = FillMode.Nofill;

            //当前菜单项设置为选中状态
            this.ForwardFill.IsChecked = false;
            this.BackFill.IsChecked = false;
            this.TwoWayFill.IsChecked = false;

            this.NOFill.IsChecked = true;
        }
        private void CanExecute_Nofillmode(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// Brings the Time/Length check marks in line with ELookMode, for example after a file is
        /// loaded; while no file is open it leaves both marks unchanged.
        /// </summary>
        public void SetlookmodeCheck()
        {
            if (App.AppFile.IsOpen)
            {
                // Any look mode other than Time is shown as Length.
                if (App.PRTWaveParaMsg.ELookMode == LookMode.Time)
                {
                    this.TimeItem.IsChecked = true;
                    this.LengthItem.IsChecked = false;
                }
                else
                {
                    this.TimeItem.IsChecked = false;
                    this.LengthItem.IsChecked = true;
                }
            }
        }
        private void OnSetAverageWave(object sender, ExecutedRoutedEventArgs e)
        {
            SetAverageWave setAverageWave = new SetAverageWave();
            setAverageWave.Owner = this;
            // Passes the channel count so the dialog can enable only the controls that match the
            // wave's channels.
            setAverageWave.SetEnable(App.PRTWaveParaMsg.WaveChnNumber);
            setAverageWave.ShowDialog();
            // The averaged wave is applied and redrawn only when the dialog was not cancelled.
            if (!setAverageWave.BIsCancel)
            {
                App.PRTWaveParaMsg.SetAverageWave();
                this.myMainView.curveStaff.UpdataCurrentDisplayView = true;
            }
        }
        private void CanExecute_SetAverageWave(object sender, CanExecuteRoutedEventArgs e)
        {
            // Unlike the plain gate, this also keeps averaging disabled while the spectrum/phase
            // analysis view is shown.
            if (App.AppFile.IsOpen && myMainView.curveStaff.EDisplayView != DisplayView.Analyse && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void OnAxisFixed(object sender, ExecutedRoutedEventArgs e)
        {
            // Reads the item's check state as it stands when the command runs and copies it into
            // IsAxisFixed, then asks for a redraw.
            if (AxisFixed.IsChecked)
            {
                App.PRTWaveParaMsg.IsAxisFixed = true;
            }
            else
            {
                App.PRTWaveParaMsg.IsAxisFixed = false;
            }
            this.myMainView.curveStaff.UpdataCurrentDisplayView = true;
        }
        private void CanExecute_AxisFixed(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        private void OnSetCalMode(object sender, ExecutedRoutedEventArgs e)
        {
            // Flips only the AxisFixed check mark; this handler changes nothing else.
            this.AxisFixed.IsChecked = !this.AxisFixed.IsChecked;
        }

        public void AdjustCompactnessEnable()
        {
        }

        private void CanExecute_SetCalMode(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void Language_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The restart notice text comes from the application resources, so it follows the
            // current UI language.
            string caption = System.Windows.Application.Current.FindResource("ChangeLanguageNeedReset").ToString();
            // The parameter is expected to be "Default", "zh" or "en"; any other value writes no
            // setting but still refreshes the language.
            if (e.Parameter.ToString() == "Default")
            {
                // The restart notice appears only when switching away from the current choice;
                // choosing the checked item again still rewrites the setting silently.
                if (!this.Language_default.IsChecked)
                {
                    MessageBox.Show(this, caption, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                // The Default choice stores the same culture string as "zh", so both items map to
                // one saved language.
                App.PRTSystemSetData.SLanguage = "zh-CN";
                App.PRTJSONIni.WriteOptionConfig();
            }
            else if (e.Parameter.ToString() == "zh")
            {
                if (!this.Language_zh.IsChecked)
                {
                    MessageBox.Show(this, caption, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                App.PRTSystemSetData.SLanguage = "zh-CN";
                App.PRTJSONIni.WriteOptionConfig();

            }
            else if (e.Parameter.ToString() == "en")
            {
                if (!this.Language_en.IsChecked)
                {
                    MessageBox.Show(this, caption, "Caption", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                App.PRTSystemSetData.SLanguage = "en-US";
                App.PRTJSONIni.WriteOptionConfig();

            }
            // UpdateLanguage runs after the config write, so it sees the new SLanguage value.
            this.UpdateLanguage();
        }
        private void Language_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            // Marking the event handled stops further routing, so the language items are always
            // enabled whatever document state is present.
            e.Handled = true;
        }

        //设置显示模式相关菜单
        private void OnTimelookmode(object sender, ExecutedRoutedEventArgs e)
        {
            // The look mode is saved as an integer (0 for time, 1 for length) and written to the
            // JSON option file before it is applied to the wave parameters, so the choice outlives
            // this session.
            App.PRTSystemSetData.Int32LookMode = 0;
            App.PRTJSONIni.WriteOptionConfig();

            App.PRTWaveParaMsg.ELookMode = LookMode.Time;

            //当前菜单项设置为选中状态
            this.TimeItem.IsChecked = true;
            this.LengthItem.IsChecked = false;

            // Setting this flag asks curveStaff to redraw the current view with the new axis unit.
            this.myMainView.curveStaff.UpdataCurrentDisplayView = true;
        }
        private void CanExecute_Timelookmode(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }


        private void OnLengthlookmode(object sender, ExecutedRoutedEventArgs e)
        {
            // Same as the time handler, with 1 standing for length mode.
            App.PRTSystemSetData.Int32LookMode = 1;
            App.PRTJSONIni.WriteOptionConfig();

            App.PRTWaveParaMsg.ELookMode = LookMode.Length;
            //当前菜单项设置为选中状态
            this.TimeItem.IsChecked = false;
            this.LengthItem.IsChecked = true;

            this.myMainView.curveStaff.UpdataCurrentDisplayView = true;
        }
        private void CanExecute_Lengthlookmode(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        //设置波峰和初至相关
        private void HeadPositionPeak_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Selects the peak as the head reference; the InitialPoint handler below is its
            // mirror, and the two items are kept exclusive by hand.
            App.PRTWaveParaMsg.EHeadPosition = HeadPosition.Peak;
            this.Peak.IsChecked = true;
            this.InitialPoint.IsChecked = false;

            this.myMainView.curveStaff.UpdataCurrentDisplayView = true;
        }

        private void HeadPositionPeak_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Head position stays disabled while fixed-time calculation is on (BIsFixedTime), so
            // the reference point can only change in changing-time mode.
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main && !App.PRTFixArgs.BIsFixedTime)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void HeadPositionInitialPoint_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.PRTWaveParaMsg.EHeadPosition = HeadPosition.InitialPoint;
            this.InitialPoint.IsChecked = true;
            this.Peak.IsChecked = false;

            this.myMainView.curveStaff.UpdataCurrentDisplayView = true;
        }

        private void HeadPositionInitialPoint_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main && !App.PRTFixArgs.BIsFixedTime)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void CalculateModeFixTime_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Fixed-time and changing-time modes form a two-item radio pair kept exclusive by
            // hand.
            this.FixTime.IsChecked = true;
            this.ChangeTime.IsChecked = false;

            // The pile head input in the message panel is switched off in fixed-time mode and
            // switched back on by the changing-time handler.
            this.myMainView.messageControl.SetPileHeadUseful(false);
            // The flag must be set before AdjustGanLenthWaveSpeed runs, since that call reads the
            // current calculation mode.
            App.PRTFixArgs.BIsFixedTime = true;
            AdjustGanLenthWaveSpeed();
        }

        private void CalculateModeFixTime_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void CalculateModeChangeTime_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.FixTime.IsChecked = false;
            this.ChangeTime.IsChecked = true;

            this.myMainView.messageControl.SetPileHeadUseful(true);
            App.PRTFixArgs.BIsFixedTime = false;
            AdjustGanLenthWaveSpeed();
        }

        private void CalculateModeChangeTime_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        //设置视图相关
        private void OnMainView(object sender, ExecutedRoutedEventArgs e)
        {
            // Selecting the view that is already checked does nothing, so the cursor position is
            // not reset.
            if (!this.MainView.IsChecked)
            {
                SwitchToMainView();
            }
        }
        public void SwitchToMainView()
        {
            // The cursor X must be read before the check marks change, because GetMouseMoveX picks
            // its source view from whichever item is checked at that moment.
            double x = GetMouseMoveX();

            this.MainView.IsChecked = true;
            this.SingleWaveView.IsChecked = false;
            this.SpectrumView.IsChecked = false;
            this.PhaseView.IsChecked = false;
            this.BT_SpecturmView.IsChecked = false;

            // Carries the cursor X over to the curve of the currently selected wave in the main
            // view, so the cursor keeps its place across view switches.
            myMainView.curveStaff.mainDisplayView.GetPRTCurveBySelectWave(App.PRTWaveParaMsg.Int32CurrentSelectWave).DFMouseMoveX = x;
            myMainView.curveStaff.EDisplayView = DisplayView.Main;
            myMainView.curveStaff.UpdataCurrentDisplayView = true;
        }

        /// <summary>
        /// 获取当前光标所在位置
        /// </summary>
        /// <returns></returns>
        private double GetMouseMoveX()
        {
            // Stays 0 when none of the view items is checked, so a switch made from that state
            // puts the cursor at the start.
            double x = 0;
            if (this.MainView.IsChecked)
            {
                x = myMainView.curveStaff.mainDisplayView.GetPRTCurveBySelectWave(App.PRTWaveParaMsg.Int32CurrentSelectWave).DFMouseMoveX;
            }
            else if (this.SingleWaveView.IsChecked)
            {
                // The single-wave view has one curve, so its cursor is read directly rather than
                // by selected wave.
                x = myMainView.curveStaff.singleWaveDisplayView.SinglePRTCurve.DFMouseMoveX;
            }
            else if (this.SpectrumView.IsChecked || this.PhaseView.IsChecked)
            {
                // Spectrum and phase share the analysis curve, so both read the cursor from
                // PRTCurveAnalyse.
                x = myMainView.curveStaff.AnalyseDisplayView.PRTCurveAnalyse.DFMouseMoveX;
            }

            return x;
        }

        private void CanExecute_MainView(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void OnSingleWaveView(object sender, ExecutedRoutedEventArgs e)
        {
            if (!this.SingleWaveView.IsChecked)
            {
                SwitchToSingleWave();
            }
        }
        /// <summary>
        /// Same order as SwitchToMainView: read the old cursor X, switch the check marks, hand X to
        /// the single-wave curve, then select the view and ask for a redraw.
        /// </summary>
        public void SwitchToSingleWave()
        {
            double x = GetMouseMoveX();

            this.MainView.IsChecked = false;
            this.SingleWaveView.IsChecked = true;
            this.SpectrumView.IsChecked = false;
            this.PhaseView.IsChecked = false;
            this.BT_SpecturmView.IsChecked = false;

            myMainView.curveStaff.singleWaveDisplayView.SinglePRTCurve.DFMouseMoveX = x;
            myMainView.curveStaff.EDisplayView = DisplayView.SingleWave;
            myMainView.curveStaff.UpdataCurrentDisplayView = true;
        }

        private void CanExecute_SingleWaveView(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void OnSpecturmView(object sender, ExecutedRoutedEventArgs e)
        {
            // The spectrum command toggles: when spectrum is already shown, running it again goes
            // back to the main view.
            if (!this.SpectrumView.IsChecked)
            {
                SwitchToSpecturmView();
            }
            else
            {
                SwitchToMainView();
            }
        }
        public void SwitchToSpecturmView()
        {
            double x = GetMouseMoveX();

            this.MainView.IsChecked = false;
            this.SingleWaveView.IsChecked = false;
            this.SpectrumView.IsChecked = true;
            this.PhaseView.IsChecked = false;
            // The toolbar spectrum button is checked along with the menu item so both show the
            // same state; the other switch methods clear it.
            this.BT_SpecturmView.IsChecked = true;

            myMainView.curveStaff.AnalyseDisplayView.PRTCurveAnalyse.DFMouseMoveX = x;
            // Both branches set the same view, analysis type and redraw flag, so the result is the
            // same whether or not the analysis view was already shown.
            if (myMainView.curveStaff.EDisplayView != DisplayView.Analyse)
            {
                myMainView.curveStaff.EDisplayView = DisplayView.Analyse;
                App.PRTWaveParaMsg.EAnalyseWaveType = AnalyseWaveType.Spectrum;
                myMainView.curveStaff.UpdataCurrentDisplayView = true;
            }
            else
            {
                myMainView.curveStaff.EDisplayView = DisplayView.Analyse;
                App.PRTWaveParaMsg.EAnalyseWaveType = AnalyseWaveType.Spectrum;
                myMainView.curveStaff.UpdataCurrentDisplayView = true;
            }
        }

        private void CanExecute_SpecturmView(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void OnPhaseView(object sender, ExecutedRoutedEventArgs e)
        {
            // Like the other view items, phase view is applied only when it is not already
            // checked, and it sets the analysis type to Phase instead of Spectrum.
            if (!this.PhaseView.IsChecked)
            {
                this.MainView.IsChecked = false;
                this.SingleWaveView.IsChecked = false;
                this.SpectrumView.IsChecked = false;
                this.PhaseView.IsChecked = true;

                myMainView.curveStaff.EDisplayView = DisplayView.Analyse;
                App.PRTWaveParaMsg.EAnalyseWaveType = AnalyseWaveType.Phase;
                myMainView.curveStaff.UpdataCurrentDisplayView = true;
            }
        }

        private void CanExecute_PhaseView(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }

        #region 视图菜单
        private void OnMainPanel(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.MainPanel.IsChecked)
            {
                // The side panel is hidden by shrinking grid column 0 to zero width rather than by
                // hiding a control.
                myMainView.Grid_mainView.ColumnDefinitions[0].Width = new GridLength(0);
                this.MainPanel.IsChecked = false;
            }
            else
            {
                // Showing the panel restores column 0 to a fixed 260 pixels, so any width the user
                // had set before hiding is not kept.
                myMainView.Grid_mainView.ColumnDefinitions[0].Width = new GridLength(260);
                this.MainPanel.IsChecked = true;
            }
        }

        private void CanExecute_MainPanel(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OnToolBar(object sender, ExecutedRoutedEventArgs e)
        {
            // The tool bar's real visibility decides the toggle, and the menu check mark is set to
            // match it.
            if (this.toolbarTray1.Visibility == Visibility.Visible)
            {
                this.toolbarTray1.Visibility = Visibility.Collapsed;
                this.menuToolBar.IsChecked = false;
            }
            else
            {
                this.toolbarTray1.Visibility = Visibility.Visible;
                this.menuToolBar.IsChecked = true;
            }
        }

        private void CanExecute_ToolBar(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OnStatusBar(object sender, ExecutedRoutedEventArgs e)
        {
            // Same toggle pattern as the tool bar, applied to the status bar.
            if (this.statusbar1.Visibility == Visibility.Visible)
            {
                this.statusbar1.Visibility = Visibility.Collapsed;
                this.menuStatusBar.IsChecked = false;
            }
            else
            {
                this.statusbar1.Visibility = Visibility.Visible;
                this.menuStatusBar.IsChecked = true;
            }
        }

        private void CanExecute_StatusBar(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region 工具菜单
        private void OnWaveLetAnalysis(object sender, ExecutedRoutedEventArgs e)
        {
            // The wavelet dialog is given the shared wave parameter object itself and is shown
            // modally over this window.
            WaveletAnalysisDialog rd = new WaveletAnalysisDialog(App.PRTWaveParaMsg);
            rd.Owner = this;
            rd.ShowDialog();
        }

        private void CanExecute_WaveLetAnalysis(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void OnDigitalfiltering(object sender, ExecutedRoutedEventArgs e)
        {
            DataDigitalFiltering();
        }
        
        /// <summary>
        /// Opens the filter dialog, applies the chosen cut-offs and records an undo/redo pair for
        /// the selected wave.
        /// </summary>
        private void DataDigitalFiltering()
        {
            DigitalFilteringDialog digitalD = new DigitalFilteringDialog();
            digitalD.Owner = this;
            // The dialog is filled from the project-level settings, low-pass value first and
            // high-pass second.
            digitalD.SetValue(App.PRTWaveParaMsg.CProjectMessagePara.I32LowPassFilter, App.PRTWaveParaMsg.CProjectMessagePara.I32HighPassFilter);
            digitalD.ShowDialog();

            // On cancel nothing changes: no filter values, no processing flag and no history
            // entry.
            if (!digitalD.BIsCancel)
            {
                // The project-level cut-offs are updated first so the redo snapshot below can
                // append these new values.
                App.PRTWaveParaMsg.CProjectMessagePara.I32HighPassFilter = digitalD.Int32High;
                App.PRTWaveParaMsg.CProjectMessagePara.I32LowPassFilter = digitalD.Int32Low;
                // Setting EWaveDeal and then BWaveDeal asks curveStaff to run the digital
                // filtering pass on the wave.
                this.myMainView.curveStaff.EWaveDeal = WaveDeal.DigitalFiltering;
                this.myMainView.curveStaff.BWaveDeal = true;

                // The undo snapshot copies the selected wave's filter lists as they are now; new
                // List<int> makes separate lists, so later changes to the wave do not change this
                // snapshot.
                DigitalFiltering rUndoDF = new DigitalFiltering();
                rUndoDF.LInt32HighPassFilter = new List<int>(App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_LInt32HighPassFilter);
                rUndoDF.LInt32LowPassFilter = new List<int>(App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_LInt32LowPassFilter);
                // IsCalFilter is indexed per wave and holds a count that the redo snapshot raises
                // by one.
                rUndoDF.IsCalFilter = App.PRTWaveParaMsg.IsCalFilter[App.PRTWaveParaMsg.Int32CurrentSelectWave];

                // The redo snapshot starts as the same copy and then gains the new filter. For
                // example, a wave with one stored filter and a count of 1 gives an undo state of
                // one entry and count 1, and a redo state of two entries and count 2.
                DigitalFiltering rRedoDF = new DigitalFiltering();
                rRedoDF.LInt32HighPassFilter = new List<int>(App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_LInt32HighPassFilter);
                rRedoDF.LInt32LowPassFilter = new List<int>(App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_LInt32LowPassFilter);
                rRedoDF.IsCalFilter = App.PRTWaveParaMsg.IsCalFilter[App.PRTWaveParaMsg.Int32CurrentSelectWave];

                rRedoDF.LInt32HighPassFilter.Add(App.PRTWaveParaMsg.CProjectMessagePara.I32HighPassFilter);
                rRedoDF.LInt32LowPassFilter.Add(App.PRTWaveParaMsg.CProjectMessagePara.I32LowPassFilter);
                rRedoDF.IsCalFilter += 1;

                // The pair is saved under the selected wave's index, so undo and redo later
                // restore exactly these list and count states.
                SaveRedoHistoryItem(WaveOperationType.digitalfiltering, App.PRTWaveParaMsg.Int32CurrentSelectWave, rUndoDF, rRedoDF);
            }
        }

        private void CanExecute_Digitalfiltering(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        #endregion

        #region 数据导出---导出Word
        /// <summary>
        /// 执行是否可以被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CanExecute_ExportWord(object sender, CanExecuteRoutedEventArgs e)
        {
            // Report export is enabled only while the Export window is active, with no check on an
            // open file.
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Export)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 执行导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExportWord(object sender, ExecutedRoutedEventArgs e)
        {
            // At least one data node must be ticked; otherwise the user is told and the export
            // stops before the wait indicator starts.
            if (IsNoneFileChecked(App.PRTExportDataMng))
            {
                string caption = this.FindResource("IXREMEX_SelectAtLeastOneFile") as string;
                MessageBox.Show(this, caption, null, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            string strReportTiltle = string.Empty;
            string strFileFunc = string.Empty;

            // The single-report title is the default, so any report type other than ProjectReport
            // or SingleReprot still gets a title.
            strReportTiltle = this.FindResource("IXREMEX_GenerateSingle") as string;
            strFileFunc = string.Empty;
            if (App.PRTCurrentEReportType == EReportType.ProjectReport)
            {
                strReportTiltle = this.FindResource("IXREMEX_GenerateProject") as string;
                strFileFunc = this.FindResource("IXREMEX_LowProjectReport") as string;
            }
            else if (App.PRTCurrentEReportType == EReportType.SingleReprot)
            {
                strReportTiltle = this.FindResource("IXREMEX_GenerateSingle") as string;
                strFileFunc = this.FindResource("IXREMEX_LowSingleReport") as string;
            }

            string strWait = (this.FindResource("IXREMEX_Exporting") as string) + strReportTiltle;
            // The wait indicator is stopped after both report branches, before the exported file
            // is recorded.
            CustomWait.Start();
            string exportFile = "";
            if (App.PRTCurrentEReportType == EReportType.ProjectReport)
            {
                // A project report is built from the print settings through CMyWord; a single
                // report goes through App.ReportFileController instead.
                CMyWord cMyWord = new CMyWord(App.PRTPrintSetInfo);

                // For project reports the timer starts before DoExportReport, so the elapsed time
                // shown includes that step.
                DateTime nTime = DateTime.Now;
                // DoExportReport must succeed before StrDocFilePath is read and any data is
                // written into the document.
                if (cMyWord.DoExportReport(strReportTiltle))
                {
                    exportFile = cMyWord.StrDocFilePath;

                    //改为打印和导出前，先调整灌注桩的长度和波速
                    App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();

                    // SetValue runs after the pile length and wave speed update above, so the
                    // report carries the adjusted values.
                    cMyWord.SetValue(App.PRTExportDataMng, "");
                    //将电子签名和数据传入，并生成工程报告
                    cMyWord.GengrateProReport();

                    // Elapsed milliseconds are formatted with no decimals ("f0"), for example
                    // 1234.6 becomes "1235".
                    UpdateStatusInfo((this.FindResource("IXREMEX_ProjectSuccessElapsedTime") as string) + (DateTime.Now - nTime).TotalMilliseconds.ToString("f0") + "ms");
                }
                else
                {
                    // 打印过程中，发生错误
                    UpdateStatusInfo((this.FindResource("IXREMEX_ProjectFailElapsedTime") as string) + (DateTime.Now - nTime).TotalMilliseconds.ToString("f0") + "ms");
                    string strFail = this.FindResource("IXREMEX_ProjectFail") as string;
                    MessageBox.Show(this, strFail, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                // A single report uses only the node at CurrentSelectIndex, whatever other nodes
                // are ticked.
                ReportDataNode prtWavePara = App.PRTExportDataMng.LDataNode.ToArray()[App.PRTExportDataMng.CurrentSelectIndex];
                string strFileName = prtWavePara.FileName;
                // Cuts the name from its last dot and adds a prefix, for example "P12.dat" becomes
                // "Single_P12". The name is expected to contain a dot, since LastIndexOf returns
                // -1 otherwise and Remove does not accept a negative index.
                strFileName = "Single_" + strFileName.Remove(strFileName.LastIndexOf('.'));
                if (App.ReportFileController.DoExportReport(strReportTiltle, strFileName, "FileFormat"))
                {
                    exportFile = App.ReportFileController.StrDocFilePath;

                    // For single reports the timer starts only after DoExportReport, so the
                    // elapsed time covers report generation alone.
                    DateTime nTime = DateTime.Now;
                    if (App.ReportFileController.GengrateReport(App.PRTPrintSetInfo, App.PRTExportDataMng, ""))
                    {
                        UpdateStatusInfo((this.FindResource("IXREMEX_SingleSuccessElapsedTime") as string) + (DateTime.Now - nTime).TotalMilliseconds.ToString("f0") + "ms");
                    }
                    else
                    {
                        // 打印过程中，发生错误
                        UpdateStatusInfo((this.FindResource("IXREMEX_SingleFailElapsedTime") as string) + (DateTime.Now - nTime).TotalMilliseconds.ToString("f0") + "ms");
                        string strFail = this.FindResource("IXREMEX_SingleFail") as string;
                        // Clearing the path on failure makes the check below skip the save record,
                        // as it does after a failed project report.
                        exportFile = "";
                        MessageBox.Show(this, strFail, null, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            CustomWait.Stop();
            // No path means no document was produced, so nothing is recorded.
            if (string.IsNullOrEmpty(exportFile))
            {
                return;
            }

            string device = App.PRTWaveParaMsg.CProjectMessagePara.MachineID;
            string pile = App.PRTWaveParaMsg.CProjectMessagePara.StrPileID;
            string engineName = App.PRTWaveParaMsg.CProjectMessagePara.EngineName;
            // When the project has no engine name, it is taken from the project file name.
            if (engineName == "")
            {
                string projFilePath = App.FileProject.OpenFile;
                // Keeps the text after the last backslash, for example "D:\\data\\SiteA-03.prj"
                // gives "SiteA-03.prj"; a path with no backslash is kept whole because -1 + 1
                // removes nothing.
                string projFileName = projFilePath.Remove(0, projFilePath.LastIndexOf('\\') + 1);
                if (projFileName.Contains("-"))
                {
                    // Takes the text before the first hyphen, so "SiteA-03.prj" gives "SiteA"; a
                    // name without a hyphen leaves the engine name empty.
                    engineName = projFileName.Split('-')[0];
                }
            }
            // Records the device, engine, pile, source project file and exported document so the
            // export is logged against this project.
            AnalyseSaveRecord.SaveRecord(device, engineName, pile, App.FileProject.OpenFile, exportFile, 1);
        }

        private bool IsNoneFileChecked(CExportDataController prtExportDataMng)
        {
            // A missing controller counts as "nothing checked", so both export commands stop with
            // the prompt.
            if (prtExportDataMng == null) return true;

            bool IsNone = true;
            // The loop count comes from LPRTWavePara while the flags are read from LDataNode, so
            // the two lists must match index for index; the loop stops at the first ticked node.
            for (int i = 0; i < prtExportDataMng.LPRTWavePara.Count; i++)
            {
                if (prtExportDataMng.LDataNode[i].IsCheckOrNot)
                {
                    IsNone = false;
                    break;
                }
            }
            return IsNone;
        }
        #endregion //数据导出---导出Word

        #region 数据导出---导出Excel
        private void OnExportExcel(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsNoneFileChecked(App.PRTExportDataMng))
            {
                string caption = this.FindResource("IXREMEX_SelectAtLeastOneFile") as string;
                MessageBox.Show(this, caption, null, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            //导出Excel文件时，要调整灌注桩的长度和波速
            App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();

            int nCheckNumber = 0;
            List<PRTWavePara> LPRTWavePara = new List<PRTWavePara>();

            // Collects the wave parameters of ticked nodes in list order, using the same index
            // pairing of LDataNode and LPRTWavePara as IsNoneFileChecked.
            for (int i = 0; i < App.PRTExportDataMng.LPRTWavePara.Count; i++)
            {
                if (App.PRTExportDataMng.LDataNode[i].IsCheckOrNot == true)
                {
                    LPRTWavePara.Add(App.PRTExportDataMng.LPRTWavePara[i]);
                    nCheckNumber += 1;
                }
            }
            ExportExcel("导出Excel", LPRTWavePara);
        }

        private void CanExecute_ExportExcel(object sender, CanExecuteRoutedEventArgs e)
        {
            // Same gate as the Word export: enabled only while the Export window is active.
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Export)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        #endregion //数据导出---导出Excel
    }
}
