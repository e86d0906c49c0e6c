using System.Windows.Forms;

namespace Rallato.Controls
{
    /// <summary>The date picker inside <see cref="RallatoDateTimePicker"/>; its callers use the DateTimePicker members.</summary>
    public class RallatoDatePickerEx : DateTimePicker
    {
    }
}
