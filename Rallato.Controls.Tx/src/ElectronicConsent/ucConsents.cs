/*
 * Lists every consent form record in a checked list, using each record's Active flag as the check
 * state, and saves the flag through the record's Update whenever the user toggles an item; if that
 * save fails, the check is turned back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.PORep.Consents;

namespace Rallato.ElectronicConsent
{
	/// <summary>
	/// The consent-form list of the treatment settings: every consent form with its Active flag;
	/// checking or clearing a form saves the flag.
	/// </summary>
	public class ucConsents : UserControl
	{
		private Label titleLabel;
		private CheckedListBox formList;
		/// <summary>
		/// True while LoadForms fills the list, so any ItemCheck raised during filling saves
		/// nothing.
		/// </summary>
		private bool m_loading;

		public ucConsents()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!DesignMode)
				LoadForms();
		}

		public void LoadForms()
		{
			m_loading = true;
			formList.Items.Clear();
			foreach (ConsentFormRecord form in ConsentFormRecord.LoadAll())
				formList.Items.Add(new FormItem(form), form.Active);
			m_loading = false;
		}

		private void formList_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (m_loading)
				return;
			ConsentFormRecord form = ((FormItem)formList.Items[e.Index]).Form;
			form.Active = (e.NewValue == CheckState.Checked);
			// Setting NewValue back to CurrentValue keeps the box as it was when Update returns
			// false.
			if (!form.Update())
				e.NewValue = e.CurrentValue;
		}

		private class FormItem
		{
			public readonly ConsentFormRecord Form;
			public FormItem(ConsentFormRecord form) { Form = form; }
			public override string ToString() { return Form.Name + " (v" + Form.Version + ")"; }
		}

		private void InitializeComponent()
		{
			this.titleLabel = new Label();
			this.formList = new CheckedListBox();
			this.SuspendLayout();
			this.titleLabel.Dock = DockStyle.Top;
			this.titleLabel.Height = 18;
			this.titleLabel.Text = "Active Consent Forms:";
			this.formList.Dock = DockStyle.Fill;
			this.formList.CheckOnClick = true;
			this.formList.Name = "formList";
			this.formList.ItemCheck += new ItemCheckEventHandler(this.formList_ItemCheck);
			this.Controls.Add(this.formList);
			this.Controls.Add(this.titleLabel);
			this.Name = "ucConsents";
			this.Size = new Size(272, 240);
			this.ResumeLayout(false);
		}
	}
}
