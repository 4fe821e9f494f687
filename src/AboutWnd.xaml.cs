/*
 * Shows the program name from a resource, the version string passed by the caller and a website
 * link, and closes on the confirm button.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;


namespace GARNOMEX
{
    /// <summary>
    /// AboutWnd.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWnd : Window
    {
        public AboutWnd(string _version)
        {
            InitializeComponent();
            Init(_version);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init(string _version)
        {
            // FindResource throws if the key is missing; if the resource is not a string, the cast
            // gives null and the name stays blank.
            string str = this.FindResource("IXREMEX-LSPIT") as string;
            ProgramName.Text = str;
            ProgramVersion.Text = "Ver： " + _version;
        }

        /// <summary>
        /// 点击【确定】
        /// </summary>
        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 点击Hyperlink
        /// </summary>
        private void BlogHl_Click(object sender, RoutedEventArgs e)
        {
            // Opens the site with the system's default handler for web addresses.
            Process.Start("http://www.vendor-site.example/");
        }

    }
}
