/*
 * Shows a log viewer. Each Show overload fills in defaults (empty header, no print command) and
 * funnels into the last one, which builds a LogForm with the title, header and print command,
 * pairs it with a LogPresenter over the source, and launches it against the parent. The IntPtr
 * overloads first wrap the raw handle in a NativeWindow so it can act as that IWin32Window parent.
 */
using System.Windows.Forms;

using Rallato.Common.MVPCore.Commands;
using Rallato.Shared.Forms.Log;

namespace Rallato.Shared.Forms
{
    public static class LogBox
    {
        public static void Show(ILogSource source, System.IntPtr parentHanlde, string title)
        {
            Show(source, parentHanlde, title, string.Empty);
        }

        public static void Show(ILogSource source, System.IntPtr parentHanlde, string title, string header)
        {
            Show(source, parentHanlde, title, header, null);
        }

        public static void Show(ILogSource source, System.IntPtr parentHanlde, string title, string header, ICommand printCommand)
        {
            NativeWindow window = new NativeWindow();
            // AssignHandle lets the NativeWindow stand for an existing window handle without
            // creating a new window.
            window.AssignHandle(parentHanlde);
            Show(source, window, title, header, printCommand);
        }

        public static void Show(ILogSource source, IWin32Window parent, string title)
        {
            Show(source, parent, title, string.Empty);
        }

        public static void Show(ILogSource source, IWin32Window parent, string title, string header)
        {
            Show(source, parent, title, header, null);
        }

        public static void Show(ILogSource source, IWin32Window parent, string title, string header, ICommand printCommand)
        {
            LogForm form = new LogForm() { Text = title, HeaderText = header, PrintCommand = printCommand };
            LogPresenter presenter = new LogPresenter(form, source);
            presenter.Launch(true, parent);
        }
    }
}
