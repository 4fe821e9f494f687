/*
 * A WPF dialog that records one of three outcomes: a defect type paired with a severity, a pile
 * head mark, or a pile toe shape. The constructor's mode argument enables only the button groups
 * that fit that mode. Type and severity clicks each set a flag. The dialog closes itself as soon
 * as both flags are true. A pile head or pile toe click closes it at once. On every closing path
 * except Cancel and the window's own close box, isCancel is set to false. The caller then reads
 * the flags and enum properties to learn which path was taken.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;


namespace GARNOMEX {
    /// <summary>
    /// DefectDialog.xaml 的交互逻辑
    /// </summary>
    public partial class DefectDialog : Window {
        /// <summary>
        /// isPressDefectType and isPressOrderSeverity are true only while a button in their group
        /// is checked. When the second of them becomes true, the dialog closes.
        /// </summary>
        private Boolean isPressDefectType = false;
        private Boolean isPressOrderSeverity = false;
        private Boolean isPressPileHead = false;
        private Boolean isPressPileBottom = false;
        /// <summary>
        /// Starts true so that closing the window any way other than a selection handler reports a
        /// cancel.
        /// </summary>
        private Boolean isCancel = true;

        /// <summary>
        /// Leaves every button enabled or disabled exactly as the XAML declares.
        /// </summary>
        public DefectDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// 供管和桩的类型：0-供管缺陷、1-桩工厂缺陷、2-桩现场缺陷
        /// </summary>
        /// <param name="type"></param>
        public DefectDialog(Int32 type) {
            InitializeComponent();
            // Mode 0 enables the type, severity and pile head buttons and disables the toe
            // buttons. Mode 1 enables only the toe buttons. Mode 2 enables type and severity but
            // not pile head or toe. Any other value changes nothing, so the XAML defaults stay.
            // These lines must follow InitializeComponent, because the btn_ fields are assigned
            // there.
            if (type == 0) {
                btn_Necking.IsEnabled = true;
                btn_Contiminated.IsEnabled = true;
                btn_Fracture.IsEnabled = true;
                btn_Crack.IsEnabled = true;
                btn_Defect.IsEnabled = true;
                btn_Bulging.IsEnabled = true;

                btn_Minor.IsEnabled = true;
                btn_Moderate.IsEnabled = true;
                btn_Severe.IsEnabled = true;

                btn_PileHead.IsEnabled = true;

                btn_FlatToe.IsEnabled = false;
                btn_TipToe.IsEnabled = false;
                btn_ReamToe.IsEnabled = false;
            } else if (type == 1) {
                btn_Necking.IsEnabled = false;
                btn_Contiminated.IsEnabled = false;
                btn_Fracture.IsEnabled = false;
                btn_Crack.IsEnabled = false;
                btn_Defect.IsEnabled = false;
                btn_Bulging.IsEnabled = false;

                btn_Minor.IsEnabled = false;
                btn_Moderate.IsEnabled = false;
                btn_Severe.IsEnabled = false;

                btn_PileHead.IsEnabled = false;

                btn_FlatToe.IsEnabled = true;
                btn_TipToe.IsEnabled = true;
                btn_ReamToe.IsEnabled = true;
            } else if (type == 2) {
                btn_Necking.IsEnabled = true;
                btn_Contiminated.IsEnabled = true;
                btn_Fracture.IsEnabled = true;
                btn_Crack.IsEnabled = true;
                btn_Defect.IsEnabled = true;
                btn_Bulging.IsEnabled = true;

                btn_Minor.IsEnabled = true;
                btn_Moderate.IsEnabled = true;
                btn_Severe.IsEnabled = true;

                btn_PileHead.IsEnabled = false;

                btn_FlatToe.IsEnabled = false;
                btn_TipToe.IsEnabled = false;
                btn_ReamToe.IsEnabled = false;
            }
        }

        /// <summary>
        /// After the dialog closes, these flags tell the caller which outcome occurred. Both defect
        /// flags true means a type and severity were chosen; IsPressPileHead or IsPressPileBottom
        /// marks the other two outcomes.
        /// </summary>
        public Boolean IsPressDefectType { get => isPressDefectType; set => isPressDefectType = value; }
        public Boolean IsPressOrderSeverity { get => isPressOrderSeverity; set => isPressOrderSeverity = value; }
        public Boolean IsPressPileHead { get => isPressPileHead; set => isPressPileHead = value; }
        public Boolean IsPressPileBottom { get => isPressPileBottom; set => isPressPileBottom = value; }

        /// <summary>
        /// Each value is meaningful only when its matching flag is set. Unchecking a button clears
        /// the flag but leaves the last value stored here.
        /// </summary>
        public DefectType EDefectType { get; set; }
        public DefectSeverity EDefectSeverity { get; set; }
        public PileToeType EPileToeType { get; set; }
        public Boolean BIsCancel { get => isCancel; set => isCancel = value; }

        /// <summary>
        /// Sets isCancel back to true explicitly before closing.
        /// </summary>
        private void Cancel_Clik(object sender, RoutedEventArgs e) {
            isCancel = true;
            this.Close();
        }


        #region 缺陷类型
        /// <summary>
        /// All six type handlers follow this pattern. If the click unchecked the button, they clear
        /// the flag and return. Otherwise they record the type, uncheck the other type buttons, and
        /// close if a severity is already chosen. Example: Minor and then Crack closes the dialog
        /// with Crack and Minor, and isCancel is false.
        /// </summary>
        private void Btn_Necking_Click(object sender, RoutedEventArgs e) {
            if (btn_Necking.IsChecked == false) {
                isPressDefectType = false;
                return;
            }
            isPressDefectType = true;
            EDefectType = DefectType.Necking;
            // Keeps only one type button checked. Setting IsChecked from code does not raise
            // Click, so this call does not re-enter the handlers.
            ControlSelectDefectType((int)DefectType.Necking);
            if (isPressOrderSeverity) {
                isCancel = false;
                this.Close();
            }
        }

        private void Btn_Contiminated_Click(object sender, RoutedEventArgs e) {
            if (btn_Contiminated.IsChecked == false) {
                isPressDefectType = false;
                return;
            }
            isPressDefectType = true;
            EDefectType = DefectType.Contiminated;
            ControlSelectDefectType((int)DefectType.Contiminated);
            if (isPressOrderSeverity) {
                isCancel = false;
                this.Close();
            }
        }

        private void Btn_Fracture_Click(object sender, RoutedEventArgs e) {
            if (btn_Fracture.IsChecked == false) {
                isPressDefectType = false;
                return;
            }
            isPressDefectType = true;
            EDefectType = DefectType.Fracture;
            ControlSelectDefectType((int)DefectType.Fracture);
            if (isPressOrderSeverity) {
                isCancel = false;
                this.Close();
            }
        }

        private void Btn_Crack_Click(object sender, RoutedEventArgs e) {
            if (btn_Crack.IsChecked == false) {
                isPressDefectType = false;
                return;
            }
            isPressDefectType = true;
            EDefectType = DefectType.Crack;
            ControlSelectDefectType((int)DefectType.Crack);
            if (isPressOrderSeverity) {
                isCancel = false;
                this.Close();
            }
        }

        private void Btn_Defect_Click(object sender, RoutedEventArgs e) {
            if (btn_Defect.IsChecked == false) {
                isPressDefectType = false;
                return;
            }
            isPressDefectType = true;
            EDefectType = DefectType.Defect;
            ControlSelectDefectType((int)DefectType.Defect);
            if (isPressOrderSeverity) {
                isCancel = false;
                this.Close();
            }
        }

        private void Btn_Bulging_Click(object sender, RoutedEventArgs e) {
            if (btn_Bulging.IsChecked == false) {
                isPressDefectType = false;
                return;
            }
            isPressDefectType = true;
            EDefectType = DefectType.Bulging;
            ControlSelectDefectType((int)DefectType.Bulging);
            if (isPressOrderSeverity) {
                isCancel = false;
                this.Close();
            }
        }

        /// <summary>
        /// Turns an enum value into a pattern with exactly one button checked. A value outside the
        /// six cases leaves every check state unchanged.
        /// </summary>
        private void ControlSelectDefectType(Int32 data) {
            switch (data) {
                case (int)DefectType.Necking:
                    IsDefectTypeSelect(true, false, false, false, false, false);
                    break;
                case (int)DefectType.Contiminated:
                    IsDefectTypeSelect(false, true, false, false, false, false);
                    break;
                case (int)DefectType.Fracture:
                    IsDefectTypeSelect(false, false, true, false, false, false);
                    break;
                case (int)DefectType.Crack:
                    IsDefectTypeSelect(false, false, false, true, false, false);
                    break;
                case (int)DefectType.Defect:
                    IsDefectTypeSelect(false, false, false, false, true, false);
                    break;
                case (int)DefectType.Bulging:
                    IsDefectTypeSelect(false, false, false, false, false, true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The argument order matches the button order below; b1 is Necking and b6 is Bulging.
        /// </summary>
        private void IsDefectTypeSelect(Boolean b1, Boolean b2, Boolean b3, Boolean b4, Boolean b5, Boolean b6) {
            btn_Necking.IsChecked = b1;
            btn_Contiminated.IsChecked = b2;
            btn_Fracture.IsChecked = b3;
            btn_Crack.IsChecked = b4;
            btn_Defect.IsChecked = b5;
            btn_Bulging.IsChecked = b6;
        }
        #endregion


        #region 缺陷分级
        /// <summary>
        /// The severity handlers mirror the type handlers. They close only if a defect type is
        /// already checked, so picking a severity first just waits for a type.
        /// </summary>
        private void Btn_Minor_Click(object sender, RoutedEventArgs e) {
            if (btn_Minor.IsChecked == false) {
                isPressOrderSeverity = false;
                return;
            }
            isPressOrderSeverity = true;
            // Makes the severity choice exclusive before the value is stored. Swapping these two
            // lines would not change the result.
            ControlSelectOrderSeverity((int)DefectSeverity.Minor);
            EDefectSeverity = DefectSeverity.Minor;
            if (isPressDefectType) {
                isCancel = false;
                this.Close();
            }
        }

        private void Btn_Moderate_Click(object sender, RoutedEventArgs e) {
            if (btn_Moderate.IsChecked == false) {
                isPressOrderSeverity = false;
                return;
            }
            isPressOrderSeverity = true;
            ControlSelectOrderSeverity((int)DefectSeverity.Moderate);
            EDefectSeverity = DefectSeverity.Moderate;
            if (isPressDefectType) {
                isCancel = false;
                this.Close();
            }
        }

        private void Btn_Severe_Click(object sender, RoutedEventArgs e) {
            if (btn_Severe.IsChecked == false) {
                isPressOrderSeverity = false;
                return;
            }
            isPressOrderSeverity = true;
            ControlSelectOrderSeverity((int)DefectSeverity.Severe);
            EDefectSeverity = DefectSeverity.Severe;
            if (isPressDefectType) {
                isCancel = false;
                this.Close();
            }
        }

        /// <summary>
        /// A value outside Minor, Moderate and Severe leaves the check states alone.
        /// </summary>
        private void ControlSelectOrderSeverity(Int32 data) {
            switch (data) {
                case (int)DefectSeverity.Minor:
                    IsOrderSeveritySelect(true, false, false);
                    break;
                case (int)DefectSeverity.Moderate:
                    IsOrderSeveritySelect(false, true, false);
                    break;
                case (int)DefectSeverity.Severe:
                    IsOrderSeveritySelect(false, false, true);
                    break;
                default:
                    break;
            }
        }
        private void IsOrderSeveritySelect(Boolean b1, Boolean b2, Boolean b3) {
            btn_Minor.IsChecked = b1;
            btn_Moderate.IsChecked = b2;
            btn_Severe.IsChecked = b3;
        }
        #endregion


        #region 出桩头
        /// <summary>
        /// Closes immediately without needing a type or severity and stores no enum. The button is
        /// enabled only in mode 0.
        /// </summary>
        private void Btn_PileHead_Click(object sender, RoutedEventArgs e) {
            isPressPileHead = true;
            isCancel = false;
            this.Close();
        }
        #endregion


        #region 出桩尖
        /// <summary>
        /// Each toe handler records its shape and closes in a single click. These buttons are
        /// enabled only in mode 1.
        /// </summary>
        private void Btn_FlatToe_Click(object sender, RoutedEventArgs e) {
            isPressPileBottom = true;
            EPileToeType = PileToeType.FlatToe;
            isCancel = false;
            this.Close();
        }

        private void Btn_TipToe_Click(object sender, RoutedEventArgs e) {
            isPressPileBottom = true;
            EPileToeType = PileToeType.TipToe;
            isCancel = false;
            this.Close();
        }

        private void Btn_ReamToe_Click(object sender, RoutedEventArgs e) {
            isPressPileBottom = true;
            EPileToeType = PileToeType.ReamToe;
            isCancel = false;
            this.Close();
        }
        #endregion
    }
}
