/*
 * Lets the user choose how test files are ordered. The combo box choice sets the sort type on the
 * shared file project and re-sorts; then the main window's parameter bar rebuilds its tree and the
 * window refreshes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GARNOMEX
{
    /// <summary>
    /// MainView.xaml 的交互逻辑
    /// </summary>
    public partial class MainView : UserControl
    {  

        public MainView()
        {
            InitializeComponent(); 

            
        }

        private void paraBarLoaded(object sender, RoutedEventArgs e)
        {
            
        }


        private void SomethingClick(object sender, MouseButtonEventArgs e)
        {
           

        }

        private void RankMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Indexes follow the item order: file name, test date, test time. Any other index,
            // such as -1 with nothing selected, keeps the current sort type but still re-sorts.
            if (RankMode.SelectedIndex == 0)
            {
                App.FileProject.m_FileSortType = FileSortType.BaseFileName;
            }
            else if (RankMode.SelectedIndex == 1)
            {
                App.FileProject.m_FileSortType = FileSortType.BaseTeseDate;
            }
            else if (RankMode.SelectedIndex == 2)
            {
                App.FileProject.m_FileSortType = FileSortType.BaseTeseTime;
            }
            App.FileProject.SortFile();
            // Sorting runs first so the tree is rebuilt in the new order; the refresh is skipped
            // when the main window or its main view is missing.
            MainWindow mainWindow = (Application.Current.MainWindow as MainWindow);
            if (mainWindow != null && mainWindow.myMainView != null)
            {
                mainWindow.myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                mainWindow.RefreshView();
            }
        }
    }
}
