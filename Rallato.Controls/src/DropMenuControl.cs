/*
 * Shows a caller-supplied control in a shadowed ToolStripDropDown directly below a drop-down-list
 * ComboBox. It opens when the reflected CBN_DROPDOWN notification arrives, instead of handing that
 * notification to the base combo box. SetDropControl must be called first; until then the
 * notification is still consumed but nothing opens, and HostedControl and CloseDropDown throw
 * because the host is null. Closing the popup raises Closed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace Rallato.Controls
{
	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
	public class DropMenuControl : ComboBox
	{
		#region API Declarations

		private ToolStripControlHost _Host;
		private ToolStripDropDown _DropDown;

		#endregion

		#region Constructor

		public DropMenuControl()
		{
			InitializeComponent();
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public void SetDropControl(Control dropControl)
		{
			_Host = new ToolStripControlHost(dropControl);
			_DropDown = new ToolStripDropDown();
			_DropDown.Items.Add(_Host);

			_DropDown.DropShadowEnabled = true;
			_DropDown.Closed += new ToolStripDropDownClosedEventHandler(OnDropDown_Closed);
		}

		#endregion

		#region Events

		public event EventHandler Closed;
		private void OnDropDown_Closed(Object sender, ToolStripDropDownClosedEventArgs e)
		{
			if (Closed != null) { Closed(sender, EventArgs.Empty); }
		}

		#endregion

		#region Properties

		public Control HostedControl
		{
			get { return _Host.Control; }
		}

		#endregion

		#region Methods

		private void ShowDropDown()
		{
			if (_DropDown != null)
			{
				// The popup is placed at y = Height in this control's coordinates, so its top edge
				// meets the combo box's bottom edge.
				_DropDown.Show(this, 0, this.Height);
				this.Focus();
			}
		}

		internal void CloseDropDown()
		{
			_Host.PerformClick();
		}

		#endregion
		#region Handlers

		#region Declarations

		private const int WM_USER = 0x400;
		private const int WM_REFLECT = WM_USER + 0x1C00; // 0x2000
		private const int WM_COMMAND = 0x111;
		private const int CBN_DROPDOWN = 7;

		#endregion


		/// <summary>
		/// Takes the upper 16 bits; for example, 0x00070000 gives 7. This is how the CBN_DROPDOWN
		/// code is read from WParam.
		/// </summary>
		public static int HIWORD(int n)
		{
			return (n >> 0x10) & 0xffff;
		}

		protected override void WndProc(ref Message m)
		{
			// Matches the reflected WM_COMMAND, 0x2111, carrying CBN_DROPDOWN. Returning early
			// keeps the message from base.WndProc, so OnDropDown is raised here by hand.
			if (m.Msg == (WM_REFLECT + WM_COMMAND) && HIWORD((int)m.WParam) == CBN_DROPDOWN)
			{
				ShowDropDown();
				this.OnDropDown(new EventArgs());
				return;
			}

			base.WndProc(ref m);
		}

		#endregion

		#region Disposal

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _DropDown != null)
			{
				if (_DropDown.Items.Count > 0)
				{
					_DropDown.Items.Clear();
				}
				_DropDown.Dispose();
				_DropDown = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion


		internal void SetText(string p)
		{
			this.Items.Clear();
			this.Items.Add(p);
			// With DropDownList style only listed items can be shown, so the text is added as the
			// sole item and then selected.
			this.SelectedIndex = 0;
		}
	}

	public class DropSelectionChangedArgs : EventArgs
	{
		#region Constructor
		public DropSelectionChangedArgs(bool closeDrop, List<int> selections)
		{
			CloseDrop = closeDrop;
			Selections = selections;
		}
		#endregion
		#region Properties
		public bool CloseDrop { get; set; }
		public List<int> Selections { get; set; }
		#endregion

	}

}
