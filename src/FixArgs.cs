/*
 * Keeps a set of bindable switches and correction values: boolean flags plus integer, float and
 * string values, each behind a property whose setter raises PropertyChanged only when the new
 * value differs from the stored one. Most values also have a public field with a Bak suffix beside
 * them, which is a plain field outside the notification path. BIsUse is not stored but recomputed
 * from application state on every read. Every setter goes through the shared OnPropertyChanged
 * helper to notify bound views.
 */
using System.ComponentModel;

namespace GARNOMEX
{
    /// <summary>
    /// 该类使用于分析分析阶段，填写检测信息对话框中需要修正的信息,这些信息可以选择性的去修改。
    /// </summary>
    public class FixArgs:INotifyPropertyChanged
    {
         private bool m_BIsUse;
         /// <summary>
         /// Starts as true, while the other flags start false, so a fresh instance already reports
         /// BIsFixedTime as true without any PropertyChanged having been raised.
         /// </summary>
         private bool m_BIsFixedTime=true;
         /// <summary>
         /// Read-only and recomputed on each read as the negation of
         /// App.FileProject.IsAnalyseFile(), so it has no setter and raises no PropertyChanged; a
         /// view bound to it refreshes only when something else makes it read the property again.
         /// </summary>
         public bool BIsUse
         {
             get
             {
                 return !App.FileProject.IsAnalyseFile();

             }

         }
        public bool BIsFixedTime
        {
            get
            {
                return this.m_BIsFixedTime;

            }

            set
            {
                // Equality guard: assigning the current value does nothing, so two-way bindings
                // that write back the same value do not loop and listeners hear only real changes.
                // Every setter in this class follows the same pattern.
                if ( value != this.m_BIsFixedTime )
                {
                    m_BIsFixedTime = value;
                    this.OnPropertyChanged( "BIsFixedTime" );
                }
            }
        }
    
         private bool m_BIsFixPileTypestr;
        public bool BIsFixPileTypestr
         {
             get
             {
                 return this.m_BIsFixPileTypestr;

             }

             set
             {
                 if ( value != this.m_BIsFixPileTypestr )
                 {
                     m_BIsFixPileTypestr = value;
                     this.OnPropertyChanged( "BIsFixPileTypestr" );
                 }
             }
         }

         private bool m_BIsFixPileDiameter;
        public bool BIsFixPileDiameter
         {
             get
             {
                 return this.m_BIsFixPileDiameter;

             }

             set
             {
                 if ( value != this.m_BIsFixPileDiameter )
                 {
                     m_BIsFixPileDiameter = value;
                     this.OnPropertyChanged( "BIsFixPileDiameter" );
                 }
             }
         }
         private bool m_BIsFixExpandedBase;
        public bool BIsFixExpandedBase
         {
             get
             {
                 return this.m_BIsFixExpandedBase;

             }

             set
             {
                 if ( value != this.m_BIsFixExpandedBase )
                 {
                     m_BIsFixExpandedBase = value;
                     this.OnPropertyChanged( "BIsFixExpandedBase" );
                 }
             }
         }

         private bool m_BIsFixPileLength;
        public bool BIsFixPileLength
         {
             get
             {
                 return this.m_BIsFixPileLength;

             }

             set
             {
                 if ( value != this.m_BIsFixPileLength )
                 {
                     m_BIsFixPileLength = value;
                     this.OnPropertyChanged( "BIsFixPileLength" );
                 }
             }
         }
         private bool m_BIsFixConcreteGradestr;
        public bool BIsFixConcreteGradestr
         {
             get
             {
                 return this.m_BIsFixConcreteGradestr;

             }

             set
             {
                 if ( value != this.m_BIsFixConcreteGradestr )
                 {
                     m_BIsFixConcreteGradestr = value;
                     this.OnPropertyChanged( "BIsFixConcreteGradestr" );
                 }
             }
         }

         private bool m_BIsFixWaveSpeed;
        public bool BIsFixWaveSpeed
         {
             get
             {
                 return this.m_BIsFixWaveSpeed;
             }
             set
             {
                 if ( value != this.m_BIsFixWaveSpeed )
                 {
                     m_BIsFixWaveSpeed = value;
                     this.OnPropertyChanged( "BIsFixWaveSpeed" );
                 }
             }
         }


         private bool m_BIsTestDate;
        public bool BIsTestDate
        {
            get
            {
                return this.m_BIsTestDate;

            }

            set
            {
                if ( value != this.m_BIsTestDate )
                {
                    m_BIsTestDate = value;
                    this.OnPropertyChanged( "BIsTestDate" );
                }
            }
        }
        


         private int m_I32PileShape;
        /// <summary>
        /// Public field, not a property: writing it raises no PropertyChanged, and nothing in this
        /// class keeps it in step with I32PileShape. The other fields ending in Bak behave the same
        /// way.
        /// </summary>
        public int I32PileShapeBak;
        /// <summary>
        /// Each setter passes its property name as a literal string, so renaming a property without
        /// changing that literal leaves bound views waiting for a name that is never raised.
        /// </summary>
        public int I32PileShape
         {
             get
             {
                 return this.m_I32PileShape;

             }

             set
             {
                 if ( value != this.m_I32PileShape )
                 {
                     m_I32PileShape = value;
                     this.OnPropertyChanged( "I32PileShape" );
                 }
             }
         }
         private int m_I32PileDiameter;

        public int I32PileDiameterBak;
        public int I32PileDiameter
         {
             get
             {
                 return this.m_I32PileDiameter;

             }

             set
             {
                 if ( value != this.m_I32PileDiameter )
                 {
                     m_I32PileDiameter = value;
                     this.OnPropertyChanged( "I32PileDiameter" );
                 }
             }
         }
         private int m_I32PileDiameterBreadth;
        public int I32PileDiameterBreadthBak;
        public int I32PileDiameterBreadth
         {
             get
             {
                 return this.m_I32PileDiameterBreadth;

             }

             set
             {
                 if ( value != this.m_I32PileDiameterBreadth )
                 {
                     m_I32PileDiameterBreadth = value;
                     this.OnPropertyChanged( "I32PileDiameterBreadth" );
                 }
             }
         }

         private int m_I32ExpandedBase;
        public int I32ExpandedBaseBak;
        public int I32ExpandedBase
         {
             get
             {
                 return this.m_I32ExpandedBase;

             }

             set
             {
                 if ( value != this.m_I32ExpandedBase )
                 {
                     m_I32ExpandedBase = value;
                     this.OnPropertyChanged( "I32ExpandedBase" );
                 }
             }
         }

         private int m_I32ExpandedBaseBreadth;
        public int I32ExpandedBaseBreadthBak;
        public int I32ExpandedBaseBreadth
         {
             get
             {
                 return this.m_I32ExpandedBaseBreadth;

             }

             set
             {
                 if ( value != this.m_I32ExpandedBaseBreadth )
                 {
                     m_I32ExpandedBaseBreadth = value;
                     this.OnPropertyChanged( "I32ExpandedBaseBreadth" );
                 }
             }
         }
         private float m_FPileLength;
        public float FPileLengthBak;
        public float FPileLength
         {
             get
             {
                 return this.m_FPileLength;

             }

             set
             {
                 // Floats are compared with !=, so any difference in value counts as a change;
                 // assigning float.NaN raises the event every time because NaN != NaN is true,
                 // while switching between 0.0f and -0.0f raises nothing because they compare
                 // equal.
                 if ( value != this.m_FPileLength )
                 {
                     m_FPileLength = value;
                     this.OnPropertyChanged( "FPileLength" );
                 }
             }
         }
         /// <summary>
         /// Both the value and its Bak field start at 15, while every other int value starts at 0,
         /// so an untouched instance reports I32ConcreteGradestr as 15.
         /// </summary>
         private int m_I32ConcreteGradestr = 15;
        public int I32ConcreteGradestrBak = 15;
        public int I32ConcreteGradestr
         {
             get
             {
                 return this.m_I32ConcreteGradestr;

             }

             set
             {
                 if ( value != this.m_I32ConcreteGradestr )
                 {
                     m_I32ConcreteGradestr = value;
                     this.OnPropertyChanged( "I32ConcreteGradestr" );
                 }
             }
         }

         private int m_I32WaveSpeed;
        public int I32WaveSpeedBak;
        public int I32WaveSpeed
        {
            get
            {
                return this.m_I32WaveSpeed;

            }

            set
            {
                if ( value != this.m_I32WaveSpeed )
                {
                    m_I32WaveSpeed = value;
                    this.OnPropertyChanged( "I32WaveSpeed" );
                }
            }
        }




         private string m_TestDate=string.Empty;
         public string TestDateBak=string.Empty;
        public string TestDate
        {
            get
            {
                return this.m_TestDate;

            }

            set
            {
                // String != compares contents, not references, so assigning an equal string held
                // in a different instance raises nothing; the stored value starts as an empty
                // string rather than null.
                if ( value != this.m_TestDate )
                {
                    m_TestDate = value;
                    this.OnPropertyChanged( "TestDate" );
                }
            }
        }





        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot lead to invoking null; with no subscribers
        /// the call does nothing.
        /// </summary>
        void OnPropertyChanged( string propertyName )
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if ( handler != null )
            {
                handler( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }
    }
}
