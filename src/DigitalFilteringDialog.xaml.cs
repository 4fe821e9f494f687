/*
 * A WPF dialog for editing a low and a high filter value, each an integer from 0 to 50000. The
 * caller seeds it with SetValue. OK validates both text boxes and commits them only if both pass.
 * On bad input it shows an error and restores the last accepted values without closing. Enter and
 * Esc work as OK and Cancel.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace GARNOMEX {
    /// <summary>
    /// DigitalFilteringDialog.xaml 的交互逻辑
    /// </summary>
    public partial class DigitalFilteringDialog : Window {
        public DigitalFilteringDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to true, so closing through the title bar reports a cancel.
        /// </summary>
        private Boolean m_bIsCancel = true;
        public Boolean BIsCancel { get => m_bIsCancel; set => m_bIsCancel = value; }

        /// <summary>
        /// Int32Low and Int32High hold the last accepted values. They are both the result read by
        /// the caller and the fallback text shown after bad input.
        /// </summary>
        public Int32 Int32Low { get; set; }

        public Int32 Int32High { get; set; }



        /// <summary>
        /// Call before showing the dialog; otherwise the boxes keep their XAML text and the
        /// fallback values are 0.
        /// </summary>
        public void SetValue(Int32 low, Int32 high) {
            this.LowFilter.Text = low.ToString();
            this.HighFilter.Text = high.ToString();
            Int32Low = low;
            Int32High = high;
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e) {
            Boolean IsFlag = false;
            Boolean IsFlag2 = false;
            Int32 TempLow = 0;
            Int32 TempHigh = 0;
            // Both fields are parsed before any decision, so one message covers errors in either
            // field. For example, "60000" fails the range check, "12a" throws FormatException, an
            // empty box throws FormatException, and a number past Int32 throws OverflowException.
            try {
                TempLow = Convert.ToInt32(this.LowFilter.Text);
                if (TempLow < 0 || TempLow > 50000) {
                    IsFlag2 = true;
                }
            } catch (FormatException) { //格式化时抛出的异常
                IsFlag2 = true;
            } catch (OverflowException) {
                IsFlag2 = true;
            }

            try {
                TempHigh = Convert.ToInt32(this.HighFilter.Text);
                if (TempHigh < 0 || TempHigh > 50000) {
                    IsFlag2 = true;
                }
            } catch (FormatException) {
                IsFlag = true;
            } catch (OverflowException) {
                IsFlag = true;
            }

            // Any failure leaves both properties unchanged and puts their values back into the
            // boxes.
            if (IsFlag || IsFlag2) {
                MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
                var str = "输入\"滤波\"数据错误，请输入0~50000之间的整数";
                MessageBox.Show(window, str, null, MessageBoxButton.OK, MessageBoxImage.Error);
                this.LowFilter.Text = Int32Low.ToString();
                this.HighFilter.Text = Int32High.ToString();
                return; //不关闭dialog
            }

            // Commits only after both fields pass, so the properties are never half updated.
            Int32Low = TempLow;
            Int32High = TempHigh;
            m_bIsCancel = false;
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e) {
            m_bIsCancel = true;
            this.Close();
        }

        /// <summary>
        /// Calls the button handlers with null arguments, which works because neither handler reads
        /// sender or e.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {//回车key.Return
                OK_Click(null, null);
            }
            if (e.Key == Key.Escape) {//Esc key.Escape
                Cancel_Click(null, null);
            }
        }
    }
}
