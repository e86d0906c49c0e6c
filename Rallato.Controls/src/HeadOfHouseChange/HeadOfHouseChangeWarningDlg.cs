/*
 * Shows a read-only warning dialog. Bind fills the title, both texts and the two grids from the
 * view model. The payment-agreement and saved-card panels show or hide through data bindings to
 * the view model's flags. Each grid clears its selection whenever the selection changes, so rows
 * are displayed but never stay selected.
 */
using System.Windows.Forms;
using Brivino.Gui.Mvvm.WinForms;
using Brivino.Pos.Gui.WinForms;

namespace Rallato.Controls.HeadOfHouseChange
{
    public partial class HeadOfHouseChangeWarningDlg : PosBaseView<ShowHeadOfHouseChangeViewModel>, IShowHeadOfHouseChangeView
    {
        public HeadOfHouseChangeWarningDlg()
        {
            InitializeComponent();
        }

        protected override void Bind()
        {
            Text = ViewModel.Title;
            textBoxMain.Text = ViewModel.WarningText;
            textBoxReviewText.Text = ViewModel.ReviewText;

            dataGridViewPaymentAgreement.DataSource = ViewModel.PaymentAgreement;
            dataGridViewSavedCreditCards.DataSource = ViewModel.SavedCreditCards;
            // Because the designer turns off AllowUserToAddRows, RowCount counts only real rows.
            // Three or more saved cards enable the grid, and two or fewer leave it disabled.
            dataGridViewSavedCreditCards.Enabled = dataGridViewSavedCreditCards.RowCount > 2;

            CreateBinding(panelPaymentAgreement.DataBindings, "Visible", ViewModel, "ShowPaymentAgreement");
            CreateBinding(panelSavedCards.DataBindings, "Visible", ViewModel, "ShowSavedCards");
        }

        private void dataGridViewPaymentAgreement_SelectionChanged(object sender, System.EventArgs e)
        {
            dataGridViewPaymentAgreement.ClearSelection();
        }

        private void dataGridViewSavedCreditCards_SelectionChanged(object sender, System.EventArgs e)
        {
            dataGridViewSavedCreditCards.ClearSelection();
        }
    }
}
