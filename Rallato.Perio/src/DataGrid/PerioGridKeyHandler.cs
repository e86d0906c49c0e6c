using System.Windows.Forms;
using Rallato.Perio.Common;

namespace Rallato.Perio.DataGrid
{
    /// <summary>
    /// Turns keys pressed in the perio grid into navigator commands, the same way the numeric pad
    /// does for its buttons: digits enter a value at the cursor, '/' or '\' add ten to the next
    /// digit (the "1-" key), '+' negates it; arrows move the cursor, Tab and Enter follow the
    /// entry script, B and S toggle bleeding and suppuration, Delete and Backspace blank the cell.
    /// </summary>
    public class PerioGridKeyHandler : IPerioGridKeyHandler
    {
        private IMainNavigator _navigator;
        private bool _oneMinus;
        private bool _plus;

        public void InjectNavigator(IMainNavigator navigator)
        {
            _navigator = navigator;
        }

        /// <summary>
        /// Returns true when the key was handled. Without a navigator nothing is handled.
        /// </summary>
        public bool KeyPressed(Keys keyData)
        {
            if (_navigator == null)
            {
                return false;
            }

            Keys key = keyData & Keys.KeyCode;
            Keys modifiers = keyData & Keys.Modifiers;

            if (modifiers == Keys.Control)
            {
                switch (key)
                {
                    case Keys.Z:
                        return _navigator.Undo();
                    case Keys.Y:
                        return _navigator.Redo();
                    default:
                        return false;
                }
            }
            if (modifiers != Keys.None && modifiers != Keys.Shift)
            {
                return false;
            }

            if (modifiers == Keys.None)
            {
                if (key >= Keys.D0 && key <= Keys.D9)
                {
                    NumberStruck(key - Keys.D0);
                    return true;
                }
                if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                {
                    NumberStruck(key - Keys.NumPad0);
                    return true;
                }
            }

            switch (key)
            {
                case Keys.OemQuestion:
                case Keys.OemBackslash:
                case Keys.Divide:
                    _oneMinus = true;
                    return true;
                case Keys.Oemplus:
                case Keys.Add:
                    _plus = true;
                    return true;
                case Keys.Up:
                    _navigator.NavigateUp();
                    return true;
                case Keys.Down:
                    _navigator.NavigateDown();
                    return true;
                case Keys.Left:
                    _navigator.NavigateLeft();
                    return true;
                case Keys.Right:
                    _navigator.NavigateRight();
                    return true;
                case Keys.Tab:
                case Keys.Enter:
                    if (modifiers == Keys.Shift)
                        _navigator.NavigatePreviousInScript();
                    else
                        _navigator.NavigateNextInScript(true);
                    return true;
                case Keys.PageDown:
                    _navigator.NavigateNextTooth();
                    return true;
                case Keys.PageUp:
                    _navigator.NavigatePreviousTooth();
                    return true;
                case Keys.Home:
                    _navigator.GoToScriptBegin();
                    return true;
                case Keys.Delete:
                case Keys.Back:
                    _navigator.ClearCurrentCell();
                    return true;
                case Keys.B:
                    _navigator.ToggleBleeding();
                    return true;
                case Keys.S:
                    _navigator.ToggleSuppuration();
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Enters a digit (0-9) with the pending "1-" and "+" modifiers, then clears them.
        /// </summary>
        public void NumberStruck(int number)
        {
            int value = number;
            if (_oneMinus)
            {
                value += 10;
            }
            if (_plus)
            {
                value = -value;
            }
            _oneMinus = false;
            _plus = false;
            if (_navigator != null)
            {
                _navigator.InputNumberToCurrentMeasurement(value);
            }
        }
    }
}
