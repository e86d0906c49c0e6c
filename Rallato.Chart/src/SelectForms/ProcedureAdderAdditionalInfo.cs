/*
 * A plain holder for the extra details a procedure may need: five surface flags, a class-five
 * flag, one quadrant and one sextant. Every flag starts false and both enum fields start at their
 * zero value.
 */
using Rallato.PORep;

namespace Rallato.Chart.SelectForms
{
	/// <summary>
	/// Summary description for ProcedureAdderAdditionalInfo.
	/// </summary>
	public class ProcedureAdderAdditionalInfo
	{
		private bool m_mesial = false;
		private bool m_occlusal = false;
		private bool m_distal = false;
		private bool m_lingual = false;
		private bool m_facial = false;
		private bool m_classFive = false;
		/// <summary>
		/// Zero is whatever member of EProcedureQuadrant has the underlying value 0, and the same
		/// holds for the sextant field below.
		/// </summary>
		private EProcedureQuadrant m_quad = 0;
		private EProcedureSextant m_sextant = 0;

		public ProcedureAdderAdditionalInfo() {}

		/// <summary>
		/// ClassFive counts as a selected surface here, while Quad and Sextant are not checked at
		/// all.
		/// </summary>
		public bool IsAtLeastOneSurfaceSelected() 
		{ 
			return m_mesial || m_occlusal || m_distal || m_lingual || m_facial || m_classFive;
		}

		public bool Mesial{get{ return m_mesial;} set{ m_mesial = value;}}
		public bool Distal{get{ return m_distal;} set{ m_distal = value;}}
		public bool Occlusal{get{ return m_occlusal;} set{ m_occlusal = value;}}
		public bool Lingual{get{ return m_lingual;} set{ m_lingual = value;}}
		public bool Facial{get{ return m_facial;} set{ m_facial = value;}}
		public bool ClassFive{get{ return m_classFive;} set{ m_classFive = value;}}
		public EProcedureQuadrant Quad{get{ return m_quad;} set{ m_quad = value;}}
		public EProcedureSextant Sextant{get{ return m_sextant;} set{ m_sextant = value;}}


	}
}
