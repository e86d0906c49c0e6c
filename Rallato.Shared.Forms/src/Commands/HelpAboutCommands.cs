using System;
using System.Diagnostics;
using System.IO;
using Rallato.Shared.Forms.HelpAbout;
using Rallato.Shared.Forms.ViewModels;
using Rallato.Shared.Forms.Views;

namespace Rallato.Shared.Forms.Commands
{
    /// <summary>A Help/About button command; it can always run.</summary>
    public abstract class HelpAboutCommandBase : Rallato.Common.MVPCore.Commands.ICommand, System.Windows.Input.ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Starts a program or opens a document or folder; a failure is only logged.</summary>
        protected static void Start(string fileName)
        {
            try
            {
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Console.WriteLine("[E]Failed to start " + fileName + ": " + ex.Message);
            }
        }

        protected static string InstallPath(string relativePath)
        {
            return Path.Combine(new FileSystemHelper().FilesFoundInPath, relativePath);
        }
    }

    /// <summary>Shows the terms and conditions (the EULA of the Licenses folder).</summary>
    public class TermsCommand : HelpAboutCommandBase
    {
        public override void Execute(object parameter)
        {
            var window = new TermsAndConditionsWindow();
            window.Bind(new TermsAndConditionsWindowViewModel());
            window.Display();
        }
    }

    /// <summary>Shows the copyright files of the Licenses folder.</summary>
    public class CopyrightsCommand : HelpAboutCommandBase
    {
        public override void Execute(object parameter)
        {
            var window = new CopyrightsWindow();
            window.Bind(new CopyrightsWindowViewModel());
            window.Display();
        }
    }

    /// <summary>Opens the program help, which carries the notes of the installed version.</summary>
    public class WhatsNewCommand : HelpAboutCommandBase
    {
        public override void Execute(object parameter)
        {
            ContextSensitiveHelpController.OpenHelp(HelpTopic.PelneroHelp);
        }
    }

    /// <summary>Opens the system information tool of the operating system.</summary>
    public class SystemInfoCommand : HelpAboutCommandBase
    {
        public override void Execute(object parameter)
        {
            Start("msinfo32.exe");
        }
    }

    /// <summary>Opens the updater folder of the install (Updater_Service), whose programs fetch updates.</summary>
    public class CheckUpdatesCommand : HelpAboutCommandBase
    {
        public override void Execute(object parameter)
        {
            Start(InstallPath("Updater_Service"));
        }
    }

    /// <summary>Opens the data export (DxPort) setup.</summary>
    public class RunExportCommand : HelpAboutCommandBase
    {
        public override void Execute(object parameter)
        {
            DxPortSetupDialog.Launch((System.Windows.Forms.IWin32Window)null);
        }
    }
}
