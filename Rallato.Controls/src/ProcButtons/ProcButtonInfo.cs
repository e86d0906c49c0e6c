using System;
using System.Runtime.Serialization;

namespace Rallato.Controls.ProcButtons
{
    #region class ProcButtonInfo

    /// <summary>
    /// Information about a procedure button
    /// </summary>
    /// <remarks>This class has been kept only for reading items serialized by these classes.  DO NOT 
    /// use this class to write to the serialization items anymore.
    /// </remarks>
    [Serializable]
    [Obsolete("Use only to read items serialized in G3")]
	public class ProcButtonInfo : ISerializable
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
		public ProcButtonInfo()
		{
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
		public ProcButtonInfo(ProcButtonType ButtonType, string Code, 
			ProcButtonTooltipType TooltipType, string CustomToolTip, 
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

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		public ProcButtonInfo(SerializationInfo info, StreamingContext context)
		{
			// Entries are matched by name, and unknown names are ignored. A missing entry leaves
			// the field at its default: empty strings, an image index of -1 and the zero value of
			// each enum. This works with GetObjectData, which omits empty strings.
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "ButtonType":
						// The target type comes from the field's own value, so the field must be
						// an enum and not a reference type that could be null.
						m_ButtonType = (ProcButtonType)info.GetValue(entry.Name, m_ButtonType.GetType());
						break;
					case "Code":
						// Calling GetType on the empty-string initializer gives typeof(string).
						// Since "Code" is the only entry being read here, field order within the
						// loop does not matter.
						m_Code = (string)info.GetValue(entry.Name, m_Code.GetType());
						break;
					case "TTType":
						m_TooltipType = (ProcButtonTooltipType)info.GetValue(entry.Name, m_TooltipType.GetType());
						break;
					case "CustTT":
						m_CustomToolTip = (string)info.GetValue(entry.Name, m_CustomToolTip.GetType());
						break;
					case "FaceType":
						m_FaceType = (ProcButtonFaceType)info.GetValue(entry.Name, m_FaceType.GetType());
						break;
					case "ImgIndex":
						m_ImageIndex = (int)info.GetValue(entry.Name, m_ImageIndex.GetType());
						break;
					case "FontName":
						m_FontName = (string)info.GetValue(entry.Name, m_FontName.GetType());
						break;
				}
			}
		}

		#endregion

		#region interface implementations

		/// <summary>
		/// Create a clone of this object
		/// </summary>
		/// <returns>Clone of this object</returns>
		public ProcButtonInfo Clone()
		{
			// This is a shallow copy. The strings are immutable and the other fields are value
			// types, so the clone shares no mutable state.
			return this.MemberwiseClone() as ProcButtonInfo;
		}

		#endregion

		#region properties

		/// <summary>
		/// Button type of this button
		/// </summary>
		public ProcButtonType ButtonType
		{
			get { return m_ButtonType; }
			set { m_ButtonType = value; }
		}

		/// <summary>
		/// Procedure code of this button
		/// </summary>
		public string Code
		{
			get { return m_Code; }
			set { m_Code = value; }
		}

		/// <summary>
		/// Tooltip type of this button
		/// </summary>
		public ProcButtonTooltipType TooltipType
		{
			get { return m_TooltipType; }
			set { m_TooltipType = value; }
		}

		/// <summary>
		/// Custom tooltip of this button
		/// </summary>
		public string CustomToolTip
		{
			get { return m_CustomToolTip; }
			set { m_CustomToolTip = value; }
		}

		/// <summary>
		/// Face type of this button
		/// </summary>
		public ProcButtonFaceType FaceType
		{
			get { return m_FaceType; }
			set { m_FaceType = value; }
		}

		/// <summary>
		/// Image index of this button
		/// </summary>
		public int ImageIndex
		{
			get { return m_ImageIndex; }
			set { m_ImageIndex = value; }
		}

		/// <summary>
		/// Font name of this button
		/// </summary>
		public string FontName
		{
			get { return m_FontName; }
			set { m_FontName = value; }
		}

		#endregion

		#region methods

		/// <summary>
		/// Write the necessary data to a SerializationInfo object for serialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Entry names here must match the cases in the deserializing constructor exactly.
			// Renaming either side stops previously saved buttons from reading back that field.
			info.AddValue("ButtonType", m_ButtonType, m_ButtonType.GetType());
			
			// Empty strings are not written. On reading, the field keeps its empty default, so an
			// empty string and an absent entry come back the same. Each Length check throws if the
			// field was set to null.
			if (m_Code.Length > 0)
				info.AddValue("Code", m_Code, m_Code.GetType());
			
			info.AddValue("TTType", m_TooltipType, m_TooltipType.GetType());
			
			if (m_CustomToolTip.Length > 0)
				info.AddValue("CustTT", m_CustomToolTip, m_CustomToolTip.GetType());
			
			info.AddValue("FaceType", m_FaceType, m_FaceType.GetType());
			// The image index is always written, even when it is -1, so a button saved with no
			// image reads back as having no image.
			info.AddValue("ImgIndex", m_ImageIndex, m_ImageIndex.GetType());

			if (m_FontName.Length > 0)
				info.AddValue("FontName", m_FontName, m_FontName.GetType());
		}

		/// <summary>
		/// Apply all this button's characteristics to the provided toolbar button
		/// </summary>
		/// <param name="btn">Button to apply settings to</param>
		/// <param name="images">Image list</param>
		public void Apply(Infragistics.Win.UltraWinToolbars.ButtonTool btn, RallatoImageList images)
		{
			if (btn == null)
				return;

			// The tooltip, face and tag logic matches NewProcButtonInfo.Apply, so an old button
			// displays the same as its converted form.
			if (m_TooltipType == ProcButtonTooltipType.CustomTTType)
				btn.SharedProps.ToolTipText = this.CustomToolTip;
			else
			{
				Rallato.PORep.ProcedureCodeRecord pcr = Rallato.POAssist.RallatoSysCache.ProcedureCodes.LookUpByADACode(m_Code);
				if (pcr != null)
					btn.SharedProps.ToolTipText = pcr.Description;
			}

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
		
			// Here the tag is this legacy object, not a NewProcButtonInfo. Code that reads the tag
			// must handle both types.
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
			if (btn == null || Sharedbtn == null)
				return;

			// Appearance settings go to the shared button and the tag goes to the individual one,
			// which is the same split as in the newer class.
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

			btn.InstanceProps.Tag = this;
		}

		#endregion
	}

	#endregion
}
