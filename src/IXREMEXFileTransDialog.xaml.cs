/*
 * A dialog that shows a file path and a pile diameter, lets the user edit the diameter and tick a
 * checkbox, and writes both back into public fields. The caller calls setValue before showing it.
 * After DialogResult is true, it reads _I32PileDiameter and IsUnity.
 */
using System;

using System.Windows;
using System.Windows.Controls;



namespace GARNOMEX
{
    /// <summary>
    /// IXREMEXFileTransDialog.xaml 的交互逻辑
    /// </summary>
    public partial class IXREMEXFileTransDialog : Window
    {
        public bool IsUnity = false;
       
        public int _I32PileDiameter = 0;

        public string _strFilePath = string.Empty;

        public IXREMEXFileTransDialog()
        {
            InitializeComponent();
        }

        public void setValue(string strIxremexFile, int I32PileDiameter)
        {
            _strFilePath = strIxremexFile;
            // The path is appended, so any text already in txt_filename stays in front of it, and
            // calling setValue twice shows the path twice.
            txt_filename.Text += this._strFilePath;
            _I32PileDiameter = I32PileDiameter;
            
            txt_PileDiameter.Text = I32PileDiameter.ToString();
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            int i32Diameter;
            // On a parse failure the fields keep their earlier values and the dialog stays open.
            if (!int.TryParse(txt_PileDiameter.Text, out i32Diameter))
            {
                MessageBox.Show(this, "输入\"桩径\"数据错误，请输入整数", null, MessageBoxButton.OK, MessageBoxImage.Hand);
                txt_PileDiameter.Focus();
                return;
            }
            _I32PileDiameter = i32Diameter;
            
            IsUnity = (bool)cbk_Unify.IsChecked;
            DialogResult = true;
            this.Close();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Window owner = Application.Current.MainWindow;
            // This centres the dialog over the main window. For example, owner Left 100 and Width
            // 800 with an ActualWidth of 400 gives 100 + (800 - 400) / 2 = 300.
            this.Left = owner.Left + (owner.Width - this.ActualWidth) / 2;
            this.Top = owner.Top + (owner.Height - this.ActualHeight) / 2;
        }

        

        
    }
}
