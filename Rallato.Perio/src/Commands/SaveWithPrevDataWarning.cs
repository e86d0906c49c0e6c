/*
 * Shows a modal WinForms warning that the exam holds data from a previous exam and asks whether to
 * save all entries, only new ones, nothing, or cancel. Each button sets a distinct DialogResult,
 * which the caller reads after the form closes. When a ready voice provider is passed in, the same
 * four choices are registered as spoken commands. They are re-sent to the provider whenever the
 * form gains or loses focus, and each spoken command runs the matching click handler. Callers can
 * hide the Don't Save or Cancel choice, which also rearranges the remaining buttons and help
 * lines.
 */
using BRIVINO.Interfaces.Voice;
using Infragistics.Win.Misc;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Perio.Commands
{
	public class SaveWithPrevDataWarning : Form, IReceiveFromVoice
	{
		private IContainer components;

		private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;

		private UltraLabel ultraLabel1;

		private UltraLabel ultraLabel2;

		private UltraLabel ultraLabel3;

		private UltraLabel ultraLabel4;

		private UltraButton AllEntriesBtn;

		private UltraButton NewEntriesBtn;

		private UltraButton DontSaveBtn;

		private UltraButton CancelBtn;

		private UltraLabel ultraLabel5;

		/// <summary>
		/// Assigned only in InitializeVoice, so it stays null when no ready provider was given.
		/// </summary>
		private IVoiceProvider _voiceProvider;

		private CommandList _CmdLst = new CommandList();

		/// <summary>
		/// These four fields hold the values returned by _CmdLst.Add when each voice command is
		/// registered.
		/// </summary>
		private int eAllEntries;

		private int eNewEntries;

		private int eDoNotSave;

		private int eCancel;

		public SaveWithPrevDataWarning(IVoiceProvider vp)
		{
			InitializeComponent();
			// Without a usable provider, no voice commands are registered and no Activated or
			// Deactivate handlers are attached, so the form works by mouse and keyboard only.
			if (vp != null && vp.VoiceIsInitialized())
			{
				InitializeVoice(vp);
			}
		}

		/// <summary>
		/// Setting DialogResult on a form shown modally closes it. The caller tells the choices
		/// apart as Yes for All Entries, No for New Entries, Ignore for Don't Save and Cancel for
		/// Cancel.
		/// </summary>
		private void AllEntriesBtn_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Yes;
		}

		private void NewEntriesBtn_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
		}

		private void DontSaveBtn_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Ignore;
		}

		private void CancelBtn_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Looks controls up by the Name strings set in InitializeComponent. Starting from x = 134,
		/// 215, 296, All Entries moves to 215, New Entries to 296, and the hidden Don't Save to
		/// 134, so the visible buttons stay right-aligned next to Cancel at 377. Swapping the two
		/// last help lines moves the Cancel text up to y = 67 before the Don't Save text is hidden,
		/// so no gap is left.
		/// </summary>
		public void DontSaveBtnNotVisible()
		{
			Point location = Controls["DontSaveBtn"].Location;
			Point location2 = Controls["NewEntriesBtn"].Location;
			Point location3 = Controls["AllEntriesBtn"].Location;
			Controls["DontSaveBtn"].Visible = false;
			Controls["DontSaveBtn"].Location = location3;
			Controls["NewEntriesBtn"].Location = location;
			Controls["AllEntriesBtn"].Location = location2;
			location = Controls["ultraLabel4"].Location;
			location2 = Controls["ultraLabel5"].Location;
			Controls["ultraLabel4"].Location = location2;
			Controls["ultraLabel5"].Location = location;
			Controls["ultraLabel4"].Visible = false;
		}

		/// <summary>
		/// Hidden Cancel goes to 134, and the other three buttons each shift one slot right, to
		/// 215, 296 and 377. The Cancel help line is last, so hiding it leaves no gap.
		/// </summary>
		public void CancelBtnNotVisible()
		{
			Point location = Controls["DontSaveBtn"].Location;
			Point location2 = Controls["NewEntriesBtn"].Location;
			Point location3 = Controls["AllEntriesBtn"].Location;
			Point location4 = Controls["CancelBtn"].Location;
			Controls["CancelBtn"].Visible = false;
			Controls["CancelBtn"].Location = location3;
			Controls["DontSaveBtn"].Location = location4;
			Controls["NewEntriesBtn"].Location = location;
			Controls["AllEntriesBtn"].Location = location2;
			Controls["ultraLabel5"].Visible = false;
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Rallato.Perio.Commands.SaveWithPrevDataWarning));
			this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.AllEntriesBtn = new Infragistics.Win.Misc.UltraButton();
			this.NewEntriesBtn = new Infragistics.Win.Misc.UltraButton();
			this.DontSaveBtn = new Infragistics.Win.Misc.UltraButton();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			base.SuspendLayout();
			this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
			this.ultraPictureBox1.Image = componentResourceManager.GetObject("ultraPictureBox1.Image");
			this.ultraPictureBox1.Location = new System.Drawing.Point(12, 12);
			this.ultraPictureBox1.Name = "ultraPictureBox1";
			this.ultraPictureBox1.Size = new System.Drawing.Size(29, 28);
			this.ultraPictureBox1.TabIndex = 0;
			this.ultraLabel1.Location = new System.Drawing.Point(58, 17);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(494, 15);
			this.ultraLabel1.TabIndex = 1;
			this.ultraLabel1.Text = "The current exam contains information from a previous exam:";
			this.ultraLabel2.Location = new System.Drawing.Point(60, 35);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(511, 15);
			this.ultraLabel2.TabIndex = 2;
			this.ultraLabel2.Text = "    - Select [All Entries] if you would like to save all entries entered today and from the previous exam.";
			this.ultraLabel3.Location = new System.Drawing.Point(60, 51);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(511, 15);
			this.ultraLabel3.TabIndex = 3;
			this.ultraLabel3.Text = "    - Select [New Entries] if you would like to save only entries entered today.";
			this.ultraLabel4.Location = new System.Drawing.Point(60, 67);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(511, 15);
			this.ultraLabel4.TabIndex = 4;
			this.ultraLabel4.Text = "    - Select [ Don't Save] to discard all new entries.";
			this.AllEntriesBtn.Location = new System.Drawing.Point(134, 114);
			this.AllEntriesBtn.Name = "AllEntriesBtn";
			this.AllEntriesBtn.Size = new System.Drawing.Size(75, 23);
			this.AllEntriesBtn.TabIndex = 5;
			this.AllEntriesBtn.Text = "All Entries";
			this.AllEntriesBtn.Click += new System.EventHandler(AllEntriesBtn_Click);
			this.NewEntriesBtn.Location = new System.Drawing.Point(215, 114);
			this.NewEntriesBtn.Name = "NewEntriesBtn";
			this.NewEntriesBtn.Size = new System.Drawing.Size(75, 23);
			this.NewEntriesBtn.TabIndex = 6;
			this.NewEntriesBtn.Text = "New Entries";
			this.NewEntriesBtn.Click += new System.EventHandler(NewEntriesBtn_Click);
			this.DontSaveBtn.Location = new System.Drawing.Point(296, 114);
			this.DontSaveBtn.Name = "DontSaveBtn";
			this.DontSaveBtn.Size = new System.Drawing.Size(75, 24);
			this.DontSaveBtn.TabIndex = 7;
			this.DontSaveBtn.Text = "Don't Save";
			this.DontSaveBtn.Click += new System.EventHandler(DontSaveBtn_Click);
			this.CancelBtn.Location = new System.Drawing.Point(377, 114);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 8;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(CancelBtn_Click);
			this.ultraLabel5.Location = new System.Drawing.Point(60, 83);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(511, 15);
			this.ultraLabel5.TabIndex = 9;
			this.ultraLabel5.Text = "    - Select [Cancel] if you would like to cancel saving the exam.";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.AutoSize = true;
			base.ClientSize = new System.Drawing.Size(563, 158);
			base.ControlBox = false;
			base.Controls.Add(this.ultraLabel5);
			base.Controls.Add(this.CancelBtn);
			base.Controls.Add(this.DontSaveBtn);
			base.Controls.Add(this.NewEntriesBtn);
			base.Controls.Add(this.AllEntriesBtn);
			base.Controls.Add(this.ultraLabel4);
			base.Controls.Add(this.ultraLabel3);
			base.Controls.Add(this.ultraLabel2);
			base.Controls.Add(this.ultraLabel1);
			base.Controls.Add(this.ultraPictureBox1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SaveWithPrevDataWarning";
			base.ShowIcon = false;
			base.Text = "Pelnero Perio Chart";
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Registers four commands with ids 100 to 103. Each second argument matches the name of
		/// one public Voice_ handler below.
		/// </summary>
		private void InitializeVoice(IVoiceProvider vp)
		{
			_voiceProvider = vp;
			base.Deactivate += SaveWithPrevDataWarning_Deactivate;
			base.Activated += SaveWithPrevDataWarning_Activated;
			long commId = 100L;
			eAllEntries = _CmdLst.Add(new Command(new VocabItem(commId++, "All Entries"), "Voice_AllEntries"));
			eNewEntries = _CmdLst.Add(new Command(new VocabItem(commId++, "New Entries"), "Voice_NewEntries"));
			eDoNotSave = _CmdLst.Add(new Command(new VocabItem(commId++, "Don't Save"), "Voice_DoNotSave"));
			eCancel = _CmdLst.Add(new Command(new VocabItem(commId++, "Cancel"), "Voice_Cancel"));
		}

		/// <summary>
		/// Activation sends the command list with code 3 and deactivation with code 8.
		/// </summary>
		private void SaveWithPrevDataWarning_Activated(object sender, EventArgs e)
		{
			SendCurOptions(3L);
		}

		private void SaveWithPrevDataWarning_Deactivate(object sender, EventArgs e)
		{
			SendCurOptions(8L);
		}

		/// <summary>
		/// Code 3 re-sends the current options, code 7 brings this window forward, and any other
		/// code is ignored.
		/// </summary>
		public void ReceiveCommand(string context, long RetCode, string RecognizedText)
		{
			switch (RetCode)
			{
			case 3L:
				SendCurOptions(3L);
				break;
			case 7L:
				_voiceProvider.ActivateWindow(base.Handle);
				break;
			}
		}

		private void SendCurOptions(long activating)
		{
			_voiceProvider.Voice.SendCommand("Save With Prev Data", this, "SaveWithPrevData", activating, _CmdLst);
		}

		/// <summary>
		/// Each voice handler reuses its button's click handler, so spoken and clicked choices give
		/// the same DialogResult. Each one always returns true.
		/// </summary>
		public bool Voice_AllEntries(Command vri, string context, string recogText)
		{
			AllEntriesBtn_Click(this, null);
			return true;
		}

		public bool Voice_NewEntries(Command vri, string context, string recogText)
		{
			NewEntriesBtn_Click(this, null);
			return true;
		}

		public bool Voice_DoNotSave(Command vri, string context, string recogText)
		{
			DontSaveBtn_Click(this, null);
			return true;
		}

		public bool Voice_Cancel(Command vri, string context, string recogText)
		{
			CancelBtn_Click(this, null);
			return true;
		}
	}
}
