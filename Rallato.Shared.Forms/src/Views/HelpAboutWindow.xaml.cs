/*
 * Code-behind for the modal help-about window. Bind makes the given view model the data context,
 * and the explicit interface members forward DialogResult and Close to the WPF window itself.
 */
using Rallato.Common.Forms;
using Rallato.Common.MVPCore;
using Rallato.Shared.Forms.ViewModels;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Rallato.Shared.Forms.Views
{
    /// <summary>
    /// Interaction logic for HelpAboutWindow.xaml
    /// </summary>
    public partial class HelpAboutWindow : Window, IViewWpf<HelpAboutWindowViewModel>
    {
        #region Public Interfaces

        public HelpAboutWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods
        public void Bind(HelpAboutWindowViewModel vm)
        {
            DataContext = vm;
        }

        /// <summary>
        /// Waits for the window to close, then reports true regardless of the result it closed
        /// with.
        /// </summary>
        public bool? Display()
        {
            ShowDialog();
            return true;
        }

        #endregion

        #region ICloseableView Implementation

        /// <summary>
        /// Assigning a value closes the window, which WPF permits only while the window is shown
        /// modally.
        /// </summary>
        bool? IViewWpf<HelpAboutWindowViewModel>.DialogResult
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
