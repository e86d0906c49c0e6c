using System;
using System.Windows.Forms;

namespace Rallato.Controls
{
	/// <summary>
	/// DataGridView whose vertical scroll bar is always visible.
	/// </summary>
	public class DataGridViewVScroll : DataGridView
	{
		#region Constructor

		//constructor
		public DataGridViewVScroll()
		{
			//default values are Visible=true and VisibleChanged event is not fired
			//so, enter manually code to show vertical scroll bar always visible
			VerticalScrollBar.Visible = true;

			//handle "visible" event
			VerticalScrollBar.VisibleChanged += new EventHandler(VerticalScrollBar_VisibleChanged);
		}//end of constructor 

		#endregion

		#region VisibleChanged Handler

		//this event is fired when user make horizontal scroll up to the end
		//so, vertical scroll tends to to sready to disappear
		private void VerticalScrollBar_VisibleChanged(object sender, EventArgs e)
		{
			//check the new "visible" property of scroll bar
			//normally we want to prevent all automatic hiding of scroll
			//scroll can be hidden only on manual request (Visible=false)
			if (!VerticalScrollBar.Visible)
			{
				//get actual scrol width
				//normally for vertical scroll this is its width
				//may be greater of the same as used os scroll width
				int vsw = VerticalScrollBar.Width;

				//set scroll position and size
				//we move it in visible are to right size of dgv
				//we od it manually beacuse on Visible = false and VisibleChanged event
				//dgv restores pos and size of scroll to initial values
				VerticalScrollBar.Location = new System.Drawing.Point(ClientRectangle.Width - vsw, 1);

				//alter the height to fit dgv
				VerticalScrollBar.Size = new System.Drawing.Size(vsw, ClientRectangle.Height - 1
					- (HorizontalScrollBar.Visible ? HorizontalScrollBar.Height : 0));

				//make sure the vertical scroll visible in any case
				//again - only in manual call
				VerticalScrollBar.Show();
			}
		}//end of VisibleChanged
		#endregion
	}// end of DataGridViewVScroll

}// end of Rallato.Controls namespace
