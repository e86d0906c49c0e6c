/*
 * Opens the adjustment assignment form modally and reports whether it closed with OK. All
 * overloads end in the IWin32Window-and-note overload, which applies the option flags and disposes
 * the form after it closes. A raw window handle is wrapped in a NativeWindow so that it can serve
 * as the owner.
 */
using System;
using System.Windows.Forms;

namespace Rallato.Shared.Forms
{
    public static class AssignAdjustmentsDialog
    {
        public static bool Launch(IntPtr hWnd, String note, AssignAdjustmentsDialogOptions optins = AssignAdjustmentsDialogOptions.None)
        {
            // AssignHandle wraps the existing handle, so the caller's window becomes the dialog
            // owner without a new window being created.
            var iwin32Window = new NativeWindow();
            iwin32Window.AssignHandle(hWnd);
            return AssignAdjustmentsDialog.Launch(iwin32Window, note, optins);
        }

        public static bool Launch(IWin32Window parent, AssignAdjustmentsDialogOptions optins = AssignAdjustmentsDialogOptions.None)
        {
            return AssignAdjustmentsDialog.Launch(parent, string.Empty, optins);
        }

        public static bool Launch(IWin32Window parent, string note, AssignAdjustmentsDialogOptions optins = AssignAdjustmentsDialogOptions.None)
        {
            var assignAdjustmentForm = new AssignAdjustmentForm();

            if (optins.HasFlag(AssignAdjustmentsDialogOptions.HelpButton))
            {
                assignAdjustmentForm.IsHelpButtonVisible = true;
            }

            if (optins.HasFlag(AssignAdjustmentsDialogOptions.DefaultsButton))
            {
                assignAdjustmentForm.IsDefaultsButtonVisible = true;
            }

            if (optins.HasFlag(AssignAdjustmentsDialogOptions.Note))
            {
                assignAdjustmentForm.IsNoteVisible = true;
                // A note is shown only when the Note flag is set and the text is not blank. For
                // example, a note of "  " leaves the form's note unset.
                if (!string.IsNullOrWhiteSpace(note))
                {
                    assignAdjustmentForm.Note = note;
                }
            }

            // Any result other than OK, including Cancel or closing the window, gives false. The
            // result is captured before Dispose.
            var result = assignAdjustmentForm.ShowDialog(parent) == DialogResult.OK;
            assignAdjustmentForm.Dispose();
            return result;
        }
    }
}
