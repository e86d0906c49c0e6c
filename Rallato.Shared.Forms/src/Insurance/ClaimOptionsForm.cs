/*
 * Shows a modal dialog that edits claim printing options stored as bits of one 32-bit integer. The
 * constructor first unpacks the incoming word into private fields with PopulateVars. It then
 * rearranges controls for the claim form type with RepositionControls, and only after that copies
 * the fields into the controls with PopulateControls. When OK is clicked, GetVarsFromControls
 * reads the controls back into the same fields and GetFlags packs them into OptionFlags, which
 * Launch returns; on any other close Launch hands back the original word. The Copy Settings button
 * runs the same read-and-pack steps and passes the result to a separate form.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Rallato.Common;

namespace Rallato.Shared.Forms.Insurance {
	/// <summary>
	/// Bit layout of the option word, low bit first: bits 0-3 hold the font size, bits 4-6 the fee
	/// schedule type, bit 7 all caps, bits 8-10 SSN-for-ID and the two date switches, and bit 12
	/// the assignment code override. Bits 13-30 hold one flag each, in the order PopulateVars reads
	/// them. Bit 11 and the sign bit are neither read nor written, so GetFlags always returns them
	/// as 0.
	/// </summary>
	public class ClaimOptionsForm : System.Windows.Forms.Form {
        #region Variables
        /// <summary>
        /// Each bool below mirrors one bit of the option word. PopulateVars sets it from the
        /// incoming flags, and GetVarsFromControls overwrites it from the matching control before
        /// GetFlags packs it again.
        /// </summary>
        private bool _patSSNforIDnum;
        /// <summary>
        /// Holds the low four bits of the word, 0 to 15. Only 0, 8, 9, 10 and 11 match a list
        /// entry, so any other value shows as Default and is saved back as 0.
        /// </summary>
        private int _fontSize;
        private bool _allCaps;
        /// <summary>
        /// Left at the enum's default value when the three-bit field holds a number above the
        /// highest defined member.
        /// </summary>
        private eFeeScheduleType _feeSchedType;
        private bool _dateNoSlashes;
        private bool _dateTwoDigitYear;
        private bool _completionDateInRemarks;
        /// <summary>
        /// This flag and _providersNameFlag are read from bits 13 and 14, but no control shows
        /// either of them.
        /// </summary>
        private bool _signatureOnFile;
        private bool _providersNameFlag;
        private bool _primPayInOtherFee;
        private bool _noSpecialCharacters;
        private bool _useSSNumForChartNum;
        private bool _dontLeaveBlank;
        private bool _useProcedureProviderNPI;
        private bool _useProviderIdSetup;
        private bool _useNoQuadrantLetters;
        private bool _usePaymentsInRemarks;
        private bool _put_No_InAssignOfBenefits;
        private bool _Pat_Name_Separated_by_Commas;
        private bool _AllwaysPrintPatientInfo;
        private bool _ShowToothNumOnMedClaim;
        private bool _AllowDuplicateNPIsOnClaims;
        private bool _RuralHealthClinic;
        /// <summary>
        /// Stored at bit 12 (4096), apart from its neighbours in the field list; GetFlags adds it
        /// last.
        /// </summary>
        private bool _overrideSendAssignmentCodeA;
        private bool _IncludeClaimTotalOnlyOnLastPage;
        /// <summary>
        /// Not used for layout in this form; it is only handed on to CopySettingsForm.
        /// </summary>
        private short _claimFormat;
        /// <summary>
        /// Set from the flavor argument only when that number is a defined member; otherwise it
        /// keeps the enum's default value.
        /// </summary>
        private eClaimFormType _claimFormType;
        #endregion
        /// <summary>
        /// Result read by Launch. The constructor sets it to 0, and btnOK_Click or
        /// CopySettings_Click fill it, so it stays 0 unless one of those ran.
        /// </summary>
        public int OptionFlags;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
        private CheckBox checkBoxPatSSNforIDNum;
        private CheckBox checkBoxAllCaps;
        private CheckBox checkBoxCompDateInRemarks;
        private CheckBox checkBoxPaymentInOtherFee;
        private ComboBox comboBoxSelectedFont;
        private ComboBox comboBoxFeeSchedule;
        private ComboBox comboBoxDateFormat;
        private GroupBox groupBox1;
        private CheckBox checkBoxNoSpecialCharacters;
        private Label labelDateFormat;
        private Label labelFontSize;
        private GroupBox groupBox2;
        private Label labelFeeSchedule;
        private CheckBox checkBoxSSNumForChartNum;
        private GroupBox groupBoxSettings;
        private Button btnCopySettings;
        /// <summary>
        /// DontLeaveBlank, ProcProvNPI, UseProvIdSetup, UseCommasInPatName, ShowToothNum,
        /// AllowDupNPI and RuralHealthClinic are placed by the designer on the form itself at
        /// x=442, outside the group boxes. RepositionControls either moves them into
        /// groupBoxSettings or leaves them past the right edge.
        /// </summary>
        private CheckBox checkBoxDontLeaveBlank;
        private CheckBox checkBoxProcProvNPI;
        private CheckBox checkBoxUseProvIdSetup;
        private CheckBox checkBoxUsePaymentsInRemarks;
        private CheckBox checkBoxUseNoQuadrantLetters;
        private CheckBox checkBoxNo_InAssignOfBenefits;
        private CheckBox checkBoxUseCommasInPatName;
        private CheckBox checkBoxAllwaysPrintPatInfo;
        private CheckBox checkBoxShowToothNum;
        private CheckBox checkBoxAllowDupNPI;
        private CheckBox checkBoxRuralHealthClinic;
        private CheckBox checkBoxClaimTotalOnLastPage;
        private CheckBox checkBoxOverrideSendAssignmentCodeA;

		/// <summary>
		/// flags is the packed option word, flavor a number tested against eClaimFormType, and
		/// claimFormat is passed through to CopySettingsForm.
		/// </summary>
		public ClaimOptionsForm(int flags, int flavor, short claimFormat) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The fields must be filled before PopulateControls reads them; the controls already
            // exist because InitializeComponent ran first.
            PopulateVars(flags);

            _claimFormat = claimFormat;
            OptionFlags = 0;            

            // Enum.IsDefined checks the exact numeric value, so a number with no named member
            // leaves _claimFormType unchanged.
            if (Enum.IsDefined(typeof(eClaimFormType), flavor)) {
                _claimFormType = (eClaimFormType)flavor;
            }
            // Must run before PopulateControls, because it swaps the date list's items for some
            // types and SetDateComboBox searches whichever list is present at that moment.
            RepositionControls();
            PopulateControls();
        }

        /// <summary>
        /// Narrows the form for every type, then for HCFA212, UB04 and UB04MC hides ten options. It
        /// moves the loose check boxes into the Advanced Settings group in the freed spots and
        /// locks the formatting options that do not apply.
        /// </summary>
        private void RepositionControls() {
            // Size includes the borders, so at 438 the client area ends before x=442 and the seven
            // loose check boxes are out of view. The right-anchored OK and Cancel buttons follow
            // the new right edge.
            this.Size = new System.Drawing.Size(438, this.Size.Height);
            if(_claimFormType == eClaimFormType.ClaimFormHCFA212 || 
                _claimFormType == eClaimFormType.ClaimFormUB04 || 
                _claimFormType == eClaimFormType.ClaimFormUB04MC) {
                int moveLeft = 18;
                // The group box grows by the same 18 pixels as the form.
                this.Size = new System.Drawing.Size(this.Size.Width + moveLeft, this.Size.Height);
                this.groupBoxSettings.Width = this.groupBoxSettings.Width + moveLeft;
                // These types get MM/DD/YY in place of MMDDYY. A word with both date bits set then
                // finds no match in SetDateComboBox, and the list is left with no selection.
                comboBoxDateFormat.Items.Clear();
                comboBoxDateFormat.Items.AddRange(new object[] { "MM/DD/YYYY", "MM/DD/YY" });

                //Changes we need
                checkBoxPatSSNforIDNum.Visible = false;
                // Check boxes hidden in this block keep the Checked value PopulateControls gives
                // them, and GetVarsFromControls still reads them, so their bits pass through OK
                // unchanged.
                checkBoxCompDateInRemarks.Visible = false;
                checkBoxPaymentInOtherFee.Visible = false;
                checkBoxSSNumForChartNum.Visible = false;
                checkBoxUseNoQuadrantLetters.Visible = false;
                checkBoxUsePaymentsInRemarks.Visible = false;
                checkBoxNo_InAssignOfBenefits.Visible = false;
                checkBoxAllwaysPrintPatInfo.Visible = false;
                checkBoxClaimTotalOnLastPage.Visible = false;
                checkBoxOverrideSendAssignmentCodeA.Visible = false;
                //end changes
                //enabled
                checkBoxDontLeaveBlank.Enabled = true;
                // The designer creates DontLeaveBlank, ProcProvNPI, UseProvIdSetup and
                // UseCommasInPatName disabled. They are enabled only for these three types, and
                // the UB04 block below disables the first three again.
                checkBoxProcProvNPI.Enabled = true;
                checkBoxUseProvIdSetup.Enabled = true;
                checkBoxUseCommasInPatName.Enabled = true;

                // Adding a control to groupBoxSettings takes it out of the form's own collection,
                // so the Locations set next are relative to the group box.
                this.groupBoxSettings.Controls.Add(checkBoxDontLeaveBlank);
                this.groupBoxSettings.Controls.Add(checkBoxProcProvNPI);
                this.groupBoxSettings.Controls.Add(checkBoxUseProvIdSetup);
                this.groupBoxSettings.Controls.Add(checkBoxUseCommasInPatName);
                this.groupBoxSettings.Controls.Add(checkBoxShowToothNum);
                this.groupBoxSettings.Controls.Add(checkBoxAllowDupNPI);
                this.groupBoxSettings.Controls.Add(checkBoxRuralHealthClinic);
                //fixed locations
                checkBoxDontLeaveBlank.Location = new System.Drawing.Point(this.checkBoxPatSSNforIDNum.Location.X,this.checkBoxPatSSNforIDNum.Location.Y);
                // Like the line before, each moved box takes the exact spot of a box hidden above,
                // so the group's first six rows are reused in order.
                checkBoxProcProvNPI.Location = new System.Drawing.Point(this.checkBoxCompDateInRemarks.Location.X,this.checkBoxCompDateInRemarks.Location.Y);
                checkBoxUseProvIdSetup.Location = new System.Drawing.Point(this.checkBoxPaymentInOtherFee.Location.X,this.checkBoxPaymentInOtherFee.Location.Y);
                checkBoxUseCommasInPatName.Location = new System.Drawing.Point(this.checkBoxSSNumForChartNum.Location.X,this.checkBoxSSNumForChartNum.Location.Y);
                checkBoxShowToothNum.Location = new System.Drawing.Point(this.checkBoxUseNoQuadrantLetters.Location.X,this.checkBoxUseNoQuadrantLetters.Location.Y);
                checkBoxAllowDupNPI.Location = new System.Drawing.Point(this.checkBoxUsePaymentsInRemarks.Location.X,this.checkBoxUsePaymentsInRemarks.Location.Y);
                // diff is the row spacing between the two source boxes, 134 - 111 = 23 with the
                // designer layout. Adding it to 134 places the rural clinic box at (6, 157), one
                // row below the last reused spot, rather than at 152 where the two-line box sat.
                int diff = checkBoxUsePaymentsInRemarks.Location.Y - checkBoxUseNoQuadrantLetters.Location.Y;
                int onMove = checkBoxUsePaymentsInRemarks.Location.Y+diff;
                checkBoxRuralHealthClinic.Location = new System.Drawing.Point(this.checkBoxNo_InAssignOfBenefits.Location.X,onMove);
                // The font size, all caps and special-character options are locked for these
                // types. Their stored bits still round-trip through the disabled controls.
                this.labelFontSize.Enabled = false;
                this.comboBoxSelectedFont.Enabled = false;
                this.checkBoxAllCaps.Enabled = false;
                this.checkBoxNoSpecialCharacters.Enabled = false;
            }
            // UB04 and UB04MC also match the first condition, so their date list has already been
            // swapped. Here they additionally lose the date format, fee schedule and three of the
            // moved options.
            if (_claimFormType == eClaimFormType.ClaimFormUB04 || _claimFormType == eClaimFormType.ClaimFormUB04MC) {
                checkBoxDontLeaveBlank.Enabled = false;
                checkBoxProcProvNPI.Enabled = false;
                checkBoxUseProvIdSetup.Enabled = false;
                this.labelDateFormat.Enabled = false;
                this.comboBoxDateFormat.Enabled = false;
                this.labelFeeSchedule.Enabled = false;
                this.comboBoxFeeSchedule.Enabled = false;
            }
        }//end reposition controls


        /// <summary>
        /// Shows the dialog modally and returns the repacked word only when it closes with OK. For
        /// example, flags = 425 followed by Cancel, Escape or the window's close box returns 425
        /// untouched.
        /// </summary>
        public static int Launch(int flags, int flavor, short claimFormat) {
            int oFlags = flags;
            ClaimOptionsForm cof = new ClaimOptionsForm(flags,flavor, claimFormat);
            // ShowDialog returns only after btnOK_Click has already filled OptionFlags.
            if (cof.ShowDialog() == DialogResult.OK) {
                oFlags = cof.OptionFlags;
            }
            return oFlags;
        }

        /// <summary>
        /// Copies every field into its control. The combo helpers select through FindStringExact or
        /// fixed indexes, so a value with no matching entry can leave a list without a selection.
        /// </summary>
        private void PopulateControls() {
            SetFontComboBox();
            SetDateComboBox();
            checkBoxAllCaps.Checked = _allCaps;
            checkBoxNoSpecialCharacters.Checked = _noSpecialCharacters;
            checkBoxSSNumForChartNum.Checked = _useSSNumForChartNum;
            checkBoxDontLeaveBlank.Checked = _dontLeaveBlank;
            checkBoxProcProvNPI.Checked = _useProcedureProviderNPI;
            checkBoxUseProvIdSetup.Checked = _useProviderIdSetup;
            checkBoxUseNoQuadrantLetters.Checked = _useNoQuadrantLetters;
            checkBoxUsePaymentsInRemarks.Checked = _usePaymentsInRemarks;
            checkBoxNo_InAssignOfBenefits.Checked = _put_No_InAssignOfBenefits;
            checkBoxUseCommasInPatName.Checked = _Pat_Name_Separated_by_Commas;
            checkBoxAllwaysPrintPatInfo.Checked = _AllwaysPrintPatientInfo;
            checkBoxShowToothNum.Checked = _ShowToothNumOnMedClaim;
            checkBoxAllowDupNPI.Checked = _AllowDuplicateNPIsOnClaims;
            checkBoxRuralHealthClinic.Checked = _RuralHealthClinic;
            checkBoxClaimTotalOnLastPage.Checked = _IncludeClaimTotalOnlyOnLastPage;
            checkBoxOverrideSendAssignmentCodeA.Checked = _overrideSendAssignmentCodeA;

            SetFeeSchedComboBox();

            checkBoxPatSSNforIDNum.Checked = _patSSNforIDnum;
            checkBoxCompDateInRemarks.Checked = _completionDateInRemarks;
            checkBoxPaymentInOtherFee.Checked = _primPayInOtherFee;
        }

        /// <summary>
        /// This function sets the font combo box index
        /// to the size currently found to be in the Flags
        /// </summary>
        private void SetFontComboBox() {
            // The four-bit field can also hold 1-7 and 12-15. Those fall to default and show
            // Default, so saving writes 0.
            switch (_fontSize) {
                case 0:
                    this.comboBoxSelectedFont.SelectedIndex = this.comboBoxSelectedFont.FindStringExact("Default");
                    break;
                case 8:
                    this.comboBoxSelectedFont.SelectedIndex = this.comboBoxSelectedFont.FindStringExact("8pt");
                    break;
                case 9:
                    this.comboBoxSelectedFont.SelectedIndex = this.comboBoxSelectedFont.FindStringExact("9pt");
                    break;
                case 10:
                    this.comboBoxSelectedFont.SelectedIndex = this.comboBoxSelectedFont.FindStringExact("10pt");
                    break;
                case 11:
                    this.comboBoxSelectedFont.SelectedIndex = this.comboBoxSelectedFont.FindStringExact("11pt");
                    break;
                default:
                    this.comboBoxSelectedFont.SelectedIndex = this.comboBoxSelectedFont.FindStringExact("Default");
                    break;
            }//end switch
        }

        private void SetDateComboBox() {
            // Only three of the four bit combinations are matched: no slashes with a four-digit
            // year falls to the else branch and is later saved as MM/DD/YYYY. FindStringExact
            // returns -1 for text missing from the current list (MM/DD/YY on the designer list,
            // MMDDYY on the swapped one), and index -1 clears the selection.
            if (_dateNoSlashes && _dateTwoDigitYear) {
                this.comboBoxDateFormat.SelectedIndex = this.comboBoxDateFormat.FindStringExact("MMDDYY");
            } else if (!_dateNoSlashes && _dateTwoDigitYear) {
                this.comboBoxDateFormat.SelectedIndex = this.comboBoxDateFormat.FindStringExact("MM/DD/YY");
            } else {
                //We default to 4 digit year with slashes.
                this.comboBoxDateFormat.SelectedIndex = this.comboBoxDateFormat.FindStringExact("MM/DD/YYYY");
            }
        }

        private void SetFeeSchedComboBox() {
            // The indexes follow the designer item order Default, Billing Provider, Insurance. Any
            // other enum value leaves the selection untouched. With no selection the list text is
            // empty, and GetFeeScheduleTypeFromControl turns that into PatFeeSched.
            switch (_feeSchedType) {
                case eFeeScheduleType.PatFeeSched:
                    this.comboBoxFeeSchedule.SelectedIndex = 0;
                    break;
                case eFeeScheduleType.ProvFeeSched:
                    this.comboBoxFeeSchedule.SelectedIndex = 1;
                    break;
                case eFeeScheduleType.InsFeeSched:
                    this.comboBoxFeeSchedule.SelectedIndex = 2;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This function will set the class level variables
        /// based upon the flags that are passed in.
        /// </summary>
        /// <param name="flags">As an Int - Flags used by the ClaimForm</param>
        private void PopulateVars(int flags) {
            // Each flag is tested by masking one power of two and comparing the result with the
            // mask itself, which holds only when that bit is set. The bit comments count from 1,
            // so 256 is called the 9th bit.
            int andOp, testVal, bitTestVal;
            andOp = 0;
            testVal = 0;
            bitTestVal = 0;

            //Get font size from flags
            andOp = 15;  //First 4 bits -- 1111
            // For example, flags = 425 (256 + 128 + 32 + 8 + 1): 425 & 15 = 9, so the font size is
            // 9.
            this._fontSize = flags & andOp;

            //Get fee schedule type
            bitTestVal = (int)Enum.GetValues(typeof(eFeeScheduleType)).Cast<eFeeScheduleType>().Last<eFeeScheduleType>();
            andOp = 112;  //5th, 6th, and 7th bits
            testVal = flags & andOp;
            // Dividing by 16 shifts the three-bit field down to 0-7. With 425, 425 & 112 = 32 and
            // 32 / 16 = 2.
            testVal = testVal / 16;  //Move it over 4 bits.
            // After the mask testVal is never negative, so only the upper bound can reject a
            // value; a rejected value leaves _feeSchedType unchanged.
            if (testVal <= bitTestVal && testVal >= 0) {
                this._feeSchedType = (eFeeScheduleType)testVal;
            }

            //Get whether or not all caps
            andOp = 128;  //8th bit
            // With 425, bit 128 is set, so all caps is on; the next test finds 256 set as well.
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._allCaps = true;
            } else {
                this._allCaps = false;
            }

            //Get whether to use patient SSN for ID Number
            andOp = 256;  //9th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._patSSNforIDnum = true;
            } else {
                this._patSSNforIDnum = false;
            }

            //Get whether or not date has no slashes.
            andOp = 512;  //10th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._dateNoSlashes = true;
            } else {
                this._dateNoSlashes = false;
            }

            //Get whether or not the date is 8 characters.
            andOp = 1024;  //11th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._dateTwoDigitYear = true;
            } else {
                this._dateTwoDigitYear = false;
            }

            //Get Override Send Assignment Code [A]
            andOp = 4096;  //13th bit
            // Bit 12 is read in one expression; 2048 (bit 11) is not read at all.
            _overrideSendAssignmentCodeA = (flags & andOp) == andOp;

            //Get whether there is a signature or not.
            andOp = 8192;  //14th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._signatureOnFile = true;
            } else {
                this._signatureOnFile = false;
            }

            //Get whether to use provider's name or IGNORE provider's name.
            andOp = 16384;  //15th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._providersNameFlag = true;
            } else {
                this._providersNameFlag = false;
            }

            //Get whether or not to print the procedure completion date in remarks.
            andOp = 32768;  //16th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._completionDateInRemarks = true;
            } else {
                this._completionDateInRemarks = false;
            }

            //Get whether or not to print the primary insurance payment in the other fee box on the secondary
            andOp = 65536;  //17th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._primPayInOtherFee = true;
            } else {
                this._primPayInOtherFee = false;
            }

            //Get whether or not to use special characters or not.
            andOp = 131072;
            // 131072 is the 18th bit counting from 1.
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._noSpecialCharacters = true;
            } else {
                this._noSpecialCharacters = false;
            }

            //Get whether or not to use the patient's SSN instead of the Chart number.
            andOp = 262144;  //19th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._useSSNumForChartNum = true;
            } else {
                this._useSSNumForChartNum = false;
            }            
            
            //Do not leave 24J blank
            andOp = 524288;  //20th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._dontLeaveBlank = true;
            } else {
                this._dontLeaveBlank = false;
            }
            //Use procedure provider NPI
            andOp = 1048576; //21st bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._useProcedureProviderNPI = true;
            } else {
                this._useProcedureProviderNPI = false;
            }
            //Use Provider ID Setup
            andOp = 2097152; //22nd bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._useProviderIdSetup = true;
            } else {
                this._useProviderIdSetup = false;
            }
            //Use no quadrant letters
            andOp = 4194304; //23rd bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._useNoQuadrantLetters = true;
            } else {
                this._useNoQuadrantLetters = false;
            }
            //Use payments in remarks
            andOp = 8388608; //24th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._usePaymentsInRemarks = true;
            } else {
                this._usePaymentsInRemarks = false;
            }
            //Use Put_No_InAssignOfBenefits
            andOp = 16777216; //25th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._put_No_InAssignOfBenefits = true;
            } else {
                this._put_No_InAssignOfBenefits = false;
            }
            //Use Pat_Name_Separated_by_Commas
            andOp = 33554432; //26th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._Pat_Name_Separated_by_Commas = true;
            } else {
                this._Pat_Name_Separated_by_Commas = false;
            }
            //Use AllwaysPrintPatientInfo
            andOp = 67108864; //27th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._AllwaysPrintPatientInfo = true;
            } else {
                this._AllwaysPrintPatientInfo = false;
            }
            andOp = 134217728; //28th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._ShowToothNumOnMedClaim = true;
            } else {
                this._ShowToothNumOnMedClaim = false;
            }
            andOp = 268435456; //29th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._AllowDuplicateNPIsOnClaims = true;
            } else {
                this._AllowDuplicateNPIsOnClaims = false;
            }
            andOp = 536870912; //30th bit
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._RuralHealthClinic = true;
            } else {
                this._RuralHealthClinic = false;
            }
            andOp = 1073741824; //31st bit
            // 1073741824 is the highest bit read. The sign bit is ignored, so a negative flags
            // value loses it on the way through GetFlags.
            testVal = flags & andOp;
            if (testVal == andOp) {
                this._IncludeClaimTotalOnlyOnLastPage = true;
            } else {
                this._IncludeClaimTotalOnlyOnLastPage = false;
            }
        }

        /// <summary>
        /// This function simply gets variable values from
        /// the screen and holds them in the class variables
        /// for later.
        /// </summary>
        private void GetVarsFromControls() {
            // Runs before each GetFlags call, so the packed word reflects the screen, including
            // hidden and disabled controls.
            this._patSSNforIDnum = this.checkBoxPatSSNforIDNum.Checked;
            this._fontSize = GetFontSizeFromControl();
            this._allCaps = this.checkBoxAllCaps.Checked;

            // When the date list has no selection its text is empty, none of the three branches
            // match, and both date fields keep the values PopulateVars read.
            if (string.Compare(this.comboBoxDateFormat.Text, "MM/DD/YYYY") == 0) {
                this._dateNoSlashes = false;
                this._dateTwoDigitYear = false;
            } else if (string.Compare(this.comboBoxDateFormat.Text, "MM/DD/YY") == 0) {
                this._dateNoSlashes = false;
                this._dateTwoDigitYear = true;
            } else if (string.Compare(this.comboBoxDateFormat.Text, "MMDDYY") == 0) {
                this._dateNoSlashes = true;
                this._dateTwoDigitYear = true;
            }
            this._feeSchedType = GetFeeScheduleTypeFromControl();
            this._completionDateInRemarks = this.checkBoxCompDateInRemarks.Checked;
            // These two options have no control and are cleared here, so OK and Copy Settings
            // always drop bits 8192 and 16384 from the word.
            this._signatureOnFile = false;
            this._providersNameFlag = false;
            this._primPayInOtherFee = this.checkBoxPaymentInOtherFee.Checked;
            this._noSpecialCharacters = this.checkBoxNoSpecialCharacters.Checked;
            this._useSSNumForChartNum = this.checkBoxSSNumForChartNum.Checked;
            this._dontLeaveBlank = this.checkBoxDontLeaveBlank.Checked;
            this._useProcedureProviderNPI = this.checkBoxProcProvNPI.Checked;
            this._useProviderIdSetup = this.checkBoxUseProvIdSetup.Checked;
            this._useNoQuadrantLetters = this.checkBoxUseNoQuadrantLetters.Checked;
            this._usePaymentsInRemarks = this.checkBoxUsePaymentsInRemarks.Checked;
            this._put_No_InAssignOfBenefits = this.checkBoxNo_InAssignOfBenefits.Checked;
            this._Pat_Name_Separated_by_Commas = this.checkBoxUseCommasInPatName.Checked;
            this._AllwaysPrintPatientInfo = this.checkBoxAllwaysPrintPatInfo.Checked;
            this._ShowToothNumOnMedClaim = this.checkBoxShowToothNum.Checked;
            this._AllowDuplicateNPIsOnClaims = this.checkBoxAllowDupNPI.Checked;
            this._RuralHealthClinic = this.checkBoxRuralHealthClinic.Checked;
            this._IncludeClaimTotalOnlyOnLastPage = this.checkBoxClaimTotalOnLastPage.Checked;
            this._overrideSendAssignmentCodeA = this.checkBoxOverrideSendAssignmentCodeA.Checked;
        }

        /// <summary>
        /// This function will convert the wording of the
        /// font size to an integer representing it.
        /// </summary>
        /// <returns>An integer representing the font size</returns>
        private int GetFontSizeFromControl() {
            // 9 is returned only when the list text matches none of the cases. SetFontComboBox
            // always selects one of the five designer entries, so in this form the result is 0, 8,
            // 9, 10 or 11.
            int fontVal = 9;  //Default size of 9.
            switch (this.comboBoxSelectedFont.Text) {
                case "Default":
                    fontVal = 0;
                    break;
                case "8pt":
                    fontVal = 8;
                    break;
                case "9pt":
                    fontVal = 9;
                    break;
                case "10pt":
                    fontVal = 10;
                    break;
                case "11pt":
                    fontVal = 11;
                    break;
                default:
                    break;
            }
            return fontVal;
        }

        /// <summary>
        /// This function will convert the wording of the
        /// Fee Schedule type to the enumeration of it.
        /// </summary>
        /// <returns>An enumeration of the fee schedule type.</returns>
        private eFeeScheduleType GetFeeScheduleTypeFromControl() {
            // The case texts match the designer item labels; an empty or unknown text returns
            // PatFeeSched, the same as Default.
            eFeeScheduleType feeSchedType = eFeeScheduleType.PatFeeSched;
            switch (this.comboBoxFeeSchedule.Text) {
                case "Default":
                    feeSchedType = eFeeScheduleType.PatFeeSched;
                    break;
                case "Billing Provider":
                    feeSchedType = eFeeScheduleType.ProvFeeSched;
                    break;
                case "Insurance":
                    feeSchedType = eFeeScheduleType.InsFeeSched;
                    break;
            }
            return feeSchedType;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // Setting DialogResult closes the modal dialog once this handler returns, so
            // OptionFlags is filled before ShowDialog in Launch hands control back.
            this.DialogResult = DialogResult.OK;
            // GetFlags packs the fields, so they must be refreshed from the controls first.
            GetVarsFromControls();  //Get the control info and hold it in class vars
            OptionFlags = GetFlags();  //Get the flags from the class variables.
        }

        /// <summary>
        /// This function takes the class level variables
        /// and packs them back up into an integer.
        /// </summary>
        /// <returns>An integer representing the settings</returns>
        private int GetFlags() {
            // Builds the word by adding each field's value times its bit weight, low bits first
            // and bit 12 last. Addition acts as OR because each term lands on bits no earlier term
            // used, given a font size below 16 and a fee schedule value below 8.
            int retVal, andOp, operand;
            retVal = 0;
            andOp = 0;
            operand = 0;

            andOp = 15;  //4 bits, 1111.
            // The font size goes straight into bits 0-3, so 9 gives 9.
            retVal = this._fontSize;  //Set flags to begin with the font size.

            andOp = 112;  //5th bit and 7th bit.
            operand = (int)this._feeSchedType;
            // Multiplying by 16 moves the fee schedule value into bits 4-6, so value 2 becomes 32.
            operand = operand * 16;  //Shift it 4 bits over
            retVal = retVal + operand;  //Add it into the flags

            andOp = 128;  //8th bit
            operand = 0;  //Reset operand
            if (this._allCaps) {
                operand = 1;
            }
            operand = operand * andOp;
            // With all caps on, 128 is added: font 9, fee 2 and caps give 9 + 32 + 128 = 169.
            retVal = retVal + operand;

            andOp = 256; //9th bit
            // retVal & andOp is 0 here because only lower bits have been added so far. An unset
            // flag therefore contributes 0 and a set flag 1 × 256.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._patSSNforIDnum) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;  
            // With SSN on, the running total becomes 169 + 256 = 425, the same word PopulateVars
            // decodes in its example.
            retVal = retVal + operand;

            andOp = 512;  //10th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._dateNoSlashes) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 1024;  //11th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._dateTwoDigitYear) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

			andOp = 8192;  //14th bit.
			operand = retVal & andOp;  //Reset operand to the bit we are after.
			// In both callers GetVarsFromControls has just cleared _signatureOnFile and
			// _providersNameFlag, so this block and the next add 0.
			if(this._signatureOnFile)  {
				operand = 1;  //Set operand to 1 to indicate that we are using this flag.
			}
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 16384;  //15th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._providersNameFlag) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 32768;  //16th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._completionDateInRemarks) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 65536;  //17th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._primPayInOtherFee) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 131072;  //18th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._noSpecialCharacters) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 262144;  //19th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._useSSNumForChartNum) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 524288;  //20th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._dontLeaveBlank) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 1048576;  //21st bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._useProcedureProviderNPI) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 2097152;  //22nd bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._useProviderIdSetup) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 4194304;  //23rd bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._useNoQuadrantLetters) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 8388608;  //24th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._usePaymentsInRemarks) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 16777216;  //25th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._put_No_InAssignOfBenefits) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 33554432;  //26th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._Pat_Name_Separated_by_Commas) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 67108864;  //27th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._AllwaysPrintPatientInfo) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 134217728;  //28th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._ShowToothNumOnMedClaim) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 268435456;  //29th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._AllowDuplicateNPIsOnClaims) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 536870912;  //30th bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._RuralHealthClinic) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            retVal = retVal + operand;

            andOp = 1073741824;  //31st bit.
            operand = retVal & andOp;  //Reset operand to the bit we are after.
            if (this._IncludeClaimTotalOnlyOnLastPage) {
                operand = 1;  //Set operand to 1 to indicate that we are using this flag.
            }
            operand = operand * andOp;
            // The largest term is 1073741824 (bit 30). Given the limits above, the sum of all
            // terms stays below int.MaxValue, so these additions cannot overflow.
            retVal = retVal + operand;

            // Override Send Assignment Code
            andOp = 4096;
            // No earlier term touches bit 12, so retVal & 4096 is still 0 here and the operand is
            // 1 only when the override box is checked.
            operand = _overrideSendAssignmentCodeA ? 1 : retVal & andOp;
            operand = operand * andOp;
            retVal = retVal + operand;

            return retVal;
        }
        /// <summary>
        /// Attaches a tooltip to 17 controls, each with its own ToolTip object. The tooth number,
        /// duplicate NPI, rural clinic, last-page total and assignment code boxes get none.
        /// </summary>
        private void ClaimOptionsForm_Load(object sender, EventArgs e)
        {

            ToolTip toolTipSelectedFont = new ToolTip();
            toolTipSelectedFont.SetToolTip(this.comboBoxSelectedFont,
                "This setting changes the font size for the data printed on the claim.");

            ToolTip toolTipDateFormat = new ToolTip();
            toolTipDateFormat.SetToolTip(this.comboBoxDateFormat,
                "This setting changes the format in which all dates on the claim will appear.");

            ToolTip toolTipAllCaps = new ToolTip();
            toolTipAllCaps.SetToolTip(this.checkBoxAllCaps,
                "Checking this box will ensure that all printed data on the claim form will be in capital letters.");

            ToolTip toolTipSpecialCharacters = new ToolTip();
            // The listed characters are only text shown to the user; nothing in this form filters
            // anything with them.
            toolTipSpecialCharacters.SetToolTip(this.checkBoxNoSpecialCharacters,
                "Checking this box will ensure that no special characters will print on the claim."
                +"   Special characters are any of the following: “!#$%^&*()_=+|\\]}[{?/’”;:.><,_\"");

            ToolTip toolTipFeeSchedule = new ToolTip();
            toolTipFeeSchedule.SetToolTip(this.comboBoxFeeSchedule,
                "Changing this setting will modify which fees are printed on the claim form.");

            ToolTip toolTipPatSSN = new ToolTip();
            toolTipPatSSN.SetToolTip(this.checkBoxPatSSNforIDNum,
                "Checking this box will print the Social Security Number for the patient instead of the Patient ID in box 15.");


            ToolTip toolTipCompDateRemarks = new ToolTip();
            toolTipCompDateRemarks.SetToolTip(this.checkBoxCompDateInRemarks,
                "If this box is checked, any completion date entered for a procedure will print in the remarks section of the claim.");

            ToolTip toolTipPrimaryPayments = new ToolTip();
            toolTipPrimaryPayments.SetToolTip(this.checkBoxPaymentInOtherFee,
                "If this box is checked the primary insurance payment will appear in the “Other Fee” box on the secondary insurance claim.");


            ToolTip toolTipSSNumChartNum = new ToolTip();
            toolTipSSNumChartNum.SetToolTip(this.checkBoxSSNumForChartNum,
                "Checking this box will cause the patients Social Security Number to print on box 23 of the claim, in place of the Chart Number.");


            ToolTip toolTipNoQuadrant = new ToolTip();
            toolTipNoQuadrant.SetToolTip(this.checkBoxUseNoQuadrantLetters,
                "Checking this box will prevent Arch, Sextant or Quadrant codes from appearing in box 27.");

            ToolTip toolTipPaymentsRemarks = new ToolTip();
            toolTipPaymentsRemarks.SetToolTip(this.checkBoxUsePaymentsInRemarks,
                "Checking this box will print the primary insurance payment in the remarks for unusual services on the secondary claim.");

            ToolTip toolTipPutNo = new ToolTip();
            toolTipPutNo.SetToolTip(this.checkBoxNo_InAssignOfBenefits,
                "Checking this box will print \"No\" in assignment of benefits for patients without assignment of benefits instead of leaving it blank.");

            ToolTip toolTipDontLeaveBlank = new ToolTip();
            toolTipDontLeaveBlank.SetToolTip(this.checkBoxDontLeaveBlank, "Don't leave 24J blank.");

            ToolTip toolTipProcProvNPI = new ToolTip();
            toolTipProcProvNPI.SetToolTip(this.checkBoxProcProvNPI, "Procedure Provider NPI in 24J.");

            ToolTip toolTipUseProvIdSetup = new ToolTip();
            toolTipUseProvIdSetup.SetToolTip(this.checkBoxUseProvIdSetup, "Use Provider Id Setup for 33a and 33b.");

            ToolTip toolTipUseCommas = new ToolTip();
            toolTipUseCommas.SetToolTip(this.checkBoxUseCommasInPatName, "If this option is checked, the patients name will be separated by commas.");

            ToolTip toolTipAlwaysPrintPatientInformation = new ToolTip();
            toolTipAlwaysPrintPatientInformation.SetToolTip(this.checkBoxAllwaysPrintPatInfo,
                "Checking this box will print patient information even if it matches the subscriber information.");


        }
        /// <summary>
        /// Packs the current, possibly unsaved screen state the same way OK does and hands it to
        /// CopySettingsForm with the claim format and type. It also overwrites OptionFlags, but
        /// Launch reads that only after OK, which packs it again.
        /// </summary>
        private void CopySettings_Click(object sender, EventArgs e) {
            GetVarsFromControls();  //Get the currently set variables
            OptionFlags = GetFlags();  //Convert the variables to ints
            Application.EnableVisualStyles();

            CopySettingsForm copyForm = new CopySettingsForm(OptionFlags, _claimFormat,_claimFormType);
            copyForm.ShowDialog();
        }//end button of copy settings
        protected override void Dispose(bool disposing) {
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}



      #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a 676-wide client area with three group boxes on the left, OK and Cancel
        /// anchored bottom-right, and seven check boxes at x=442, four of them created disabled.
        /// btnOK has no DialogResult of its own, so btnOK_Click sets it. The date list starts with
        /// MM/DD/YYYY and MMDDYY, which RepositionControls replaces for some claim types.
        /// </summary>
        private void InitializeComponent() {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.checkBoxPatSSNforIDNum = new CheckBox();
            this.checkBoxAllCaps = new CheckBox();
            this.checkBoxCompDateInRemarks = new CheckBox();
            this.checkBoxPaymentInOtherFee = new CheckBox();
            this.comboBoxSelectedFont = new ComboBox();
            this.comboBoxFeeSchedule = new ComboBox();
            this.comboBoxDateFormat = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.checkBoxNoSpecialCharacters = new CheckBox();
            this.labelDateFormat = new Label();
            this.labelFontSize = new Label();
            this.groupBox2 = new GroupBox();
            this.labelFeeSchedule = new Label();
            this.checkBoxSSNumForChartNum = new CheckBox();
            this.groupBoxSettings = new GroupBox();
            this.checkBoxOverrideSendAssignmentCodeA = new CheckBox();
            this.checkBoxClaimTotalOnLastPage = new CheckBox();
            this.checkBoxAllwaysPrintPatInfo = new CheckBox();
            this.checkBoxNo_InAssignOfBenefits = new CheckBox();
            this.checkBoxUsePaymentsInRemarks = new CheckBox();
            this.checkBoxUseNoQuadrantLetters = new CheckBox();
            this.btnCopySettings = new Button();
            this.checkBoxDontLeaveBlank = new CheckBox();
            this.checkBoxProcProvNPI = new CheckBox();
            this.checkBoxUseProvIdSetup = new CheckBox();
            this.checkBoxUseCommasInPatName = new CheckBox();
            this.checkBoxShowToothNum = new CheckBox();
            this.checkBoxAllowDupNPI = new CheckBox();
            this.checkBoxRuralHealthClinic = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.SuspendLayout();
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(509, 279);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += this.btnOK_Click;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(590, 279);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.checkBoxPatSSNforIDNum.AutoSize = true;
            this.checkBoxPatSSNforIDNum.Location = new System.Drawing.Point(6, 19);
            this.checkBoxPatSSNforIDNum.Name = "checkBoxPatSSNforIDNum";
            this.checkBoxPatSSNforIDNum.Size = new System.Drawing.Size(182, 17);
            this.checkBoxPatSSNforIDNum.TabIndex = 0;
            this.checkBoxPatSSNforIDNum.Text = "&Use Patient's SSN for ID Number";
            this.checkBoxPatSSNforIDNum.UseVisualStyleBackColor = true;
            this.checkBoxAllCaps.AutoSize = true;
            this.checkBoxAllCaps.Location = new System.Drawing.Point(11, 118);
            this.checkBoxAllCaps.Name = "checkBoxAllCaps";
            this.checkBoxAllCaps.Size = new System.Drawing.Size(107, 17);
            this.checkBoxAllCaps.TabIndex = 4;
            this.checkBoxAllCaps.Text = "&All Capital Letters";
            this.checkBoxAllCaps.UseVisualStyleBackColor = true;
            this.checkBoxCompDateInRemarks.AutoSize = true;
            this.checkBoxCompDateInRemarks.Location = new System.Drawing.Point(6, 42);
            this.checkBoxCompDateInRemarks.Name = "checkBoxCompDateInRemarks";
            this.checkBoxCompDateInRemarks.Size = new System.Drawing.Size(184, 17);
            this.checkBoxCompDateInRemarks.TabIndex = 1;
            this.checkBoxCompDateInRemarks.Text = "Print &Completion Date in Remarks";
            this.checkBoxCompDateInRemarks.UseVisualStyleBackColor = true;
            this.checkBoxPaymentInOtherFee.AutoSize = true;
            this.checkBoxPaymentInOtherFee.Location = new System.Drawing.Point(6, 65);
            this.checkBoxPaymentInOtherFee.Name = "checkBoxPaymentInOtherFee";
            this.checkBoxPaymentInOtherFee.Size = new System.Drawing.Size(199, 17);
            this.checkBoxPaymentInOtherFee.TabIndex = 2;
            this.checkBoxPaymentInOtherFee.Text = "&Print Primary Payment in \"Other Fee\"";
            this.checkBoxPaymentInOtherFee.UseVisualStyleBackColor = true;
            this.comboBoxSelectedFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSelectedFont.FormattingEnabled = true;
            this.comboBoxSelectedFont.Items.AddRange(new object[] {
            "Default",
            "8pt",
            "9pt",
            "10pt",
            "11pt"});
            this.comboBoxSelectedFont.Location = new System.Drawing.Point(10, 38);
            this.comboBoxSelectedFont.Name = "comboBoxSelectedFont";
            this.comboBoxSelectedFont.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSelectedFont.TabIndex = 1;
            this.comboBoxFeeSchedule.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFeeSchedule.FormattingEnabled = true;
            this.comboBoxFeeSchedule.Items.AddRange(new object[] {
            "Default",
            "Billing Provider",
            "Insurance"});
            this.comboBoxFeeSchedule.Location = new System.Drawing.Point(10, 38);
            this.comboBoxFeeSchedule.Name = "comboBoxFeeSchedule";
            this.comboBoxFeeSchedule.Size = new System.Drawing.Size(121, 21);
            this.comboBoxFeeSchedule.TabIndex = 1;
            this.comboBoxDateFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDateFormat.FormattingEnabled = true;
            this.comboBoxDateFormat.Items.AddRange(new object[] {
            "MM/DD/YYYY",
            "MMDDYY"});
            this.comboBoxDateFormat.Location = new System.Drawing.Point(10, 91);
            this.comboBoxDateFormat.Name = "comboBoxDateFormat";
            this.comboBoxDateFormat.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDateFormat.TabIndex = 3;
            this.groupBox1.Controls.Add(this.checkBoxNoSpecialCharacters);
            this.groupBox1.Controls.Add(this.labelDateFormat);
            this.groupBox1.Controls.Add(this.labelFontSize);
            this.groupBox1.Controls.Add(this.comboBoxDateFormat);
            this.groupBox1.Controls.Add(this.comboBoxSelectedFont);
            this.groupBox1.Controls.Add(this.checkBoxAllCaps);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(152, 178);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Formatting Options";
            this.checkBoxNoSpecialCharacters.AutoSize = true;
            this.checkBoxNoSpecialCharacters.Location = new System.Drawing.Point(11, 142);
            this.checkBoxNoSpecialCharacters.Name = "checkBoxNoSpecialCharacters";
            this.checkBoxNoSpecialCharacters.Size = new System.Drawing.Size(132, 17);
            this.checkBoxNoSpecialCharacters.TabIndex = 5;
            this.checkBoxNoSpecialCharacters.Text = "&No Special Characters";
            this.checkBoxNoSpecialCharacters.UseVisualStyleBackColor = true;
            this.labelDateFormat.AutoSize = true;
            this.labelDateFormat.Location = new System.Drawing.Point(7, 73);
            this.labelDateFormat.Name = "labelDateFormat";
            this.labelDateFormat.Size = new System.Drawing.Size(68, 13);
            this.labelDateFormat.TabIndex = 2;
            this.labelDateFormat.Text = "&Date Format:";
            this.labelFontSize.AutoSize = true;
            this.labelFontSize.Location = new System.Drawing.Point(7, 20);
            this.labelFontSize.Name = "labelFontSize";
            this.labelFontSize.Size = new System.Drawing.Size(54, 13);
            this.labelFontSize.TabIndex = 0;
            this.labelFontSize.Text = "&Font Size:";
            this.groupBox2.Controls.Add(this.labelFeeSchedule);
            this.groupBox2.Controls.Add(this.comboBoxFeeSchedule);
            this.groupBox2.Location = new System.Drawing.Point(12, 193);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(152, 77);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Provider and Fee Options";
            this.labelFeeSchedule.AutoSize = true;
            this.labelFeeSchedule.Location = new System.Drawing.Point(7, 20);
            this.labelFeeSchedule.Name = "labelFeeSchedule";
            this.labelFeeSchedule.Size = new System.Drawing.Size(76, 13);
            this.labelFeeSchedule.TabIndex = 0;
            this.labelFeeSchedule.Text = "Fee &Schedule:";
            this.checkBoxSSNumForChartNum.AutoSize = true;
            this.checkBoxSSNumForChartNum.Location = new System.Drawing.Point(6, 88);
            this.checkBoxSSNumForChartNum.Name = "checkBoxSSNumForChartNum";
            this.checkBoxSSNumForChartNum.Size = new System.Drawing.Size(153, 17);
            this.checkBoxSSNumForChartNum.TabIndex = 3;
            this.checkBoxSSNumForChartNum.Text = "Us&e SSN for Chart Number";
            this.checkBoxSSNumForChartNum.UseVisualStyleBackColor = true;
            this.groupBoxSettings.Controls.Add(this.checkBoxOverrideSendAssignmentCodeA);
            this.groupBoxSettings.Controls.Add(this.checkBoxClaimTotalOnLastPage);
            this.groupBoxSettings.Controls.Add(this.checkBoxAllwaysPrintPatInfo);
            this.groupBoxSettings.Controls.Add(this.checkBoxNo_InAssignOfBenefits);
            this.groupBoxSettings.Controls.Add(this.checkBoxUsePaymentsInRemarks);
            this.groupBoxSettings.Controls.Add(this.checkBoxUseNoQuadrantLetters);
            this.groupBoxSettings.Controls.Add(this.checkBoxSSNumForChartNum);
            this.groupBoxSettings.Controls.Add(this.checkBoxPatSSNforIDNum);
            this.groupBoxSettings.Controls.Add(this.checkBoxCompDateInRemarks);
            this.groupBoxSettings.Controls.Add(this.checkBoxPaymentInOtherFee);
            this.groupBoxSettings.Location = new System.Drawing.Point(179, 12);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(231, 258);
            this.groupBoxSettings.TabIndex = 2;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Advanced Settings";
            this.checkBoxOverrideSendAssignmentCodeA.AutoSize = true;
            this.checkBoxOverrideSendAssignmentCodeA.Location = new System.Drawing.Point(6, 235);
            this.checkBoxOverrideSendAssignmentCodeA.Name = "checkBoxOverrideSendAssignmentCodeA";
            this.checkBoxOverrideSendAssignmentCodeA.Size = new System.Drawing.Size(195, 17);
            this.checkBoxOverrideSendAssignmentCodeA.TabIndex = 9;
            this.checkBoxOverrideSendAssignmentCodeA.Text = "Override Send Assignment Code [A]";
            this.checkBoxOverrideSendAssignmentCodeA.UseVisualStyleBackColor = true;
            this.checkBoxClaimTotalOnLastPage.AutoSize = true;
            this.checkBoxClaimTotalOnLastPage.Location = new System.Drawing.Point(6, 213);
            this.checkBoxClaimTotalOnLastPage.Name = "checkBoxClaimTotalOnLastPage";
            this.checkBoxClaimTotalOnLastPage.Size = new System.Drawing.Size(208, 17);
            this.checkBoxClaimTotalOnLastPage.TabIndex = 8;
            this.checkBoxClaimTotalOnLastPage.Text = "Include Clai&m Total Only On Last Page";
            this.checkBoxClaimTotalOnLastPage.UseVisualStyleBackColor = true;
            this.checkBoxAllwaysPrintPatInfo.AutoSize = true;
            this.checkBoxAllwaysPrintPatInfo.Location = new System.Drawing.Point(6, 190);
            this.checkBoxAllwaysPrintPatInfo.Name = "checkBoxAllwaysPrintPatInfo";
            this.checkBoxAllwaysPrintPatInfo.Size = new System.Drawing.Size(174, 17);
            this.checkBoxAllwaysPrintPatInfo.TabIndex = 7;
            this.checkBoxAllwaysPrintPatInfo.Text = "Al&ways Print Patient Information";
            this.checkBoxAllwaysPrintPatInfo.UseVisualStyleBackColor = true;
            this.checkBoxNo_InAssignOfBenefits.Location = new System.Drawing.Point(6, 152);
            this.checkBoxNo_InAssignOfBenefits.Name = "checkBoxNo_InAssignOfBenefits";
            this.checkBoxNo_InAssignOfBenefits.Size = new System.Drawing.Size(169, 37);
            this.checkBoxNo_InAssignOfBenefits.TabIndex = 6;
            this.checkBoxNo_InAssignOfBenefits.Text = "Print ‘&No’ for Claims Without Assignment of Benefits";
            this.checkBoxNo_InAssignOfBenefits.UseVisualStyleBackColor = true;
            this.checkBoxUsePaymentsInRemarks.AutoSize = true;
            this.checkBoxUsePaymentsInRemarks.Location = new System.Drawing.Point(6, 134);
            this.checkBoxUsePaymentsInRemarks.Name = "checkBoxUsePaymentsInRemarks";
            this.checkBoxUsePaymentsInRemarks.Size = new System.Drawing.Size(184, 17);
            this.checkBoxUsePaymentsInRemarks.TabIndex = 5;
            this.checkBoxUsePaymentsInRemarks.Text = "P&rint Primary Payment in Remarks";
            this.checkBoxUsePaymentsInRemarks.UseVisualStyleBackColor = true;
            this.checkBoxUseNoQuadrantLetters.AutoSize = true;
            this.checkBoxUseNoQuadrantLetters.Location = new System.Drawing.Point(6, 111);
            this.checkBoxUseNoQuadrantLetters.Name = "checkBoxUseNoQuadrantLetters";
            this.checkBoxUseNoQuadrantLetters.Size = new System.Drawing.Size(174, 17);
            this.checkBoxUseNoQuadrantLetters.TabIndex = 4;
            this.checkBoxUseNoQuadrantLetters.Text = "N&o Arch, Sextant or Quad in 27";
            this.checkBoxUseNoQuadrantLetters.UseVisualStyleBackColor = true;
            this.btnCopySettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCopySettings.Location = new System.Drawing.Point(11, 279);
            this.btnCopySettings.Name = "btnCopySettings";
            this.btnCopySettings.Size = new System.Drawing.Size(107, 23);
            this.btnCopySettings.TabIndex = 6;
            this.btnCopySettings.Text = "C&opy Settings...";
            this.btnCopySettings.UseVisualStyleBackColor = true;
            this.btnCopySettings.Click += this.CopySettings_Click;
            this.checkBoxDontLeaveBlank.AutoSize = true;
            this.checkBoxDontLeaveBlank.Enabled = false;
            this.checkBoxDontLeaveBlank.Location = new System.Drawing.Point(442, 86);
            this.checkBoxDontLeaveBlank.Name = "checkBoxDontLeaveBlank";
            this.checkBoxDontLeaveBlank.Size = new System.Drawing.Size(131, 17);
            this.checkBoxDontLeaveBlank.TabIndex = 3;
            this.checkBoxDontLeaveBlank.Text = "Don't Lea&ve 24j Blank";
            this.checkBoxDontLeaveBlank.UseVisualStyleBackColor = true;
            this.checkBoxProcProvNPI.AutoSize = true;
            this.checkBoxProcProvNPI.Enabled = false;
            this.checkBoxProcProvNPI.Location = new System.Drawing.Point(442, 108);
            this.checkBoxProcProvNPI.Name = "checkBoxProcProvNPI";
            this.checkBoxProcProvNPI.Size = new System.Drawing.Size(197, 17);
            this.checkBoxProcProvNPI.TabIndex = 4;
            this.checkBoxProcProvNPI.Text = "&Print Procedure Provider's NPI in 24j";
            this.checkBoxProcProvNPI.UseVisualStyleBackColor = true;
            this.checkBoxUseProvIdSetup.AutoSize = true;
            this.checkBoxUseProvIdSetup.Enabled = false;
            this.checkBoxUseProvIdSetup.Location = new System.Drawing.Point(442, 131);
            this.checkBoxUseProvIdSetup.Name = "checkBoxUseProvIdSetup";
            this.checkBoxUseProvIdSetup.Size = new System.Drawing.Size(210, 17);
            this.checkBoxUseProvIdSetup.TabIndex = 5;
            this.checkBoxUseProvIdSetup.Text = "&Use Provider ID Setup for 33a and 33b";
            this.checkBoxUseProvIdSetup.UseVisualStyleBackColor = true;
            this.checkBoxUseCommasInPatName.AutoSize = true;
            this.checkBoxUseCommasInPatName.Enabled = false;
            this.checkBoxUseCommasInPatName.Location = new System.Drawing.Point(442, 155);
            this.checkBoxUseCommasInPatName.Name = "checkBoxUseCommasInPatName";
            this.checkBoxUseCommasInPatName.Size = new System.Drawing.Size(228, 17);
            this.checkBoxUseCommasInPatName.TabIndex = 9;
            this.checkBoxUseCommasInPatName.Text = "Print Patients Name Separated by Co&mmas";
            this.checkBoxUseCommasInPatName.UseVisualStyleBackColor = true;
            this.checkBoxShowToothNum.AutoSize = true;
            this.checkBoxShowToothNum.Location = new System.Drawing.Point(442, 179);
            this.checkBoxShowToothNum.Name = "checkBoxShowToothNum";
            this.checkBoxShowToothNum.Size = new System.Drawing.Size(172, 17);
            this.checkBoxShowToothNum.TabIndex = 10;
            this.checkBoxShowToothNum.Text = "Show &Tooth Number on Claims";
            this.checkBoxShowToothNum.UseVisualStyleBackColor = true;
            this.checkBoxAllowDupNPI.AutoSize = true;
            this.checkBoxAllowDupNPI.Location = new System.Drawing.Point(442, 202);
            this.checkBoxAllowDupNPI.Name = "checkBoxAllowDupNPI";
            this.checkBoxAllowDupNPI.Size = new System.Drawing.Size(175, 17);
            this.checkBoxAllowDupNPI.TabIndex = 13;
            this.checkBoxAllowDupNPI.Text = "Allo&w Duplicate NPI's on Claims";
            this.checkBoxAllowDupNPI.UseVisualStyleBackColor = true;
            this.checkBoxRuralHealthClinic.AutoSize = true;
            this.checkBoxRuralHealthClinic.Location = new System.Drawing.Point(442, 225);
            this.checkBoxRuralHealthClinic.Name = "checkBoxRuralHealthClinic";
            this.checkBoxRuralHealthClinic.Size = new System.Drawing.Size(165, 17);
            this.checkBoxRuralHealthClinic.TabIndex = 14;
            this.checkBoxRuralHealthClinic.Text = "Rural &Health Clinic - Denti-Cal";
            this.checkBoxRuralHealthClinic.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(676, 314);
            this.Controls.Add(this.checkBoxRuralHealthClinic);
            this.Controls.Add(this.checkBoxAllowDupNPI);
            this.Controls.Add(this.checkBoxShowToothNum);
            this.Controls.Add(this.checkBoxUseCommasInPatName);
            this.Controls.Add(this.checkBoxUseProvIdSetup);
            this.Controls.Add(this.checkBoxProcProvNPI);
            this.Controls.Add(this.checkBoxDontLeaveBlank);
            this.Controls.Add(this.btnCopySettings);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClaimOptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Claim Setup";
            this.Load += this.ClaimOptionsForm_Load;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
