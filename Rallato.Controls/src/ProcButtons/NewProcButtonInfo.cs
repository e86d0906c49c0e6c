using System;
using Rallato.XMLEngine;

namespace Rallato.Controls.ProcButtons
{
	#region class NewProcButtonInfo

	/// <summary>
	/// Information about a procedure button
	/// </summary>
	[XMLDocument("ProcButton")]
	public class NewProcButtonInfo
	{
		#region private members

		/// <summary>
		/// Button type for this button
		/// </summary>
		private ProcButtonType m_ButtonType;

		/// <summary>
		/// ADA procedure code for this button
		/// </summary>
		private string m_Code = string.Empty;

		/// <summary>
		/// Type of tooltip for this button
		/// </summary>
		private ProcButtonTooltipType m_TooltipType;

		/// <summary>
		/// Custom tooltip for this button
		/// </summary>
		private string m_CustomToolTip = string.Empty;

		/// <summary>
		/// Face type for this button
		/// </summary>
		private ProcButtonFaceType m_FaceType;

		/// <summary>
		/// Index of image for this button
		/// </summary>
		private int m_ImageIndex = -1;

		/// <summary>
		/// Name of font used in this button
		/// </summary>
		private string m_FontName = string.Empty;

		#endregion

		#region constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public NewProcButtonInfo()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pbi">Old button info</param>
		public NewProcButtonInfo(ProcButtonInfo pbi)
		{
			// Copies every setting from a button read from the older serialized format, so a
			// converted button carries over unchanged. Throws if pbi is null.
			m_ButtonType = pbi.ButtonType;
			m_Code = pbi.Code;
			m_TooltipType = pbi.TooltipType;
			m_CustomToolTip = pbi.CustomToolTip;
			m_FaceType = pbi.FaceType;
			m_ImageIndex = pbi.ImageIndex;
			m_FontName = pbi.FontName;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ButtonType">Button type</param>
		/// <param name="Code">Code</param>
		/// <param name="TooltipType">Tooltip type</param>
		/// <param name="CustomToolTip">Custom tooltip</param>
		/// <param name="FaceType">Face type</param>
		/// <param name="ImageIndex">Image index</param>
		/// <param name="FontName">Font name</param>
		public NewProcButtonInfo(ProcButtonType ButtonType, string Code,
			ProcButtonTooltipType TooltipType,  string CustomToolTip,
			ProcButtonFaceType FaceType, int ImageIndex, string FontName)
		{
			m_ButtonType = ButtonType;
			m_Code = Code;
			m_TooltipType = TooltipType;
			m_CustomToolTip = CustomToolTip;
			m_FaceType = FaceType;
			m_ImageIndex = ImageIndex;
			m_FontName = FontName;
		}

		#endregion

		#region properties

		/// <summary>
		/// Button type of this button
		/// </summary>
		[XMLSingleNode("ButtonType")]
		public ProcButtonType ButtonType
		{
			get { return m_ButtonType; }
			set { m_ButtonType = value; }
		}

		/// <summary>
		/// Procedure code of this button
		/// </summary>
		[XMLSingleNode("ButtonCode")]
		public string Code
		{
			get { return m_Code; }
			set { m_Code = value; }
		}

		/// <summary>
		/// Tooltip type of this button
		/// </summary>
		[XMLSingleNode("ButtonTooltipType")]
		public ProcButtonTooltipType TooltipType
		{
			get { return m_TooltipType; }
			set { m_TooltipType = value; }
		}

		/// <summary>
		/// Custom tooltip of this button
		/// </summary>
		[XMLSingleNode("ButtonCustomTooltip")]
		public string CustomToolTip
		{
			get { return m_CustomToolTip; }
			set { m_CustomToolTip = value; }
		}

		/// <summary>
		/// Face type of this button
		/// </summary>
		[XMLSingleNode("ButtonFaceType")]
		public ProcButtonFaceType FaceType
		{
			get { return m_FaceType; }
			set { m_FaceType = value; }
		}

		/// <summary>
		/// Image index of this button
		/// </summary>
		[XMLSingleNode("ButtonImageIndex")]
		public int ImageIndex
		{
			get { return m_ImageIndex; }
			set { m_ImageIndex = value; }
		}

		/// <summary>
		/// Font name of this button
		/// </summary>
		[XMLSingleNode("ButtonFontName")]
		public string FontName
		{
			get { return m_FontName; }
			set { m_FontName = value; }
		}

		#endregion

		#region methods

		/// <summary>
		/// Apply all this button's characteristics to the provided toolbar button
		/// </summary>
		/// <param name="btn">Button to apply settings to</param>
		/// <param name="images">Image list</param>
		public void Apply(Infragistics.Win.UltraWinToolbars.ButtonTool btn, RallatoImageList images)
		{
			if (btn == null)
				return;

			// Any tooltip type other than the custom one falls back to the procedure code's
			// description.
			if (m_TooltipType == ProcButtonTooltipType.CustomTTType)
				btn.SharedProps.ToolTipText = this.CustomToolTip;
			else
			{
				// If the code is not found in the cached procedure codes, the tooltip is left as
				// it was rather than cleared.
				Rallato.PORep.ProcedureCodeRecord pcr = Rallato.POAssist.RallatoSysCache.ProcedureCodes.LookUpByADACode(m_Code);
				if (pcr != null)
					btn.SharedProps.ToolTipText = pcr.Description;
			}

			// A text face sets only the font name. An image face with an index outside the image
			// list changes neither the image nor the display style, so the button keeps its
			// previous look.
			if (this.FaceType == ProcButtonFaceType.TextButtonFaceType)
			{
				btn.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
				btn.SharedProps.AppearancesSmall.Appearance.FontData.Name = m_FontName;
			}
			else if (m_ImageIndex >= 0 && m_ImageIndex < images.Count)
			{
				btn.SharedProps.AppearancesSmall.Appearance.Image = images[m_ImageIndex];
				btn.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			}

			// Tagging the button with this object lets a click handler find which procedure button
			// was pressed.
			btn.InstanceProps.Tag = this;
		}

		/// <summary>
		/// Apply all this button's characteristics to the provided toolbar buttons
		/// </summary>
		/// <remarks>This method is meant to be called when adding a procedure button to the shared
		/// procedure toolbar.  It applies characteristics to both the shared button and the
		/// individual toolbar's button.
		/// </remarks>
		/// <param name="Sharedbtn">Shared button to apply settings to</param>
		/// <param name="btn">Individual button to apply settings to</param>
		/// <param name="images">Image list</param>
		public void Apply(Infragistics.Win.UltraWinToolbars.ButtonTool Sharedbtn,
			Infragistics.Win.UltraWinToolbars.ButtonTool btn, RallatoImageList images)
		{
			// Both buttons must exist; if either is null, nothing is applied to either one.
			if (btn == null || Sharedbtn == null)
				return;

			// Tooltip, face and image go on the shared button's SharedProps, so every toolbar
			// instance of the tool shows them.
			if (m_TooltipType == ProcButtonTooltipType.CustomTTType)
				Sharedbtn.SharedProps.ToolTipText = this.CustomToolTip;
			else
			{
				Rallato.PORep.ProcedureCodeRecord pcr = Rallato.POAssist.RallatoSysCache.ProcedureCodes.LookUpByADACode(m_Code);
				if (pcr != null)
					Sharedbtn.SharedProps.ToolTipText = pcr.Description;
			}

			if (this.FaceType == ProcButtonFaceType.TextButtonFaceType)
			{
				Sharedbtn.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
				Sharedbtn.SharedProps.AppearancesSmall.Appearance.FontData.Name = m_FontName;
			}
			else if (m_ImageIndex >= 0 && m_ImageIndex < images.Count)
			{
				Sharedbtn.SharedProps.AppearancesSmall.Appearance.Image = images[m_ImageIndex];
				Sharedbtn.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			}

			// Only the individual button gets the tag, because Tag lives in InstanceProps and
			// belongs to that one instance.
			btn.InstanceProps.Tag = this;
		}

		#endregion
	}

	#endregion
}
