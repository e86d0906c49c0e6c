/*
 * Shows a modal dialog where the user picks a furcation grade, F0 to F4, for each furcation site
 * of the tooth under the chart cursor, and writes the choices back through the pane data source
 * with undo records. Launch builds the form. The constructor loads five grade texts into four list
 * boxes, then a per-tooth Config routine relabels and hides boxes, resizes the form and sets
 * fgCombo. The same fgCombo later selects the matching Save routine when OK is pressed or a box is
 * double-clicked, and it selects the key map in ProcessKeyDown. Each site is read or written
 * either on the cursor's side (GetFurcationGrade/SetFurcationGrade) or on the other side (the
 * Opposite variants), depending on the cursor's ToothSide.
 */
#region Using statements

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Perio.Common;

#endregion // Using statements

namespace Rallato.Perio.DataEntryPane
{
	/// <summary>
	/// Dialog for entering the furcation grades of a tooth.
	/// </summary>
	public class FurcationGrade : System.Windows.Forms.Form
	{
		#region Member variables
		
		//
		// Instance of the data source
		//
		private IPaneData			_dataSource;

		//
		// Navigator for the perio main window.
		//
		private IMainNavigator		_navigator;
		/// <summary>
		/// Layout chosen by the Config routine for the current tooth. OKBtn_Click and
		/// ProcessKeyDown switch on it, so it must be set before either runs. For tooth positions
		/// that no Config routine handles, it keeps its default value.
		/// </summary>
		private FurcationGradeCombo fgCombo;

		//
		// Position of the cursor in the chart.
		//
		private CursorPosition		_cursorPosition;
		/// <summary>
		/// Designer component container. Dispose releases it only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
	
		#region Control member variables

		private System.Windows.Forms.Button		OKBtn;
		private System.Windows.Forms.Button		CancelBtn;
		/// <summary>
		/// The four boxes are stacked top to bottom and each holds the same five grade texts, so a
		/// box's SelectedIndex is the grade number itself, 0 for F0 up to 4 for F4. Which site each
		/// box stands for depends on the Config routine that ran.
		/// </summary>
		private System.Windows.Forms.ListBox	listBox1;
		private System.Windows.Forms.ListBox	listBox2;
		private System.Windows.Forms.ListBox	listBox3;
		private System.Windows.Forms.ListBox	listBox4;
		private System.Windows.Forms.Label		label1;
		private System.Windows.Forms.Label		label2;
		private System.Windows.Forms.Label		label3;
		private System.Windows.Forms.Label		label4;

		#endregion Control member variables

		#region Private properties

		/// <summary>
		/// Display texts for grades 0 to 4, filled from the registry or from the built-in set in
		/// the constructor. Its length of five matches the fixed loop that loads the list boxes.
		/// </summary>
		private string[]	sa_FurcationGrades = new string[5];
		/// <summary>
		/// Compared with "Error" in the constructor; a match skips the registry read and forces the
		/// built-in grade texts.
		/// </summary>
		private string		dbPath = String.Empty;

		#endregion Private properties

		#region Constructor
		//
		// Constructor.
		// Since it is a modal window, only the Launch routine supplied 
		// with this window can call this constructor.
		//
		private FurcationGrade( IPaneData dataS, CursorPosition cp, IMainNavigator mn ) 
		{
			//
			// Remember input data.
			//
			_dataSource = dataS;
			// The cursor position fixes both the tooth, which picks the layout, and the side,
			// which decides whether each site is read and written directly or through the Opposite
			// calls.
			_cursorPosition = cp;
			_navigator = mn;

			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();

			//
			// Get the text for the furcation grade messages 
			// from the registry; if there are 
			// none, burn settings.
			//
			if (  dbPath.Equals("Error") || 
                  !RegistryFunctions.GetFurcationGradeStrings(ref sa_FurcationGrades)  )
			{
				// Built-in texts used when the registry read reports failure. The order matters
				// because each text's index is the grade that gets stored.
				sa_FurcationGrades[0] = "F0:(none)";
				sa_FurcationGrades[1] = "F1:Probe root indentation";
				sa_FurcationGrades[2] = "F2:Penetrates into furcation";
				sa_FurcationGrades[3] = "F3:Through furcation - soft tissue";
				sa_FurcationGrades[4] = "F4:Furcation open void of soft tissue";
			}

			//
			// Load the list boxes with the 
			// furcation grade messages.
			//
			for ( int i = 0; i < 5; i++ )
			{
				// Adding the same list to every box keeps index and grade aligned in all four,
				// including boxes that the Config routine hides later.
				listBox1.Items.Add( sa_FurcationGrades[i] );
				listBox2.Items.Add( sa_FurcationGrades[i] );
				listBox3.Items.Add( sa_FurcationGrades[i] );
				listBox4.Items.Add( sa_FurcationGrades[i] );
			}

			//
			// Position the items in the list boxes.
			// Configure the interface for the tooth.
			//
			byte tp = _cursorPosition.ToothPosition;
			// Tooth positions 1-3, 5, 12, 14-16, 17-19 and 30-32 each get a layout. Any other
			// position runs no Config routine, so all four boxes stay visible with the designer's
			// labels and no selection, and the form keeps its designer size.
			switch ( tp )
			{
				case 1:
				case 2:
				case 3:
					//
					// Load the list boxes with the  
					// correct values.
					//
					ConfigTooth1to3();
					break;


                case 5:
					//
					// Load the list boxes with the  
					// correct values.
					//
					ConfigTooth5();
					break;


                case 12:
					//
					// Load the list boxes with the  
					// correct values.
					//
					ConfigTooth12();
					break;


                case 14:
                case 15:
                case 16:
					//
					// Load the list boxes with the 
					// correct values.
					//
					ConfigTooth14to16();
					break;


				default:
					// Positions 17 to 19 and 30 to 32 share one two-site layout. Positions such as
					// 4, 13 or 20 to 29 fall through with nothing configured.
					if (  ( 17 == tp ) || ( 18 == tp ) || ( 19 == tp ) ||
                          ( 30 == tp ) || ( 31 == tp ) || ( 32 == tp )  )
					{
						//
						// Load the list boxes with the 
						// correct values.
						//
						ConfigTooth17to32();
					}
					break;
			}
		}
		#endregion

		#region Launch routine
		//
		// Launch
		//
		// Summary:
		// Creates an instance of the FurcationGrade object and launches it.
		//
		public static void Launch( Control parent, IPaneData dataS, CursorPosition cp, IMainNavigator mn )
		{
			// The constructor is private, so this is the way in: it builds the form for one cursor
			// position and shows it modally over parent.
			FurcationGrade fGrades = new FurcationGrade( dataS, cp, mn );
			// ShowDialog blocks until the form closes. Its DialogResult is not read here, because
			// saving happens inside OKBtn_Click before the dialog closes.
			fGrades.ShowDialog( parent );
		}
		#endregion

		#region Configure Getter Table
		/**************************************\
		 |        Getter Table                |
		  --------------------------------------
		  1-3     Bu,  DL,  ML                 
		  5       Bd,  Bm,  Ld,  Lm            
		  12      Bm,  Bd,  Lm,  Ld            
		  14-16   Bu,  Lm,  Ld.                
		  17-32   Bu,  Lu.                     
            \*************************************/


		private void ConfigTooth1to3( )
		{
			//
			// Rename the labels on the interface.
			//
			label1.Text = "B&uccal Central";
			label2.Text = "&Lingual Distal";
			label3.Text = "Li&ngual Mesial";
			label4.Visible = false;
			listBox4.Visible = false;
			// Three boxes are in use, so the height is cut to drop the hidden fourth row. OK and
			// Cancel are anchored to the bottom and move up with it.
			Size = new Size( Size.Width, 416 );
			fgCombo = FurcationGradeCombo.ONE_THREE;

			// On the buccal side the buccal site is read directly and the distal and mesial sites
			// through the Opposite getters; on the lingual side the roles swap. Either way,
			// listBox1 shows the buccal site and listBox2 and listBox3 the lingual distal and
			// mesial sites. Each getter's value becomes a SelectedIndex, so it must lie between -1
			// and 4 or the list box throws.
			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.BUCCAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.DISTAL );
				listBox3.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.MESIAL );
			}
			else
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.BUCCAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.DISTAL );
				listBox3.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.MESIAL );
			}
		}
		


		/// <summary>
		/// Four-site layout. Whatever side the cursor is on, boxes 1 and 2 end up with the buccal
		/// side's distal and mesial grades and boxes 3 and 4 with the lingual side's, because the
		/// direct and Opposite getters swap places with the side.
		/// </summary>
		private void ConfigTooth5()
		{
			//
			// Rename the labels on the interface
			// appropriately.
			//
			_dataSource.GetFurcationGrade( Laterality.DISTAL );
			
			label1.Text = "&Buccal Distal";
			label2.Text = "Bu&ccal Mesial";
			label3.Text = "&Lingual Distal";
			label4.Text = "Li&ngual Mesial";
			// Height 526 is the four-row size; the three- and two-row layouts use 416 and 304.
			Size = new Size( Size.Width, 526 );
			fgCombo = FurcationGradeCombo.FIVE;

			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.DISTAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.MESIAL );
				listBox3.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.DISTAL );
				listBox4.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.MESIAL );
			}
			else
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.DISTAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.MESIAL );
				listBox3.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.DISTAL );
				listBox4.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.MESIAL );
			}
		}



		/// <summary>
		/// Reads the sites in the same box order as ConfigTooth5; only the label texts, their
		/// mnemonics and the fgCombo value differ.
		/// </summary>
		private void ConfigTooth12()
		{
			//
			// Rename the labels on the interface
			// appropriately.
			//
			label1.Text = "Bu&ccal Mesial";
			label2.Text = "&Buccal Distal";
			label3.Text = "Li&ngual Mesial";
			label4.Text = "&Lingual Distal";
			Size = new Size( Size.Width, 526 );
			fgCombo = FurcationGradeCombo.TWELVE;

			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.DISTAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.MESIAL );
				listBox3.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.DISTAL );
				listBox4.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.MESIAL );
			}
			else
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.DISTAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.MESIAL );
				listBox3.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.DISTAL );
				listBox4.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.MESIAL );
			}
		}



		/// <summary>
		/// Reads the same sites into the same boxes as ConfigTooth1to3: box 1 buccal, boxes 2 and 3
		/// lingual distal and mesial. Only label texts and fgCombo differ.
		/// </summary>
		private void ConfigTooth14to16()
		{
			//
			// Rename the labels on the interface appropriately.
			//
			label1.Text = "B&uccal Central";
			label2.Text = "Li&ngual Mesial";
			label3.Text = "&Lingual Distal";
			label4.Visible = false;
			listBox4.Visible = false;
			Size = new Size( Size.Width, 416 );
			fgCombo = FurcationGradeCombo.FOURTEEN_SIXTEEN;

			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.BUCCAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.DISTAL );
				listBox3.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.MESIAL );
			}
			else
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.BUCCAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.DISTAL );
				listBox3.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.MESIAL );
			}

		}



		/// <summary>
		/// Both boxes use the BUCCAL laterality and differ only by side. listBox1 always shows the
		/// buccal side's value and listBox2 the lingual side's, whichever side the cursor is on.
		/// </summary>
		private void ConfigTooth17to32()
		{
			//
			// Rename the labels on the interface appropriately.
			//
			label1.Text = "B&uccal Central";
			label2.Text = "L&ingual Central";
			
			label3.Visible = false;
			listBox3.Visible = false;

			label4.Visible = false;
			listBox4.Visible = false;

			// Boxes 3 and 4 are hidden, so the height drops to two rows.
			Size = new Size( Size.Width, 304 );
			fgCombo = FurcationGradeCombo.SEVENTEEN_THIRTYTWO;

			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.BUCCAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.BUCCAL );
			}
			else
			{
				listBox1.SelectedIndex =
					_dataSource.GetFurcationGradeOpposite( Laterality.BUCCAL );
				listBox2.SelectedIndex =
					_dataSource.GetFurcationGrade( Laterality.BUCCAL );
			}
		}
		#endregion

		#region Save Getter Table

		/// <summary>
		/// Runs before the OK button's DialogResult closes the form, and is also called directly
		/// from the double-click handlers. Begin/EndCompoundUndoDo bracket all site writes so they
		/// form one undo step. If fgCombo matches none of the five cases, nothing is written, but
		/// the empty bracket is still opened and closed.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			_navigator.BeginCompoundUndoDo();
			switch ( fgCombo )
			{
				case FurcationGradeCombo.ONE_THREE:
					SaveTooth1to3( );
					break;
				case FurcationGradeCombo.FIVE:
					SaveTooth5( );
					break;
				case FurcationGradeCombo.TWELVE:
					SaveTooth12( );
					break;
				case FurcationGradeCombo.FOURTEEN_SIXTEEN:
					SaveTooth14to16( );
					break;
				case FurcationGradeCombo.SEVENTEEN_THIRTYTWO:
					SaveTooth17to32( );
					break;
			}
			_navigator.EndCompoundUndoDo();
		}



		/// <summary>
		/// Mirrors ConfigTooth1to3: each box is written back to the same site, through the same
		/// direct or Opposite setter it was read from. An unselected box gives SelectedIndex -1,
		/// which is passed on unchanged.
		/// </summary>
		private void SaveTooth1to3( )
		{
			// invSide is the side opposite the cursor. For example, a cursor on LINGUAL gives
			// BUCCAL, which labels the undo record of the buccal site written through
			// SetFurcationGradeOpposite.
			ToothSide invSide = _cursorPosition.Side == ToothSide.BUCCAL ?
				ToothSide.LINGUAL : ToothSide.BUCCAL;
			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				// Record first, then write. Each SaveUndoData call carries the tooth, laterality,
				// actual side (cursor side for direct writes, invSide for Opposite writes) and the
				// new index, and comes just before its Set call.
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.BUCCAL,
					_cursorPosition.Side, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.BUCCAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					invSide, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.DISTAL,
					listBox2.SelectedIndex );


				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					invSide, eFlag.NONE, listBox3.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.MESIAL,
					listBox3.SelectedIndex );
			}
			else
			{
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.BUCCAL,
					invSide, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.BUCCAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					_cursorPosition.Side, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.DISTAL,
					listBox2.SelectedIndex );


				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					_cursorPosition.Side, eFlag.NONE, listBox3.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.MESIAL,
					listBox3.SelectedIndex );
			}
		}



		/// <summary>
		/// Four writes in the box order of ConfigTooth5. On the buccal side, boxes 1-2 go direct
		/// and 3-4 go through Opposite; on the lingual side it is the reverse. So box 1 always
		/// lands on buccal distal and box 4 on lingual mesial.
		/// </summary>
		private void SaveTooth5( )
		{
			ToothSide invSide = _cursorPosition.Side == ToothSide.BUCCAL ?
				ToothSide.LINGUAL : ToothSide.BUCCAL;
			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				// Do the side form.
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					_cursorPosition.Side, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.DISTAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					_cursorPosition.Side, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.MESIAL,
					listBox2.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					invSide, eFlag.NONE, listBox3.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.DISTAL,
					listBox3.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					invSide, eFlag.NONE, listBox4.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.MESIAL,
					listBox4.SelectedIndex );

			}
			else
			{
				// Do the opposite form.
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					invSide, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.DISTAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					invSide, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.MESIAL,
					listBox2.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					_cursorPosition.Side, eFlag.NONE, listBox3.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.DISTAL,
					listBox3.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					_cursorPosition.Side, eFlag.NONE, listBox4.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.MESIAL,
					listBox4.SelectedIndex );
			}
		}



		/// <summary>
		/// Same writes as SaveTooth5, box for box; only the fgCombo value that routes here differs.
		/// </summary>
		private void SaveTooth12( )
		{
			ToothSide invSide = _cursorPosition.Side == ToothSide.BUCCAL ?
				ToothSide.LINGUAL : ToothSide.BUCCAL;
			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				// Do the side form.
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					_cursorPosition.Side, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.DISTAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					_cursorPosition.Side, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.MESIAL,
					listBox2.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					invSide, eFlag.NONE, listBox3.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.DISTAL,
					listBox3.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					invSide, eFlag.NONE, listBox4.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.MESIAL,
					listBox4.SelectedIndex );

			}
			else
			{
				// Do the opposite form.
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					invSide, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.DISTAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					invSide, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.MESIAL,
					listBox2.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					_cursorPosition.Side, eFlag.NONE, listBox3.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.DISTAL,
					listBox3.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					_cursorPosition.Side, eFlag.NONE, listBox4.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.MESIAL,
					listBox4.SelectedIndex );
			}
		}



		/// <summary>
		/// Same writes as SaveTooth1to3: box 1 to the buccal site, box 2 to lingual distal and box
		/// 3 to lingual mesial, with matching undo records.
		/// </summary>
		private void SaveTooth14to16( )
		{
			ToothSide invSide = _cursorPosition.Side == ToothSide.BUCCAL ?
				ToothSide.LINGUAL : ToothSide.BUCCAL;
			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.BUCCAL,
					_cursorPosition.Side, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.BUCCAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					invSide, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.DISTAL,
					listBox2.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					invSide, eFlag.NONE, listBox3.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.MESIAL,
					listBox3.SelectedIndex );
			}
			else
			{
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.BUCCAL,
					invSide, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.BUCCAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.DISTAL,
					_cursorPosition.Side, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.DISTAL,
					listBox2.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.MESIAL,
					_cursorPosition.Side, eFlag.NONE, listBox3.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.MESIAL,
					listBox3.SelectedIndex );
			}

		}



		/// <summary>
		/// Both writes use BUCCAL laterality. Box 1 goes to the buccal side and box 2 to the
		/// lingual side, and the undo records carry BUCCAL or LINGUAL to match.
		/// </summary>
		private void SaveTooth17to32( )
		{
			ToothSide invSide = _cursorPosition.Side == ToothSide.BUCCAL ?
				ToothSide.LINGUAL : ToothSide.BUCCAL;
			if ( ToothSide.BUCCAL == _cursorPosition.Side )
			{
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.BUCCAL,
					_cursorPosition.Side, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.BUCCAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.BUCCAL,
					invSide, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.BUCCAL,
					listBox2.SelectedIndex );
			}
			else
			{
				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.BUCCAL,
					invSide, eFlag.NONE, listBox1.SelectedIndex );
				_dataSource.SetFurcationGradeOpposite( Laterality.BUCCAL,
					listBox1.SelectedIndex );

				_navigator.SaveUndoData( _cursorPosition, Measure.FGRADE,
					_cursorPosition.ToothPosition, Laterality.BUCCAL,
					_cursorPosition.Side, eFlag.NONE, listBox2.SelectedIndex );
				_dataSource.SetFurcationGrade( Laterality.BUCCAL,
					listBox2.SelectedIndex );
			}
		}
		#endregion

		#region Control Events
		/// <summary>
		/// Digit keys 0 to 4 pick the grade directly. KeyValue for the top-row digits equals the
		/// character code, so pressing 3 gives 51 - 48 = 3 and selects F3. Other keys go to
		/// ProcessKeyDown for focus jumps, including the numeric keypad digits, whose codes start
		/// at 96.
		/// </summary>
		private void listBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( '0' <= e.KeyValue && e.KeyValue <= '4' )
			{
				listBox1.SelectedIndex = e.KeyValue - '0';
			}
			else
			{
				ProcessKeyDown( e );
			}
		}



		/// <summary>
		/// Same digit handling as listBox1_KeyDown, applied to listBox2.
		/// </summary>
		private void listBox2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( '0' <= e.KeyValue && e.KeyValue <= '4' )
			{
				listBox2.SelectedIndex = e.KeyValue - '0';
			}
			else
			{
				ProcessKeyDown( e );
			}
		}


		/// <summary>
		/// Same digit handling as listBox1_KeyDown, applied to listBox3.
		/// </summary>
		private void listBox3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( '0' <= e.KeyValue && e.KeyValue <= '4' )
			{
				listBox3.SelectedIndex = e.KeyValue - '0';
			}
			else
			{
				ProcessKeyDown( e );
			}
		}



		/// <summary>
		/// Same digit handling as listBox1_KeyDown, applied to listBox4, which only receives keys
		/// when the four-row layouts show it.
		/// </summary>
		private void listBox4_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( '0' <= e.KeyValue && e.KeyValue <= '4' )
			{
				listBox4.SelectedIndex = e.KeyValue - '0';
			}
			else
			{
				ProcessKeyDown( e );
			}
		}



		/// <summary>
		/// Lets the focus-jump letters work while a button has focus; digits are not handled here.
		/// </summary>
		private void OKBtn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ProcessKeyDown( e );
		}



		private void CancelBtn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ProcessKeyDown( e );
		}



		/// <summary>
		/// Maps a plain letter key to the box whose label shows that letter as its &amp; mnemonic
		/// in the current layout. Letter KeyValues equal the uppercase character codes, so 'L'
		/// matches the L key with or without Shift. The same letter can mean different boxes per
		/// layout: L focuses box 2 in the 1-3 layout but box 4 in the 12 layout. Keys not listed do
		/// nothing.
		/// </summary>
		private void ProcessKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			switch ( fgCombo )
			{
				case FurcationGradeCombo.ONE_THREE:
					switch ( e.KeyValue )
					{
						case 'L':
							listBox2.Focus();
							break;
						case 'N':
							listBox3.Focus();
							break;
						case 'U':
							listBox1.Focus();
							break;
					}
					break;
				case FurcationGradeCombo.FIVE:
					switch ( e.KeyValue )
					{
						case 'B':
							listBox1.Focus();
							break;
						case 'C':
							listBox2.Focus();
							break;
						case 'L':
							listBox3.Focus();
							break;
						case 'N':
							listBox4.Focus();
							break;
					}
					break;
				case FurcationGradeCombo.TWELVE:
					switch ( e.KeyValue )
					{
						case 'C':
							listBox1.Focus();
							break;
						case 'B':
							listBox2.Focus();
							break;
						case 'N':
							listBox3.Focus();
							break;
						case 'L':
							listBox4.Focus();
							break;
					}
					break;
				case FurcationGradeCombo.FOURTEEN_SIXTEEN:
					switch ( e.KeyValue )
					{
						case 'N':
							listBox2.Focus();
							break;
						case 'L':
							listBox3.Focus();
							break;
						case 'U':
							listBox1.Focus();
							break;
					}
					break;
				case FurcationGradeCombo.SEVENTEEN_THIRTYTWO:
					switch ( e.KeyValue )
					{
						case 'I':
							listBox2.Focus();
							break;
						case 'U':
							listBox1.Focus();
							break;
					}
					break;
			}
		}
		#endregion

		#region Filling list boxes
		#region Filling listBox1
		/// <summary>
		/// Owner-draw handler, as DrawMode is OwnerDrawFixed. The selected item gets the system
		/// highlight while the box has focus and a dark control fill when it does not, so each
		/// box's chosen grade stays marked after focus moves on. Unselected items use the box's own
		/// colours, with grey text when disabled. The focus rectangle is drawn last, over whichever
		/// branch ran.
		/// </summary>
		private void listBox1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if ( ( e.State & ( DrawItemState.Selected ) ) > 0 && listBox1.Focused )
			{
				e.Graphics.FillRectangle( 
					SystemBrushes.Highlight, e.Bounds );
				e.Graphics.DrawString( 
					listBox1.Items[ e.Index ].ToString(), 
					listBox1.Font, 
					SystemBrushes.HighlightText, 
					e.Bounds );
			}
			else if ( ( e.State & ( DrawItemState.Selected ) ) > 0 
				&& listBox1.Focused == false )
			{
				e.Graphics.FillRectangle( 
					SystemBrushes.ControlDark, e.Bounds );
				using ( Brush brush = new SolidBrush( listBox1.ForeColor ) )
				{
					e.Graphics.DrawString(
						listBox1.Items[ e.Index ].ToString(),
						listBox1.Font,
						SystemBrushes.HighlightText,
						e.Bounds );
				}
			}
			else
			{
				using ( Brush backBrush = new SolidBrush( listBox1.BackColor ) )
				{
					e.Graphics.FillRectangle( backBrush, e.Bounds );
				}

				if ( ( e.State & ( DrawItemState.Disabled ) ) > 0 )
				{
					e.Graphics.DrawString( 
						listBox1.Items[ e.Index ].ToString(), 
						listBox1.Font, 
						SystemBrushes.GrayText, 
						e.Bounds );
				}
				else
				{
					using ( Brush foreBrush = new SolidBrush( listBox1.ForeColor ) )
					{
						e.Graphics.DrawString( 
							listBox1.Items[ e.Index ].ToString(), 
							listBox1.Font, 
							foreBrush, 
							e.Bounds );
					}
				}
			}
			e.DrawFocusRectangle();
		}
		#endregion
		
		#region Filling listBox2
		/// <summary>
		/// Identical to listBox1_DrawItem, using listBox2's items, font and colours.
		/// </summary>
		private void listBox2_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if ( ( e.State & ( DrawItemState.Selected ) ) > 0 && listBox2.Focused )
			{
				e.Graphics.FillRectangle( 
					SystemBrushes.Highlight, e.Bounds );
				e.Graphics.DrawString( 
					listBox2.Items[ e.Index ].ToString(), 
					listBox2.Font, 
					SystemBrushes.HighlightText, 
					e.Bounds );
			}
			else if ( ( e.State & ( DrawItemState.Selected ) ) > 0 
				&& listBox2.Focused == false )
			{
				e.Graphics.FillRectangle( 
					SystemBrushes.ControlDark, e.Bounds );
				using ( Brush brush = new SolidBrush( listBox2.ForeColor ) )
				{
					e.Graphics.DrawString( 
						listBox2.Items[ e.Index ].ToString(), 
						listBox2.Font, 
						SystemBrushes.HighlightText, 
						e.Bounds );
				}
			}
			else
			{
				using ( Brush backBrush = new SolidBrush( listBox2.BackColor ) )
				{
					e.Graphics.FillRectangle( backBrush, e.Bounds );
				}

				if ( ( e.State & ( DrawItemState.Disabled ) ) > 0 )
				{
					e.Graphics.DrawString( 
						listBox2.Items[ e.Index ].ToString(), 
						listBox2.Font, 
						SystemBrushes.GrayText, 
						e.Bounds );
				}
				else
				{
					using ( Brush foreBrush = new SolidBrush( listBox2.ForeColor ) )
					{
						e.Graphics.DrawString( 
							listBox2.Items[ e.Index ].ToString(), 
							listBox2.Font, 
							foreBrush, 
							e.Bounds );
					}
				}
			}
			e.DrawFocusRectangle();
		}
		#endregion
		
		#region Filling listBox3
		/// <summary>
		/// Identical to listBox1_DrawItem, using listBox3's items, font and colours.
		/// </summary>
		private void listBox3_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if ( ( e.State & ( DrawItemState.Selected ) ) > 0 && listBox3.Focused )
			{
				e.Graphics.FillRectangle( 
					SystemBrushes.Highlight, e.Bounds );
				e.Graphics.DrawString( 
					listBox3.Items[ e.Index ].ToString(), 
					listBox3.Font, 
					SystemBrushes.HighlightText, 
					e.Bounds );
			}
			else if ( ( e.State & ( DrawItemState.Selected ) ) > 0 
				&& listBox3.Focused == false )
			{
				e.Graphics.FillRectangle( 
					SystemBrushes.ControlDark, e.Bounds );
				using ( Brush brush = new SolidBrush( listBox3.ForeColor ) )
				{
					e.Graphics.DrawString( 
						listBox3.Items[ e.Index ].ToString(), 
						listBox3.Font, 
						SystemBrushes.HighlightText, 
						e.Bounds );
				}
			}
			else
			{
				using ( Brush backBrush = new SolidBrush( listBox3.BackColor ) )
				{
					e.Graphics.FillRectangle( backBrush, e.Bounds );
				}

				if ( ( e.State & ( DrawItemState.Disabled ) ) > 0 )
				{
					e.Graphics.DrawString( 
						listBox3.Items[ e.Index ].ToString(), 
						listBox3.Font, 
						SystemBrushes.GrayText, 
						e.Bounds );
				}
				else
				{
					using ( Brush foreBrush = new SolidBrush( listBox3.ForeColor ) )
					{
						e.Graphics.DrawString( 
							listBox3.Items[ e.Index ].ToString(), 
							listBox3.Font, 
							foreBrush, 
							e.Bounds );
					}
				}
			}
			e.DrawFocusRectangle();
		}
		#endregion
		
		#region Filling listBox4
		/// <summary>
		/// Identical to listBox1_DrawItem, using listBox4's items, font and colours.
		/// </summary>
		private void listBox4_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if ( ( e.State & ( DrawItemState.Selected ) ) > 0 && listBox4.Focused )
			{
				e.Graphics.FillRectangle( 
					SystemBrushes.Highlight, e.Bounds );
				e.Graphics.DrawString( 
					listBox4.Items[ e.Index ].ToString(), 
					listBox4.Font, 
					SystemBrushes.HighlightText, 
					e.Bounds );
			}
			else if ( ( e.State & ( DrawItemState.Selected ) ) > 0 
				&& listBox4.Focused == false )
			{
				e.Graphics.FillRectangle( 
					SystemBrushes.ControlDark, e.Bounds );
				using ( Brush brush = new SolidBrush( listBox4.ForeColor ) )
				{
					e.Graphics.DrawString( 
						listBox4.Items[ e.Index ].ToString(), 
						listBox4.Font, 
						SystemBrushes.HighlightText, 
						e.Bounds );
				}
			}
			else
			{
				using ( Brush backBrush = new SolidBrush( listBox4.BackColor ) )
				{
					e.Graphics.FillRectangle( backBrush, e.Bounds );
				}

				if ( ( e.State & ( DrawItemState.Disabled ) ) > 0 )
				{
					e.Graphics.DrawString( 
						listBox4.Items[ e.Index ].ToString(), 
						listBox4.Font, 
						SystemBrushes.GrayText, 
						e.Bounds );
				}
				else
				{
					using ( Brush foreBrush = new SolidBrush( listBox4.ForeColor ) )
					{
						e.Graphics.DrawString( 
							listBox4.Items[ e.Index ].ToString(), 
							listBox4.Font, 
							foreBrush, 
							e.Bounds );
					}
				}
			}
			e.DrawFocusRectangle();
		}
		#endregion
		#endregion
	
		#region Processing double clicks
		/// <summary>
		/// Double-clicking a grade saves every box at once, the same as OK, then closes the form.
		/// The explicit Close is needed because this path does not go through the OK button's
		/// DialogResult.
		/// </summary>
		private void listBox1_DoubleClick(object sender, System.EventArgs e)
		{
			OKBtn_Click( sender, e );
			Close();
		}


		/// <summary>
		/// Same save-and-close as listBox1_DoubleClick.
		/// </summary>
		private void listBox2_DoubleClick(object sender, System.EventArgs e)
		{
			OKBtn_Click( sender, e );
			Close();
		}


		/// <summary>
		/// Same save-and-close as listBox1_DoubleClick.
		/// </summary>
		private void listBox3_DoubleClick(object sender, System.EventArgs e)
		{
			OKBtn_Click( sender, e );
			Close();
		}


		/// <summary>
		/// Same save-and-close as listBox1_DoubleClick.
		/// </summary>
		private void listBox4_DoubleClick(object sender, System.EventArgs e)
		{
			OKBtn_Click( sender, e );
			Close();
		}
		#endregion Processing double clicks

		#region Dispose

		#region Disposing method
		//
		// Dispose( bool disposing )
		//
		// Summary:
		// Clean up any resources being used.
		//
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not on the finalizer path;
			// base.Dispose then handles the form and its child controls.
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#endregion Dispose

		#region Designer generated code
		//
		// InitializeComponent
		//
		// Summary:
		// Required method for Windows Form Designer support - do not modify
		// the contents of this method with the code editor.
		//
		private void InitializeComponent()
		{
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.listBox3 = new System.Windows.Forms.ListBox();
			this.listBox4 = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(30, 460);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 0;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			this.OKBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OKBtn_KeyDown);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(123, 460);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.CancelBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CancelBtn_KeyDown);
			// 
			// listBox1
			// 
			this.listBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(12, 28);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(206, 82);
			this.listBox1.TabIndex = 2;
			this.listBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox1_DrawItem);
			this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			this.listBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox1_KeyDown);
			// 
			// listBox2
			// 
			this.listBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox2.FormattingEnabled = true;
			this.listBox2.Location = new System.Drawing.Point(12, 140);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(206, 82);
			this.listBox2.TabIndex = 3;
			this.listBox2.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox2_DrawItem);
			this.listBox2.DoubleClick += new System.EventHandler(this.listBox2_DoubleClick);
			this.listBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox2_KeyDown);
			// 
			// listBox3
			// 
			this.listBox3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox3.FormattingEnabled = true;
			this.listBox3.Location = new System.Drawing.Point(12, 252);
			this.listBox3.Name = "listBox3";
			this.listBox3.Size = new System.Drawing.Size(206, 82);
			this.listBox3.TabIndex = 4;
			this.listBox3.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox3_DrawItem);
			this.listBox3.DoubleClick += new System.EventHandler(this.listBox3_DoubleClick);
			this.listBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox3_KeyDown);
			// 
			// listBox4
			// 
			this.listBox4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox4.FormattingEnabled = true;
			this.listBox4.Location = new System.Drawing.Point(12, 364);
			this.listBox4.Name = "listBox4";
			this.listBox4.Size = new System.Drawing.Size(206, 82);
			this.listBox4.TabIndex = 5;
			this.listBox4.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox4_DrawItem);
			this.listBox4.DoubleClick += new System.EventHandler(this.listBox4_DoubleClick);
			this.listBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox4_KeyDown);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(79, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "B&uccal Central";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(79, 122);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "B&uccal Central";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(79, 234);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(76, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "B&uccal Central";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(79, 346);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(76, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "B&uccal Central";
			// 
			// FurcationGrade
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(232, 495);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listBox4);
			this.Controls.Add(this.listBox3);
			this.Controls.Add(this.listBox2);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FurcationGrade";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Furcation Grade";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion Designer generated code
	}
}
