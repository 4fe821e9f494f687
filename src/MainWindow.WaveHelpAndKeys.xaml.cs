/*
 * Handles the main window's wave-processing commands, help and log menus, window lifecycle and
 * single-key shortcuts, all reading and writing the shared App state (PRTWaveParaMsg, PRTFixArgs,
 * AppFile). Each command is an execute handler paired with a CanExecute handler that enables it
 * from that state, mostly requiring an open file and the main view. Wave commands hand their work
 * to myMainView.curveStaff by setting EWaveDeal and then raising BWaveDeal; rotation also records
 * before and after snapshots in the history. HookKeyDown and HookKeyUp keep keyList, the names of
 * held keys, and KeydDown_OneKey acts only when exactly one key is held.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml.Serialization;
using Common;
using Microsoft.Win32;

namespace GARNOMEX
{
	/// <summary>
	/// MainWindow.xaml 的交互逻辑
	/// </summary>
	public partial class MainWindow : Window
	{

		#region 波形处理

		/// <summary>
		/// 响应波形上下轮转事件
		/// </summary>
		/// <param name="iUpOrDown">波形轮转:向上为+;向下为-</param>
		private void OnWaveformrotationUpOrDown(int iUpOrDown)
		{
			// The rotation position recorded for the current wave; the rotation history below is
			// grouped by this value.
			int iCurWaveIndex = App.PRTWaveParaMsg.Int32CurrentSelectWave;
			int iRotatePosition = App.PRTWaveParaMsg.WaveRoaPosition[iCurWaveIndex];

			//保存原始数据
			List<int> olddatas = new List<int>();
			// The before snapshot (olddatas) and the after snapshot (olddata) share one layout:
			// every recorded position, then every rotation count, both flattened into one list.
			List<int> olddata = new List<int>();
			foreach (int poi in App.PRTWaveParaMsg.LWaveRotatePosition[iCurWaveIndex])
			{
				olddatas.Add(poi);
			}
            foreach (int rot in App.PRTWaveParaMsg.LWaveRotateNum[iCurWaveIndex])
			{
				olddatas.Add(rot);
			}

			//设置波形位置链表、波形轮转次数链表
			int count = App.PRTWaveParaMsg.LWaveRotatePosition[iCurWaveIndex].Count;
			// Repeated rotations at the same position merge into one entry. With positions [10]
			// and counts [2], another step down at position 10 gives counts [1]; at position 20 it
			// appends instead, giving positions [10, 20] and counts [2, -1]. A count is a net sum
			// of steps, so it can reach zero or go negative.
			if (count > 0 &&
				App.PRTWaveParaMsg.LWaveRotatePosition[iCurWaveIndex][count - 1] == iRotatePosition)
			{
				App.PRTWaveParaMsg.LWaveRotateNum[iCurWaveIndex][count - 1] += iUpOrDown;
			}
			else
			{
				App.PRTWaveParaMsg.LWaveRotatePosition[iCurWaveIndex].Add(iRotatePosition);
                App.PRTWaveParaMsg.LWaveRotateNum[iCurWaveIndex].Add(iUpOrDown);
			}

			//获取新数据
			foreach (int poi in App.PRTWaveParaMsg.LWaveRotatePosition[iCurWaveIndex])
			{
				olddata.Add(poi);
			}
            foreach (int rot in App.PRTWaveParaMsg.LWaveRotateNum[iCurWaveIndex])
			{
				olddata.Add(rot);
			}

            // EWaveDeal is set before BWaveDeal is raised, the same order every wave command in
            // this file uses.
            this.myMainView.curveStaff.EWaveDeal = WaveDeal.WavefromRotation;
			this.myMainView.curveStaff.BWaveDeal = true;


			// Recorded after the lists change, with the snapshot taken before the change and the
			// one taken after it.
			SaveRedoHistoryItem(WaveOperationType.waveformrotationUpOrDown, iCurWaveIndex, olddatas, olddata);

		}

		/// <summary>
		/// 响应波形向下轮转事件
		/// </summary>
		/// <param name="sender">产生消息的对象</param>
		/// <param name="e">事件路由器</param>
		private void OnWaveformrotationDown(object sender, ExecutedRoutedEventArgs e)
		{
			// Down is one step of -1, so each press lowers the net count kept for the current
			// position by one.
			OnWaveformrotationUpOrDown(-1);
		}

		/// <summary>
		/// //命令"波形向下轮转"是否使能
		/// </summary>
		/// <param name="sender">产生消息的命令</param>
		/// <param name="e">事命令路由器</param>
		private void CanExecute_WaveformrotationDown(object sender, CanExecuteRoutedEventArgs e)
		{
			// Rotation steps need an open file, rotation mode on and the main window view; the N
			// key checks the same rotation flag before calling the handler.
			if (App.AppFile.IsOpen &&
				App.PRTWaveParaMsg.BIsWaveRotation &&
				App.PRTCurrentEWindowDefine == EWindowDefine.Main)
			{
				e.CanExecute = true;

			}
			else
			{
				e.CanExecute = false;
			}
		}

		public void OnFixArgsAnalysis(object sender, ExecutedRoutedEventArgs e)
		{
			// Toggles on BIsFixArgsAnalysis. When the mode is off, it asks for fixed parameters
			// and turns the mode on only on OK. When it is on, it backs up the values and returns
			// to normal mode.
			if (!App.PRTWaveParaMsg.BIsFixArgsAnalysis)
			{
				// PRTFixArgs is reset before the dialog, so the dialog opens with every fix flag
				// cleared and the values copied from the current project.
				InitialzeDefault();
				FixArgAnalyseDialog wndFAA = new FixArgAnalyseDialog
				{
					Owner = this
				};
				wndFAA.ShowDialog();
				if (wndFAA.IsOkOrNot)
				{
					// Only in fixed-time mode do the fixed items decide BIsSurePileLength. Wave
					// speed is checked second, so fixing both pile length and wave speed leaves it
					// false.
					if (App.PRTFixArgs.BIsFixedTime)
					{
						if (App.PRTFixArgs.BIsFixPileLength)
						{
							App.PRTWaveParaMsg.BIsSurePileLength = true;
						}
						if (App.PRTFixArgs.BIsFixWaveSpeed)
						{
							App.PRTWaveParaMsg.BIsSurePileLength = false;
						}
					}
					//固定参数分析模式
					SetFixChecked(true);
					App.PRTWaveParaMsg.BIsFixArgsAnalysis = true;
					this.myMainView.messageControl.UpdateFixArgsAnalaysisValue(true);
					this.myMainView.messageControl.IsRefresh = true;
					// Fixed-time mode checks FixTime and disables pile-head editing.
					SetCalcaluteModeChecked(App.PRTFixArgs.BIsFixedTime);
					AdjustGanLenthWaveSpeed();
					// BIsDeal is cleared after switching modes; Window_Closed and the Up/Down keys
					// in KeydDown_OneKey read it.
					App.PRTWaveParaMsg.BIsDeal = false;
				}
				else
				{
					//正常模式
					SetFixChecked(false);
					App.PRTWaveParaMsg.BIsFixArgsAnalysis = false;
				}

			}
			else
			{
				// Backed up before InitialzeDefault overwrites PRTFixArgs with the project values.
				this.myMainView.messageControl.BakFixArgs();
				InitialzeDefault();
				//正常模式
				SetFixChecked(false);
				App.PRTWaveParaMsg.BIsFixArgsAnalysis = false;
				this.myMainView.messageControl.IsRefresh = true;
				SetCalcaluteModeChecked(App.PRTFixArgs.BIsFixedTime);
				AdjustGanLenthWaveSpeed();
				App.PRTWaveParaMsg.BIsDeal = false;
			}
		}
		/// <summary>
		/// 初始化
		/// </summary>
		public void InitialzeDefault()
		{
			App.PRTFixArgs.BIsFixConcreteGradestr = false;
			App.PRTFixArgs.BIsFixPileTypestr = false;
			App.PRTFixArgs.BIsFixPileDiameter = false;
			App.PRTFixArgs.BIsFixExpandedBase = false;
			App.PRTFixArgs.BIsFixPileLength = false;
			App.PRTFixArgs.BIsFixConcreteGradestr = false;
			App.PRTFixArgs.BIsFixWaveSpeed = false;
			App.PRTFixArgs.BIsTestDate = false;

			// After the flags are cleared, each fixed value starts from the project record;
			// FPileLength takes the measured length FMeasureLength.
			App.PRTFixArgs.I32PileShape = App.PRTWaveParaMsg.CProjectMessagePara.I32PileShape;
			App.PRTFixArgs.I32PileDiameter = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameter;
			App.PRTFixArgs.I32PileDiameterBreadth = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameterBreadth;
			App.PRTFixArgs.I32ExpandedBase = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBase;
			App.PRTFixArgs.I32ExpandedBaseBreadth = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBaseBreadth;
			App.PRTFixArgs.FPileLength = App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength;
			App.PRTFixArgs.I32ConcreteGradestr = App.PRTWaveParaMsg.CProjectMessagePara.I32ConcreteGrade;
			App.PRTFixArgs.I32WaveSpeed = App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed;
			App.PRTFixArgs.TestDate = App.PRTWaveParaMsg.CProjectMessagePara.TestDate;
		}
		/// <summary>
		/// 固定参数计算菜单按钮状态
		/// </summary>
		/// <param name="isChecked">状态</param>
		public void SetFixChecked(bool isChecked)
		{
			FixArgsAnalysis.IsChecked = isChecked;
		}
		/// <summary>
		/// 命令"固定参数模式"是否使能
		/// </summary>
		/// <param name="sender">产生消息的命令</param>
		/// <param name="e">事命令路由器</param>
		private void CanExecute_FixArgsAnalysis(object sender, CanExecuteRoutedEventArgs e)
		{
			//已经打开波形文件时允许执行"固定参数模式"
			if (App.AppFile.IsOpen &&
				App.PRTCurrentEWindowDefine == EWindowDefine.Main &&
				!App.FileProject.IsAnalyseFile())
			{
				// Disabled for analysis files even when one is open in the main view.
				e.CanExecute = true;

			}
			else
			{
				e.CanExecute = false;
			}
		}
		/// <summary>
		/// 计算模式
		/// </summary>
		/// <param name="isChecked"></param>
		public void SetCalcaluteModeChecked(bool isChecked)
		{
			// FixTime and ChangeTime are kept as a pair with exactly one checked; pile-head input
			// is usable only in the changing-time mode.
			FixTime.IsChecked = isChecked;
			ChangeTime.IsChecked = !isChecked;
			this.myMainView.messageControl.SetPileHeadUseful(!isChecked);
		}
		private void OnSyntheticPileBottom(object sender, ExecutedRoutedEventArgs e)
		{
			this.myMainView.curveStaff.EWaveDeal = WaveDeal.AutoAnalysisSyntheticPileBottom;//合成桩底显示
			this.myMainView.curveStaff.BWaveDeal = true;
		}
		private void CanExecute_SyntheticPileBottom(object sender, CanExecuteRoutedEventArgs e)
		{
			// Only fixed-parameter mode with a changing time difference blocks this command; both
			// fixed-time mode and normal mode allow it.
			bool isFixParaMode = App.PRTWaveParaMsg.BIsFixArgsAnalysis && (!App.PRTFixArgs.BIsFixedTime);
			//已经打开波形文件时并且不在固定参数分析状态，允许执行"合成桩底"
			if (App.AppFile.IsOpen &&
				App.PRTCurrentEWindowDefine == EWindowDefine.Main &&
				!isFixParaMode)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}

		private void OnReversePileBottom(object sender, ExecutedRoutedEventArgs e)
		{
			this.myMainView.curveStaff.EWaveDeal = WaveDeal.AutoAnalysisReversePileBottom;//反打桩底显示
			this.myMainView.curveStaff.BWaveDeal = true;
		}
		private void CanExecute_OnReversePileBottom(object sender, CanExecuteRoutedEventArgs e)
		{
			bool isFixParaMode = App.PRTWaveParaMsg.BIsFixArgsAnalysis && (!App.PRTFixArgs.BIsFixedTime);
			//已经打开波形文件时并且不在固定参数分析状态时，允许执行"反打桩底"
			if (App.AppFile.IsOpen &&
				App.PRTCurrentEWindowDefine == EWindowDefine.Main &&
				!isFixParaMode)
			{
				e.CanExecute = true;

			}
			else
			{
				e.CanExecute = false;
			}
		}

		private void OnBatchAnalyse(object sender, ExecutedRoutedEventArgs e)
		{
			// Flags are read before the dialog opens. Fixed mode with changing time is refused
			// outright, while fixed-time mode preselects the fixed item.
			bool isFixedParm = App.PRTWaveParaMsg.BIsFixArgsAnalysis;
			bool isFixedTime = App.PRTFixArgs.BIsFixedTime;
			bool isFixedLength = App.PRTWaveParaMsg.BIsSurePileLength;

			if (isFixedParm && !isFixedTime)
			{
				string strWar = "当前为固定参数-变化时间差模式，无法批量分析！";
				MessageBox.Show(this, strWar, "", MessageBoxButton.OK);
				return;
			}


			BatchAutoAnalyseDialog batchDlg = new BatchAutoAnalyseDialog(App.AppFile.StrFilePath);
			// Index 0 when the pile length is taken as sure, 1 otherwise; normal mode leaves the
			// dialog's own default.
			if (isFixedParm && isFixedTime)
			{
				if (isFixedLength)
				{
					batchDlg.cmb_fixedPara.SelectedIndex = 0;
				}
				else
				{
					batchDlg.cmb_fixedPara.SelectedIndex = 1;
				}
			}
			// BIsDeal is saved and restored around the modal dialog, so whatever the batch run
			// sets does not change the flag that Window_Closed checks.
			bool isDeal = App.PRTWaveParaMsg.BIsDeal;
			batchDlg.SetValue(App.PRTWaveParaMsg);
			batchDlg.ShowDialog();
			App.PRTWaveParaMsg.BIsDeal = isDeal;
		}


		private void CanExecute_OnBatchAnalyse(object sender, CanExecuteRoutedEventArgs e)
		{

			// Batch analysis needs source files; without them the command is off before any mode
			// check.
			if (!App.FileProject.IsHaveSourceFile())
			{
				e.CanExecute = false;
				return;
			}
			bool isFixParaMode = App.PRTWaveParaMsg.BIsFixArgsAnalysis && (!App.PRTFixArgs.BIsFixedTime);
			if (App.AppFile.IsOpen &&
				App.PRTCurrentEWindowDefine == EWindowDefine.Main &&
				!isFixParaMode)
			{
				e.CanExecute = true;

			}
			else
			{
				e.CanExecute = false;
			}

		}

		private void OnShortcutKeyExplain(object sender, ExecutedRoutedEventArgs e)
		{
			ShortcutKeyExplainWnd wndSet = new ShortcutKeyExplainWnd();
			wndSet.ShowDialog();
		}
		private void CanExecute_ShortcutKeyExplain(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true; ;
		}
		private void OnHelpTheme(object sender, ExecutedRoutedEventArgs e)
		{

		}
		private void CanExecute_HelpTheme(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		private void OnOnlineUpdate(object sender, ExecutedRoutedEventArgs e)
		{
		}
		private void CanExecute_OnlineUpdate(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}




		private void OnAbout(object sender, ExecutedRoutedEventArgs e)
		{
			AboutWnd wndSet = new AboutWnd(myAppVersionInfo.AppVersionString);
			wndSet.ShowDialog();
		}
		private void CanExecute_About(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true; ;
		}



		private void OnViewLog(object sender, ExecutedRoutedEventArgs e)
		{
			// The Log folder sits under the application base directory; it is created when missing
			// so Explorer is handed an existing folder.
			string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Log";
			DirectoryInfo folder = new DirectoryInfo(path);
			if (!folder.Exists)
			{
				Directory.CreateDirectory(path);
			}

			string logPath = path;
			Process.Start("explorer.exe", logPath);
		}
		private void CanExecute_ViewLog(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		#endregion


		#region 通用代码

		// 加载主框架窗口
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			string sAppRegKey = (Application.Current as App).AppRegistryKey;
			// Recent files persist under the application registry key, and choosing one from the
			// menu opens it through FileOpenCore.
			this.RecentFileList.UseRegistryPersister(sAppRegKey + @"\RecentFileList");
			this.RecentFileList.MenuClick += delegate (object s, Common.RecentFileList.MenuClickEventArgs e1)
			{
				FileOpenCore(e1.Filepath);
			};


			// When IsArgsOpenFile is not yet set, the first recent entry becomes ArgsOpenFile and
			// the break stops there; when it is already set, the loop changes nothing.
			foreach (string strName in this.RecentFileList.RecentFiles)
			{
				if (!App.IsArgsOpenFile)
				{
					App.IsArgsOpenFile = true;
					App.ArgsOpenFile = strName;
					break;
				}
			}
			UpdateTitle("");

			AdjustGanLenthWaveSpeed();

			string lang = App.Language;
			// Exactly one language item ends up checked; any value other than zh-CN or en-US
			// checks the default item.
			if (App.Language == "zh-CN")
			{
				this.Language_default.IsChecked = false;
				this.Language_zh.IsChecked = true;
				this.Language_en.IsChecked = false;
			}
			else if (App.Language == "en-US")
			{
				this.Language_default.IsChecked = false;
				this.Language_zh.IsChecked = false;
				this.Language_en.IsChecked = true;
			}
			else
			{
				this.Language_default.IsChecked = true;
				this.Language_zh.IsChecked = false;
				this.Language_en.IsChecked = false;
			}
		}


		// 主窗口激活时挂上键盘钩子，失去焦点时卸下，快捷键只对本窗口生效
		private void Window_Activated(object sender, EventArgs e)
		{
			HookWindowsHookEx();
		}
		private void Window_Deactivated(object sender, EventArgs e)
		{
			hookTool.UnhookWindowsHookEx();
			// 离开窗口时按住的键不会再收到抬起
			keyList.Clear();
		}
		// 最小化时窗口失去焦点，钩子已在Window_Deactivated中卸下，这里无需处理
		private void Window_StateChanged(object sender, EventArgs e)
		{
		}
		// 键只经钩子交给HookKeyDown一次；方向键和Tab已在那里换文件、移动波形或换通道，不再由获得焦点的控件再移动一次
		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			// Only navigation keys are swallowed, and only when keyList holds this very key alone,
			// the same case in which HookKeyDown dispatched it. With shortcuts stopped or another
			// key held, the focused control gets the key.
			bool isNavigationKey = e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Tab;
			if (isNavigationKey && !App.IsShortCutStop && keyList.Count == 1 && keyList[0] == e.Key.ToString())
			{
				e.Handled = true;
			}
		}

		// 主框架窗口关闭事件
		private void Window_Closed(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With the document viewer open, closing returns to the main panel instead. The hook
			// is removed, the document is dropped and collected, and Cancel keeps the window open.
			if (this.docViewer.Visibility == Visibility.Visible)
			{
				this.docViewer.Visibility = Visibility.Collapsed;
				this.mainDockPanel.Visibility = Visibility.Visible;
                hookTool.UnhookWindowsHookEx();

				this.docViewer.Document = null;
				GC.Collect();

				e.Cancel = true;
				return;
			}
			//退出波形显示前,先自动保存波形文件
			if (App.PRTWaveParaMsg.BIsDeal)
			{
				// Unsaved wave edits are written through SwitchOpenFile before the window goes,
				// then BIsDeal is cleared.
				App.PRTWaveParaMsg.SwitchOpenFile();
				App.PRTWaveParaMsg.BIsDeal = false;
			}
		}

		//主菜单工具栏订制
		private void ReportToolBar_Loaded(object sender, RoutedEventArgs e)
		{
			ToolBar toolBar = sender as ToolBar;
			// Hides the overflow area and removes the border margin. FindName gives null when the
			// template lacks a part, so that step is skipped rather than throwing.
			var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
			if (overflowGrid != null)
			{
				overflowGrid.Visibility = Visibility.Collapsed;
			}
			var mainPanelBorder = toolBar.Template.FindName("MainPanelBorder", toolBar) as FrameworkElement;
			if (mainPanelBorder != null)
			{
				mainPanelBorder.Margin = new Thickness(0);
			}
		}

		private void MainToolBar_Loaded(object sender, RoutedEventArgs e)
		{
			ToolBar toolBar = sender as ToolBar;
			// Same template adjustments as ReportToolBar_Loaded.
			var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
			if (overflowGrid != null)
			{
				overflowGrid.Visibility = Visibility.Collapsed;
			}
			var mainPanelBorder = toolBar.Template.FindName("MainPanelBorder", toolBar) as FrameworkElement;
			if (mainPanelBorder != null)
			{
				mainPanelBorder.Margin = new Thickness(0);
			}
		}

		#endregion
		#region 热键
		public void HookKeyDown(Key key)
		{
			// With shortcuts stopped, key presses are not even recorded.
			if (App.IsShortCutStop)
			{
				return;
			}
			// Keys are stored by name and only once, so a repeating held key keeps one entry; its
			// repeats still reach KeydDown_OneKey while it is the only key down.
			if (!keyList.Contains(key.ToString()))
			{
				keyList.Add(key.ToString());
			}
			// A shortcut fires only when one key is down: holding Ctrl and then pressing S gives
			// two entries, so S does nothing here.
			if (keyList.Count == 1)
			{
				KeydDown_OneKey(key);
			}
		}
		public void HookKeyUp(Key key)
		{
			// Removing a key that was never added, such as one pressed while shortcuts were
			// stopped, leaves the list unchanged.
			keyList.Remove(key.ToString());
		}
		private void KeydDown_OneKey(Key key)
		{
			switch (key)
			{
				case Key.S:
					// Save needs only an open file, not the main view, unlike the other keys.
					if (App.AppFile.IsOpen)
					{
						OnSaveFile(null, null);
					}
					break;
				case Key.OemComma:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						// Comma and period move the cursor of the selected wave by one step: -1 to
						// the left, +1 to the right.
						this.myMainView.curveStaff.MovingCursor(App.PRTWaveParaMsg.Int32CurrentSelectWave, -1);//光标左移;
					}
					break;
				case Key.OemPeriod:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						this.myMainView.curveStaff.MovingCursor(App.PRTWaveParaMsg.Int32CurrentSelectWave, 1);//光标右移
					}
					break;
				case Key.Up:
					// Up and Down serve the parameter bar first. When it has focus and BIsDeal is
					// false, they select the previous or next file; otherwise they move the wave.
					if (this.myMainView.paraBar.IsHasFocused && !App.PRTWaveParaMsg.BIsDeal)
					{
						this.myMainView.paraBar.SelectedLastFile();
					}
					else if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnWaveMoveUp(null, null);
					}
					break;
				case Key.Down:
					if (this.myMainView.paraBar.IsHasFocused && !App.PRTWaveParaMsg.BIsDeal)
					{
						this.myMainView.paraBar.SelectedNextFile();
					}
					else if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnWaveMoveDown(null, null);
					}
					break;
				case Key.Left:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnMoveLeft(null, null);
					}
					break;
				case Key.Right:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnMoveright(null, null);
					}
					break;
				case Key.V:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						// V toggles between time and length display, keeps the two menu items
						// opposite and asks curveStaff to redraw.
						if (this.TimeItem.IsChecked == false)
						{
							App.PRTWaveParaMsg.ELookMode = LookMode.Time;
							this.TimeItem.IsChecked = true;
							this.LengthItem.IsChecked = false;
							this.myMainView.curveStaff.UpdataCurrentDisplayView = true;
						}
						else
						{
							App.PRTWaveParaMsg.ELookMode = LookMode.Length;
							this.TimeItem.IsChecked = false;
							this.LengthItem.IsChecked = true;
							this.myMainView.curveStaff.UpdataCurrentDisplayView = true;

						}

					}
					break;
				case Key.M:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnMainView(null, null);
					}
					break;
				case Key.X:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnSingleWaveView(null, null);
					}
					break;
				case Key.P:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnSpecturmView(null, null);
					}
					break;
				case Key.J:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnIntegral(null, null);
					}
					break;
				case Key.I:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnDifferential(null, null);
					}
					break;
				case Key.F:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						DataDigitalFiltering();
					}
					break;
				case Key.Z:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnWaveRotation(null, null);
					}
					break;
				case Key.G:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						OnWaveformLocationPosition(null, null);
					}
					break;
				case Key.H:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						if (App.PRTWaveParaMsg.BIsWaveRotation)
						{
							OnWaveformrotationUp(null, null);
						}
					}
					break;
				case Key.N:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						if (App.PRTWaveParaMsg.BIsWaveRotation)
						{
							OnWaveformrotationDown(null, null);
						}
					}
					break;
				case Key.Q:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						// Q, W and E mark the pile head, pile bottom and defect at the cursor,
						// only in fixed-time mode.
						if (App.PRTFixArgs.BIsFixedTime)
						{
							this.myMainView.curveStaff.DrawPileHeadInCursor(App.PRTWaveParaMsg.Int32CurrentSelectWave);
						}
					}
					break;
				case Key.W:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						if (App.PRTFixArgs.BIsFixedTime)
						{
							this.myMainView.curveStaff.DrawPileBottomInCursor(App.PRTWaveParaMsg.Int32CurrentSelectWave);
						}
					}
					break;
				case Key.E:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						if (App.PRTFixArgs.BIsFixedTime)
						{
							this.myMainView.curveStaff.DrawPileDefectInCursor(App.PRTWaveParaMsg.Int32CurrentSelectWave);
						}
					}
					break;
				case Key.U:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						// U and A revoke one defect or all defects, only when IsHasFlaw reports
						// one.
						if (IsHasFlaw())
						{
							OnRevokeDefect(null, null);
						}
					}
					break;
				case Key.A:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						if (IsHasFlaw())
						{
							OnRevokeAllDefects(null, null);
						}
					}
					break;
				case Key.Tab:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						int selectwaveindex = App.PRTWaveParaMsg.Int32CurrentSelectWave;
						int newselectwaveindex = 0;
						// The next wave index wraps to 0 once the current index equals
						// WaveChnNumber. With WaveChnNumber 3, index 1 goes to 2 and index 3 goes
						// to 0.
						if (selectwaveindex != App.PRTWaveParaMsg.WaveChnNumber)
						{
							newselectwaveindex = selectwaveindex + 1;
						}

						// The zoom rate of the target wave is read first and passed on with its
						// index to WaveSelectDeal.
						int rate = myMainView.curveStaff.GetZoonRateByCurveIndex(newselectwaveindex);

						// Goes through Application.Current.MainWindow and does nothing when that
						// window is not a MainWindow.
						if (System.Windows.Application.Current.MainWindow is MainWindow)
						{
							MainWindow win = System.Windows.Application.Current.MainWindow as MainWindow;
							win.myMainView.curveStaff.WaveSelectDeal(newselectwaveindex, rate);
						}
					}
					break;
				case Key.L:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						// L and C bring up the pile message tab and run the same handler as a
						// click, with null arguments. They then focus the box and select its text,
						// so typing replaces the value.
						this.myMainView.messageControl.TabItem_PileMessage.IsSelected = true;
						this.myMainView.messageControl.MeasurePileLength_PreviewMouseLeftButtonUp(null, null);
                        this.myMainView.messageControl.MeasurePileLength.Focus() ;
                        this.myMainView.messageControl.MeasurePileLength.SelectAll();
					}
					break;
				case Key.C:
					if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
					{
						this.myMainView.messageControl.TabItem_PileMessage.IsSelected = true;
						this.myMainView.messageControl.PileWaveSpeed_PreviewMouseLeftButtonUp(null, null);
                        this.myMainView.messageControl.PileWaveSpeed.Focus() ;
						this.myMainView.messageControl.PileWaveSpeed.SelectAll();
					}
					break;
			}
		}
		#endregion
	}
}
