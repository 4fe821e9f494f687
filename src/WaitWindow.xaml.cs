/*
 * Shows a waiting window whose prompt gains a trailing dot each second, up to five, then drops
 * them and repeats. Loading starts the clock-face storyboard and a self-rescheduling background
 * loop that sleeps a second, then marshals the next prompt to the UI thread. Closing sets a shared
 * flag that ends the loop and plays the hide storyboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace GARNOMEX
{
    /// <summary>
    /// Interaction logic for WaitWindow.xaml
    /// </summary>
    public partial class WaitWindow : Window
    {        
        private Storyboard showClockFaceStoryboard;
        private Storyboard hideClockFaceStoryboard;
        /// <summary>
        /// Set on the UI thread at close and read by the background loop.
        /// </summary>
        private volatile bool isClosed;

        public WaitWindow()
        {
               InitializeComponent();      
        }

        /// <summary>
        /// Whatever this holds when the window loads becomes the first text shown.
        /// </summary>
        private string Prompt= System.Windows.Application.Current.FindResource("IXREMEX_TaskExecuted") as string;        
        public delegate void StartClockHandler();
        
        public string PromptStr
        {
            get
            {
                return Prompt;
            }
            set
            {
                Prompt = value;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {      
            showClockFaceStoryboard = (Storyboard)this.Resources["ShowClockFaceStoryboard"];
            hideClockFaceStoryboard = (Storyboard)this.Resources["HideClockFaceStoryboard"];
            this.Closed +=  new EventHandler((s,ev)=>{
                isClosed = true;                           
                showClockFaceStoryboard.Stop(this);
                hideClockFaceStoryboard.Begin(this);
               });
            
            
            tbPrompt.Text = Prompt;                             
            
            showClockFaceStoryboard.Begin(this);
            
            StartClock();  
        }

        private void HideClockFaceStoryboard_Completed(object sender, EventArgs e)
        {
        }

        public void StartClock()
        {
            StartClockHandler oMyMethod = new StartClockHandler(ContinueFetch);
            // Runs ContinueFetch asynchronously so its sleeps stay off the UI thread.
            oMyMethod.BeginInvoke(null, null);            
        }        
    
        private void ContinueFetch()
        {             
            System.Threading.Thread.Sleep(1000); 

            // Checked after the sleep, so a pass started before closing stops before touching the
            // text.
            if (isClosed)
                return;

            // tbPrompt may only be changed on its dispatcher thread.
            tbPrompt.Dispatcher.BeginInvoke(new Action(() =>
                   {
                       Prompt = NewPrompt;
                       tbPrompt.Text = Prompt;    
                   }), null);             

            StartClockHandler oMyMethod = new StartClockHandler(ContinueFetch);
            oMyMethod.BeginInvoke(null, null);  
        }

        private int PromptWaitNum
        {
            get
            {
                if (String.IsNullOrEmpty(Prompt))
                    return -1;
 
                // Counts trailing dots: "Busy..." trims to "Busy", so 7 minus 4 gives 3.
                string strTemp = Prompt.TrimEnd(new char[] { '.' });

                return Prompt.Length - strTemp.Length;                                                               
            }
        }

        private string NewPrompt
        {
            get
            {                
                // Null or empty falls back to the resource text; "Busy" grows to "Busy....." and
                // at five dots trims back to "Busy".
                if (PromptWaitNum == -1)
                    return System.Windows.Application.Current.FindResource("IXREMEX_TaskExecuted") as string;
                else if (PromptWaitNum >= 5)
                    return Prompt.TrimEnd(new char[] { '.' });
                else
                    return Prompt + ".";
            }
        }
    }


}
