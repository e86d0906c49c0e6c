/*
 * Provides a Windows Forms control for entering teeth, either as a free-form list in one rich text
 * box or as a single tooth or range across two small boxes separated by a drawn hyphen. Each text
 * change is normalised and split into tokens. Each token is looked up in one of two
 * string-to-ERallatoToothNumber tables, chosen by the US or international setting, and validated,
 * with unrecognised tokens and bad ranges colored red in place. Recognised teeth accumulate
 * without duplicates in a shared list, which GetTeeth and ToothSelectionTextboxErrors rebuild by
 * reparsing on demand. A processingTextBox flag blocks reentry, because parsing rewrites the text
 * and so raises TextChanged again.
 */
#region Using

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.Text.RegularExpressions;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Common.Mouth;
using Rallato.PORep;

#endregion

namespace Rallato.Controls.ToothSelectTextBox
{
	/// <summary>Summary description for ToothSelectTextBox.</summary>
	public class ToothSelectTextBox : System.Windows.Forms.UserControl
	{
		#region Data Members
		/// <summary>
		/// Selects which lookup table GetToothEnum uses; the field that holds it is never
		/// initialised, so it starts as US, the first member.
		/// </summary>
		enum ToothBoxType
		{
			US,
			INTERNATIONAL
		}
		
		/// <summary>
		/// Classifies a tooth by the enum span it falls in; ParseRangeString rejects a range whose
		/// two ends have different classes.
		/// </summary>
		enum ToothRangeType
		{
			UNKNOWN,
			PRIMARY,
			PERMANENT
		}

		private System.ComponentModel.Container components = null;
		Regex rInt = new Regex("((^[1-4][1-8]){1}|(^[5-8][1-5]){1}|(^[9][9]){1})[, -]{1}");
		Regex rUS = new Regex("((^[1-9]){1}|(^[1-2][0-9]){1}|(^[3][0-2]){1}|(^[a-t]){1}|(^[A-T]){1}|(^[5][1-9]){1}|(^[6-7][0-9]){1}|(^[8][0-2]){1}|(^[a-t][s]){1}|(^[A-T][S]){1})[, -]{1}");

        /// <summary>
        /// Separators for String.Split in ParseToothText; the hyphen is not among them, so "5-7"
        /// stays one token and is later handled as a range.
        /// </summary>
        char[] delimiters = new char[] { ' ', ',' };
        readonly string[] doubleDelimiters = new string[]
        {
            ",,",
            ",-",
            "-,",
            "--"
        };
		/// <summary>
		/// Patterns whose leading space ParseToothText deletes, so a space before a comma or hyphen
		/// vanishes and a run of spaces shrinks to one.
		/// </summary>
		string[] space_Delimiter = new string[]
		{
			" ,",
			" -",
			"  "
		};
		/// <summary>
		/// Patterns whose trailing space ParseToothText deletes, so for example "3, 5- 7" becomes
		/// "3,5-7".
		/// </summary>
		string[] delimiter_Space = new string[] 
		{ 
			", ", 
			"- " 
		};
		
        /// <summary>
        /// Contains the list of numerical teeth.
        /// </summary>
		ArrayList returnToothArray = new ArrayList();

		ToothBoxType boxType;
		/// <summary>
		/// Keys are lowercase strings "1"-"32", "a"-"t", "51"-"82" and "as"-"ts", filled by
		/// InitToothMapHashtables.
		/// </summary>
		Hashtable hUS_Sup_ToothMap = new Hashtable();
		/// <summary>
		/// Keys "11"-"18", "21"-"28", "31"-"38", "41"-"48", the ones ending in 9, "51"-"55",
		/// "61"-"65", "71"-"75", "81"-"85" and "99", filled by InitToothMapHashtables.
		/// </summary>
		Hashtable hInt_ToothMap = new Hashtable();
		/// <summary>
		/// Reentrancy guard: ParseToothText assigns ToothTxb.Text, which raises TextChanged while a
		/// handler is still running, and the flag turns that nested event into a no-op.
		/// </summary>
		bool processingTextBox;
		private System.Windows.Forms.RichTextBox ToothTxb;

		private System.Windows.Forms.RichTextBox ToothSLTxb;
		private System.Windows.Forms.RichTextBox ToothSRTxb;
        private Panel ToothSHyp;
		/// <summary>
		/// When true, MarkSubstringAsError records each marked span in errorTokens; only
		/// ToothSelectionTextboxErrors turns it on.
		/// </summary>
		bool b_TestMode;

		/// <summary>
		/// Inclusive bounds compared by enum value in GetToothRangeType; index 0 is the low end and
		/// index 1 the high end.
		/// </summary>
		ERallatoToothNumber[] a_PrimaryRange = new ERallatoToothNumber[]{ERallatoToothNumber.A, ERallatoToothNumber.T};
		ERallatoToothNumber[] a_PermanentRange = new ERallatoToothNumber[]{ERallatoToothNumber.Atom, ERallatoToothNumber.ThirdMolar};
		/// <summary>
		/// Split mode is the default, so the constructor shows the two small boxes and hides
		/// ToothTxb.
		/// </summary>
		bool b_IsSplitTextbox = true;

		/// <summary>
		/// Holds one Point of (start index, length) for each marked span, filled only in test mode.
		/// </summary>
		ArrayList errorTokens = new ArrayList();
        #endregion

        #region Constructor
        /// <summary>
		/// Initialization method.
		/// </summary>
		public ToothSelectTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must run after InitializeComponent, since it sets Visible on the child boxes which
			// that method creates.
			SetTextWindowStyle();

			//Initialize the our tooth to int hash tables
			InitToothMapHashtables();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ToothTxb = new System.Windows.Forms.RichTextBox();
			this.ToothSLTxb = new System.Windows.Forms.RichTextBox();
			this.ToothSRTxb = new System.Windows.Forms.RichTextBox();
			this.ToothSHyp = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// ToothTxb
			// 
			this.ToothTxb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ToothTxb.AutoSize = true;
			this.ToothTxb.DetectUrls = false;
			this.ToothTxb.Location = new System.Drawing.Point(0, 0);
			this.ToothTxb.MaxLength = 400;
			this.ToothTxb.Multiline = false;
			this.ToothTxb.Name = "ToothTxb";
			this.ToothTxb.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.ToothTxb.Size = new System.Drawing.Size(56, 20);
			this.ToothTxb.TabIndex = 0;
			this.ToothTxb.Text = "";
			this.ToothTxb.WordWrap = false;
			this.ToothTxb.TextChanged += new System.EventHandler(this.ToothTxb_TextChanged);
			// 
			// ToothSLTxb
			// 
			this.ToothSLTxb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.ToothSLTxb.Location = new System.Drawing.Point(0, 0);
			this.ToothSLTxb.MaxLength = 2;
			this.ToothSLTxb.Name = "ToothSLTxb";
			this.ToothSLTxb.Size = new System.Drawing.Size(20, 20);
			this.ToothSLTxb.TabIndex = 1;
			this.ToothSLTxb.Text = "";
			this.ToothSLTxb.TextChanged += new System.EventHandler(this.ToothSLTxb_TextChanged);
			// 
			// ToothSRTxb
			// 
			this.ToothSRTxb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ToothSRTxb.Location = new System.Drawing.Point(36, 0);
			this.ToothSRTxb.MaxLength = 2;
			this.ToothSRTxb.Name = "ToothSRTxb";
			this.ToothSRTxb.Size = new System.Drawing.Size(20, 20);
			this.ToothSRTxb.TabIndex = 2;
			this.ToothSRTxb.Text = "";
			this.ToothSRTxb.TextChanged += new System.EventHandler(this.ToothSRTxb_TextChanged);
			// 
			// ToothSHyp
			// 
			this.ToothSHyp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ToothSHyp.BackColor = System.Drawing.SystemColors.ControlText;
			this.ToothSHyp.Location = new System.Drawing.Point(25, 9);
			this.ToothSHyp.Name = "ToothSHyp";
			this.ToothSHyp.Size = new System.Drawing.Size(6, 2);
			this.ToothSHyp.TabIndex = 3;
			// 
			// ToothSelectTextBox
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ToothSHyp,
																		  this.ToothSRTxb,
																		  this.ToothSLTxb,
																		  this.ToothTxb});
			this.Name = "ToothSelectTextBox";
			this.Size = new System.Drawing.Size(56, 24);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Private Helpers
		/// <summary>
		/// Shows either the two split boxes with the hyphen panel or the single ToothTxb, and hides
		/// the other set; the SplitTextBox setter calls it again whenever the mode changes.
		/// </summary>
		void SetTextWindowStyle()
		{
			if(b_IsSplitTextbox)
			{
				ToothTxb.Visible = false;
				ToothSLTxb.Visible = true;
				ToothSRTxb.Visible = true;
				ToothSHyp.Visible = true;

				ToothSLTxb.Enabled = true;
				ToothSRTxb.Enabled = true;
				ToothSHyp.Enabled = true;
			}
			else
			{
				ToothTxb.Visible = true;
				ToothTxb.Enabled = true;
				ToothSLTxb.Visible = false;
				ToothSRTxb.Visible = false;
				ToothSHyp.Visible = false;
			}
		}
        #endregion

        #region Events
        private void ToothTxb_TextChanged(object sender, System.EventArgs e)
		{
			// Stays as 100 nulls when the box is empty after trimming, because ParseToothText
			// replaces the array only when text remains; the null check below then skips
			// validation.
			string[] tokens = new string[100];
			if(!this.processingTextBox)
			{
				processingTextBox = true;
				ParseToothText(ref tokens);
				if(tokens[0] != null)
				{
					this.ValidateTeeth(ref tokens);
				}				
				processingTextBox = false;
			}
		}

		private void ToothSLTxb_TextChanged(object sender, System.EventArgs e)
		{
			// ParseToothTextSplit always fills both slots with text or "", so tokens[0] is never
			// null here and validation runs on every edit, even of an empty box.
			string[] tokens = new string[2];
			if(!this.processingTextBox)
			{
				processingTextBox = true;
				ParseToothTextSplit(ref tokens);
				if(tokens[0] != null)
				{
					this.ValidateTeethSplit(ref tokens);
				}				
				processingTextBox = false;
			}
		}

		private void ToothSRTxb_TextChanged(object sender, System.EventArgs e)
		{
			// Both boxes feed the same pair of tokens, so an edit to either one revalidates left
			// and right together.
			string[] tokens = new string[2];
			if(!this.processingTextBox)
			{
				processingTextBox = true;
				ParseToothTextSplit(ref tokens);
				if(tokens[0] != null)
				{
					this.ValidateTeethSplit(ref tokens);
				}				
				processingTextBox = false;
			}
		}
        #endregion

        #region Helpers
        /// <summary>
        /// Returns PRIMARY for values within a_PrimaryRange, else PERMANENT for values within
        /// a_PermanentRange, else UNKNOWN.
        /// </summary>
        private ToothRangeType GetToothRangeType(ERallatoToothNumber tooth)
        {
            ToothRangeType retType = ToothRangeType.UNKNOWN;
            if (tooth >= a_PrimaryRange[0] && tooth <= a_PrimaryRange[1])
            {
                retType = ToothRangeType.PRIMARY;
            }
            else if (tooth >= a_PermanentRange[0] && tooth <= a_PermanentRange[1])
            {
                retType = ToothRangeType.PERMANENT;
            }
            return retType;
        }
        /// <summary>Will process the text input from the user and return an array of Tooth Numbers if the input was valid.</summary>
		public ERallatoToothNumber[] GetTeeth
		{
			// Reparses and revalidates the current mode's text on every read, so as a side effect
			// it also refreshes the red marks and ToothTxbError.
			get
			{
				ERallatoToothNumber[] retTooth;
				int k = 0;
				processingTextBox = true;

				if (b_IsSplitTextbox)
				{
					var tokens = new string[2];
					processingTextBox = true;
					this.ParseToothTextSplit(ref tokens);
					if (tokens[0] != null)
					{
						this.ValidateTeethSplit(ref tokens);
					}

					// Sizes the result by the number of entries that are not None, then fills it
					// from the first cnt entries of returnToothArray, skipping any None among
					// them.
					int cnt = 0;
					for (int i = 0; i < returnToothArray.Count; i++)
					{
						if (!returnToothArray[i].Equals(ERallatoToothNumber.None))
						{
							cnt++;
						}
					}

					retTooth = new ERallatoToothNumber[cnt];

					k = 0;
					for (int i = 0; i < cnt; i++)
					{
						if (!returnToothArray[i].Equals(ERallatoToothNumber.None))
						{
							retTooth[k++] = (ERallatoToothNumber)returnToothArray[i];
						}
					}
					processingTextBox = false;
				}
				else
				{
					var tokens = new string[100];
					// Seeding the first two slots with "" matters when the box is empty:
					// ParseToothText then leaves this array in place, and ValidateTeeth stops at
					// tokens[0] before reaching the null slots.
					tokens[0] = "";
					tokens[1] = "";
					this.ParseToothText(ref tokens);
					this.ValidateTeeth(ref tokens);

					int cnt = 0;
					for (int i = 0; i < returnToothArray.Count; i++)
					{
						if (!returnToothArray[i].Equals(ERallatoToothNumber.None))
						{
							cnt++;
						}
					}

					retTooth = new ERallatoToothNumber[cnt];

					k = 0;
					for (int i = 0; i < cnt; i++)
					{
						if (!returnToothArray[i].Equals(ERallatoToothNumber.None))
						{
							retTooth[k++] = (ERallatoToothNumber)returnToothArray[i];
						}
					}
					processingTextBox = false;
				}

				return retTooth;
			}
		}

        /// <summary>
        /// Lowercases the key so "A" and "a" resolve alike, and returns None for any key missing
        /// from the current boxType's table; the initial A is always overwritten.
        /// </summary>
        ERallatoToothNumber GetToothEnum(string toothKey)
        {
            ERallatoToothNumber retTooth = ERallatoToothNumber.A;
            if (this.boxType == ToothBoxType.INTERNATIONAL)
            {
                if (this.hInt_ToothMap.Contains(toothKey.ToLower()))
                {
                    retTooth = (ERallatoToothNumber)this.hInt_ToothMap[toothKey.ToLower()];
                }
                else
                {
                    retTooth = ERallatoToothNumber.None;
                }

            }
            else //US or SUPPERNUMERARY
            {
                if (this.hUS_Sup_ToothMap.Contains(toothKey.ToLower()))
                {
                    retTooth = (ERallatoToothNumber)this.hUS_Sup_ToothMap[toothKey.ToLower()];
                }
                else
                {
                    retTooth = ERallatoToothNumber.None;
                }
            }
            
			return retTooth;
        }

        /// <summary>
        /// A recognised token gets its box recolored normal with the caret at the end, while an
        /// unrecognised one is marked red and sets ToothTxbError. leftError and rightError are set
        /// when their token did resolve.
        /// </summary>
        private void ValidateTeethSplit(ref string[] tokens)
		{
			bool leftError = false;
			bool rightError = false;
            ERallatoToothNumber leftTooth = (ERallatoToothNumber)0;
            ERallatoToothNumber rightTooth = (ERallatoToothNumber)0;
			ToothTxbError = false;
			returnToothArray.Clear();
			errorTokens.Clear();

			if (!tokens[0].Equals(""))
			{
				leftTooth = GetToothEnum(tokens[0]);
				if (leftTooth == (ERallatoToothNumber)0)
				{
					MarkSubstringAsError(tokens[0], ref ToothSLTxb);
					ToothTxbError = true;
				}
				else
				{
					ToothSLTxb.SelectAll();
					ToothSLTxb.SelectionColor = SystemColors.ControlText;
					ToothSLTxb.Select(ToothSLTxb.TextLength, 0);
					leftError = true;
				}
			}

			if (!tokens[1].Equals(""))
			{
				rightTooth = GetToothEnum(tokens[1]);
				if (rightTooth == 0)
				{
					MarkSubstringAsError(tokens[1], ref ToothSRTxb);
					ToothTxbError = true;
				}
				else
				{
					ToothSRTxb.SelectAll();
					ToothSRTxb.SelectionColor = SystemColors.ControlText;
					ToothSRTxb.Select(ToothSRTxb.TextLength, 0);
					rightError = true;
				}
			}

			// When both sides resolved, the pair is joined as, say, "3-5" and passed to
			// ParseRangeString, which adds the values for 3, 4 and 5 and marks any error in the
			// right box. Otherwise the lone left tooth is added, or else rightTooth, which is
			// still (ERallatoToothNumber)0 when the right box was empty or unrecognised.
			if (leftError & rightError)
			{
				string range = tokens[0] + "-" + tokens[1];
				int index = range.IndexOf('-');				
				ParseRangeString(index, range, ref ToothSRTxb);
			}
			else if (leftError)
			{
				if(!returnToothArray.Contains(leftTooth))
					returnToothArray.Add(leftTooth);
			}
			else
			{
				if(!returnToothArray.Contains(rightTooth))
					returnToothArray.Add(rightTooth);
			}
		}
			
		/// <summary>
		/// Walks the tokens that Split produced from ToothTxb's text. A non-empty token is a tooth,
		/// or a range if it holds a hyphen. An empty token means delimiters touched, so the gap
		/// between its neighbours is located in the text to decide what to mark.
		/// </summary>
		private void ValidateTeeth(ref string[] tokens)
		{
			int currentTokenIdx = 0;
			int currentTokenEndIdx = 0;
			
			string token = string.Empty;
			ToothTxbError = false;
			returnToothArray.Clear();
			errorTokens.Clear();

			// Clears every earlier red mark first, since each pass rebuilds the error state from
			// scratch.
			ToothTxb.SelectAll();
			ToothTxb.SelectionColor = SystemColors.ControlText;

			for (int i = 0; i < tokens.Length; i++)
			{
				if (tokens[i].Equals(""))
				{
					// An empty first token means either an empty box, which ends validation, or
					// text starting with a delimiter, whose first character is marked.
					if (i == 0)
					{
						currentTokenIdx = 0;
						if (this.ToothTxb.TextLength == 0)
							break;
						currentTokenEndIdx = 1;
						MarkSubstringAsError(this.ToothTxb.Text.Substring(0, 1), 0, ref ToothTxb);
						ToothTxbError = true;
						continue;
					}
					// The gap starts just past the previous token, searched from where the last
					// gap ended, and ends at the next token or at the end of the text. Example:
					// "3,,5" splits to "3", "", "5", so for i = 1 the gap is text[1..3] = ",,",
					// which is marked.
					currentTokenIdx = this.ToothTxb.Text.IndexOf(tokens[i - 1], currentTokenEndIdx);
					currentTokenIdx = currentTokenIdx + tokens[i - 1].Length;
					if (i == tokens.Length - 1)
					{
						if (i == 0)
							currentTokenEndIdx = 1;
						else
							currentTokenEndIdx = this.ToothTxb.TextLength;
					}
					else
					{
						currentTokenEndIdx = ToothTxb.Text.IndexOf(tokens[i + 1], currentTokenIdx);
					}

					token = this.ToothTxb.Text.Substring(currentTokenIdx, currentTokenEndIdx - currentTokenIdx);

					if (token.Equals(",,"))
					{
						MarkSubstringAsError(token, currentTokenIdx, ref ToothTxb);
						ToothTxbError = true;
					}
					else if(currentTokenIdx == 0 && currentTokenEndIdx == 1)
					{
						MarkSubstringAsError(token, currentTokenIdx, ref ToothTxb);
						ToothTxbError = true;
					}
				}
				else
				{
					// A hyphen anywhere in the token makes it a range, and its position is passed
					// on so ParseRangeString can split the token there.
					currentTokenIdx = tokens[i].IndexOf('-', 0);
					if (currentTokenIdx > -1)
					{
						this.ParseRangeString(currentTokenIdx, tokens[i], ref ToothTxb);
					}
					else
					{
						// A single tooth is added once if the lookup gives a nonzero value;
						// otherwise the token's first occurrence in the box is marked red.
						ERallatoToothNumber l_tooth = this.GetToothEnum(tokens[i]);
						if (l_tooth != 0)
						{
							if (!returnToothArray.Contains(l_tooth))
							{
								returnToothArray.Add(l_tooth);
							}
						}
						else
						{
							MarkSubstringAsError(tokens[i], ref ToothTxb);
							ToothTxbError = true;
						}

					}
				}
			}
			// Leaves the caret at the end of the text with nothing selected, after the marking
			// above has moved the selection.
			this.ToothTxb.Select(this.ToothTxb.TextLength, 0);
		}

		/// <summary>
		/// Turns "left-right", split at index, into the inclusive run of enum values between the
		/// ends in either order. A leading hyphen, an end that fails to resolve, equal ends, or
		/// ends of different range types mark the range red and add nothing. Returns whether an
		/// error was found.
		/// </summary>
		private bool ParseRangeString(int index, string range, ref RichTextBox rTxtBx)
		{
            ERallatoToothNumber leftTooth = (ERallatoToothNumber)0;
            ERallatoToothNumber rightTooth = (ERallatoToothNumber)0;
			ToothRangeType leftType = ToothRangeType.UNKNOWN;
			ToothRangeType rightType = ToothRangeType.UNKNOWN;
			int leftIdx = 0;
			int rightIdx = 0;
			bool errorFound = false;

			if (index == 0 || index == range.Length)
			{
				MarkSubstringAsError(range, ref rTxtBx);
				ToothTxbError = true;
				errorFound = true;
			}
			else
			{
				// index is advanced past the hyphen so the right substring starts after it; for
				// example "5-12" gives "5" and "12".
				leftTooth = this.GetToothEnum(range.Substring(0, index++));
				rightTooth = this.GetToothEnum(range.Substring(index, range.Length - index));
				leftType = GetToothRangeType(leftTooth);
				rightType = GetToothRangeType(rightTooth);
			}
			
			if(!errorFound && (short)leftTooth == 0 || (short)rightTooth == 0)
			{
				MarkSubstringAsError(range, ref rTxtBx);
				ToothTxbError = true;
				errorFound = true;
			}

			//throw error if leftTooth and rightTooth are the same
			if (!errorFound && leftTooth == rightTooth)
			{
				if (b_IsSplitTextbox)
				{
					// In split mode rTxtBx is the right box, whose text holds only the right
					// token, so only the part after the hyphen is searched for and marked.
					int dashIdx = range.IndexOf('-') + 1;
					MarkSubstringAsError(range.Substring(dashIdx, range.Length - dashIdx), ref rTxtBx);
				}
				else
				{
					MarkSubstringAsError(range, ref rTxtBx);
				}

                ToothTxbError = true;
                errorFound = true;
			}

			
			// throw error if user selects a range outside primary teeth range and permanent teeth range
			if (!errorFound && leftType != rightType)
			{
				if (b_IsSplitTextbox)
				{
					int dashIdx = range.IndexOf('-') + 1;
					MarkSubstringAsError(range.Substring(dashIdx, range.Length - dashIdx), ref rTxtBx);
				}
				else
				{
					MarkSubstringAsError(range, ref rTxtBx);
				}

                ToothTxbError = true;
                errorFound = true;
			}


			if (!errorFound)
			{
				// range errors are accounted for, add all teeth between start and end to list of valid teeth
				if ((short)leftTooth > (short)rightTooth)
				{
					ERallatoToothNumber tempTeethEnum = rightTooth;
					rightTooth = leftTooth;
					leftTooth = tempTeethEnum;

					int tempTeethIdx = rightIdx;
					rightIdx = leftIdx;
					leftIdx = tempTeethIdx;
				}

				if (boxType.Equals(ToothBoxType.US))
				{
                    // Steps through every enum value from leftTooth to rightTooth inclusive and
                    // adds each one not already present.
                    for (ERallatoToothNumber i = leftTooth; i < rightTooth + 1; i++)
                    {
                        if (!returnToothArray.Contains(i))
                        {
                            returnToothArray.Add(i);
                        }
                    }
				}
				else
				{
					for (ERallatoToothNumber i = leftTooth; i < rightTooth + 1; i++)
					{
						if (!returnToothArray.Contains(i))
						{
							returnToothArray.Add(i);
						}
					}
					// International mode then sorts the whole list by enum value; US mode keeps
					// insertion order.
					returnToothArray.Sort();
				}
			}
			return errorFound;
		}

		// "sub" is a substring of the text contained in rtb. 
		// Checks the first occurance of sub in rtb and colors the text red.
		private int MarkSubstringAsError(string sub, ref System.Windows.Forms.RichTextBox rtb)
		{
			// Searches from the start of the box, so only the first occurrence of sub is colored.
			return MarkSubstringAsError(sub, 0, ref rtb);
		}
		
		// Find sub in rtb starting at startIndex ==> returns currentIdx
		// select from currentIdx to sub.length
		// set color to red
		// set the rest of the text back to the normal color
		// select from rtb.text.length to 0
		//
		private int MarkSubstringAsError(string sub, int startIndex, ref RichTextBox txtBox)
		{
			// Case-sensitive search from startIndex; a result of -1 means no match, and then
			// nothing is colored or recorded.
			int idx = txtBox.Find(sub, startIndex, RichTextBoxFinds.MatchCase);
			if (idx > -1)
			{
				txtBox.Select(idx, sub.Length);
				txtBox.SelectionColor = Color.Red;
				// Text after the match is reset to normal, so a later mark placed before an
				// earlier one would erase it; marks stay visible only when they are applied left
				// to right.
				txtBox.Select(idx + sub.Length, txtBox.TextLength);
				txtBox.SelectionColor = SystemColors.ControlText;
				txtBox.Select(txtBox.TextLength, 0);

				if (b_TestMode)
				{
					// X holds the start index and Y the length of the marked span.
					Point errorPoint = new Point(idx, sub.Length);
					// sub.Length is the length of the string containing the false tooth number, " ... ," etc...
					this.errorTokens.Add(errorPoint);
				}
			}
			return idx;
		}

		/// <summary>
		/// Normalises ToothTxb's text in place, then splits it on spaces and commas. Each removal
		/// writes Text back, which is why callers hold processingTextBox. Example: "3 , 5 - 7"
		/// becomes "3,5-7" and splits into "3" and "5-7".
		/// </summary>
		private void ParseToothText(ref string[] tokens)
		{
			this.ToothTxb.Text = this.ToothTxb.Text.TrimStart(new char[] { ' ' });

			if (this.ToothTxb.Text.Length != 0)
			{
				int index = 0;
				for (int i = 0; i < space_Delimiter.Length; i++)
				{
					// Each pattern is removed repeatedly until Find reports none, since three
					// spaces need two passes of "  "; Remove(index, 1) drops the leading space.
					index = ToothTxb.Find(space_Delimiter[i], RichTextBoxFinds.MatchCase);
					if (index != -1)
						this.ToothTxb.Text = this.ToothTxb.Text.Remove(index, 1);
					while (index != -1)
					{
						index = ToothTxb.Find(space_Delimiter[i], RichTextBoxFinds.MatchCase);
						if (index != -1)
							this.ToothTxb.Text = this.ToothTxb.Text.Remove(index, 1);
					}
				}

				//Remove [, ] and [- ]
				for (int i = 0; i < delimiter_Space.Length; i++)
				{
					index = this.ToothTxb.Find(delimiter_Space[i], RichTextBoxFinds.MatchCase);
					if (index != -1)
					{
						// Removes the character after the comma or hyphen, which is the space.
						this.ToothTxb.Text = this.ToothTxb.Text.Remove(index + 1, 1);
					}
					while (index != -1)
					{
						index = this.ToothTxb.Find(delimiter_Space[i], RichTextBoxFinds.MatchCase);
						if (index != -1)
						{
							this.ToothTxb.Text = this.ToothTxb.Text.Remove(index + 1, 1);
						}
					}
				}

				tokens = this.ToothTxb.Text.Split(delimiters);
				// A lone delimiter such as "," splits into two empty tokens; they are collapsed
				// into one so that ValidateTeeth handles them once, through its first-token
				// branch.
				if (tokens.Length == 2)
				{
					if (tokens[0].Equals("") && tokens[1].Equals(""))
					{
						tokens = new string[1];
						tokens[0] = "";
					}
				}
			}
		}
		// passes back a string array of size 2. [0] = leftTooth and [1] = rightTooth
		private void ParseToothTextSplit(ref string[] tokens)
		{
			// Copies each box's text unchanged, with no trimming or case change; the array passed
			// in must already have two slots.
			if (this.ToothSLTxb.Text.Length == 0)
			{
				tokens[0] = "";
			}
			else
			{
				tokens[0] = ToothSLTxb.Text;
			}

			if (this.ToothSRTxb.Text.Length == 0)
			{
				tokens[1] = "";
			}
			else
			{
				tokens[1] = ToothSRTxb.Text;
			}
			return;
		}
        #endregion

        #region Accessors
        public MouthFilter LivePatientMouth { get; set; }

        /// <summary>
		/// Returns an ArrayList of Point objects. Each point represents the index, length that contains the error
		/// in the text contained in ToothSelectTextBox.
		/// </summary>
		public ArrayList ToothSelectionTextboxErrors
		{
			get
			{
				// Test mode makes MarkSubstringAsError record spans during this pass only; the
				// pass always validates ToothTxb, whatever SplitTextBox is set to.
				b_TestMode = true;
				processingTextBox = true;
				var tokens = new string[100];
				tokens[0] = "";
				tokens[1] = "";
				errorTokens.Clear();
				this.ParseToothText(ref tokens);
				this.ValidateTeeth(ref tokens);
				b_TestMode = false;
				
				processingTextBox = false;

				// With no errors a single Point(0,0) is returned, so the list is never empty; the
				// same list instance is cleared and refilled on the next call.
				if(errorTokens.Count == 0)
					errorTokens.Add(new Point(0,0));
				return errorTokens;
			}
		}
		/// <summary>Getter/setter for strings "US" or "INTERNATIONAL". </summary>
		public string ToothNationality
		{
			get { return this.boxType.ToString(); }
			set
			{
				// Matching is case-insensitive, and any other value falls back to US.
				if (value.ToLower().Equals("us"))
				{
					this.boxType = ToothBoxType.US;
					return;
				}
				else if (value.ToLower().Equals("international"))
				{
					this.boxType = ToothBoxType.INTERNATIONAL;
					return;
				}
                
				this.boxType = ToothBoxType.US;
			}
		}
		/// <summary> Getter/setter for the text contained in the view. </summary>
		public string ToothSelectionTextboxText
		{
			get { return this.ToothTxb.Text; }
			set
			{
				this.ToothTxb.Text = value;
			}
		}
		/// <summary>
		/// Setter for the carrot position in the view. If idx is greater than the text length it defaults
		/// to the text length value. If idx is less than 0 then will highlight the text.
		/// </summary>
		/// <param name="idx">The position of the cursor in the textbox.</param>
		public void ToothSelectionTextboxCarrot(int idx)
		{
			// Makes the single box the active control before placing its selection.
			this.ActiveControl = this.ToothTxb;
			if(idx < 0)
				this.ToothTxb.SelectAll();
			else
			{
				if(idx > this.ToothTxb.Text.Length)
					idx = this.ToothTxb.Text.Length;
				this.ToothTxb.Select(idx,0);
			}
		}
		/// <summary> Getter/setter for the text contained in the "Left" textbox of the split view. </summary>
		public string ToothSelectionTextboxSplitLeftText
		{
			get { return this.ToothSLTxb.Text; }
			set
			{
				this.ToothSLTxb.Text = value;
			}
		}
		
		/// <summary>
		/// Setter for the carrot position on the "left" textbox of the split tooth selection view.
		/// If idx is greater than the text length it defaults to the text length value.
		/// If idx is less than 0 then will highlight the text.
		/// </summary>
		/// <param name="idx">The position of the cursor in the textbox.</param>
		public void ToothSelectionTextboxSplitLeftCarrot(int idx)
		{
			this.ActiveControl = this.ToothSLTxb;
			if( idx < 0)
				this.ToothSLTxb.SelectAll();
			else
			{
				if(idx > this.ToothSLTxb.Text.Length)
					idx = this.ToothSLTxb.Text.Length;
				this.ToothSLTxb.Select(idx,0);
			}
		}
		/// <summary> Getter/setter for the text contained in the "Right" textbox of the split view. </summary>
		public string ToothSelectionTextboxSplitRightText
		{
			get { return this.ToothSRTxb.Text; }
			set
			{
				this.ToothSRTxb.Text = value;
			}
		}
		
		/// <summary>
		/// Setter for the carrot position on the "right" textbox of the split tooth selection view.
		/// If idx is greater than the text length it defaults to the text length value.
		/// If idx is less than 0 then will highlight the text.
		/// </summary>
		/// <param name="idx">The position of the cursor in the textbox.</param>
		public void ToothSelectionTextboxSplitRightCarrot(int idx)
		{
			this.ActiveControl = this.ToothSRTxb;
			if( idx < 0)
				ToothSRTxb.SelectAll();
			else
			{
				if(idx > this.ToothSRTxb.Text.Length)
					idx = ToothSRTxb.Text.Length;
				ToothSRTxb.Select(idx,0);
			}
		}
		/// <summary>
		/// Returns the textbox that contains the current control focus.
		/// </summary>
		/// <returns></returns>
		public RichTextBox ToothSelectionActiveTextbox()
		{
			// Compares references with the container's ActiveControl and returns null when focus
			// is on none of the three boxes.
			if((object)ToothTxb == (object)this.ActiveControl)
				return ToothTxb;
			else if((object)ToothSLTxb == (object)this.ActiveControl)
				return ToothSLTxb;
			else if((object)ToothSRTxb == (object)this.ActiveControl)
					return ToothSRTxb;
			return null;
		}
		
		/// <summary>
		/// Sets the visual appearance of the tooth selection control to either singular or split. Default is "true".
		/// </summary>
		public bool SplitTextBox 
		{	
			get { return b_IsSplitTextbox; }
			set
			{ 
				// Storing the flag alone would leave the old boxes showing, so visibility is
				// recomputed immediately.
				b_IsSplitTextbox = value;
				SetTextWindowStyle();
			}
		}

		/// <summary>
		/// Used to determine if the text box contains an error somewhere within it.
		/// </summary>
		public bool ToothTxbError { get; private set; }
        #endregion
		#region CMA
		

		/// <summary>
		/// Clears both tables first, because Hashtable.Add throws on a duplicate key if this method
		/// runs again.
		/// </summary>
		private void InitToothMapHashtables()
		{
            hUS_Sup_ToothMap.Clear();
			hInt_ToothMap.Clear();

			ERallatoToothNumber enumIdx = ERallatoToothNumber.Atom;

			// Keys "1" to "32" map to 32 consecutive enum values starting at Atom.
			for(int i = 1; i < 33; i++)
			{
				hUS_Sup_ToothMap.Add(i.ToString(), enumIdx++);
			}

            enumIdx = ERallatoToothNumber.A;
			char q = 'a';

			// The counter only counts 20 steps; the keys are the letters "a" to "t", mapped to
			// consecutive values starting at A.
			for(int i = 33; i < 53; i++)
			{
				hUS_Sup_ToothMap.Add(q.ToString(), enumIdx++);
				q++;
			}

            enumIdx = ERallatoToothNumber.Sup51;

			for(int i = 51; i < 83; i++)
			{
				hUS_Sup_ToothMap.Add(i.ToString(), enumIdx++);
			}

            enumIdx = ERallatoToothNumber.SupAs;
			char[] asasas = new char[]{'a','s'};
			
			// Builds "as", "bs" and so on up to "ts" by incrementing the first character, mapping
			// them to consecutive values starting at SupAs.
			for(int i = 0; i < 20; i++)
			{
				string toAdd = new string(asasas, 0, 2);
				hUS_Sup_ToothMap.Add(toAdd, enumIdx++);
				asasas[0]++;
			}

			// Within each quadrant the keys rise by one while the enum value steps down (--) or up
			// (++) as each loop states; here "11" gets UpperRightThird and "12" the value one
			// below it.
			enumIdx = ERallatoToothNumber.UpperRightThird;
			for(int i = 11; i < 19; i++)
			{
				hInt_ToothMap.Add(i.ToString(), enumIdx--);
			}

			enumIdx = ERallatoToothNumber.UpperLeftThird;
			for(int i = 21; i < 29; i++)
			{
				hInt_ToothMap.Add(i.ToString(), enumIdx++);
			}

			enumIdx = ERallatoToothNumber.LowerLeftThird;
			for(int i = 31; i < 39; i++)
			{
				hInt_ToothMap.Add(i.ToString(), enumIdx--);
			}

			enumIdx = ERallatoToothNumber.LowerRightThird;
			for(int i = 41; i < 49; i++)
			{
				hInt_ToothMap.Add(i.ToString(), enumIdx++);
			}

            enumIdx = ERallatoToothNumber.UpperRightFirst;
			for(int i = 51; i < 56; i++)
			{
				hInt_ToothMap.Add(i.ToString(), enumIdx--);
			}

            enumIdx = ERallatoToothNumber.UpperLeftFirst;
			for(int i = 61; i < 66; i++)
			{
				hInt_ToothMap.Add(i.ToString(), enumIdx++);
			}

            enumIdx = ERallatoToothNumber.LowerRightFirst;
			for(int i = 71; i < 76; i++)
			{
				hInt_ToothMap.Add(i.ToString(), enumIdx--);
			}

            enumIdx = ERallatoToothNumber.LowerLeftFirst;
			for(int i = 81; i < 86; i++)
			{
				hInt_ToothMap.Add(i.ToString(), enumIdx++);
			}

            // The keys ending in 9 and "99" fall outside the loops above, so each is added singly.
            enumIdx = ERallatoToothNumber.NineX; 
			hInt_ToothMap.Add("99", enumIdx);
            enumIdx = ERallatoToothNumber.UpperRightLast;
			hInt_ToothMap.Add("19", enumIdx);
            enumIdx = ERallatoToothNumber.UpperLeftLast;
			hInt_ToothMap.Add("29", enumIdx);
            enumIdx = ERallatoToothNumber.LowerLeftLast;
			hInt_ToothMap.Add("39", enumIdx);
            enumIdx = ERallatoToothNumber.LowerRightLast;
			hInt_ToothMap.Add("49", enumIdx);
		}
		#endregion
	}

}
