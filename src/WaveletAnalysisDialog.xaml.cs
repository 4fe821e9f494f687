/*
 * Copies the selected wave into an untouched source buffer and a preview buffer, draws the preview
 * with its pile head and bottom markers, and redraws it each time a wavelet transform is
 * previewed. Previews always transform the source copy, so only the preview buffer changes. On
 * confirmation, Apply appends the combo box indices to per-wave lists on the app-wide parameter
 * object, recomputes the results and flags the main view for redraw. Enter and Escape route to
 * Apply and Cancel.
 */
using System.Windows;

using System.Windows.Input;

namespace GARNOMEX
{
    /// <summary>
    /// WaveletAnalysisDialog.xaml 的交互逻辑
    /// </summary>
    public partial class WaveletAnalysisDialog : Window
    {
        public WaveletAnalysisDialog(PRTWavePara pRTWavePara)
        {
            InitializeComponent();

            InitializeData(pRTWavePara);

        }

        void InitializeData(PRTWavePara pRTWavePara)
        {

            // pos indexes every per-wave list, so the markers, the integral index and the samples
            // all come from the same wave.
            int pos = pRTWavePara.Int32CurrentSelectWave;
            _dataNum = pRTWavePara.WaveDataNumber;
            _OrgData = new float[_dataNum];
            _transData = new float[_dataNum];
            _dataDetail = new float[_dataNum * 2];

            m_nStickHead = pRTWavePara.LInt32PileHead[pos];
            m_nStickEnd = pRTWavePara.LInt32PileBottom[pos];

            m_fInterval = pRTWavePara.CProjectMessagePara.FSampleInterval;
            // Each array gets its own copy of the samples, so later previews never write back into
            // the wave's drawing data.
            for (int i = 0; i < _dataNum; i++)
            {
                _transData[i] = pRTWavePara.LFPRTDrawData[pos][i];
                _OrgData[i] = pRTWavePara.LFPRTDrawData[pos][i];
            }

            m_Int32Integral = pRTWavePara.LInt32IntegralIndex[pos];

            WaveletCurve.SetValue(_transData, m_nStickHead, m_nStickEnd, m_fInterval, _dataNum, m_Int32Integral);

        }

        float[] _transData;
        float[] _dataDetail;
        float[] _OrgData;

        int m_nStickHead;
        int m_nStickEnd;
        float m_fInterval;
        int _dataNum;
        int m_Int32Integral;
        #region 事件
        private void StartTrans_Click(object sender, RoutedEventArgs e)
        {

            int type = WaveType.SelectedIndex;
            int domain = DomainValue.SelectedIndex;
            int rank = RankValue.SelectedIndex;

            // The transform always starts from _OrgData, so previewing level 2 and then level 3
            // shows level 3 of the original wave, not of the level-2 result.
            WaveletAnalyseDataDeal waveletAnaDeal = new WaveletAnalyseDataDeal(type, domain, rank, _dataNum, _OrgData);
            waveletAnaDeal.CalData();
            // Only the first _dataNum entries of AShowData are copied, which matches the length of
            // the preview buffer.
            for (int i = 0; i < _dataNum; i++)
            {
                _transData[i] = waveletAnaDeal.AShowData[i];
            }
            WaveletCurve.SetValue(_transData, m_nStickHead, m_nStickEnd, m_fInterval, _dataNum, m_Int32Integral);

        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            // Only OK goes on; Cancel leaves all shared data unchanged and keeps the dialog open.
            if (MessageBox.Show(this, "你确定覆盖原有数据，这是不可恢复的?", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk)
                == MessageBoxResult.OK)
            {
                int type = WaveType.SelectedIndex;
                int domain = DomainValue.SelectedIndex;
                int rank = RankValue.SelectedIndex;

                // The entries are appended, not replaced, so each confirmed Apply adds one more
                // type, threshold and level entry for the wave that App.PRTWaveParaMsg currently
                // selects.
                App.PRTWaveParaMsg.WaveLetDealType[App.PRTWaveParaMsg.Int32CurrentSelectWave].Add(type);
                App.PRTWaveParaMsg.WaveLetDealValve[App.PRTWaveParaMsg.Int32CurrentSelectWave].Add(domain);
                App.PRTWaveParaMsg.WaveLetDealRank[App.PRTWaveParaMsg.Int32CurrentSelectWave].Add(rank);
                // The recomputation runs only after the new settings have been appended.
                App.PRTWaveParaMsg.CalComprehensive(true);
                App.PRTWaveParaMsg.BIsDeal = true;
                (Application.Current.MainWindow as MainWindow).myMainView.curveStaff.UpdataCurrentDisplayView = true;

                Close();
            }

        }

        private void WaveLetAnalyseDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // The upper curve is pointed at the app's currently selected wave.
            Curve.INT32CurveIndex = App.PRTWaveParaMsg.Int32CurrentSelectWave;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Null sender and args are passed, and neither handler reads them.
                Apply_Click(null, null);
            }
            if (e.Key == Key.Escape)
            {
                Cancel_Click(null, null);

            }
        }
        #endregion
    }
}
