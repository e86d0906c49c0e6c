/*
 * Mouth quadrants are picked from a 2x2 grid of button-style check boxes, and the choice is read
 * or set as an EMouthQuadrant array through SelectedQuadrants. Every box sends CheckedChanged to
 * CheckChanged. That handler uses the base class's m_allowMSelect flag and its Uncheck method to
 * keep single selection when multiple selection is off, and calls SetCheckBoxColors to recolor the
 * box.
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
  public class QuadrantSelectionControl : StateSelectionBaseControl
  {
    public CheckBox        lowerLeftCB;
    public CheckBox        lowerRightCB;
    public CheckBox        upperLeftCB;
    public CheckBox        upperRightCB;
    private Container      components;

    public QuadrantSelectionControl()
    {
      InitializeComponent();
      // When the General/IntlToothNum setting is 1, the four captions, mnemonics included, are
      // replaced by the numeric labels below; any other value keeps the designer text.
      if (RegFuncs.GetAppSettingsInt("General","IntlToothNum",0) == 1)
      {
        upperRightCB.Text = "10";
        upperLeftCB.Text = "20";
        lowerLeftCB.Text = "30";
        lowerRightCB.Text = "40";
      }
    }

    public EMouthQuadrant[] SelectedQuadrants
    {
      get
      {
        // The order comes from these checks, not from click order: with upper-right and lower-left
        // checked, the result is {QuadrantLowerLeft, QuadrantUpperRight}; with nothing checked, it
        // is an empty array.
        ArrayList list = new ArrayList();

        if (lowerLeftCB.Checked)
          list.Add(EMouthQuadrant.QuadrantLowerLeft);
        if (lowerRightCB.Checked)
          list.Add(EMouthQuadrant.QuadrantLowerRight);
        if (upperLeftCB.Checked)
          list.Add(EMouthQuadrant.QuadrantUpperLeft);
        if (upperRightCB.Checked)
          list.Add(EMouthQuadrant.QuadrantUpperRight);
        return (EMouthQuadrant[])list.ToArray( typeof( EMouthQuadrant ) );
      }
      set
      {
        lowerLeftCB.Checked = false;
        lowerRightCB.Checked = false;
        upperLeftCB.Checked = false;
        upperRightCB.Checked = false;
        // Each assignment below raises CheckChanged, so with multiple selection off only the last
        // listed quadrant stays checked; null leaves all cleared, and duplicates or unmatched
        // values change nothing.
        if (value != null)
        {
          foreach (EMouthQuadrant quad in value)
          {
            switch (quad)
            {
              case EMouthQuadrant.QuadrantLowerLeft: lowerLeftCB.Checked = true; break;
              case EMouthQuadrant.QuadrantLowerRight: lowerRightCB.Checked = true; break;
              case EMouthQuadrant.QuadrantUpperLeft: upperLeftCB.Checked = true; break;
              case EMouthQuadrant.QuadrantUpperRight: upperRightCB.Checked = true; break;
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

    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QuadrantSelectionControl));
      this.lowerLeftCB = new System.Windows.Forms.CheckBox();
      this.lowerRightCB = new System.Windows.Forms.CheckBox();
      this.upperLeftCB = new System.Windows.Forms.CheckBox();
      this.upperRightCB = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // lowerLeftCB
      // 
      this.lowerLeftCB.Appearance = System.Windows.Forms.Appearance.Button;
      this.lowerLeftCB.Image = ((System.Drawing.Image)(resources.GetObject("lowerLeftCB.Image")));
      this.lowerLeftCB.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
      this.lowerLeftCB.Location = new System.Drawing.Point(80, 64);
      this.lowerLeftCB.Name = "lowerLeftCB";
      this.lowerLeftCB.Size = new System.Drawing.Size(80, 64);
      this.lowerLeftCB.TabIndex = 13;
      this.lowerLeftCB.Text = "Lower &Left";
      this.lowerLeftCB.TextAlign = System.Drawing.ContentAlignment.BottomRight;
      this.lowerLeftCB.CheckedChanged += new System.EventHandler(this.CheckChanged);
      // 
      // lowerRightCB
      // 
      this.lowerRightCB.Appearance = System.Windows.Forms.Appearance.Button;
      this.lowerRightCB.Image = ((System.Drawing.Image)(resources.GetObject("lowerRightCB.Image")));
      this.lowerRightCB.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.lowerRightCB.Location = new System.Drawing.Point(0, 64);
      this.lowerRightCB.Name = "lowerRightCB";
      this.lowerRightCB.Size = new System.Drawing.Size(80, 64);
      this.lowerRightCB.TabIndex = 12;
      this.lowerRightCB.Text = "Lower &Right";
      this.lowerRightCB.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.lowerRightCB.CheckedChanged += new System.EventHandler(this.CheckChanged);
      // 
      // upperLeftCB
      // 
      this.upperLeftCB.Appearance = System.Windows.Forms.Appearance.Button;
      this.upperLeftCB.Image = ((System.Drawing.Image)(resources.GetObject("upperLeftCB.Image")));
      this.upperLeftCB.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.upperLeftCB.Location = new System.Drawing.Point(80, 0);
      this.upperLeftCB.Name = "upperLeftCB";
      this.upperLeftCB.Size = new System.Drawing.Size(80, 64);
      this.upperLeftCB.TabIndex = 11;
      this.upperLeftCB.Text = "U&pper Left";
      this.upperLeftCB.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.upperLeftCB.CheckedChanged += new System.EventHandler(this.CheckChanged);
      // 
      // upperRightCB
      // 
      this.upperRightCB.Appearance = System.Windows.Forms.Appearance.Button;
      this.upperRightCB.Image = ((System.Drawing.Image)(resources.GetObject("upperRightCB.Image")));
      this.upperRightCB.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.upperRightCB.Location = new System.Drawing.Point(0, 0);
      this.upperRightCB.Name = "upperRightCB";
      this.upperRightCB.Size = new System.Drawing.Size(80, 64);
      this.upperRightCB.TabIndex = 10;
      this.upperRightCB.Text = "&Upper Right";
      this.upperRightCB.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.upperRightCB.CheckedChanged += new System.EventHandler(this.CheckChanged);
      // 
      // QuadrantSelectionControl
      // 
      this.Controls.Add(this.lowerLeftCB);
      this.Controls.Add(this.lowerRightCB);
      this.Controls.Add(this.upperLeftCB);
      this.Controls.Add(this.upperRightCB);
      this.Name = "QuadrantSelectionControl";
      this.Size = new System.Drawing.Size(160, 128);
      this.ResumeLayout(false);

    }

    private void CheckChanged(object sender, EventArgs e)
    {
      if (sender is CheckBox)
      {
        CheckBox cb = (CheckBox)sender;
        // Uncheck skips the sender; each box it clears re-enters this handler only to be
        // recolored, since that box is then unchecked.
        if (cb.Checked && !m_allowMSelect)
        {
          Uncheck(cb, lowerLeftCB);
          Uncheck(cb, lowerRightCB);
          Uncheck(cb, upperLeftCB);
          Uncheck(cb, upperRightCB);
        }
        SetCheckBoxColors(cb);
      }
    }
  }
}
