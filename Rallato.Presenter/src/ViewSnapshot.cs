/*
 * Shows a snapshot's picture in a form, first sized to the picture, then rescaled to fill the
 * client area whenever the form resizes. The constructor must assign snapshot before setting
 * ClientSize so that OnResize can scale.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Rallato.RptArchitect;

namespace Rallato.Presenter
{
	public class ViewSnapshot : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinEditors.UltraPictureBox SnapshotView;
		private Snapshot snapshot = null;
		private System.ComponentModel.Container components = null;

		public ViewSnapshot(Snapshot snapshot)
		{
			InitializeComponent();
            this.snapshot = snapshot;
            SnapshotView.Image = snapshot.Picture;
            // Setting ClientSize here may raise OnResize, which then replaces the shown Picture
            // with a copy scaled from snapshot.Bitmap.
            ClientSize = snapshot.Picture.Size;

			Text = "Pelnero Presenter - " + this.snapshot.Name;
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

		protected override void OnResize(EventArgs e)
		{
			// InitializeComponent sets ClientSize before snapshot is assigned, which raises
			// OnResize, so the null check skips scaling then.
			if (snapshot!= null)
			{
				Bitmap bmp = snapshot.Bitmap;
				Image old = SnapshotView.Image as Image;
				// Scales from the snapshot's bitmap each time rather than the shown image, so
				// repeated resizes never compound scaling loss.
				SnapshotView.Image = new Bitmap(bmp, ClientSize);
				bmp.Dispose();
				// Only the scaled copies made by earlier resizes are disposed; snapshot.Picture,
				// the first image shown, is left alone.
				if (old != null && old != snapshot.Picture) old.Dispose();
			}

			base.OnResize (e);
		}

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewSnapshot));
            SnapshotView = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            SuspendLayout();
            // 
            // SnapshotView
            // 
            SnapshotView.AutoSize = true;
            SnapshotView.BorderShadowColor = System.Drawing.Color.Empty;
            SnapshotView.Dock = System.Windows.Forms.DockStyle.Fill;
            SnapshotView.Location = new System.Drawing.Point(0, 0);
            SnapshotView.Name = "SnapshotView";
            SnapshotView.ScaleImage = Infragistics.Win.ScaleImage.Never;
            SnapshotView.Size = new System.Drawing.Size(292, 252);
            SnapshotView.TabIndex = 0;
            // 
            // ViewSnapshot
            // 
            AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(292, 252);
            Controls.Add(SnapshotView);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ViewSnapshot";
            ResumeLayout(false);
        }
	}
}
