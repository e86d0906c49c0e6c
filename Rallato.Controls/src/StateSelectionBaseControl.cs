using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Rallato.Controls
{
  /// <summary>
  /// Shared base for the area panels: holds the single-or-multiple selection flag and the
  /// checked/unchecked colouring.
  /// </summary>
  public class StateSelectionBaseControl : UserControl
  {
    // Required designer variable.
    private System.ComponentModel.Container components = null;
    protected bool m_allowMSelect = true;

    public StateSelectionBaseControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Changing this does not clear an existing multi-selection; it is only enforced on the next
    /// box that becomes checked.
    /// </summary>
    public bool AllowMultipleSelection
    {
      get { return m_allowMSelect; }
      set { m_allowMSelect = value; }
    }

    /// <summary>
    /// Skips the box that was just checked so the single-selection sweep can list every box,
    /// including the sender.
    /// </summary>
    protected void Uncheck(CheckBox sender, CheckBox other)
    {
      if (sender != other)
      {
        other.Checked = false;
      }
    }

    /// <summary>
    /// Checked buttons use the highlight text on a dark control background so the pressed state
    /// stays visible over the image.
    /// </summary>
    protected void SetCheckBoxColors(CheckBox cb)
    {
      if (cb.Checked)
      {
        cb.ForeColor = SystemColors.HighlightText;
        cb.BackColor = SystemColors.ControlDark;
      }
      else
      {
        cb.ForeColor = SystemColors.WindowText;
        cb.BackColor = SystemColors.Control;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      // 
      // StateSelectionBaseControl
      // 
      this.Name = "UserControl1";
      this.Size = new System.Drawing.Size(152, 150);

    }
    #endregion
  }
}
