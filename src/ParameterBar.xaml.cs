/*
 * Builds and maintains a two-level tree of project folders and their files from App.FileProject's
 * parallel lists, where folder i in FileDocumentPath owns the file names in FilePath[i] and the
 * flags in IsFileAnalyse[i]. App.FileProject.FileOpenDocumentIndex and FileOpenIndex are
 * one-based, with zero meaning nothing is open, and they are the shared state that decides which
 * file gets the open icon, which folder is expanded and where the view scrolls. Picking a file or
 * stepping with SelectedLastFile or SelectedNextFile queues SwitchItemPro on the dispatcher, which
 * asks MainWindow to open the file and then rebuilds the tree through InitialTreeNode. A folder's
 * context menu removes that folder from the project lists or reloads them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;

namespace GARNOMEX
{
    public partial class ParameterBar : UserControlBase
    {
        /// <summary>
        /// Its signature matches SwitchItemPro, so that method can be queued through
        /// Dispatcher.BeginInvoke with the file path as its one argument.
        /// </summary>
        public delegate bool SwitchFileHandler(string strItemPro);
        public bool IsHasFocused
        {
            get
            {
                return _IsHasFocused;
            }
            set
            {
                _IsHasFocused = value;
            }
        }

        /// <summary>
        /// Starts true, and it is set back to true after each tree rebuild and whenever the user
        /// picks a different file.
        /// </summary>
        private bool _IsHasFocused = true;

        public ParameterBar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Any change to ActualHeight or ActualWidth queues AdjustDisplaySize rather than running
        /// it inline, so the recount and scroll run after this property notification has returned.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.NewValue == e.OldValue)
            {
                return;
            }
            string strProName = e.Property.Name;
            if (string.Compare(strProName, "ActualHeight") == 0 
                || string.Compare(strProName, "ActualWidth") == 0)
            {
                this.Dispatcher.BeginInvoke(new MainDisplaySizeChange(AdjustDisplaySize));
            }
        }

        /// <summary>
        /// Recounts rows with UpdateFileIcon and scrolls so the open file stays in view; both
        /// counters start at zero because UpdateFileIcon only increments them.
        /// </summary>
        public void AdjustDisplaySize()
        {
            int iRowCounts = 0;
            int iCurrentSelectRowCount = 0;
            UpdateFileIcon(ref iRowCounts,ref iCurrentSelectRowCount);
            LocaScroll(iRowCounts, iCurrentSelectRowCount);
        }

        /// <summary>
        /// Relative image paths that the item template binds to Icon and ModifiedIcon;
        /// FILE_OPENDOCUMENT marks the open file and MODIFIED_ICON marks files whose IsFileAnalyse
        /// flag is true.
        /// </summary>
        private static readonly string FOLDER_ICON = @"..\Resources\Folder.png";
        private static readonly string FILE_DOCUMETN = @"..\Resources\fileD.png";
        private static readonly string FILE_OPENDOCUMENT =
            @"..\Resources\fileDC.png";
        private static readonly string MODIFIED_ICON =
            @"..\Resources\Modified.png";

        /// <summary>
        /// Rebuilds the whole tree with one folder node per entry of filedocumentpath. Each child's
        /// Name is the folder, a backslash and the file name, which is the full path later compared
        /// with App.FileProject.OpenFile. filepath and AnalyseData need one entry per folder, and
        /// matching inner lengths, or the indexing throws. Example: folder "D1" with files
        /// {"a","b"} and flags {false,true} yields children "D1\a" and "D1\b", and only the second
        /// gets the modified icon.
        /// </summary>
        public void InitialTreeNode(List<string> filedocumentpath, List<string[]> filepath,List<bool[]> AnalyseData)
        {
            List<FileTreeNode> nodes = new List<FileTreeNode>();
            int iRowCounts;
            int iCurrentSelectRowCount;

            for (int i = 0; i < filedocumentpath.Count;i++ )
            {
                FileTreeNode node = new FileTreeNode
                {
                    DispayName = filedocumentpath[i],
                    Name = filedocumentpath[i],
                    Icon = FOLDER_ICON
                };

                for (int j = 0; j < filepath[i].Length; j++)
                {
                    FileTreeNode childnode = new FileTreeNode();
                    childnode.DispayName = filepath[i][j];
                    childnode.Name = filedocumentpath[i] + "\\" + filepath[i][j];
                    childnode.Icon = FILE_DOCUMETN;
                    if (AnalyseData[i][j])
                    {
                        childnode.ModifiedIcon = MODIFIED_ICON;
                    }
                    node.Children.Add(childnode);
                }
                nodes.Add(node);
            }

            // Clearing ItemsSource first drops the old items before the new list is bound.
            this.tvw_FileTree.ItemsSource = null;
            this.tvw_FileTree.ItemsSource = nodes;
            iRowCounts = 0;
            iCurrentSelectRowCount = 0;
            // Marks the open file and counts rows before expanding, so the row numbers passed to
            // LocaScroll are already known.
            UpdateFileIcon(ref iRowCounts, ref iCurrentSelectRowCount);

            // ContainerFromIndex returns null for folders whose TreeViewItem has not been
            // generated yet, and ExpandOpenNode skips those.
            ExpandOpenNode();
            LocaScroll(iRowCounts,iCurrentSelectRowCount);
            _IsHasFocused = true;
        }

        /// <summary>
        /// Scrolls so that row iCurrentSelectRowCount out of iRowCounts stays visible, reaching the
        /// TreeView's inner ScrollViewer through its automation peer's scroll pattern. It returns
        /// at once when nothing was counted, which is always the case when no file is open.
        /// </summary>
        private void LocaScroll(int iRowCounts,int iCurrentSelectRowCount)
        {
            if( iRowCounts == 0) return;
            TreeViewAutomationPeer peer =
                new TreeViewAutomationPeer(tvw_FileTree);
            ScrollViewerAutomationPeer sp =
                peer.GetPattern(PatternInterface.Scroll)
                as ScrollViewerAutomationPeer;
            ScrollViewer ownScrollViewer = sp.Owner as ScrollViewer;

            // A zero extent means the content has no measured height yet, so an assumed row height
            // of 20 is used to centre the selected row. Example: ActualHeight 200 gives 10 visible
            // rows, and for row 15 the offset is (15 - 5) * 20 = 200.
            if (ownScrollViewer.ExtentHeight == 0)
            {
                double iRowHeight = 20;
                double iShowRows = ownScrollViewer.ActualHeight / iRowHeight;
                double iLocationDistance =
                    (iCurrentSelectRowCount - iShowRows / 2) * iRowHeight;
                ownScrollViewer.ScrollToVerticalOffset(iLocationDistance);
            }
            else
            {
                // The row height is estimated as ExtentHeight / iRowCounts. iFirst is the smallest
                // offset that still shows the selected row at the bottom, and iSecond is the
                // largest that shows it at the top. Example: an extent of 400 over 20 rows gives a
                // height of 20, and ActualHeight 100 gives iLastRowCounts 4, so for row 10 iFirst
                // = 20 * 6 = 120 and iSecond = 20 * 9 = 180.
                double iLastRowCounts = ownScrollViewer.ActualHeight /
                    (ownScrollViewer.ExtentHeight/iRowCounts) - 1;
                double iFirst = (ownScrollViewer.ExtentHeight / iRowCounts)*
                           (iCurrentSelectRowCount - iLastRowCounts);
                double iSecond = (ownScrollViewer.ExtentHeight / iRowCounts) *
                           (iCurrentSelectRowCount - 1); 

                //本功能其实有所歧义，整体滚动条处在一个比较合理的位置
                //所选中的行数基本上在显示区域内
                if (ownScrollViewer.VerticalOffset >= iFirst
                    && ownScrollViewer.VerticalOffset <= iSecond)
                {
                    
                }
                else if (ownScrollViewer.VerticalOffset < iFirst)
                {
                    // The offset is too small, so scroll down just far enough to bring the row to
                    // the bottom edge.
                    ownScrollViewer.ScrollToVerticalOffset(iFirst);
                }
                else if (ownScrollViewer.VerticalOffset > iSecond)
                {
                    // The offset is too large, so scroll up until the row sits at the top edge.
                    ownScrollViewer.ScrollToVerticalOffset(iSecond);
                }
            }
        }

        /// <summary>
        /// Resets the view to its left edge, undoing any horizontal scroll left behind by selecting
        /// or focusing an item.
        /// </summary>
        private void RecoverHorizontalOffset()
        {
            TreeViewAutomationPeer peer =
                new TreeViewAutomationPeer(tvw_FileTree);
            ScrollViewerAutomationPeer sp =
                peer.GetPattern(PatternInterface.Scroll)
                as ScrollViewerAutomationPeer;
            ScrollViewer ownScrollViewer = sp.Owner as ScrollViewer;
            if (ownScrollViewer.HorizontalOffset > 0)
            {
                ownScrollViewer.ScrollToHorizontalOffset(0);
            }
        }

        /// <summary>
        /// Shows the placeholder tree first, then either hands the file pending under
        /// App.IsArgsOpenFile to MainWindow or builds the tree from the project lists.
        /// </summary>
        private void UserControl_Load(object sender, RoutedEventArgs e)
        {
            SetDefault();

            if (App.IsArgsOpenFile)
            {
                // The flag is cleared before opening, so any later Loaded event takes the
                // InitialTreeNode path instead.
                App.IsArgsOpenFile = false;
                
                (App.Current.MainWindow as MainWindow).OpenFileByClickDocument();
            }
            else
            {
                InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath,App.FileProject.IsFileAnalyse);
            }
        }

        /// <summary>
        /// A single folder node named "default" serves as a placeholder, and the selection and
        /// stepping handlers return early on that name.
        /// </summary>
        private void SetDefault()
        {
            List<FileTreeNode> nodes = new List<FileTreeNode>();
            FileTreeNode node = new FileTreeNode { Name = "default", Icon = FOLDER_ICON };
            nodes.Add(node);
            this.tvw_FileTree.ItemsSource = null;
            this.tvw_FileTree.ItemsSource = nodes;
        }

        /// <summary>
        /// Expands only the folder at FileOpenDocumentIndex and collapses the others; position i
        /// matches index i + 1, so an index of 0 collapses every folder.
        /// </summary>
        private void ExpandOpenNode()
        {
            for (int i = 0; i < this.tvw_FileTree.Items.Count; i++)
            {
                TreeViewItem tvi = (TreeViewItem)  this.tvw_FileTree.ItemContainerGenerator.ContainerFromIndex(i);
                if (tvi != null && tvi.HasItems)
                {
                    if ((i+1) == App.FileProject.FileOpenDocumentIndex)
                    {
                        tvi.IsExpanded = true;
                    }
                    else
                    {
                        tvi.IsExpanded = false;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the top-level nodes in order, giving the open file FILE_OPENDOCUMENT and selecting
        /// it, while every other file is reset to FILE_DOCUMETN and unselected. iRowCounts counts
        /// every folder plus the children of the open folder only, which matches the rows visible
        /// when just that folder is expanded. Example: with folder 1 holding 5 files and file 3 of
        /// folder 2 open, folder 1 counts as row 1, folder 2 as row 2 and its files as rows 3, 4
        /// and 5, so iCurrentSelectRowCount is 5.
        /// </summary>
        private void UpdateFileIcon(ref int iRowCounts, ref int iCurrentSelectRowCount)
        {
            // With no folder open nothing is reset or counted, so both counters stay at zero.
            if (App.FileProject.FileOpenDocumentIndex == 0)
            {
                return;
            }
            int i = 0;
            foreach (object obj in this.tvw_FileTree.ItemsSource)
            {
                iRowCounts++;
                if (i == App.FileProject.FileOpenDocumentIndex - 1 && obj != null)
                {
                    for (int j = 0; j < ((FileTreeNode)obj).Children.Count; j++)
                    {
                        iRowCounts++;
                        if (j == App.FileProject.FileOpenIndex - 1)
                        {
                            iCurrentSelectRowCount = iRowCounts;
                            ((FileTreeNode)((FileTreeNode)obj).Children[j]).IsSelected = true;
                            ((FileTreeNode)((FileTreeNode)obj).Children[j]).Icon = FILE_OPENDOCUMENT;
                        }
                        else
                        {
                            ((FileTreeNode)((FileTreeNode)obj).Children[j]).IsSelected = false;
                            ((FileTreeNode)((FileTreeNode)obj).Children[j]).Icon = FILE_DOCUMETN;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < ((FileTreeNode)obj).Children.Count; j++)
                    {
                        ((FileTreeNode)((FileTreeNode)obj).Children[j]).IsSelected = false;
                        ((FileTreeNode)((FileTreeNode)obj).Children[j]).Icon = FILE_DOCUMETN;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Picking a file leaf switches to that file, while picking a folder is undone.
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {

            FileTreeNode selNode = e.NewValue as FileTreeNode;  
            if (selNode != null && selNode.Name == "default")
            {
                return;
            }
            if (selNode != null && selNode.Children.Count == 0)
            {
                // Becomes true only when App.FileProject.OpenFile equals some child's Name; the
                // break leaves only the inner loop, which does not change the result.
                bool bNeedChange = false;
                foreach (var item1 in tvw_FileTree.ItemsSource)
                {
                    foreach (var item2 in ((FileTreeNode)item1).Children)
                    {
                        if (string.Compare(App.FileProject.OpenFile, ((FileTreeNode)item2).Name) == 0)
                        {
                            bNeedChange = true;
                            break;
                        }
                    }
                }
                // Picking the file that is already open, or picking while no listed file is open,
                // does nothing further.
                if (bNeedChange && string.Compare(App.FileProject.OpenFile, selNode.Name) != 0)
                {
                    selNode.IsSelected = true;
                    _IsHasFocused = true;
                    // Deferred so that the tree is rebuilt after this selection event has returned
                    // rather than during it.
                    tvw_FileTree.Dispatcher.BeginInvoke(new SwitchFileHandler(SwitchItemPro), selNode.Name);
                }
            }
            else if (selNode != null)
            {
                // Folders do not stay selected, and AdjustDisplaySize then reselects the open file
                // and scrolls back to it.
                selNode.IsSelected = false;
                AdjustDisplaySize();
            }
            RecoverHorizontalOffset();
        }

        /// <summary>
        /// Steps to the previous file in the open folder and does nothing on the first file. Both
        /// indices must be at least 1 because they index ItemsSource and Children directly.
        /// Example: with FileOpenIndex 3 it opens rnodes[1], the second file.
        /// </summary>
        public void SelectedLastFile()
        {
            List<FileTreeNode> rnodes = ((List<FileTreeNode>)tvw_FileTree.ItemsSource)[App.FileProject.FileOpenDocumentIndex - 1].Children;
            FileTreeNode selNode = rnodes[App.FileProject.FileOpenIndex - 1];
            if (selNode != null && selNode.Name == "default")
            {
                return;
            }
            if (selNode != null && selNode.Children.Count == 0 && App.FileProject.FileOpenIndex > 1)
            {
                tvw_FileTree.Dispatcher.BeginInvoke(new SwitchFileHandler(SwitchItemPro), rnodes[App.FileProject.FileOpenIndex - 2].Name);
            }
            RecoverHorizontalOffset();
        }

        /// <summary>
        /// rnodes[FileOpenIndex] is the next file because the index is one-based, and the check
        /// against rnodes.Count stops at the last file.
        /// </summary>
        public void SelectedNextFile()
        {
            List<FileTreeNode> rnodes = ((List<FileTreeNode>)tvw_FileTree.ItemsSource)[App.FileProject.FileOpenDocumentIndex - 1].Children;
            FileTreeNode selNode = rnodes[App.FileProject.FileOpenIndex - 1];
            if (selNode != null && selNode.Name == "default")
            {
                return;
            }
            if (selNode != null && selNode.Children.Count == 0 && App.FileProject.FileOpenIndex < rnodes.Count)
            {
                tvw_FileTree.Dispatcher.BeginInvoke(new SwitchFileHandler(SwitchItemPro), rnodes[App.FileProject.FileOpenIndex].Name);
            }
            RecoverHorizontalOffset();
        }

        /// <summary>
        /// Opens the path through MainWindow.OpenFile. On success it records the path as the open
        /// file, reloads the lists with GetPath, rebuilds the tree, resets BIsDeal and
        /// Int32CurrentSelectWave on App.PRTWaveParaMsg and refreshes the main view. On failure it
        /// still reloads the lists and rebuilds through mw.myMainView.paraBar. It returns the
        /// OpenFile result, which the BeginInvoke callers discard.
        /// </summary>
        public bool SwitchItemPro(string strItemPro)
        {
            MainWindow mw = Application.Current.MainWindow as MainWindow;
            if (mw.OpenFile(strItemPro))
            {
                mw.UpdateStatusInfo(Application.Current.FindResource("IXREMEX_OpenProjectFile") as string, 0);
                App.FileProject.OpenFile = strItemPro;
                App.FileProject.GetPath();
                InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                App.PRTWaveParaMsg.BIsDeal = false;
                App.PRTWaveParaMsg.Int32CurrentSelectWave = 0;
                mw.RefreshView();
                return true;
            }
            else
            {
                App.FileProject.GetPath();
                mw.myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                return false;
            }
        }

        /// <summary>
        /// Each right-clicked item gets a new context menu, which is visible for folders and hidden
        /// for files, so the delete and refresh commands reach only folders; Handled stays false so
        /// the event continues to route.
        /// </summary>
        private void TreeView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem node =
                 this.VisualUpwardSeach<TreeViewItem>(e.OriginalSource as DependencyObject)
                 as TreeViewItem;
            if (node != null)
            {
                node.ContextMenu = GetItemRightContextMenu();
                node.Focus();
                e.Handled = false;
                if (node.HasItems)
                {
                    node.ContextMenu.Visibility = Visibility.Visible;
                }
                else
                {
                    node.ContextMenu.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Walks up the visual parents from the clicked element until one of exactly type T is
        /// found, or returns null at the root, so subclasses of T never match.
        /// </summary>
        private DependencyObject VisualUpwardSeach<T>(DependencyObject source)
        {
            while (source != null && source.GetType() != typeof(T))
                source = System.Windows.Media.VisualTreeHelper.GetParent(source);
            return source;
        }

        /// <summary>
        /// A fresh menu is built on every click with delete, cancel and refresh entries, and their
        /// captions come from application resources.
        /// </summary>
        private System.Windows.Controls.ContextMenu GetItemRightContextMenu()
        {
            ContextMenu item_cm = new ContextMenu();
            MenuItem item_ok = new MenuItem();
            item_ok.Header = Application.Current.FindResource("IXREMEX_Delete") as string;
            item_ok.Click += new RoutedEventHandler(OK_Click);
            item_cm.Items.Add(item_ok);

            MenuItem item_cancel = new MenuItem();
            item_cancel.Header = Application.Current.FindResource("IXREMEX_Cancel") as string;
            item_cancel.Click += new RoutedEventHandler(CanCel_Click);
            item_cm.Items.Add(item_cancel);

            MenuItem item_refresh = new MenuItem();
            item_refresh.Header = Application.Current.FindResource("IXREMEX_Refresh") as string;
            item_refresh.Click += new RoutedEventHandler(CanRefresh_Click);
            item_cm.Items.Add(item_refresh);

            return item_cm;
        }

        /// <summary>
        /// The menu's PlacementTarget is the right-clicked TreeViewItem, and its Header is the
        /// bound FileTreeNode.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            ContextMenu cm = ((MenuItem)(e.OriginalSource as MenuItem)).Parent as ContextMenu;
            TreeViewItem node = cm.PlacementTarget as TreeViewItem;

            FileTreeNode nodefile = node.Header as FileTreeNode;

            int index = 0;
            //遍历文件获取存储文件目录的gridIndex
            for (; index < App.FileProject.FileDocumentPath.Count; index++)
            {
                if (nodefile.DispayName == App.FileProject.FileDocumentPath[index])
                {
                    break;
                }
            }
            // Makes the position one-based to compare it with FileOpenDocumentIndex. Deleting a
            // folder above the open one moves the index up by one, and deleting the open folder
            // closes the file and clears both indices. Example: with folder 3 open, deleting
            // folder 1 gives index 1, so FileOpenDocumentIndex becomes 2.
            index += 1;   
            if (index < App.FileProject.FileOpenDocumentIndex)
            {
                App.FileProject.FileOpenDocumentIndex -= 1;
            }
            else if (index == App.FileProject.FileOpenDocumentIndex)
            {
                App.FileProject.FileOpenDocumentIndex = 0;
                App.FileProject.FileOpenIndex = 0;
                App.AppFile.CloseFile();
            }
            // index - 1 turns the one-based value back into the list position.
            App.FileProject.FileDocumentPath.RemoveAt(index - 1);
            App.FileProject.FilePath.RemoveAt(index - 1);
            App.FileProject.IsFileAnalyse.RemoveAt(index - 1);

            InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
        }

        /// <summary>
        /// Cancel leaves everything unchanged, since clicking a menu item already closes the menu.
        /// </summary>
        private void CanCel_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the project lists with GetPath, but rebuilds the tree only when the main window
        /// and its myMainView both exist.
        /// </summary>
        private void CanRefresh_Click(object sender, RoutedEventArgs e)
        {
            App.FileProject.GetPath();
            MainWindow mw = Application.Current.MainWindow as MainWindow;
            if ((mw != null) && (mw.myMainView != null))
            {
                InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
            }
        }
    }
}
