/*
 * Mouth sextants are picked from six button-style check boxes laid out 3 by 2, and the choice is
 * read or set as an EMouthSextant array through SelectedSextants. Each box sends CheckedChanged to
 * the CheckedChanged handler, which relies on the base class's m_allowMSelect, Uncheck and
 * SetCheckBoxColors for single-select mode and recoloring.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.Mouth;
using Rallato.Shared.Nondb;

namespace Rallato.Controls
{
  public class SextantSelectionControl : StateSelectionBaseControl
  {
    public CheckBox sex5CB;
    public CheckBox sex6CB;
    public CheckBox sex4CB;
    public CheckBox sex2CB;
    public CheckBox sex3CB;
    public CheckBox sex1CB;
    private Container components;

    public SextantSelectionControl()
    {
      InitializeComponent();

      // A General/IntlToothNum setting of 1 replaces the S1–S6 captions, mnemonics included, with
      // the numeric labels below.
      if (RegFuncs.GetAppSettingsInt("General","IntlToothNum",0) == 1)
      {
        sex1CB.Text = "03";
        sex2CB.Text = "04";
        sex3CB.Text = "05";
        sex4CB.Text = "06";
        sex5CB.Text = "07";
        sex6CB.Text = "08";
      }
    }

    public EMouthSextant[] SelectedSextants
    {
      get
      {
        // Results come back in sextant order 1 to 6, whatever the field order or click order; an
        // empty array means nothing is checked.
        ArrayList list = new ArrayList();

        if (sex1CB.Checked)
          list.Add(EMouthSextant.Sextant1);
        if (sex2CB.Checked)
          list.Add(EMouthSextant.Sextant2);
        if (sex3CB.Checked)
          list.Add(EMouthSextant.Sextant3);
        if (sex4CB.Checked)
          list.Add(EMouthSextant.Sextant4);
        if (sex5CB.Checked)
          list.Add(EMouthSextant.Sextant5);
        if (sex6CB.Checked)
          list.Add(EMouthSextant.Sextant6);
        return (EMouthSextant[])list.ToArray( typeof( EMouthSextant ) );
      }
      set
      {
        sex1CB.Checked = false;
        sex2CB.Checked = false;
        sex3CB.Checked = false;
        sex4CB.Checked = false;
        sex5CB.Checked = false;
        sex6CB.Checked = false;
        // Checking a box raises CheckedChanged, so with multiple selection off only the last
        // sextant in value remains checked; null leaves all six cleared.
        if (value != null)
        {
          foreach (EMouthSextant sext in value)
          {
            switch (sext)
            {
              case EMouthSextant.Sextant1: sex1CB.Checked = true; break;
              case EMouthSextant.Sextant2: sex2CB.Checked = true; break;
              case EMouthSextant.Sextant3: sex3CB.Checked = true; break;
              case EMouthSextant.Sextant4: sex4CB.Checked = true; break;
              case EMouthSextant.Sextant5: sex5CB.Checked = true; break;
              case EMouthSextant.Sextant6: sex6CB.Checked = true; break;
            }
          }
        }
      }
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// The top row holds S1, S2 and S3 at x 0, 56 and 112; the bottom row holds S6, S5 and S4 at
    /// the same x, so the numbers run around the grid in a loop.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SextantSelectionControl));
      this.sex5CB = new System.Windows.Forms.CheckBox();
      this.sex6CB = new System.Windows.Forms.CheckBox();
      this.sex4CB = new System.Windows.Forms.CheckBox();
      this.sex2CB = new System.Windows.Forms.CheckBox();
      this.sex3CB = new System.Windows.Forms.CheckBox();
      this.sex1CB = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // sex5CB
      // 
      this.sex5CB.Appearance = System.Windows.Forms.Appearance.Button;
      this.sex5CB.Image = ((System.Drawing.Image)(resources.GetObject("sex5CB.Image")));
      this.sex5CB.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.sex5CB.Location = new System.Drawing.Point(56, 56);
      this.sex5CB.Name = "sex5CB";
      this.sex5CB.Size = new System.Drawing.Size(56, 56);
      this.sex5CB.TabIndex = 19;
      this.sex5CB.Text = "S&5";
      this.sex5CB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.sex5CB.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // sex6CB
      // 
      this.sex6CB.Appearance = System.Windows.Forms.Appearance.Button;
      this.sex6CB.Image = ((System.Drawing.Image)(resources.GetObject("sex6CB.Image")));
      this.sex6CB.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
      this.sex6CB.Location = new System.Drawing.Point(0, 56);
      this.sex6CB.Name = "sex6CB";
      this.sex6CB.Size = new System.Drawing.Size(56, 56);
      this.sex6CB.TabIndex = 18;
      this.sex6CB.Text = "S&6";
      this.sex6CB.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.sex6CB.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // sex4CB
      // 
      this.sex4CB.Appearance = System.Windows.Forms.Appearance.Button;
      this.sex4CB.Image = ((System.Drawing.Image)(resources.GetObject("sex4CB.Image")));
      this.sex4CB.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.sex4CB.Location = new System.Drawing.Point(112, 56);
      this.sex4CB.Name = "sex4CB";
      this.sex4CB.Size = new System.Drawing.Size(56, 56);
      this.sex4CB.TabIndex = 17;
      this.sex4CB.Text = "S&4";
      this.sex4CB.TextAlign = System.Drawing.ContentAlignment.BottomRight;
      this.sex4CB.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // sex2CB
      // 
      this.sex2CB.Appearance = System.Windows.Forms.Appearance.Button;
      this.sex2CB.Image = ((System.Drawing.Image)(resources.GetObject("sex2CB.Image")));
      this.sex2CB.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.sex2CB.Location = new System.Drawing.Point(56, 0);
      this.sex2CB.Name = "sex2CB";
      this.sex2CB.Size = new System.Drawing.Size(56, 56);
      this.sex2CB.TabIndex = 16;
      this.sex2CB.Text = "S&2";
      this.sex2CB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.sex2CB.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // sex3CB
      // 
      this.sex3CB.Appearance = System.Windows.Forms.Appearance.Button;
      this.sex3CB.Image = ((System.Drawing.Image)(resources.GetObject("sex3CB.Image")));
      this.sex3CB.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.sex3CB.Location = new System.Drawing.Point(112, 0);
      this.sex3CB.Name = "sex3CB";
      this.sex3CB.Size = new System.Drawing.Size(56, 56);
      this.sex3CB.TabIndex = 15;
      this.sex3CB.Text = "S&3";
      this.sex3CB.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.sex3CB.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // sex1CB
      // 
      this.sex1CB.Appearance = System.Windows.Forms.Appearance.Button;
      this.sex1CB.Image = ((System.Drawing.Image)(resources.GetObject("sex1CB.Image")));
      this.sex1CB.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.sex1CB.Location = new System.Drawing.Point(0, 0);
      this.sex1CB.Name = "sex1CB";
      this.sex1CB.Size = new System.Drawing.Size(56, 56);
      this.sex1CB.TabIndex = 14;
      this.sex1CB.Text = "S&1";
      this.sex1CB.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.sex1CB.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // SextantSelectionControl
      // 
      this.Controls.Add(this.sex5CB);
      this.Controls.Add(this.sex6CB);
      this.Controls.Add(this.sex4CB);
      this.Controls.Add(this.sex2CB);
      this.Controls.Add(this.sex3CB);
      this.Controls.Add(this.sex1CB);
      this.Name = "SextantSelectionControl";
      this.Size = new System.Drawing.Size(168, 112);
      this.ResumeLayout(false);
    }

    private void CheckedChanged(object sender, EventArgs e)
    {
      if (sender is CheckBox)
      {
        CheckBox cb = (CheckBox)sender;
        // Uncheck skips the sender; each box it clears re-enters this handler only to be
        // recolored, because it is then unchecked.
        if (cb.Checked && !m_allowMSelect)
        {
          Uncheck(cb, sex1CB);
          Uncheck(cb, sex2CB);
          Uncheck(cb, sex3CB);
          Uncheck(cb, sex4CB);
          Uncheck(cb, sex5CB);
          Uncheck(cb, sex6CB);
        }
        SetCheckBoxColors(cb);
      }
    }
  }
}
