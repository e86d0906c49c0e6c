#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
#endregion

namespace Rallato.Presenter
{
	/// <summary>
	/// Hosts a single CasePresentationControl that fills the whole control. The designer creates it
	/// with no case and no player items.
	/// </summary>
	public class presentcontrol : System.Windows.Forms.UserControl
	{
		private CasePresentationControl casePresentationControl1;

    public CasePresentationControl CasePresentationControl
    {
      get { return this.casePresentationControl1; }
      // Only the field is replaced. The control in Controls stays the one created in
      // InitializeComponent.
      set { this.casePresentationControl1 = value; }
    }

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor and destructor

		public presentcontrol()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.casePresentationControl1 = new CasePresentationControl();
      this.SuspendLayout();
      // 
      // casePresentationControl1
      // 
      this.casePresentationControl1.CurrentCase = null;
      this.casePresentationControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.casePresentationControl1.Location = new System.Drawing.Point(0, 0);
      this.casePresentationControl1.Name = "casePresentationControl1";
      this.casePresentationControl1.PlayerItems = null;
      this.casePresentationControl1.Size = new System.Drawing.Size(344, 696);
      this.casePresentationControl1.TabIndex = 5;
      // 
      // presentcontrol
      // 
      this.Controls.Add(this.casePresentationControl1);
      this.Name = "presentcontrol";
      this.Size = new System.Drawing.Size(344, 696);
      this.ResumeLayout(false);

    }
		#endregion
		#region Event Handlers
		private void ultraLabel1_Click(object sender, System.EventArgs e)
		{
		
		}
		#endregion
	}
}
