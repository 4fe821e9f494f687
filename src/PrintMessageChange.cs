/*
 * Holds a set of editable details: engine name, testing unit, testing member, test date,
 * instrument model, test standard, pile shape, pile diameter with a second dimension, and concrete
 * grade, each paired with a boolean flag saying whether that item is to be changed. The three text
 * items also carry a list of choices. Every property setter raises PropertyChanged only on a real
 * change, so views can bind two-way. SetValue copies another instance's state field by field
 * without notification, and SetDefault clears every change flag while leaving the values in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARNOMEX
{
   public class PrintMessageChange:INotifyPropertyChanged
      {
          /// <summary>
          /// Text fields start as empty strings rather than null, so the Trim inside their setters
          /// and code reading them do not meet null on a fresh instance.
          /// </summary>
          private string m_EngineName = string.Empty;

        private bool m_BIsEngineNameChange;

          private List<string> m_lstProjectName=new List<string>();

        private string m_TestUnit=string.Empty;

        private bool m_BIsTestingUnitChange;
          private List<string> m_lstTestingUnit=new List<string>();

        private string m_TestingMember=string.Empty;

        private bool m_BIsTestingMemberChange;
          private List<string> m_lstTestingMember=new List<string>();


          /// <summary>
          /// Set once at construction from the local clock as a zero-padded year, month and day
          /// joined by hyphens; it does not update later.
          /// </summary>
          private string m_TestDate=System.DateTime.Now.ToString("yyyy-MM-dd");

        private bool m_BIsTestDateChange;

          private int m_InstrumentModel;

        private bool m_BIsInstrumentModelChange;

          private int m_TestStandard;

        private bool m_BIsTestStandardChange;

          private int m_I32PileShape;

        private bool m_BIsPileShapeChange;

          private int m_I32PileDiameter;

          /// <summary>
          /// Second dimension kept beside m_I32PileDiameter; both are covered by the single
          /// m_BIsPileDiameterChange flag.
          /// </summary>
          private int m_I32PileDiameterWidth;

        private bool m_BIsPileDiameterChange;

          private int m_I32ConcreteGrade;

          private bool m_BIsConcreteGradeChange;


          public event PropertyChangedEventHandler PropertyChanged;
          /// <summary>
          /// Copies the event delegate to a local before testing it, so a handler removed
          /// concurrently between the test and the call cannot cause a null invocation; with no
          /// subscribers nothing happens.
          /// </summary>
          void OnPropertyChanged( string propertyName )
          {
              PropertyChangedEventHandler handler = PropertyChanged;
              if ( handler != null )
              {
                  handler( this, new PropertyChangedEventArgs( propertyName ) );
              }
          }


          public string EngineName
          {
              get
              {
                  return this.m_EngineName;

              }

              set
              {
                  // The comparison runs before trimming, so a value that differs only by NUL
                  // characters at its ends still counts as a change: with abc stored, assigning
                  // abc followed by two NUL characters passes the test, is trimmed back to abc,
                  // and raises EngineName even though the stored text ends up the same.
                  if ( value != this.m_EngineName )
                  {
                      m_EngineName = value;
                      // Trim with the NUL character removes NUL characters from both ends only;
                      // NULs in the middle stay. A null value is stored first, and Trim then
                      // throws NullReferenceException before any event is raised.
                      m_EngineName = m_EngineName.Trim( '\0' );
                      this.OnPropertyChanged( "EngineName" );
                  }
              }
          }
          public List<string> LstProjectName
          {
              get
              {
                  return this.m_lstProjectName;

              }

              set
              {
                  // List references are compared, not contents, so assigning the same list object
                  // raises nothing, and adding or removing items inside the list never raises
                  // PropertyChanged from this class; only a replaced list is reported.
                  if ( value != this.m_lstProjectName )
                  {
                      m_lstProjectName = value;
                      this.OnPropertyChanged( "LstProjectName" );
                  }
              }
          }

          /// <summary>
          /// Flags are independent of their values: setting EngineName does not set
          /// BIsEngineNameChange, and clearing the flag does not restore the name.
          /// </summary>
          public bool BIsEngineNameChange
          {
              get
              {
                  return this.m_BIsEngineNameChange;

              }

              set
              {
                  if ( value != this.m_BIsEngineNameChange )
                  {
                      m_BIsEngineNameChange = value;
                      this.OnPropertyChanged( "BIsEngineNameChange" );
                  }
              }
          }
          public string TestUnit
          {
              get
              {
                  return this.m_TestUnit;

              }

              set
              {
                  if ( value != this.m_TestUnit )
                  {
                      m_TestUnit = value;
                      // Same order as EngineName: assign, trim, then notify, so listeners always
                      // read the trimmed text.
                      m_TestUnit = m_TestUnit.Trim( '\0' );
                      this.OnPropertyChanged( "TestUnit" );
                  }
              }
          }
          public List<string> LstTestingUnit
          {
              get
              {
                  return this.m_lstTestingUnit;

              }

              set
              {
                  if ( value != this.m_lstTestingUnit )
                  {
                      m_lstTestingUnit = value;
                      this.OnPropertyChanged( "LstTestingUnit" );
                  }
              }
          }
          public bool BIsTestingUnitChange
          {
              get
              {
                  return this.m_BIsTestingUnitChange;

              }

              set
              {
                  if ( value != this.m_BIsTestingUnitChange )
                  {
                      m_BIsTestingUnitChange = value;
                      this.OnPropertyChanged( "BIsTestingUnitChange" );
                  }
              }
          }


          public string TestingMember
          {
              get
              {
                  return this.m_TestingMember;

              }

              set
              {
                  if ( value != this.m_TestingMember )
                  {
                      m_TestingMember = value;
                      m_TestingMember = m_TestingMember.Trim( '\0' );
                      this.OnPropertyChanged( "TestingMember" );
                  }
              }
          }
          public List<string> LstTestingMember
          {
              get
              {
                  return this.m_lstTestingMember;

              }

              set
              {
                  if ( value != this.m_lstTestingMember )
                  {
                      m_lstTestingMember = value;
                      this.OnPropertyChanged( "LstTestingMember" );
                  }
              }
          }
          public bool BIsTestingMemberChange
          {
              get
              {
                  return this.m_BIsTestingMemberChange;

              }

              set
              {
                  if ( value != this.m_BIsTestingMemberChange )
                  {
                      m_BIsTestingMemberChange = value;
                      this.OnPropertyChanged( "BIsTestingMemberChange" );
                  }
              }
          }
          public string TestDate
          {
              get
              {
                  return this.m_TestDate;

              }

              set
              {
                  // No trimming or date parsing here, unlike the three text setters; any string is
                  // stored exactly as given.
                  if ( value != this.m_TestDate )
                  {
                      m_TestDate = value;
                      this.OnPropertyChanged( "TestDate" );
                  }
              }
          }
          public bool BIsTestDateChange
          {
              get
              {
                  return this.m_BIsTestDateChange;

              }

              set
              {
                  if ( value != this.m_BIsTestDateChange )
                  {
                      m_BIsTestDateChange = value;
                      this.OnPropertyChanged( "BIsTestDateChange" );
                  }
              }
          }


          /// <summary>
          /// InstrumentModel, TestStandard and I32PileShape are plain ints with no range check; any
          /// integer, including a negative one, is stored and announced.
          /// </summary>
          public int InstrumentModel
          {
              get
              {
                  return this.m_InstrumentModel;

              }

              set
              {
                  if ( value != this.m_InstrumentModel )
                  {
                      m_InstrumentModel = value;
                      this.OnPropertyChanged( "InstrumentModel" );
                  }
              }
          }
          public bool BIsInstrumentModelChange
          {
              get
              {
                  return this.m_BIsInstrumentModelChange;

              }

              set
              {
                  if ( value != this.m_BIsInstrumentModelChange )
                  {
                      m_BIsInstrumentModelChange = value;
                      this.OnPropertyChanged( "BIsInstrumentModelChange" );
                  }
              }
          }


          public int TestStandard
          {
              get
              {
                  return this.m_TestStandard;

              }

              set
              {
                  if ( value != this.m_TestStandard )
                  {
                      m_TestStandard = value;
                      this.OnPropertyChanged( "TestStandard" );
                  }
              }
          }
          public bool BIsTestStandardChange
          {
              get
              {
                  return this.m_BIsTestStandardChange;

              }

              set
              {
                  if ( value != this.m_BIsTestStandardChange )
                  {
                      m_BIsTestStandardChange = value;
                      this.OnPropertyChanged( "BIsTestStandardChange" );
                  }
              }
          }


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

          /// <summary>
          /// Copies every field from the given instance straight into the backing fields, bypassing
          /// the setters, so no PropertyChanged is raised and bound views keep showing old values
          /// until they read again. The three lists are shared, not duplicated: after the call both
          /// instances hold the same List objects, so an item added through either is visible in
          /// both. A null argument throws NullReferenceException on the first assignment.
          /// </summary>
          internal void SetValue( PrintMessageChange m_PrintMessageChange )
          {
              m_EngineName = m_PrintMessageChange.m_EngineName;
              m_BIsEngineNameChange = m_PrintMessageChange.m_BIsEngineNameChange;
              m_lstProjectName = m_PrintMessageChange.m_lstProjectName;
              m_TestUnit = m_PrintMessageChange.m_TestUnit;
              m_lstTestingUnit = m_PrintMessageChange.m_lstTestingUnit;
              m_BIsTestingUnitChange = m_PrintMessageChange.m_BIsTestingUnitChange;
              m_TestingMember = m_PrintMessageChange.m_TestingMember;
              m_lstTestingMember = m_PrintMessageChange.m_lstTestingMember;
              m_BIsTestingMemberChange = m_PrintMessageChange.m_BIsTestingMemberChange;
              m_TestDate = m_PrintMessageChange.m_TestDate;
              m_BIsTestDateChange = m_PrintMessageChange.m_BIsTestDateChange;
              m_InstrumentModel = m_PrintMessageChange.m_InstrumentModel;
              m_BIsInstrumentModelChange = m_PrintMessageChange.m_BIsInstrumentModelChange;
              m_TestStandard = m_PrintMessageChange.m_TestStandard;
             m_BIsTestStandardChange = m_PrintMessageChange.m_BIsTestStandardChange;
              m_I32PileShape = m_PrintMessageChange.m_I32PileShape;
              m_BIsPileShapeChange = m_PrintMessageChange.m_BIsPileShapeChange;
              m_I32PileDiameter = m_PrintMessageChange.m_I32PileDiameter;
              m_I32PileDiameterWidth = m_PrintMessageChange.m_I32PileDiameterWidth;
              m_BIsPileDiameterChange = m_PrintMessageChange.m_BIsPileDiameterChange;
              m_I32ConcreteGrade = m_PrintMessageChange.m_I32ConcreteGrade;
              m_BIsConcreteGradeChange = m_PrintMessageChange.m_BIsConcreteGradeChange;
          }
          public bool BIsPileShapeChange
          {
              get
              {
                  return this.m_BIsPileShapeChange;

              }

              set
              {
                  if ( value != this.m_BIsPileShapeChange )
                  {
                      m_BIsPileShapeChange = value;
                      this.OnPropertyChanged( "BIsPileShapeChange" );
                  }
              }
          }


          /// <summary>
          /// I32PileDiameter and I32PileDiameterWidth notify separately; a caller updating both
          /// produces two events, and listeners may see the first change before the second is made.
          /// </summary>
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
          public int I32PileDiameterWidth
          {
              get
              {
                  return this.m_I32PileDiameterWidth;

              }

              set
              {
                  if ( value != this.m_I32PileDiameterWidth )
                  {
                      m_I32PileDiameterWidth = value;
                      this.OnPropertyChanged( "I32PileDiameterWidth" );
                  }
              }
          }
          public bool BIsPileDiameterChange
          {
              get
              {
                  return this.m_BIsPileDiameterChange;

              }

              set
              {
                  if ( value != this.m_BIsPileDiameterChange )
                  {
                      m_BIsPileDiameterChange = value;
                      this.OnPropertyChanged( "BIsPileDiameterChange" );
                  }
              }
          }


          public int I32ConcreteGrade
          {
              get
              {
                  return this.m_I32ConcreteGrade;

              }

              set
              {
                  if ( value != this.m_I32ConcreteGrade )
                  {
                      m_I32ConcreteGrade = value;
                      this.OnPropertyChanged( "I32ConcreteGrade" );
                  }
              }
          }
          public bool BIsConcreteGradeChange
          {
              get
              {
                  return this.m_BIsConcreteGradeChange;

              }

              set
              {
                  if ( value != this.m_BIsConcreteGradeChange )
                  {
                      m_BIsConcreteGradeChange = value;
                      this.OnPropertyChanged( "BIsConcreteGradeChange" );
                  }
              }
          }

          /// <summary>
          /// Clears each of the nine change flags through its property setter, so each flag that
          /// was true raises its own PropertyChanged and flags already false raise nothing; the
          /// values, lists and date are left unchanged.
          /// </summary>
          public void SetDefault()
          {
              BIsEngineNameChange = false;
              BIsTestingUnitChange = false;
              BIsTestingMemberChange = false;
              BIsTestDateChange = false;

              BIsInstrumentModelChange = false;
              BIsTestStandardChange = false;
              BIsPileShapeChange = false;
              BIsPileDiameterChange = false;

              BIsConcreteGradeChange = false;

          }

      }
}
