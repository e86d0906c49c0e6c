/*
 * A menu command that opens the about form over the given parent control. It can always execute,
 * and CanExecuteChanged fires only when RaiseCanExecuteChanged is called.
 */
using System;
using System.Windows.Forms;
using Rallato.Common.MVPCore.Commands;

namespace Rallato.Shared.Forms.Commands
{
    public class AboutMenuCommand : ICommand
    {
        private readonly Control _parent;
       
        public event EventHandler CanExecuteChanged;

        public AboutMenuCommand(Control parent)
        {
            _parent = parent;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            HelpAboutForm.Launch(_parent);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
