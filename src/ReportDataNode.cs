/*
 * Holds one row of report data (file, pile, test dates, wave speed, completeness state and
 * elevations) and implements INotifyPropertyChanged so bound views refresh. Every setter except
 * FilePath compares the new value with the stored one and raises PropertyChanged with its own
 * property name only on a change, so assigning the same value is silent. FilePath is assigned
 * without any notification, so views bound to it do not update when it changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GARNOMEX
{
    /// <summary>
    /// PRT数据类
    /// </summary>
    public class ReportDataNode: System.ComponentModel.INotifyPropertyChanged
    {
        private int m_Number = 0;
        private string m_FilePath = string.Empty;
        private string m_FileName = string.Empty;
        private string m_PileID = string.Empty;
        /// <summary>
        /// Defaults to the creation date in year-month-day form, while ReportDate below uses the
        /// current culture's full date-time format, so the two defaults look different.
        /// </summary>
        private string m_TestDate = DateTime.Now.ToString("yyyy-MM-dd");
        /// <summary>
        /// Starts empty rather than at the current time, unlike the two date fields.
        /// </summary>
        private string m_TestTime = "";
        private int m_WaveSpeed = 0;
        private string m_ReportDate = DateTime.Now.ToString();
        private string m_STRCompleteState = string.Empty;
        /// <summary>
        /// Plain int with no range check; whatever index is set is stored and announced as is.
        /// </summary>
        private int m_PRTWaveParaIndex=0 ;

        /// <summary>
        /// All three elevations start at zero, so an unset elevation cannot be told apart from a
        /// real 0.0.
        /// </summary>
        private float m_FDesignPileTopElevation = 0.0f;
        private float m_FDesignPileBottomElevation = 0.0f;
        private float m_FMeasurePileTopElevation = 0.0f;

        /// <summary>
        /// New nodes start checked.
        /// </summary>
        private bool m_IsCheckOrNot=true;
        public bool IsCheckOrNot
        {
            get { return m_IsCheckOrNot; }
            set
            {
                if (m_IsCheckOrNot != value)
                {
                    m_IsCheckOrNot = value;
                    this.OnPropertyChanged("IsCheckOrNot");
                }
            }
        }

        public int Number
        {
            get { return m_Number; }
            set
            {
                if (m_Number != value)
                {
                    m_Number = value;
                    this.OnPropertyChanged("Number");
                }
            }
        }
        public int PRTWaveParaIndex
        {
            get { return m_PRTWaveParaIndex; }
            set
            {
                if (m_PRTWaveParaIndex != value)
                {
                    m_PRTWaveParaIndex = value;
                    this.OnPropertyChanged("PRTWaveParaIndex");
                }
            }
        }
        public string FilePath
        {
            set
            {
                m_FilePath = value; 
            }
            get
            {                 
                return m_FilePath;
            }
        }
        public string FileName
        {
            set 
            {

                // String != is ordinal and case-sensitive, so a change in letter case alone counts
                // as a change and raises the event.
                if (m_FileName != value)
                {
                    m_FileName = value;
                    this.OnPropertyChanged("FileName");
                }
            }
            get {

                return m_FileName; 
            
            
            }
        
        }
        public string PileID
        {
            set
            {
                if (m_PileID != value)
                {
                    m_PileID = value;
                    this.OnPropertyChanged("PileID");
                }
            }
            get
            {

                return m_PileID;
            }
        
        }
        public string TestDate
        {
            set 
            {
                if (m_TestDate != value)
                {
                    m_TestDate = value;
                    this.OnPropertyChanged("TestDate");
                }
            }
            get { return m_TestDate; }
        }
        public string TestTime
        {
            set 
            {
                if (m_TestTime != value)
                {
                    m_TestTime = value;
                    this.OnPropertyChanged("TestTime");
                }
            
            }
            get { return m_TestTime; }
        }
        public int WaveSpeed
        {
            set 
            {
                if (m_WaveSpeed != value)
                {
                    m_WaveSpeed = value;
                    this.OnPropertyChanged("WaveSpeed");
                } 
            }
            get
            {

                return m_WaveSpeed;
            }
        }
        public string ReportDate
        {
            set 
            {
                // Stored as text without parsing, so whatever format the caller supplies is kept
                // and shown as is.
                if (m_ReportDate != value)
                {
                    m_ReportDate = value;
                    this.OnPropertyChanged("ReportDate");
                }
            }
            get
            {

                return m_ReportDate;
            }
        }
        public string STRCompleteState
        {
            set 
            {
                if (m_STRCompleteState != value)
                {
                    m_STRCompleteState = value;
                    this.OnPropertyChanged("STRCompleteState");
                }
            }
            get
            {

                return m_STRCompleteState;
            }
        }
        public float FDesignPileTopElevation
        {
            set 
            {
                // Exact float comparison: any bit-level difference such as 1.0f versus 1.0000001f
                // raises the event. NaN never equals itself, so assigning NaN raises it on every
                // set.
                if (m_FDesignPileTopElevation != value)
                {
                    m_FDesignPileTopElevation = value;
                    this.OnPropertyChanged("FDesignPileTopElevation");
                }
            }
            get
            {

                return m_FDesignPileTopElevation;
            }
        }
        public float FDesignPileBottomElevation
        {
            set
            {
                if (m_FDesignPileBottomElevation != value)
                {
                    m_FDesignPileBottomElevation = value;
                    this.OnPropertyChanged("FDesignPileBottomElevation");
                }
            }
            get
            {

                return m_FDesignPileBottomElevation;
            }
        }
        public float FMeasurePileTopElevation
        {
            set
            {
                if (m_FMeasurePileTopElevation != value)
                {
                    m_FMeasurePileTopElevation = value;
                    this.OnPropertyChanged("FMeasurePileTopElevation");
                }
            }
            get
            {

                return m_FMeasurePileTopElevation;
            }
        }

        /// <summary>
        /// Bindings subscribe here; with no subscribers nothing is raised.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The names passed must match the property names exactly, because listeners match on that
        /// string; a mismatch leaves the view stale without any error.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
