/*
 * Shows two toggle-style check boxes, upper arch on top and lower arch below, and exposes the
 * checked ones as an EMouthArch array through SelectedArches. Both boxes share one CheckedChanged
 * handler. When the inherited m_allowMSelect flag is false, that handler calls the base class's
 * Uncheck for both boxes, then SetCheckBoxColors, so selection and colouring logic live in
 * StateSelectionBaseControl.
 */
using System;
using System.Drawing;
using System.Collections;
using Rallato.Common.Mouth;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.Shared.Nondb;

namespace Rallato.Controls
{
    /// <summary>
    /// ArchSelection - UI control for Lower/Upper arch
    /// </summary>
    public class ArchSelectionControl : StateSelectionBaseControl
	{
		#region components
		private System.ComponentModel.IContainer components;
        public System.Windows.Forms.CheckBox lowerArchCB;
        public System.Windows.Forms.CheckBox upperArchCB;
		#endregion
		
		#region construction and distruction
        public ArchSelectionControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // When this setting is 1, the designer captions are replaced with "01" and "02". Any
            // other value, including the default 0, keeps them.
            uint intlToothNum = RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0u);
            if (intlToothNum == 1u)
            {
                upperArchCB.Text = "01";
                lowerArchCB.Text = "02";
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region UI designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchSelectionControl));
            this.lowerArchCB = new System.Windows.Forms.CheckBox();
            this.upperArchCB = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lowerArchCB
            // 
            this.lowerArchCB.Appearance = System.Windows.Forms.Appearance.Button;
            this.lowerArchCB.Image = ((System.Drawing.Image)(resources.GetObject("lowerArchCB.Image")));
            this.lowerArchCB.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lowerArchCB.Location = new System.Drawing.Point(0, 64);
            this.lowerArchCB.Name = "lowerArchCB";
            this.lowerArchCB.Size = new System.Drawing.Size(160, 64);
            this.lowerArchCB.TabIndex = 14;
            this.lowerArchCB.Text = "&Lower (Mandibular)";
            this.lowerArchCB.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lowerArchCB.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // upperArchCB
            // 
            this.upperArchCB.Appearance = System.Windows.Forms.Appearance.Button;
            this.upperArchCB.Image = ((System.Drawing.Image)(resources.GetObject("upperArchCB.Image")));
            this.upperArchCB.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.upperArchCB.Location = new System.Drawing.Point(0, 0);
            this.upperArchCB.Name = "upperArchCB";
            this.upperArchCB.Size = new System.Drawing.Size(160, 64);
            this.upperArchCB.TabIndex = 13;
            this.upperArchCB.Text = "&Upper (Maxillary)";
            this.upperArchCB.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.upperArchCB.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // ArchSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lowerArchCB);
            this.Controls.Add(this.upperArchCB);
            this.Name = "ArchSelectionControl";
            this.Size = new System.Drawing.Size(160, 128);
            this.ResumeLayout(false);

		}
		#endregion

		#region public methods
		public EMouthArch[] SelectedArches
		{
			get
			{
				ArrayList arches = new ArrayList();
				if (lowerArchCB.Checked) arches.Add(EMouthArch.Lower);
				if (upperArchCB.Checked) arches.Add(EMouthArch.Upper);
				// Order is fixed by the checks above, not by click order: with both boxes checked
				// the result is [Lower, Upper]. With none checked it is an empty array.
				return (EMouthArch[])(arches.ToArray(typeof(EMouthArch)));
			}

			set
			{
				// Both boxes are cleared first, so a null or empty value leaves nothing selected.
				// Duplicate entries just set the same box again, and values other than Upper and
				// Lower are ignored. Each assignment raises CheckedChanged and runs CheckChanged.
				lowerArchCB.Checked = false;
				upperArchCB.Checked = false;

				if (value == null) return;

				foreach (EMouthArch arch in value)
				{
					switch (arch)
					{
						case EMouthArch.Upper:
							upperArchCB.Checked = true;
							break;
						case EMouthArch.Lower:
							lowerArchCB.Checked = true;
							break;
					}
				}
			}
		}
		#endregion

		#region event handling

		private void CheckChanged(object sender, EventArgs e)
		{
			CheckBox theBox = sender as CheckBox;
			if (theBox != null)
			{
				// Only a box turning checked triggers the Uncheck calls. Unchecking just recolours
				// the sender.
				if (theBox.Checked && !m_allowMSelect)
				{
					Uncheck(theBox, lowerArchCB);
					Uncheck(theBox, upperArchCB);
				}
				SetCheckBoxColors(theBox);
			}
		}
		#endregion

    }
}
