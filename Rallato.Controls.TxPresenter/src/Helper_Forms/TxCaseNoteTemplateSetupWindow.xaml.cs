/*
 * Edits a case note template's text in a WPF dialog through a hosted WinForms rich text editor
 * that is kept in sync with a view model. Bind must run before the window loads, because
 * Window_Loaded uses the view model to build the editor. Edits in the editor flow into the view
 * model's TemplateText, and the view model's change notifications flow back into the editor.
 * Closing is cancelled when SaveOrDiscardChanges returns false.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Rallato.Common.Forms;
using Rallato.Common.MVPCore;
using Rallato.Controls.Core.Text;
using Rallato.Controls.TxPresenter.ViewModels;

namespace Rallato.Controls.TxPresenter.Helper_Forms
{
    /// <summary>
    /// Interaction logic for TxCaseNoteTemplateSetupWindow.xaml
    /// </summary>
    public partial class TxCaseNoteTemplateSetupWindow : Window, IViewWpf<ICaseNoteTemplateViewModel>, ICloseableView
    {
        private RichTextEditor textEditor;
        private ICaseNoteTemplateViewModel viewModel;

        public TxCaseNoteTemplateSetupWindow()
        {
            InitializeComponent();
        }

        public bool? Display()
        {
            return ShowDialog();
        }

        public void Bind(ICaseNoteTemplateViewModel vm)
        {
            DataContext = vm;
            viewModel = vm;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Ready runs before the editor reads IsValid and TemplateText, so those reads come
            // after it.
            viewModel.Ready();
            textEditor = new RichTextEditor();
            textEditor.LabelText = "&Template Text:";
            textEditor.MaxLength = 8000;
            // While the view model is not valid, the editor starts disabled and empty; the IsValid
            // handler later toggles only Enabled and loads no text.
            textEditor.Enabled = viewModel.IsValid;
            if(viewModel.IsValid)
            { 
                textEditor.Text = viewModel.TemplateText; 
            }
            textEditor.TextChanged += TextEditor_TextChanged;
            // The view model handler is attached here, after the editor exists, because that
            // handler writes to the editor.
            viewModel.PropertyChanged += VM_PropertyChanged;
            var host = new WindowsFormsHost();
            host.Child = textEditor;   
            // TextEditor is the container from the XAML, and the WinForms control can only appear
            // in it through a WindowsFormsHost.
            TextEditor.Children.Add(host);
        }

        private void TextEditor_TextChanged(object sender, EventArgs e)
        {
            // Every change pushes the editor's whole text into the view model.
            viewModel.TemplateText = textEditor.Text;
        }

        private void VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            if (e.PropertyName == "TemplateText")
            {
                // Prevent Sync back
                textEditor.TextChanged -= TextEditor_TextChanged;
                textEditor.Text = viewModel.TemplateText;
                textEditor.TextChanged += TextEditor_TextChanged;
            }
            else if (e.PropertyName == "IsValid")
            {
                textEditor.Enabled = viewModel.IsValid;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // When SaveOrDiscardChanges returns false, the close is cancelled and the window stays
            // open.
            e.Cancel = !viewModel.SaveOrDiscardChanges();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Window_Closing, so this button also goes through the save-or-discard
            // check.
            Close();
        }
    }
}
