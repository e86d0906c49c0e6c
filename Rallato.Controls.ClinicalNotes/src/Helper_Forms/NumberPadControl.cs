/*
 * Builds a calculator-style entry control: a filtered text box above a 5x3 grid of buttons for the
 * digits and the symbols . - + / *. Every button's Click goes to ButtonClick, which swaps the text
 * box's current selection for the button's caption and puts the caret after it. NumbericTB handles
 * keyboard input separately and lets through only those same characters plus backspace.
 * HideSelection is off, so the selection stays visible while a button has focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
 /// <summary>
 /// Number pad with a numeric text box; buttons insert their character at the caret.
 /// </summary>
 public class NumberPadControl : System.Windows.Forms.UserControl
 {
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private readonly System.ComponentModel.Container components;

  /// <summary>
  /// Creates the text box and buttons and wires each button to ButtonClick.
  /// </summary>
  public NumberPadControl()
  {
   // This call is required by the Windows.Forms Designer.
   InitializeComponent();
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
   if (disposing)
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
   this.textBox1 = new Rallato.Controls.ClinicalNotes.Helper_Forms.NumberPadControl.NumbericTB();
   this.ultraButton0 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButton3 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButton4 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButton5 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButton6 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButton7 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButton8 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButton9 = new Infragistics.Win.Misc.UltraButton();
   this.ultraButtonDot = new Infragistics.Win.Misc.UltraButton();
   this.ultraButtonDash = new Infragistics.Win.Misc.UltraButton();
   this.ultraButtonPlus = new Infragistics.Win.Misc.UltraButton();
   this.ultraButtonSlash = new Infragistics.Win.Misc.UltraButton();
   this.ultraButtonAsterisk = new Infragistics.Win.Misc.UltraButton();
   this.SuspendLayout();
   // 
   // textBox1
   // 
   this.textBox1.HideSelection = false;
   this.textBox1.Location = new System.Drawing.Point(0, 0);
   this.textBox1.MaxLength = 20;
   this.textBox1.Name = "textBox1";
   this.textBox1.Size = new System.Drawing.Size(120, 20);
   this.textBox1.TabIndex = 0;
   this.textBox1.Text = "";
   // 
   // ultraButton0
   // 
   this.ultraButton0.Location = new System.Drawing.Point(0, 24);
   this.ultraButton0.Name = "ultraButton0";
   this.ultraButton0.Size = new System.Drawing.Size(24, 23);
   this.ultraButton0.TabIndex = 1;
   this.ultraButton0.Text = "0";
   this.ultraButton0.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButton1
   // 
   this.ultraButton1.Location = new System.Drawing.Point(24, 24);
   this.ultraButton1.Name = "ultraButton1";
   this.ultraButton1.Size = new System.Drawing.Size(24, 23);
   this.ultraButton1.TabIndex = 2;
   this.ultraButton1.Text = "1";
   this.ultraButton1.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButton2
   // 
   this.ultraButton2.Location = new System.Drawing.Point(48, 24);
   this.ultraButton2.Name = "ultraButton2";
   this.ultraButton2.Size = new System.Drawing.Size(24, 23);
   this.ultraButton2.TabIndex = 3;
   this.ultraButton2.Text = "2";
   this.ultraButton2.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButton3
   // 
   this.ultraButton3.Location = new System.Drawing.Point(72, 24);
   this.ultraButton3.Name = "ultraButton3";
   this.ultraButton3.Size = new System.Drawing.Size(24, 23);
   this.ultraButton3.TabIndex = 4;
   this.ultraButton3.Text = "3";
   this.ultraButton3.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButton4
   // 
   this.ultraButton4.Location = new System.Drawing.Point(96, 24);
   this.ultraButton4.Name = "ultraButton4";
   this.ultraButton4.Size = new System.Drawing.Size(24, 23);
   this.ultraButton4.TabIndex = 5;
   this.ultraButton4.Text = "4";
   this.ultraButton4.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButton5
   // 
   this.ultraButton5.Location = new System.Drawing.Point(0, 48);
   this.ultraButton5.Name = "ultraButton5";
   this.ultraButton5.Size = new System.Drawing.Size(24, 23);
   this.ultraButton5.TabIndex = 6;
   this.ultraButton5.Text = "5";
   this.ultraButton5.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButton6
   // 
   this.ultraButton6.Location = new System.Drawing.Point(24, 48);
   this.ultraButton6.Name = "ultraButton6";
   this.ultraButton6.Size = new System.Drawing.Size(24, 23);
   this.ultraButton6.TabIndex = 7;
   this.ultraButton6.Text = "6";
   this.ultraButton6.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButton7
   // 
   this.ultraButton7.Location = new System.Drawing.Point(48, 48);
   this.ultraButton7.Name = "ultraButton7";
   this.ultraButton7.Size = new System.Drawing.Size(24, 23);
   this.ultraButton7.TabIndex = 8;
   this.ultraButton7.Text = "7";
   this.ultraButton7.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButton8
   // 
   this.ultraButton8.Location = new System.Drawing.Point(72, 48);
   this.ultraButton8.Name = "ultraButton8";
   this.ultraButton8.Size = new System.Drawing.Size(24, 23);
   this.ultraButton8.TabIndex = 9;
   this.ultraButton8.Text = "8";
   this.ultraButton8.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButton9
   // 
   this.ultraButton9.Location = new System.Drawing.Point(96, 48);
   this.ultraButton9.Name = "ultraButton9";
   this.ultraButton9.Size = new System.Drawing.Size(24, 23);
   this.ultraButton9.TabIndex = 10;
   this.ultraButton9.Text = "9";
   this.ultraButton9.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButtonDot
   // 
   this.ultraButtonDot.Location = new System.Drawing.Point(0, 72);
   this.ultraButtonDot.Name = "ultraButtonDot";
   this.ultraButtonDot.Size = new System.Drawing.Size(24, 23);
   this.ultraButtonDot.TabIndex = 11;
   this.ultraButtonDot.Text = ".";
   this.ultraButtonDot.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButtonDash
   // 
   this.ultraButtonDash.Location = new System.Drawing.Point(24, 72);
   this.ultraButtonDash.Name = "ultraButtonDash";
   this.ultraButtonDash.Size = new System.Drawing.Size(24, 23);
   this.ultraButtonDash.TabIndex = 12;
   this.ultraButtonDash.Text = "-";
   this.ultraButtonDash.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButtonPlus
   // 
   this.ultraButtonPlus.Location = new System.Drawing.Point(48, 72);
   this.ultraButtonPlus.Name = "ultraButtonPlus";
   this.ultraButtonPlus.Size = new System.Drawing.Size(24, 23);
   this.ultraButtonPlus.TabIndex = 13;
   this.ultraButtonPlus.Text = "+";
   this.ultraButtonPlus.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButtonSlash
   // 
   this.ultraButtonSlash.Location = new System.Drawing.Point(72, 72);
   this.ultraButtonSlash.Name = "ultraButtonSlash";
   this.ultraButtonSlash.Size = new System.Drawing.Size(24, 23);
   this.ultraButtonSlash.TabIndex = 14;
   this.ultraButtonSlash.Text = "/";
   this.ultraButtonSlash.Click += new System.EventHandler(this.ButtonClick);
   // 
   // ultraButtonAsterisk
   // 
   this.ultraButtonAsterisk.Location = new System.Drawing.Point(96, 72);
   this.ultraButtonAsterisk.Name = "ultraButtonAsterisk";
   this.ultraButtonAsterisk.Size = new System.Drawing.Size(24, 23);
   this.ultraButtonAsterisk.TabIndex = 15;
   this.ultraButtonAsterisk.Text = "*";
   this.ultraButtonAsterisk.Click += new System.EventHandler(this.ButtonClick);
   // 
   // NumberPadControl
   // 
   this.Controls.Add(this.textBox1);
   this.Controls.Add(this.ultraButton0);
   this.Controls.Add(this.ultraButton1);
   this.Controls.Add(this.ultraButton2);
   this.Controls.Add(this.ultraButton3);
   this.Controls.Add(this.ultraButton4);
   this.Controls.Add(this.ultraButton5);
   this.Controls.Add(this.ultraButton6);
   this.Controls.Add(this.ultraButton7);
   this.Controls.Add(this.ultraButton8);
   this.Controls.Add(this.ultraButton9);
   this.Controls.Add(this.ultraButtonDot);
   this.Controls.Add(this.ultraButtonDash);
   this.Controls.Add(this.ultraButtonPlus);
   this.Controls.Add(this.ultraButtonSlash);
   this.Controls.Add(this.ultraButtonAsterisk);
   this.Name = "NumberPadControl";
   this.Size = new System.Drawing.Size(120, 96);
   this.ResumeLayout(false);

  }
  #endregion

  #region Private Controls
  /// <summary>
  /// Public so a host can reach the inner text box directly as well as through Text.
  /// </summary>
  public NumbericTB textBox1;
  private Infragistics.Win.Misc.UltraButton ultraButton0;
  private Infragistics.Win.Misc.UltraButton ultraButton1;
  private Infragistics.Win.Misc.UltraButton ultraButton2;
  private Infragistics.Win.Misc.UltraButton ultraButton3;
  private Infragistics.Win.Misc.UltraButton ultraButton4;
  private Infragistics.Win.Misc.UltraButton ultraButton5;
  private Infragistics.Win.Misc.UltraButton ultraButton6;
  private Infragistics.Win.Misc.UltraButton ultraButton7;
  private Infragistics.Win.Misc.UltraButton ultraButton8;
  private Infragistics.Win.Misc.UltraButton ultraButton9;
  private Infragistics.Win.Misc.UltraButton ultraButtonDot;
  private Infragistics.Win.Misc.UltraButton ultraButtonDash;
  private Infragistics.Win.Misc.UltraButton ultraButtonPlus;
  private Infragistics.Win.Misc.UltraButton ultraButtonSlash;
  private Infragistics.Win.Misc.UltraButton ultraButtonAsterisk;
  #endregion

  /// <summary>
  /// Reads and writes the inner text box, not the user control's own caption.
  /// </summary>
  public String Text
  {
   get
   {
    return textBox1.Text;
   }
   set
   {
    textBox1.Text = value;
   }
  }

  /// <summary>
  /// For example, text "12345" with SelectionStart 1 and SelectionLength 2 plus button "9" gives
  /// "1" + "9" + "45" = "1945", with the caret at 2.
  /// </summary>
  public void ButtonClick(object sender, EventArgs e)
  {
   if(sender is UltraButton)
   {
    String NewText = (sender as UltraButton).Text;
    String FirstPart = "";
    String SecondPart = "";
    int start = this.textBox1.SelectionStart;

    if(start != -1)
    {
     FirstPart = this.textBox1.Text.Substring(0, this.textBox1.SelectionStart);
     // When the selection would run past the end of the text, SecondPart stays empty instead of
     // Substring throwing.
     if( (this.textBox1.SelectionStart + this.textBox1.SelectionLength) <= this.textBox1.Text.Length)
      SecondPart = this.textBox1.Text.Substring(this.textBox1.SelectionStart + this.textBox1.SelectionLength);
    }
    this.textBox1.Text = FirstPart + NewText + SecondPart;
    // Assigning Text moves the caret, so it is set again just after the inserted text.
    this.textBox1.SelectionStart = start + NewText.Length;
   }
  }

  public class NumbericTB : System.Windows.Forms.TextBox
  {
   #region Numeric Textbox Validations

   /// <summary>
   /// Setting Handled to true drops any other key before it reaches the text box. (char)8 is
   /// backspace, which stays allowed so the user can still delete.
   /// </summary>
   protected override void OnKeyPress(KeyPressEventArgs e)
   {
    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '-' || e.KeyChar == '+' ||
     e.KeyChar == '*' || e.KeyChar == '/' || e.KeyChar == '.' || e.KeyChar == '.' || 
     e.KeyChar == '-' || e.KeyChar == (char)8)
    {
     //Only process for numeric data
     base.OnKeyPress(e);
    }
    else
    {
     //Stop all other characters
     e.Handled = true;
    }
  } 
  #endregion
  }
 }
}
