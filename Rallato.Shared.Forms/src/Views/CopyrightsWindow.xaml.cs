using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Markup;
using Rallato.Shared.Forms.ViewModels;
using Rallato.Common.Forms;
using Rallato.Common.MVPCore;

namespace Rallato.Shared.Forms.Views
{
    /// <summary>
    /// Interaction logic for CopyrightsWindow.xaml
    /// </summary>
    public partial class CopyrightsWindow : Window, IViewWpf<CopyrightsWindowViewModel>
    {
        #region Public Interfaces

        public CopyrightsWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public void Bind(CopyrightsWindowViewModel vm)
        {
            DataContext = vm;
        }

        /// <summary>
        /// Blocks until the window closes and returns true whatever DialogResult the window ended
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
        /// Setting this closes the window; WPF accepts it only while the window was opened through
        /// ShowDialog.
        /// </summary>
        bool? IViewWpf<CopyrightsWindowViewModel>.DialogResult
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
