/*
 * Lets the user enter an amplification exponent and checks that it is a whole number from 0 to
 * 100. The last accepted value is kept in Int32Expondent, and SetValue seeds both the text box and
 * that property. Invalid input shows an error, puts the last accepted number back in the box and
 * keeps the window open. After the window closes, BIsCancel tells a cancel from an OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GARNOMEX
{
    /// <summary>
    /// ExponentDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ExponentDialog : Window
    {
        /// <summary>
        /// Within the dialog only Cancel sets this to true, so closing the window from its title
        /// bar reads as not cancelled.
        /// </summary>
        private bool _bisCancel;

        public ExponentDialog()
        {
            InitializeComponent();
        }

        public bool BIsCancel
        {
            get
            {
                return _bisCancel;
            }
            set
            {
                _bisCancel = value;
            }
        }

        public int Int32Expondent
        {
            get;
            set;
        }

        public void SetValue(int value)
        {
            DataExponentTB.Text = value.ToString();
            // Keeps the property in step with the box so that a rejected entry can fall back to
            // this value.
            this.Int32Expondent = value;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            int tmpValue = 0;
            bool isErr = false;
            try
            {
                tmpValue = Convert.ToInt32(this.DataExponentTB.Text);
                // For example, "150" parses but fails the range check, "abc" throws
                // FormatException and "99999999999" throws OverflowException, and each of these
                // marks an error.
                if (tmpValue < 0 || tmpValue > 100)
                {
                    isErr = true;
                }
            }
            catch (FormatException)
            {
                isErr = true;
            }
            catch (OverflowException)
            {
                isErr = true;
            }

            if (isErr)
            {
                MainWindow mainWindow = (Application.Current.MainWindow as MainWindow);
                string strTips = "输入\"指数放大\"数据错误，请输入0~100之间的整数";
                MessageBox.Show(mainWindow, strTips, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                this.DataExponentTB.Text = this.Int32Expondent.ToString();
                return;
            }
            this.Int32Expondent = tmpValue;
            _bisCancel = false;
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            _bisCancel = true;
            this.Close();
        }

        private void DataExponentTB_TouchEnter(object sender, TouchEventArgs e)
        {
        }

        private void DataExponentTB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                this.Ok_Click(null, null);
            }
        }
    }
}
