/*
 * Records which chart-notation mode is checked as a toolbar tool index in m_notationState, leaves
 * edit mode if it was on, unchecks the view and edit tools, and disables the notations submenu.
 */
namespace Rallato.Chart {
	public partial class ChartForm : System.Windows.Forms.Form, Rallato.Customizer.ILayoutMananger, Rallato.Customizer.ICustomizable {
		private void SaveNotationState() {
			if(m_chartNotation != null) {
				// Zero means no mode was checked; later checks overwrite earlier ones, so edit
				// outranks always-view, which outranks view.
				m_notationState = 0;
				int i = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
				Infragistics.Win.UltraWinToolbars.StateButtonTool st = (Infragistics.Win.UltraWinToolbars.StateButtonTool) ToolbarsManager.Tools.GetItem(i);
				if(st.Checked) m_notationState = i;
				i = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
				Infragistics.Win.UltraWinToolbars.StateButtonTool st2 = (Infragistics.Win.UltraWinToolbars.StateButtonTool) ToolbarsManager.Tools.GetItem(i);
				if(st2.Checked) m_notationState = i;
				i = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
				Infragistics.Win.UltraWinToolbars.StateButtonTool st3 = (Infragistics.Win.UltraWinToolbars.StateButtonTool) ToolbarsManager.Tools.GetItem(i);
				if(st3.Checked) m_notationState = i;
				// turn off edit mode if needed
				if(st3.Checked && m_chartNotation != null && m_selectedPatient.IsValidPatient) {
					m_chartingControl.SelectionEnabled = true;
					m_chartingControl.RightClickEnabled = true;
					CloseNotations();
				}
				// Always-view is not unchecked.
				st3.Checked = false;
				st.Checked = false;
			}
			// This runs even with no notation, so the submenu ends up disabled in both cases.
			ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
		}
	}
}
