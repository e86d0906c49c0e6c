using System;
using System.Diagnostics;
using System.Windows.Forms;

using Rallato.Shared.Forms.Commands;
using Rallato.Shared.Forms.HelpAbout;
using Rallato.Shared.Forms.ViewModels;
using Rallato.Shared.Forms.Views;
using System.Windows.Interop;

namespace Rallato.Shared.Forms
{
    public static class HelpAboutForm
    {
        /// <summary>
        /// Behaves like Launch(): the empty name matches neither command, so the window opens.
        /// </summary>
        public static void LaunchExtendedDlg()
        {
            Launch(string.Empty);
        }

        /// <summary>
        /// Launches product's HelpAbout form.
        /// </summary>
        public static void Launch()
        {
            Launch(string.Empty);
        }

        /// <summary>
        /// Launches product's HelpAbout form.
        /// </summary>
        /// <param name="parent">Parent form.</param>
        /// <param name="module">The module the dialog is opened from.</param>
        public static void Launch(Control parent, EHelpAboutModule module = EHelpAboutModule.Undefined)
        {
            try
            {
                var helpAboutForm = new HelpAboutWindow();
                var viewModel = new HelpAboutWindowViewModel(new FileSystemHelper(), new RegistryHelper());
                WindowInteropHelper helper = new WindowInteropHelper(helpAboutForm);
                // WindowInteropHelper lets the WinForms parent's native handle own the window, set
                // before Display so it is owned when it appears.
                helper.Owner = parent.Handle;

                helpAboutForm.Bind(viewModel);
                helpAboutForm.Display();
            }
            catch (Exception ex)
            {
                // Failures are only reported on the console; the caller gets no exception.
                Console.WriteLine("[E]Failed to launch HelpAbout: " + ex.Message);
            }
        }
        /// <summary>
        /// Launches product's HelpAbout form.
        /// </summary>
        /// <param name="initialView">Initial view to show: "termsandconditions", "copyrights"; any other value shows the HelpAbout window.</param>
        public static void Launch(string initialView)
        {
            // Null is treated as empty so the Equals calls below cannot throw.
            initialView = initialView ?? string.Empty;

            // The comparison is ordinal and case-sensitive, so "TermsAndConditions" falls through
            // to the window.
            if (initialView.Equals("termsandconditions"))
            {
                var command = new TermsCommand();
                command.Execute(null);
                return;
            }

            if (initialView.Equals("copyrights"))
            {
                var command = new CopyrightsCommand();
                command.Execute(null);
                return;
            }

            try
            {
                var helpAboutForm = new HelpAboutWindow();
                var viewModel = new HelpAboutWindowViewModel(new FileSystemHelper(), new RegistryHelper());
                WindowInteropHelper helper = new WindowInteropHelper(helpAboutForm);
                // With no parent given, the current process's main window handle becomes the
                // owner.
                helper.Owner = Process.GetCurrentProcess().MainWindowHandle;

                helpAboutForm.Bind(viewModel);
                helpAboutForm.Display();
            }
            catch (Exception ex)
            {
                Console.WriteLine("[E]Failed to launch HelpAbout: " + ex.Message);
            }
        }
    }
}
