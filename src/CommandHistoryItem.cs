/*
 * Records one undoable wave operation: its type, the channel index it applied to, snapshots of the
 * state before and after, and the processed flag. Undo and Redo first switch the main window's
 * curve view to the recorded channel when another one is selected. For move, integral and
 * differential operations they then set a request on the curve view, with Undo asking for the
 * opposite step. For state-bearing operations they write PreviousState (Undo) or PresentState
 * (Redo) back into the shared App.PRTWaveParaMsg. Each then posts a status message in Chinese or
 * English, and DigitalFiltering and PileBottom are the snapshot types stored in the two state
 * slots.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace GARNOMEX
{
    /// <summary>
    /// 历史记录
    /// </summary>
    public class CommandHistoryItem
    {

        #region 操作类型
        //操作类型
        public WaveOperationType WOperationType { get; set; }
        //当前选中曲线
        public int Int32CurrentSelectWave { get; set; }
        //执行后返回的对象用于撤消和恢复时处理
        public UIElement ElementActedOn { get; set; }
        //撤消前状态的对象
        public object PreviousState { get; set; }
        //当前状态的对象
        public object PresentState { get; set; }

        //是否被处理过数据
        public bool BIsDeal { get; set; }
        /// <summary>
        /// The state objects are kept as object references, so each must later be cast to the type
        /// its operation expects: List&lt;int&gt; for the rotation and automatic pile-bottom kinds,
        /// DigitalFiltering, DefectDefine, int for exponential and pile head, and PileBottom.
        /// ElementActedOn is not set here.
        /// </summary>
        public CommandHistoryItem(WaveOperationType wOperationType, int int32CurrentSelectWave,object previousState,object presentState,bool bIsDeal)
        {
            WOperationType = wOperationType;
            Int32CurrentSelectWave = int32CurrentSelectWave;
            PreviousState = previousState;
            PresentState = presentState;
            BIsDeal = bIsDeal;
        }
        #endregion

        #region 撤消

        /// <summary>
        /// True for every operation type except NULL; the state objects are not checked, so a
        /// record with null state still reports that it can be undone.
        /// </summary>
        public bool CanUndo
        {
            get
            {
                return WOperationType != WaveOperationType.NULL;
            }
        }

        //撤消
        public void Undo()
        {
            MainWindow myMainWin = Application.Current.MainWindow as MainWindow;

            // Reselection happens only when the shared selection differs and the recorded index is
            // non-negative. The zoom rate passed in is the recorded channel's own, so that
            // channel's zoom is kept. A recorded index of -1 (all channels) leaves the current
            // selection as it is.
            if(App.PRTWaveParaMsg.Int32CurrentSelectWave != Int32CurrentSelectWave)
            {
                if (Int32CurrentSelectWave >=0)
                {
                    int zoom = myMainWin.myMainView.curveStaff.GetZoonRateByCurveIndex(Int32CurrentSelectWave);
                    myMainWin.myMainView.curveStaff.WaveSelectDeal(Int32CurrentSelectWave, zoom);
                } 
            }

            // Label used in the messages: index 0 becomes "AVG", -1 becomes the word for all
            // channels, and any other index prints as its number, e.g. 3 gives "3".
            string szCurSelectWave = Int32CurrentSelectWave.ToString();
            if (szCurSelectWave == "0")
            {
                szCurSelectWave = "AVG";
            }

            if(szCurSelectWave == "-1")
            {
                szCurSelectWave = "全部";
            }

            // The description is built before the try block, so an invalid cast inside
            // GetStringByOperationType propagates out of Undo instead of producing the failure
            // message.
            string szWaveDealType = GetStringByOperationType(WOperationType,PreviousState,PresentState);

            try
            {
                string chineseTip;
                // The move types store no state. Undo sets EWaveMove to the opposite direction and
                // raises BWaveMove, so an Extend is undone by a Compress and an up move by a down
                // move. Reverse undoes itself, so it sends Reverse again.
                switch (WOperationType)
                {
                    case WaveOperationType.WaveExtend:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Compress;
                        break;
                    case WaveOperationType.WaveCompress:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Extend;
                        break;
                    case WaveOperationType.WaveMoveUp:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Down;
                        break;
                    case WaveOperationType.WaveMoveDown:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.UP;
                        break;
                    case WaveOperationType.WaveMoveLeft:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Right;
                        break;          
                    case WaveOperationType.WaveMoveright:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Left;
                        break;
                    case WaveOperationType.WaveMoveReverse:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Reverse;
                        break;
                    case WaveOperationType.waveformRotation:
                        // The saved list is copied back entry by entry into the selected channel's
                        // list after clearing it, and RotatZero is then requested. The index is
                        // the shared selection, which the reselect step above has set to the
                        // recorded channel when that index is non-negative.
                        List<int> WaveRoaZeroPositionBak1 = (List<int>)PreviousState;
                        App.PRTWaveParaMsg.WaveRoaZeroPosition[App.PRTWaveParaMsg.Int32CurrentSelectWave].Clear();
                        foreach (int temp in WaveRoaZeroPositionBak1)
                        {
                            App.PRTWaveParaMsg.WaveRoaZeroPosition[App.PRTWaveParaMsg.Int32CurrentSelectWave].Add(temp);
                        }
                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.RotatZero;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    case WaveOperationType.waveformrotationUpOrDown:
                        // Each snapshot is one flat list: the first half holds rotate positions
                        // and the second half rotate counts. For example, [10, 40, 2, -1] gives
                        // positions [10, 40] and counts [2, -1]. An odd-length snapshot leaves
                        // both lists empty after the clears.
                        List<int> LWaveRoaZeroPositionBak1 = (List<int>)PreviousState;
                        List<int> LWaveRoaZeroPositionBak2 = (List<int>)PresentState;
                        int preCount = LWaveRoaZeroPositionBak1.Count;
                        int currCount = LWaveRoaZeroPositionBak2.Count;
                        App.PRTWaveParaMsg.LWaveRotatePosition[App.PRTWaveParaMsg.Int32CurrentSelectWave].Clear();
                        App.PRTWaveParaMsg.LWaveRotateNum[App.PRTWaveParaMsg.Int32CurrentSelectWave].Clear();

                        if (preCount % 2 == 0)
                        {
                            for (int index = 0; index < preCount / 2; index++)
                            {
                                App.PRTWaveParaMsg.LWaveRotatePosition[App.PRTWaveParaMsg.Int32CurrentSelectWave].Add(LWaveRoaZeroPositionBak1[index]);
                            }

                            for (int index = preCount / 2; index < preCount; index++)
                            {
                                App.PRTWaveParaMsg.LWaveRotateNum[App.PRTWaveParaMsg.Int32CurrentSelectWave].Add(LWaveRoaZeroPositionBak1[index]);
                            }
                        }
                        
                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.WavefromRotation;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    // Integral and differential are treated as inverses: undoing an integral
                    // requests a differential, and undoing a differential requests an integral.
                    case WaveOperationType.integral:
                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.Differential;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    case WaveOperationType.differential:
                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.Integral;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    case WaveOperationType.digitalfiltering:
                        // The high-pass list, low-pass list and filter flag come from the
                        // DigitalFiltering snapshot. The processing type is then set to None with
                        // BWaveDeal raised, so the curve view reacts to the restored filter
                        // settings.
                        App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_LInt32HighPassFilter = ((DigitalFiltering)PreviousState).LInt32HighPassFilter;
                        App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_LInt32LowPassFilter = ((DigitalFiltering)PreviousState).LInt32LowPassFilter;
                        App.PRTWaveParaMsg.IsCalFilter[App.PRTWaveParaMsg.Int32CurrentSelectWave] = ((DigitalFiltering)PreviousState).IsCalFilter;

                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.None;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    case WaveOperationType.defect:                      
                        // Unlike the cases above, this indexes by the recorded channel rather than
                        // the shared selection, and writes into the existing entry through
                        // SetValue. The overall judgment is recomputed before the view refreshes,
                        // so the refreshed view shows the updated result.
                        App.PRTWaveParaMsg.LSTDefectDefect[Int32CurrentSelectWave].SetValue((DefectDefine)PreviousState);
                        //修改后重新计算工程的综合判定
                        App.PRTWaveParaMsg.UpdateCompleteState();
                        myMainWin.myMainView.curveStaff.RefreshCurrentDisplayView();
                        break;
                    case WaveOperationType.exponential:
                        // The amplification is stored project-wide rather than per channel. The
                        // (int) unboxing needs the state to be a boxed int; any other type throws
                        // and is reported by the catch below.
                        App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification = (int)PreviousState;

                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.ExponentialAmplification;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        myMainWin.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                        break;
                    case WaveOperationType.PileHead:
                        // The pile head is redrawn at the previous position on the recorded
                        // channel.
                        myMainWin.myMainView.curveStaff.DrawPileHeadInCursor(Int32CurrentSelectWave, (int)PreviousState,true);
                        break;
                    case WaveOperationType.PileBottom:
                        myMainWin.myMainView.curveStaff.DrawPileBottomInCursor(Int32CurrentSelectWave, (PileBottom)PreviousState, true);
                        break;
                    // Both automatic pile-bottom analyses share one path, passing the saved result
                    // list back to the analysis to reapply.
                    case WaveOperationType.SyntropyPileBottom:
                    case WaveOperationType.ReversePileBottom:
                        App.PRTWaveParaMsg.RedoAutoAnalysisPileBottom((List<int>)PreviousState);
                        break;
                }
                // The processed flag goes back to the value recorded with this item. Redo instead
                // always sets it to true.
                App.PRTWaveParaMsg.BIsDeal = BIsDeal;
                chineseTip = string.Format("撤销成功：{0}通道的{1}的操作已撤销", szCurSelectWave, szWaveDealType);

                // Any language setting other than zh-CN gets the English text, which names the
                // channel but leaves out the operation description.
                if(App.PRTSystemSetData.SLanguage != "zh-CN")
                {
                    chineseTip = string.Format("Undo successfully：the operation on channel {0} has been reversed", szCurSelectWave);
                }
                myMainWin.UpdateStatusInfo(chineseTip, 0);
            }
            catch(System.Exception)
            {
                // Any exception from the switch is reported only through the status bar; Undo
                // returns nothing. When an exception occurs, the processed flag above is left
                // unchanged.
                string chineseTip = string.Format("撤销失败：{0}通道的{1}的操作未能撤销", szCurSelectWave,szWaveDealType);

                if (App.PRTSystemSetData.SLanguage != "zh-CN")
                {
                    chineseTip = string.Format("Undo failed：the operation on channel {0} has been reversed failed", szCurSelectWave);
                }

                myMainWin.UpdateStatusInfo(chineseTip, 0);
            }         
        }

        //获取该操作的中文字符串
        private string GetStringByOperationType(WaveOperationType wOperationType,object previousState,object presentState)
        {
            // The switch reads the WOperationType property; the wOperationType argument is not
            // consulted, while the two state arguments are. Types without a case, such as NULL,
            // give an empty string.
            string strWave = "";
            switch (WOperationType)
            {
                case WaveOperationType.WaveExtend:
                    strWave = "波形扩展";
                    break;
                case WaveOperationType.WaveCompress:
                    strWave = "波形压缩";
                    break;
                case WaveOperationType.WaveMoveUp:
                    strWave = "波形上移";
                    break;
                case WaveOperationType.WaveMoveDown:
                    strWave = "波形下移";
                    break;
                case WaveOperationType.WaveMoveLeft:
                    strWave = "波形左移";
                    break;
                case WaveOperationType.WaveMoveright:
                    strWave = "波形右移";
                    break;
                case WaveOperationType.WaveMoveReverse:
                    strWave = "波形反向";
                    break;
                case WaveOperationType.waveformRotation:
                    strWave = "旋转归零";
                    break;
                case WaveOperationType.waveformrotationUpOrDown:
                    strWave = "波形旋转";
                    // The last element of the present snapshot is read as the signed rotation
                    // amount: 5 gives "rotate up 5 points" and -3 gives "rotate down 3 points". An
                    // empty list or a last value of 0 keeps the plain rotation text.
                    List<int> LWaveRoaZeroPositionBak = (List<int>)presentState;
                    if(LWaveRoaZeroPositionBak.Count > 0)
                    {
                        int rotat = LWaveRoaZeroPositionBak[LWaveRoaZeroPositionBak.Count - 1];
                         if(rotat != 0)
                         {
                             if(rotat > 0)
                             {
                                 strWave = "波形向上旋转" + rotat + "点";
                             }
                             else
                             {
                                 strWave = "波形向下旋转" + -rotat + "点";
                             }
                         }                     
                    }              
                    break;
                case WaveOperationType.integral:
                    strWave = "积分";
                    break;
                case WaveOperationType.differential:
                    strWave = "微分";
                    break;
                case WaveOperationType.digitalfiltering:
                    strWave = string.Format("数字滤波");
                    break;
                case WaveOperationType.defect:
                    strWave = "判定缺陷";
                    break;
                case WaveOperationType.exponential:
                    // Both state objects must be boxed ints here, or the cast throws before Undo
                    // or Redo reaches its try block.
                    strWave = string.Format("指数放大,从{0}倍到{1}倍", (int)previousState, (int)presentState);
                    break;
                case WaveOperationType.PileHead:
                    strWave = string.Format("判定桩头,从{0}到{1}",(int)previousState,(int)presentState);
                    break;
                case WaveOperationType.PileBottom:
                    // Only PileBottomCurIndex of each snapshot appears in the text; the toe type
                    // is not shown.
                    strWave = string.Format("判定桩尾,从{0}到{1}",
                        ((PileBottom)previousState).PileBottomCurIndex, 
                        ((PileBottom)presentState).PileBottomCurIndex);
                    break;
                case WaveOperationType.SyntropyPileBottom:
                    strWave = "同向桩底自动分析";
                    break;
                case WaveOperationType.ReversePileBottom:
                    strWave = "反向桩底自动分析";
                    break;
            }

            return strWave;
        }
        #endregion

        #region 恢复
        /// <summary>
        /// Same rule as CanUndo: any type other than NULL can be redone.
        /// </summary>
        public bool CanRedo
        {
            get
            {
                return WOperationType != WaveOperationType.NULL;
            }
        }

        /// <summary>
        /// Mirrors Undo but reapplies PresentState and replays the same direction. It returns false
        /// when an exception occurs or when the defect check below refuses to reapply.
        /// </summary>
        public bool Redo()
        {
            bool bSucceed = true;

            MainWindow myMainWin = Application.Current.MainWindow as MainWindow;

            // The same reselection rule as in Undo: only a non-negative recorded index different
            // from the current selection triggers WaveSelectDeal.
            if (App.PRTWaveParaMsg.Int32CurrentSelectWave != Int32CurrentSelectWave)
            {
                if(Int32CurrentSelectWave >= 0)
                {
                    int zoom = myMainWin.myMainView.curveStaff.GetZoonRateByCurveIndex(Int32CurrentSelectWave);
                    myMainWin.myMainView.curveStaff.WaveSelectDeal(Int32CurrentSelectWave, zoom); 
                }
            }

            string szWaveDealType = GetStringByOperationType(WOperationType, PreviousState, PresentState);


            string szCurSelectWave = Int32CurrentSelectWave.ToString();
            if (szCurSelectWave == "0")
            {
                szCurSelectWave = "AVG";
            }

            if (szCurSelectWave == "-1")
            {
                szCurSelectWave = "全部";
            }

            // The success message is built in advance and replaced on either failure path. The
            // single call at the end posts whichever message remains, so every path updates the
            // status bar exactly once.
            string chineseTip = string.Format("复原成功：{0}通道的{1}的操作已复原", szCurSelectWave, szWaveDealType);
            if (App.PRTSystemSetData.SLanguage != "zh-CN")
            {
                chineseTip = string.Format("Recovery successfully：the operation on channel {0} has been recovered", szCurSelectWave);
            }

            try
            {         
                // Move, integral and differential requests here are the operation itself rather
                // than its inverse, e.g. WaveExtend requests Extend.
                switch (WOperationType)
                {
                    case WaveOperationType.WaveExtend:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Extend;
                        break;
                    case WaveOperationType.WaveCompress:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Compress;
                        break;
                    case WaveOperationType.WaveMoveUp:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.UP;
                        break;
                    case WaveOperationType.WaveMoveDown:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Down;
                        break;
                    case WaveOperationType.WaveMoveLeft:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Left;
                        break;
                    case WaveOperationType.WaveMoveright:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Right;
                        break;
                    case WaveOperationType.WaveMoveReverse:
                        myMainWin.myMainView.curveStaff.BWaveMove = true;
                        myMainWin.myMainView.curveStaff.EWaveMove = WaveMove.Reverse;
                        break;
                    case WaveOperationType.waveformRotation:
                        // The position list is rebuilt from the present snapshot rather than the
                        // previous one.
                        List<int> WaveRoaZeroPositionBak1 = (List<int>)PresentState;
                        App.PRTWaveParaMsg.WaveRoaZeroPosition[App.PRTWaveParaMsg.Int32CurrentSelectWave].Clear();
                        foreach (int temp in WaveRoaZeroPositionBak1)
                        {
                            App.PRTWaveParaMsg.WaveRoaZeroPosition[App.PRTWaveParaMsg.Int32CurrentSelectWave].Add(temp);
                        }
                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.RotatZero;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    case WaveOperationType.waveformrotationUpOrDown:
                        List<int> LWaveRoaZeroPositionBak1 = (List<int>)PreviousState;
                        List<int> LWaveRoaZeroPositionBak2 = (List<int>)PresentState;
                        int preCount = LWaveRoaZeroPositionBak1.Count;
                        int currCount = LWaveRoaZeroPositionBak2.Count;
                        App.PRTWaveParaMsg.LWaveRotatePosition[App.PRTWaveParaMsg.Int32CurrentSelectWave].Clear();
                        App.PRTWaveParaMsg.LWaveRotateNum[App.PRTWaveParaMsg.Int32CurrentSelectWave].Clear();

                        // The split uses the present snapshot's length, e.g. [10, 2] gives
                        // position [10] and count [2]; an odd length leaves both lists empty.
                        if (currCount % 2 == 0)
                        {
                            for (int index = 0; index < currCount / 2; index++)
                            {
                                App.PRTWaveParaMsg.LWaveRotatePosition[App.PRTWaveParaMsg.Int32CurrentSelectWave].Add(LWaveRoaZeroPositionBak2[index]);
                            }

                            for (int index = currCount / 2; index < currCount; index++)
                            {
                                App.PRTWaveParaMsg.LWaveRotateNum[App.PRTWaveParaMsg.Int32CurrentSelectWave].Add(LWaveRoaZeroPositionBak2[index]);
                            }
                        }

                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.WavefromRotation;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    case WaveOperationType.integral:
                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.Integral;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    case WaveOperationType.differential:
                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.Differential;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    case WaveOperationType.digitalfiltering:
                        App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_LInt32HighPassFilter = ((DigitalFiltering)PresentState).LInt32HighPassFilter;
                        App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_LInt32LowPassFilter = ((DigitalFiltering)PresentState).LInt32LowPassFilter;
                        App.PRTWaveParaMsg.IsCalFilter[App.PRTWaveParaMsg.Int32CurrentSelectWave] = ((DigitalFiltering)PresentState).IsCalFilter;

                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.None;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        break;
                    case WaveOperationType.defect:
                        // The defect is reapplied only if the channel's current defect still
                        // equals the undo-time snapshot, as judged by DefectDefine.Equals. If
                        // another defect was drawn after the undo, redo is refused and a Chinese
                        // message is used whatever the language setting.
                        if (((DefectDefine)PreviousState).Equals(App.PRTWaveParaMsg.LSTDefectDefect[Int32CurrentSelectWave]))
                        {
                            App.PRTWaveParaMsg.LSTDefectDefect[Int32CurrentSelectWave].SetValue((DefectDefine)PresentState);
                            //修改后重新计算工程的综合判定
                            App.PRTWaveParaMsg.UpdateCompleteState();
                            myMainWin.myMainView.curveStaff.RefreshCurrentDisplayView();
                        }
                        else
                        {
                            bSucceed = false;
                            chineseTip = string.Format("复原失败：通道{0}的缺陷绘制操作无法复原，恢复前已重新绘制其他缺陷",szCurSelectWave);                          
                        }
                        break;
                    case WaveOperationType.exponential:
                        // Restores the amplification value that was in effect after the original
                        // operation; the value must be a boxed int.
                        App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification = (int)PresentState;

                        myMainWin.myMainView.curveStaff.EWaveDeal = WaveDeal.ExponentialAmplification;
                        myMainWin.myMainView.curveStaff.BWaveDeal = true;
                        myMainWin.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                        break;
                    case WaveOperationType.PileHead:
                        myMainWin.myMainView.curveStaff.DrawPileHeadInCursor(Int32CurrentSelectWave, (int)PresentState,true);
                        break;
                    case WaveOperationType.PileBottom:
                        myMainWin.myMainView.curveStaff.DrawPileBottomInCursor(Int32CurrentSelectWave, (PileBottom)PresentState, true);
                        break;
                    case WaveOperationType.SyntropyPileBottom:
                    case WaveOperationType.ReversePileBottom:
                        App.PRTWaveParaMsg.RedoAutoAnalysisPileBottom((List<int>)PresentState);
                        break;
                }
                // Reached whenever no exception occurs, including when the defect branch refused
                // to reapply, so the processed flag becomes true in that case too.
                App.PRTWaveParaMsg.BIsDeal = true;
            }
            catch (System.Exception)
            {
                bSucceed = false;
                // The English variant below replaces this text for any language setting other than
                // zh-CN, matching the Undo messages.
                chineseTip = string.Format("复原失败：{0}通道的{1}的操作未能复原", szCurSelectWave,szWaveDealType);
                if (App.PRTSystemSetData.SLanguage != "zh-CN")
                {
                    chineseTip = string.Format("Recovery failure：the operation on channel {0} has been recovery failed", szCurSelectWave);
                }
            }

            myMainWin.UpdateStatusInfo(chineseTip, 0);
            // Callers can use this result to tell a refused or failed redo from a successful one,
            // which Undo does not offer.
            return bSucceed;
        }
        #endregion
    }

    /// <summary>
    /// 数字滤波类
    /// </summary>
    public class DigitalFiltering
    {
        /// <summary>
        /// Snapshot of one channel's filter settings for undo and redo. Both lists start empty and
        /// the flag starts at 0. The setters replace the list reference instead of copying
        /// contents, so a snapshot shares whatever list it was given.
        /// </summary>
        private List<int> m_LInt32HighPassFilter = new List<int>();
        private List<int> m_LInt32LowPassFilter = new List<int>();
        private int m_IsCalFilter = 0;
        public List<int> LInt32HighPassFilter
        {
            get { return m_LInt32HighPassFilter; }
            set { m_LInt32HighPassFilter = value; }
        }

        public List<int> LInt32LowPassFilter
        {
            get { return m_LInt32LowPassFilter; }
            set { m_LInt32LowPassFilter = value; }
        }

        public int IsCalFilter
        {
            get { return m_IsCalFilter; }
            set { m_IsCalFilter = value; }
        }
    }

    /// <summary>
    /// 桩底切换类
    /// </summary>
    public class PileBottom
    {
        /// <summary>
        /// Snapshot of a pile-bottom choice: the current index plus the toe type it was judged
        /// with. Only the index is used in descriptions; both values go to DrawPileBottomInCursor
        /// when undone or redone.
        /// </summary>
        private int _CurIndex;//桩底当前值
        private PileToeType pileToeType;//判定桩底桩端类型

        public PileBottom(int curIndex, PileToeType pileToeType)
        {
            _CurIndex = curIndex;
            this.pileToeType = pileToeType;
        }

        public int PileBottomCurIndex
        {
            get { return _CurIndex; }
            // Assigns only when the value differs, which has the same result as a plain assignment
            // because nothing else happens on change.
            set { if (_CurIndex != value) { _CurIndex = value; } }
        }
        public PileToeType EPileToeType
        {
            get { return pileToeType; }
            set
            {
                // Same guarded assignment as the index setter; no notification or other side
                // effect follows a change.
                if (pileToeType != value)
                {
                    pileToeType = value;
                }
            }
        }
    }
}
