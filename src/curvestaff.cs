/*
 * Carries out the queued commands of CurveStaff against the shared App.PRTWaveParaMsg state. Work
 * goes to the channel in Int32CurrentSelectWave, except where a filter scenario applies it to
 * every channel. Each data-changing handler edits the wave parameters, calls CalComprehensive to
 * recompute, flags the views for refresh and sets BIsDeal, then clears its own trigger. When the
 * analysis view is active, it is refreshed by setting UpdataCurrentDisplayView, which queues
 * RefreshDisplayView so spectrum or phase data are recalculated before it redraws. WaveSelectDeal
 * is the public entry for changing the selected channel.
 */
namespace GARNOMEX
{
    using Spire.Doc.Reporting;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    public partial class CurveStaff : UserControl
    {
        /// <summary>
        /// Applies the chosen EWaveDeal step to the selected channel. LInt32IntegralIndex is held
        /// in 0 to 2: Integral lowers it and Differential raises it. From 1, one Integral gives 0
        /// and a second Integral leaves it at 0; from 2, Differential leaves it at 2.
        /// </summary>
        private void VMaveDeal()
        {
            int wave = App.PRTWaveParaMsg.Int32CurrentSelectWave;
            switch (this.EWaveDeal)
            {
                case WaveDeal.Integral:
                    App.PRTWaveParaMsg.LInt32IntegralIndex[wave] -= 1;
                    if (App.PRTWaveParaMsg.LInt32IntegralIndex[wave] < 0)
                    {
                        App.PRTWaveParaMsg.LInt32IntegralIndex[wave] = 0;
                    }
                    break;

                case WaveDeal.Differential:
                    App.PRTWaveParaMsg.LInt32IntegralIndex[wave] += 1;
                    if (App.PRTWaveParaMsg.LInt32IntegralIndex[wave] > 2)
                    {
                        App.PRTWaveParaMsg.LInt32IntegralIndex[wave] = 2;
                    }
                    break;

                case WaveDeal.DigitalFiltering:
                    // ApplyScenarios 0 appends the project's current high-pass and low-pass values
                    // to the selected channel's filter lists, and 1 appends them to every channel.
                    // Any other value appends nothing, though the recompute and refresh below
                    // still run. Each added pair raises that channel's IsCalFilter by one.
                    if (App.PRTWaveParaMsg.CProjectMessagePara.ApplyScenarios == 0)
                    {
                        App.PRTWaveParaMsg.LCWaveMessage[wave].m_LInt32HighPassFilter.Add(App.PRTWaveParaMsg.CProjectMessagePara.I32HighPassFilter);
                        App.PRTWaveParaMsg.LCWaveMessage[wave].m_LInt32LowPassFilter.Add(App.PRTWaveParaMsg.CProjectMessagePara.I32LowPassFilter);
                        App.PRTWaveParaMsg.IsCalFilter[wave]++;
                    }
                    else if (App.PRTWaveParaMsg.CProjectMessagePara.ApplyScenarios == 1)
                    {
                        for (int i = 0; i < App.PRTWaveParaMsg.LCWaveMessage.Count; i++)
                        {
                            App.PRTWaveParaMsg.LCWaveMessage[i].m_LInt32HighPassFilter.Add(App.PRTWaveParaMsg.CProjectMessagePara.I32HighPassFilter);
                            App.PRTWaveParaMsg.LCWaveMessage[i].m_LInt32LowPassFilter.Add(App.PRTWaveParaMsg.CProjectMessagePara.I32LowPassFilter);
                            App.PRTWaveParaMsg.IsCalFilter[i]++;
                        }
                    }
                    break;

                case WaveDeal.AutoAnalysisSyntheticPileBottom:
                    App.PRTWaveParaMsg.AutoAnalysisPileBottom(true, true);
                    break;

                case WaveDeal.AutoAnalysisReversePileBottom:
                    App.PRTWaveParaMsg.AutoAnalysisPileBottom(false, true);
                    break;
            }
            // The argument is true only when ApplyScenarios is 1, matching the all-channel filter
            // case; VFlawDeal and the wave moves always pass false.
            App.PRTWaveParaMsg.CalComprehensive(App.PRTWaveParaMsg.CProjectMessagePara.ApplyScenarios == 1);
            // In the analysis view, setting UpdataCurrentDisplayView queues RefreshDisplayView,
            // which recalculates spectrum or phase data and then flags that view, while the two
            // hidden views are flagged directly. The same refresh block recurs in the handlers
            // below.
            if (this.EDisplayView == DisplayView.Analyse)
            {
                this.UpdataCurrentDisplayView = true;
                this.mainDisplayView.IsRefreshMainView = true;
                this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
            }
            else
            {
                this.mainDisplayView.IsRefreshMainView = true;
                this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                this.AnalyseDisplayView.IsRefreshAnalyseView = true;
            }
            // BIsDeal marks the wave data as changed; BWaveDeal is cleared only after every step
            // above has run.
            App.PRTWaveParaMsg.BIsDeal = true;
            this.BWaveDeal = false;
        }

        /// <summary>
        /// Removes the selected channel's last marked defect for CancelOne, or all its defects for
        /// CancelAll. Any other EFlawOperatType only recomputes and refreshes. UpdateCompleteState
        /// runs last, after the recompute and after BFlawDeal is cleared.
        /// </summary>
        private void VFlawDeal()
        {
            int wave = App.PRTWaveParaMsg.Int32CurrentSelectWave;
            if (this.EFlawOperatType == FlawOperatType.CancelOne)
            {
                App.PRTWaveParaMsg.LSTDefectDefect[wave].ClearLastDefect();
            }
            else if (this.EFlawOperatType == FlawOperatType.CancelAll)
            {
                App.PRTWaveParaMsg.LSTDefectDefect[wave].ClearDefect();
            }
            App.PRTWaveParaMsg.CalComprehensive(false);
            if (this.EDisplayView == DisplayView.Analyse)
            {
                this.UpdataCurrentDisplayView = true;
                this.mainDisplayView.IsRefreshMainView = true;
                this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
            }
            else
            {
                this.mainDisplayView.IsRefreshMainView = true;
                this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                this.AnalyseDisplayView.IsRefreshAnalyseView = true;
            }
            App.PRTWaveParaMsg.BIsDeal = true;
            this.BFlawDeal = false;
            App.PRTWaveParaMsg.UpdateCompleteState();
        }

        /// <summary>
        /// Dispatches on EWaveMove. Extend, Compress and Zoom only change display settings and
        /// request redraws. Copy and Plaster go to the wave parameters. The remaining cases change
        /// the channel's data or position, or reload the file.
        /// </summary>
        private void VWaveMove()
        {
            switch (this.EWaveMove)
            {
                case WaveMove.Extend:
                    this.WaveCompressORExtend(true);
                    break;

                case WaveMove.Compress:
                    this.WaveCompressORExtend(false);
                    break;

                case WaveMove.Zoom:
                    this.WaveZoomDeal();
                    break;

                case WaveMove.Recover:
                    // The views refresh only when the channel restore reports success. The undo
                    // and redo histories are emptied either way, so no earlier command remains to
                    // undo or redo after a restore attempt.
                    if (App.PRTWaveParaMsg.RecoverCurCHnWave(App.AppFile))
                    {
                        this.mainDisplayView.IsRefreshMainView = true;
                        this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                        this.AnalyseDisplayView.IsRefreshAnalyseView = true;
                    }
                    App.CommandHistoryItemList.Clear();
                    App.CommandRedoHistoryItemList.Clear();
                    break;

                case WaveMove.RecoverAll:
                    // After every channel is restored, the control returns to the multi-channel
                    // view and the main window's three view toggles are set to match. The view
                    // switch itself is queued through UpdataCurrentDisplayView and runs after this
                    // handler.
                    if (App.PRTWaveParaMsg.RecoverAllCHnWave(App.AppFile))
                    {
                        this.EDisplayView = DisplayView.Main;
                        this.UpdataCurrentDisplayView = true;
                        MainWindow application = Application.Current.MainWindow as MainWindow;
                        application.MainView.IsChecked = true;
                        application.SingleWaveView.IsChecked = false;
                        application.SpectrumView.IsChecked = false;
                        // If RecoverAsFile fails, only BIsDeal is cleared. On success, the file is
                        // set as not analysed, and the parameter bar's tree is rebuilt when that
                        // call returns true. Both histories are emptied, the AnalyseSaveRecord
                        // file for this path is deleted, and the file is reopened before the
                        // window refreshes.
                        if (!App.AppFile.RecoverAsFile(App.FileProject.OpenFile))
                        {
                            App.PRTWaveParaMsg.BIsDeal = false;
                        }
                        else
                        {
                            if (App.FileProject.SetCurrentOpenFileNotAnalyse())
                            {
                                application.myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                            }
                            App.CommandHistoryItemList.Clear();
                            App.CommandRedoHistoryItemList.Clear();
                            AnalyseSaveRecord.DeleteFile(App.AppFile.StrFilePath);
                            App.PRTWaveParaMsg.BIsDeal = false;
                            App.AppFile.OpenFile(App.AppFile.StrFilePath, true);
                            application.RefreshView();
                            // BIsDeal is set false both before and after the reopen and refresh,
                            // so it ends false whatever those calls do to it.
                            App.PRTWaveParaMsg.BIsDeal = false;
                        }
                    }
                    break;

                case WaveMove.Copy:
                    App.PRTWaveParaMsg.WaveCopy();
                    break;

                case WaveMove.Plaster:
                    App.PRTWaveParaMsg.WavePaste();
                    break;

                // UpOrDownCount has no bound here: each UP adds one and each Down takes one away,
                // so one of each leaves it unchanged.
                case WaveMove.UP:
                    {
                        int wave = App.PRTWaveParaMsg.Int32CurrentSelectWave;
                        App.PRTWaveParaMsg.UpOrDownCount[wave] += 1;
                        App.PRTWaveParaMsg.CalComprehensive(false);
                        if (this.EDisplayView == DisplayView.Analyse)
                        {
                            this.UpdataCurrentDisplayView = true;
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                        }
                        else
                        {
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                            this.AnalyseDisplayView.IsRefreshAnalyseView = true;
                        }
                        App.PRTWaveParaMsg.BIsDeal = true;
                        break;
                    }

                case WaveMove.Down:
                    {
                        int wave = App.PRTWaveParaMsg.Int32CurrentSelectWave;
                        App.PRTWaveParaMsg.UpOrDownCount[wave] -= 1;
                        App.PRTWaveParaMsg.CalComprehensive(false);
                        if (this.EDisplayView == DisplayView.Analyse)
                        {
                            this.UpdataCurrentDisplayView = true;
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                        }
                        else
                        {
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                            this.AnalyseDisplayView.IsRefreshAnalyseView = true;
                        }
                        App.PRTWaveParaMsg.BIsDeal = true;
                        break;
                    }

                // Shifts the selected channel left by Int32WavelRMovePoints without taking the
                // pile head below 0; nothing happens when the head is already at 0 or below.
                // LeftDataCount and RightDataCount hold the net shift, and after any left or right
                // move at least one of them is zero.
                case WaveMove.Left:
                    {
                        int wave = App.PRTWaveParaMsg.Int32CurrentSelectWave;
                        if (App.PRTWaveParaMsg.LInt32PileHead[wave] <= 0)
                        {
                            break;
                        }
                        // Defect points are first returned to their unshifted positions by undoing
                        // the current net shift. Once the new shift is known, they are moved by it
                        // again, so defects travel with the wave.
                        if (App.PRTWaveParaMsg.LSTDefectDefect[wave].isHaveDefect())
                        {
                            for (int j = 0; j < App.PRTWaveParaMsg.LSTDefectDefect[wave].DefectNumber; j++)
                            {
                                App.PRTWaveParaMsg.LSTDefectDefect[wave].Int32DefectPoint[j] += App.PRTWaveParaMsg.LeftDataCount[wave];
                                App.PRTWaveParaMsg.LSTDefectDefect[wave].Int32DefectPoint[j] -= App.PRTWaveParaMsg.RightDataCount[wave];
                            }
                        }
                        int movePoints = App.PRTSystemSetData.Int32WavelRMovePoints;
                        // Clamp example: a head of 3 with a move of 10 moves by 3 only, leaving
                        // the head at 0 and taking 3 from the bottom as well.
                        if (App.PRTWaveParaMsg.LInt32PileHead[wave] - movePoints < 0)
                        {
                            movePoints = App.PRTWaveParaMsg.LInt32PileHead[wave];
                            App.PRTWaveParaMsg.LInt32PileHead[wave] = 0;
                            App.PRTWaveParaMsg.LInt32PileBottom[wave] -= movePoints;
                        }
                        else
                        {
                            App.PRTWaveParaMsg.LInt32PileHead[wave] -= movePoints;
                            App.PRTWaveParaMsg.LInt32PileBottom[wave] -= movePoints;
                        }
                        // Worked example with a move of 10, Left 0 and Right 4: 10 exceeds 4, so
                        // Left becomes 6 and Right 0. A defect stored at 200 is first undone to
                        // 196 (200 + 0 - 4), then reapplied to 190 (196 - 6 + 0), ten points left
                        // like the head.
                        if (App.PRTWaveParaMsg.RightDataCount[wave] == 0)
                        {
                            App.PRTWaveParaMsg.LeftDataCount[wave] += movePoints;
                        }
                        else if (movePoints > App.PRTWaveParaMsg.RightDataCount[wave])
                        {
                            App.PRTWaveParaMsg.LeftDataCount[wave] = movePoints - App.PRTWaveParaMsg.RightDataCount[wave];
                            App.PRTWaveParaMsg.RightDataCount[wave] = 0;
                        }
                        else
                        {
                            App.PRTWaveParaMsg.LeftDataCount[wave] = 0;
                            App.PRTWaveParaMsg.RightDataCount[wave] -= movePoints;
                        }
                        if (App.PRTWaveParaMsg.LSTDefectDefect[wave].isHaveDefect())
                        {
                            for (int j = 0; j < App.PRTWaveParaMsg.LSTDefectDefect[wave].DefectNumber; j++)
                            {
                                App.PRTWaveParaMsg.LSTDefectDefect[wave].Int32DefectPoint[j] -= App.PRTWaveParaMsg.LeftDataCount[wave];
                                App.PRTWaveParaMsg.LSTDefectDefect[wave].Int32DefectPoint[j] += App.PRTWaveParaMsg.RightDataCount[wave];
                            }
                        }
                        // The recompute runs only after head, bottom, shift counts and defects all
                        // hold their new values.
                        App.PRTWaveParaMsg.CalComprehensive(false);
                        if (this.EDisplayView == DisplayView.Analyse)
                        {
                            this.UpdataCurrentDisplayView = true;
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                        }
                        else
                        {
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                            this.AnalyseDisplayView.IsRefreshAnalyseView = true;
                        }
                        App.PRTWaveParaMsg.BIsDeal = true;
                        break;
                    }

                // Mirror of Left: the pile bottom may not pass the last sample, WaveDataNumber -
                // 1. Nothing happens when the bottom is already at or beyond it.
                case WaveMove.Right:
                    {
                        int wave = App.PRTWaveParaMsg.Int32CurrentSelectWave;
                        int lastPoint = App.PRTWaveParaMsg.WaveDataNumber - 1;
                        if (App.PRTWaveParaMsg.LInt32PileBottom[wave] >= lastPoint)
                        {
                            break;
                        }
                        if (App.PRTWaveParaMsg.LSTDefectDefect[wave].isHaveDefect())
                        {
                            for (int k = 0; k < App.PRTWaveParaMsg.LSTDefectDefect[wave].DefectNumber; k++)
                            {
                                App.PRTWaveParaMsg.LSTDefectDefect[wave].Int32DefectPoint[k] += App.PRTWaveParaMsg.LeftDataCount[wave];
                                App.PRTWaveParaMsg.LSTDefectDefect[wave].Int32DefectPoint[k] -= App.PRTWaveParaMsg.RightDataCount[wave];
                            }
                        }
                        int movePoints = App.PRTSystemSetData.Int32WavelRMovePoints;
                        // Clamp example: with 1024 samples the last point is 1023. A bottom at
                        // 1020 and a move of 10 give a move of 3, the bottom at 1023 and the head
                        // raised by 3.
                        if (App.PRTWaveParaMsg.LInt32PileBottom[wave] + movePoints > lastPoint)
                        {
                            movePoints = lastPoint - App.PRTWaveParaMsg.LInt32PileBottom[wave];
                            App.PRTWaveParaMsg.LInt32PileHead[wave] += movePoints;
                            App.PRTWaveParaMsg.LInt32PileBottom[wave] = lastPoint;
                        }
                        else
                        {
                            App.PRTWaveParaMsg.LInt32PileHead[wave] += movePoints;
                            App.PRTWaveParaMsg.LInt32PileBottom[wave] += movePoints;
                        }
                        // Net shift update, mirrored from Left. With Left 6 and a move of 10,
                        // Right becomes 4 and Left 0. With Left 12, Left becomes 2 and Right 0.
                        if (App.PRTWaveParaMsg.LeftDataCount[wave] == 0)
                        {
                            App.PRTWaveParaMsg.RightDataCount[wave] += movePoints;
                        }
                        else if (movePoints > App.PRTWaveParaMsg.LeftDataCount[wave])
                        {
                            App.PRTWaveParaMsg.RightDataCount[wave] = movePoints - App.PRTWaveParaMsg.LeftDataCount[wave];
                            App.PRTWaveParaMsg.LeftDataCount[wave] = 0;
                        }
                        else
                        {
                            App.PRTWaveParaMsg.LeftDataCount[wave] -= movePoints;
                            App.PRTWaveParaMsg.RightDataCount[wave] = 0;
                        }
                        // Reapplies the new net shift to the defects, which were returned to
                        // unshifted positions above.
                        if (App.PRTWaveParaMsg.LSTDefectDefect[wave].isHaveDefect())
                        {
                            for (int k = 0; k < App.PRTWaveParaMsg.LSTDefectDefect[wave].DefectNumber; k++)
                            {
                                App.PRTWaveParaMsg.LSTDefectDefect[wave].Int32DefectPoint[k] -= App.PRTWaveParaMsg.LeftDataCount[wave];
                                App.PRTWaveParaMsg.LSTDefectDefect[wave].Int32DefectPoint[k] += App.PRTWaveParaMsg.RightDataCount[wave];
                            }
                        }
                        App.PRTWaveParaMsg.CalComprehensive(false);
                        if (this.EDisplayView == DisplayView.Analyse)
                        {
                            this.UpdataCurrentDisplayView = true;
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                        }
                        else
                        {
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                            this.AnalyseDisplayView.IsRefreshAnalyseView = true;
                        }
                        App.PRTWaveParaMsg.BIsDeal = true;
                        break;
                    }

                case WaveMove.Reverse:
                    {
                        int wave = App.PRTWaveParaMsg.Int32CurrentSelectWave;
                        // Toggles the flip state: 1 becomes 0 and any other value becomes 1.
                        App.PRTWaveParaMsg.IsWaveReserve[wave] = (App.PRTWaveParaMsg.IsWaveReserve[wave] == 1) ? 0 : 1;
                        App.PRTWaveParaMsg.CalComprehensive(false);
                        if (this.EDisplayView == DisplayView.Analyse)
                        {
                            this.UpdataCurrentDisplayView = true;
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                        }
                        else
                        {
                            this.mainDisplayView.IsRefreshMainView = true;
                            this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                            this.AnalyseDisplayView.IsRefreshAnalyseView = true;
                        }
                        App.PRTWaveParaMsg.BIsDeal = true;
                        break;
                    }

                case WaveMove.FillMode:
                    break;
            }
            // Moves not listed here, among them Plaster, RecoverAll, Right and FillMode, get all
            // three views flagged for refresh. The listed ones set their own flags above or set
            // none.
            if ((this.EWaveMove != WaveMove.Copy) && (this.EWaveMove != WaveMove.Compress) && (this.EWaveMove != WaveMove.Extend) && (this.EWaveMove != WaveMove.Reverse) && (this.EWaveMove != WaveMove.Down) && (this.EWaveMove != WaveMove.UP) && (this.EWaveMove != WaveMove.Left) && (this.EWaveMove != WaveMove.Down) && (this.EWaveMove != WaveMove.Zoom) && (this.EWaveMove != WaveMove.Recover))
            {
                this.mainDisplayView.IsRefreshMainView = true;
                this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                this.AnalyseDisplayView.IsRefreshAnalyseView = true;
            }
            // BWaveMove is cleared for every case, including Left and Right when they break out
            // early.
            this.BWaveMove = false;
        }

        /// <summary>
        /// Int32DisplayPointCount is kept in 0 to 3: Extend raises it by one when below 3, and
        /// Compress lowers it by one when above 0. At a limit, for example Extend at 3, the count
        /// stays the same and no view is told to extend or compress.
        /// </summary>
        private void WaveCompressORExtend(bool isExtend)
        {
            if (isExtend)
            {
                int int32DisplayPointCount = App.PRTWaveParaMsg.Int32DisplayPointCount;
                if (int32DisplayPointCount < 3)
                {
                    int num2 = int32DisplayPointCount + 1;
                    App.PRTWaveParaMsg.Int32DisplayPointCount = num2;
                    this.mainDisplayView.IsExtend = true;
                    this.singleWaveDisplayView.IsExtend = true;
                    this.AnalyseDisplayView.IsExtend = true;
                }
            }
            else
            {
                int num3 = App.PRTWaveParaMsg.Int32DisplayPointCount;
                if (num3 > 0)
                {
                    num3--;
                    App.PRTWaveParaMsg.Int32DisplayPointCount = num3;
                    this.mainDisplayView.IsCompress = true;
                    this.singleWaveDisplayView.IsCompress = true;
                    this.AnalyseDisplayView.IsCompress = true;
                }
            }
        }

        /// <summary>
        /// The new index is stored before SwitchSelectWave is called with the previous one, so that
        /// call gets the old index while the new one is already current. The main window's zoom
        /// check is set only for rates 1 to 8; other rates leave it unchanged.
        /// </summary>
        public void WaveSelectDeal(int SelectIndex, int Int32ZoomRate)
        {
            int previousSelectWave = App.PRTWaveParaMsg.Int32CurrentSelectWave;
            App.PRTWaveParaMsg.Int32CurrentSelectWave = SelectIndex;
            App.PRTWaveParaMsg.SwitchSelectWave(previousSelectWave);
            MainWindow application = Application.Current.MainWindow as MainWindow;
            application.SetlookmodeCheck();
            if ((Int32ZoomRate >= 1) && (Int32ZoomRate <= 8))
            {
                application.SetZoomCheck(Int32ZoomRate);
            }
            // In the multi-channel view the chosen curve is selected by index; the other two views
            // only mark their single curve as selected. The queued refresh below then redraws the
            // active view.
            switch (this.EDisplayView)
            {
                case DisplayView.Main:
                    this.mainDisplayView.ControlSelectPRTCurve(SelectIndex);
                    break;

                case DisplayView.Analyse:
                    this.AnalyseDisplayView.PRTCurveAnalyse.BisSelect = true;
                    break;

                case DisplayView.SingleWave:
                    this.singleWaveDisplayView.SinglePRTCurve.BisSelect = true;
                    break;
            }
            this.UpdataCurrentDisplayView = true;
            App.PRTWaveParaMsg.UpdateCompleteState();
            application.myMainView.paraBar.IsHasFocused = false;
        }

        //刷新数据
        private void RefreshDisplayView()
        {
            // Runs from the dispatcher after UpdataCurrentDisplayView turns true, and leaves
            // exactly one child view visible and flagged for refresh. Switching to Main or
            // SingleWave resets EAnalyseWaveType to NONE.
            switch (this.EDisplayView)
            {
                case DisplayView.Main:
                    this.mainDisplayView.Visibility = Visibility.Visible;
                    this.mainDisplayView.IsRefreshMainView = true;
                    this.AnalyseDisplayView.Visibility = Visibility.Collapsed;
                    this.singleWaveDisplayView.Visibility = Visibility.Collapsed;
                    App.PRTWaveParaMsg.EAnalyseWaveType = AnalyseWaveType.NONE;
                    break;

                case DisplayView.Analyse:
                    {
                        MainWindow application = Application.Current.MainWindow as MainWindow;
                        // Spectrum or phase data are calculated before SwitchToAnalyseView and the
                        // refresh flag, so the analysis view draws from current data; any other
                        // analysis type computes nothing here.
                        switch (App.PRTWaveParaMsg.EAnalyseWaveType)
                        {
                            case AnalyseWaveType.Spectrum:
                                App.PRTWaveParaMsg.CalSpectrumData();
                                break;

                            case AnalyseWaveType.Phase:
                                App.PRTWaveParaMsg.CalPhaseData();
                                break;
                        }
                        this.AnalyseDisplayView.SwitchToAnalyseView();
                        this.mainDisplayView.Visibility = Visibility.Collapsed;
                        this.AnalyseDisplayView.Visibility = Visibility.Visible;
                        this.AnalyseDisplayView.IsRefreshAnalyseView = true;
                        this.singleWaveDisplayView.Visibility = Visibility.Collapsed;
                        break;
                    }
                case DisplayView.SingleWave:
                    App.PRTWaveParaMsg.EAnalyseWaveType = AnalyseWaveType.NONE;
                    this.singleWaveDisplayView.SwitchToSingleView();
                    this.mainDisplayView.Visibility = Visibility.Collapsed;
                    this.AnalyseDisplayView.Visibility = Visibility.Collapsed;
                    this.singleWaveDisplayView.Visibility = Visibility.Visible;
                    this.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                    break;
            }
            // Clearing the flag last lets the next true count as a change, so a later refresh
            // request is not lost.
            this.UpdataCurrentDisplayView = false;
        }

        private void SomethingClick(object sender, MouseButtonEventArgs e)
        {
        }


        /// <summary>
        /// Copies the system zoom rate into ZoomRateList for the selected channel. The switch
        /// covers channels 0 to 15, so any other index changes nothing. Only that channel's curve
        /// is redrawn in the multi-channel view, and the single curve in the single-wave view; the
        /// analysis view is not redrawn here.
        /// </summary>
        private void WaveZoomDeal()
        {
            switch (App.PRTWaveParaMsg.Int32CurrentSelectWave)
            {
                case 0:
                    App.PRTWaveParaMsg.ZoomRateList[0] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 1:
                    App.PRTWaveParaMsg.ZoomRateList[1] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 2:
                    App.PRTWaveParaMsg.ZoomRateList[2] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 3:
                    App.PRTWaveParaMsg.ZoomRateList[3] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 4:
                    App.PRTWaveParaMsg.ZoomRateList[4] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 5:
                    App.PRTWaveParaMsg.ZoomRateList[5] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 6:
                    App.PRTWaveParaMsg.ZoomRateList[6] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 7:
                    App.PRTWaveParaMsg.ZoomRateList[7] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 8:
                    App.PRTWaveParaMsg.ZoomRateList[8] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 9:
                    App.PRTWaveParaMsg.ZoomRateList[9] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 10:
                    App.PRTWaveParaMsg.ZoomRateList[10] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 11:
                    App.PRTWaveParaMsg.ZoomRateList[11] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 12:
                    App.PRTWaveParaMsg.ZoomRateList[12] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 13:
                    App.PRTWaveParaMsg.ZoomRateList[13] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 14:
                    App.PRTWaveParaMsg.ZoomRateList[14] = App.PRTSystemSetData.Int32ZoonRate;
                    break;

                case 15:
                    App.PRTWaveParaMsg.ZoomRateList[15] = App.PRTSystemSetData.Int32ZoonRate;
                    break;
            }
            switch (this.EDisplayView)
            {
                case DisplayView.Main:
                    switch (App.PRTWaveParaMsg.Int32CurrentSelectWave)
                    {
                        case 0:
                            this.mainDisplayView.PRTCurve0.IsReDraw = true;
                            break;

                        case 1:
                            this.mainDisplayView.PRTCurve1.IsReDraw = true;
                            break;

                        case 2:
                            this.mainDisplayView.PRTCurve2.IsReDraw = true;
                            break;

                        case 3:
                            this.mainDisplayView.PRTCurve3.IsReDraw = true;
                            break;

                        case 4:
                            this.mainDisplayView.PRTCurve4.IsReDraw = true;
                            break;

                        case 5:
                            this.mainDisplayView.PRTCurve5.IsReDraw = true;
                            break;

                        case 6:
                            this.mainDisplayView.PRTCurve6.IsReDraw = true;
                            break;

                        case 7:
                            this.mainDisplayView.PRTCurve7.IsReDraw = true;
                            break;

                        case 8:
                            this.mainDisplayView.PRTCurve8.IsReDraw = true;
                            break;

                        case 9:
                            this.mainDisplayView.PRTCurve9.IsReDraw = true;
                            break;

                        case 10:
                            this.mainDisplayView.PRTCurve10.IsReDraw = true;
                            break;

                        case 11:
                            this.mainDisplayView.PRTCurve11.IsReDraw = true;
                            break;

                        case 12:
                            this.mainDisplayView.PRTCurve12.IsReDraw = true;
                            break;

                        case 13:
                            this.mainDisplayView.PRTCurve13.IsReDraw = true;
                            break;

                        case 14:
                            this.mainDisplayView.PRTCurve14.IsReDraw = true;
                            break;

                        case 15:
                            this.mainDisplayView.PRTCurve15.IsReDraw = true;
                            break;
                    }
                    break;

                case DisplayView.Analyse:
                    break;

                case DisplayView.SingleWave:
                    this.singleWaveDisplayView.SinglePRTCurve.IsReDraw = true;
                    break;

                default:
                    break;
            }

        }
    }
}
