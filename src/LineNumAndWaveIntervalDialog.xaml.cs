/*
 * Shows a confirmation that a report line count and a wave interval (mm) conflict, and records
 * whether the user accepts the adjusted value. The caller passes a type to the constructor, calls
 * SetValue to fill the five labels, then shows the dialog. OK, Cancel, Enter and Escape each set
 * DialogResult and close.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace GARNOMEX
{
    public partial class LineNumAndWaveIntervalDialog : Window
    {
        /// <summary>
        /// 0 means the chosen line count exceeds its limit; any other value means the wave interval
        /// does.
        /// </summary>
        private int iType;
        public LineNumAndWaveIntervalDialog(int type)
        {
            InitializeComponent();
            iType = type;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // WPF allows DialogResult only on a window opened with ShowDialog, which then returns
            // true.
            this.DialogResult = true;
            this.Close();
        }



        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Argument roles differ by type: with 0, number is the current interval, limitValue the
        /// line-count limit, and WaveIntervalMax the interval that Yes applies; otherwise number is
        /// the requested interval and limitValue the line count that Yes applies.
        /// </summary>
        public void SetValue(int number, int limitValue, int iCurrentLineNumber,int WaveIntervalMax)
        {
            
            if (iType == 0)
            {
                this.content1.Content = string.Format("当前波形间隔值为{0}(mm),其极限报告行数为{1}。", number, limitValue);
                this.content2.Content = string.Format("当前所选报告行数{0}已超出极限值！", iCurrentLineNumber);
                this.content3.Content = string.Format("确定将报告行数改为{0}吗？", iCurrentLineNumber);
                this.content4.Content = string.Format("是：波形间隔值将自动调整为{0}(mm)", WaveIntervalMax);
                this.content5.Content = string.Format("否：报告行数将更改为极限值{0}", limitValue);
            }
            else
            {
                this.content1.Content = string.Format("当前报告行数为{0},其极限波形间隔为{1}(mm)。", iCurrentLineNumber, WaveIntervalMax);
                this.content2.Content = string.Format("当前波形间隔值{0}(mm)已超出极限值！", number);
                this.content3.Content = string.Format("确定将波形间隔值改为{0}吗？", number);
                this.content4.Content = string.Format("是：报告行数会自动调整为{0}", limitValue);
                this.content5.Content = string.Format("否：当前波形间隔值将更改为极限值{0}", WaveIntervalMax);
            }
            
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The handlers ignore sender and args, so passing null reuses them.
                OK_Click(null, null);
            }
            if (e.Key == Key.Escape)
            {
                Cancel_Click(null, null);
            }
        }
    }
}
