/*
 * Code-behind for the modal terms and conditions window. Bind attaches the view model, which
 * supplies the license file path, as the data context, and the explicit interface members hand
 * DialogResult and Close to the WPF window.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Markup;
using Rallato.Shared.Forms.ViewModels;
using Rallato.Common.Forms;
using Rallato.Common.MVPCore;
using Rallato.Shared.Legacy;

namespace Rallato.Shared.Forms.Views
{
    /// <summary>
    /// Interaction logic for TermsAndConditionsWindow.xaml
    /// </summary>
    public partial class TermsAndConditionsWindow : Window, IViewWpf<TermsAndConditionsWindowViewModel>
    {
        #region Public Interfaces

        public TermsAndConditionsWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public void Bind(TermsAndConditionsWindowViewModel vm)
        {
            DataContext = vm;
        }

        /// <summary>
        /// Returns true once the window has closed, ignoring the DialogResult it was given.
        /// </summary>
        public bool? Display()
        {
            ShowDialog();
            return true;
        }

        #endregion

        #region ICloseableView Implementation

        /// <summary>
        /// Writing a value ends the modal loop and closes the window; outside ShowDialog, WPF
        /// rejects the assignment.
        /// </summary>
        bool? IViewWpf<TermsAndConditionsWindowViewModel>.DialogResult
        {
            get => DialogResult;
            set => DialogResult = value;
        }

        void ICloseableView.Close()
        {
            Close();
        }
        #endregion
    }
}
