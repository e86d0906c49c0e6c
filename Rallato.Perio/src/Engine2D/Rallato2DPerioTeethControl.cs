/*
 * Paints a periodontal chart for 32 teeth into the control, into a PNG file, or into a bitmap the
 * caller supplies. Painting has two layers. PaintBackground draws the backdrop, the center line,
 * the side legends and the gingival ruler lines. PaintTeeth then draws every tooth image and calls
 * PaintPerio, which picks tooth index ranges for the current view flavor and passes each range to
 * PaintPerioRange. That method draws the data tables, the MGJ, gingival margin and CAL curves,
 * pocket depth bars, and the bleeding, furcation and mobility icons. m_Matrix maps chart units to
 * pixels, and PaintBackground sets m_TransGingivalLineSize, which every curve and bar uses, so the
 * background must be painted before the teeth.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Rallato.Perio.Common;
using Rallato.PerioResources;

namespace Rallato.Perio.Engine2D
{
	/// <summary>
	/// Summary description for Rallato2DTeethControl.
	/// </summary>
	public class Rallato2DPerioTeethControl : Rallato2DPerioTeethBase
	{
		#region Protected Member Variables
		/// <summary>
		/// Source of every per-site measurement. PaintPerio draws no overlay while this is null,
		/// and PaintTeeth then falls back to US tooth numbering.
		/// </summary>
		protected IGraphicalPerioData graphicalPerioData = null;
		/// <summary>
		/// When true, the backdrop is skipped, data cells are outlined instead of filled, and data
		/// text is black. CloneCurrentView sets it for one export and resets it to false in its
		/// finally block; PaintToBitmap sets it to true.
		/// </summary>
		protected bool m_ExcludeBackground = false;
		/// <summary>
		/// Told about a view change through ViewChanged when the user right-clicks outside the Full
		/// view; the check in Teeth2DControl_MouseDown allows it to be null.
		/// </summary>
		protected IPerioChartForm m_PerioChartForm = null;
		#endregion Protected Member Variables

		#region Private Member Variables
		/// <summary>
		/// Marks a site with no measurement. The cell text shows nothing for it, DrawFacialLine
		/// draws such a site at zero, and DrawPocketDepth draws no bar for it.
		/// </summary>
		private const int NO_DATA = -100;
		/// <summary>
		/// The offset tables below are all rebuilt from m_PerioView in ViewDataChanged.
		/// PaintPerioRange reads the tables whose names contain "d" (data) when m_DataView is true
		/// and the plain ones otherwise. They give per-tooth positions for curve sites, bleeding
		/// icons, furcation icons and mobility icons.
		/// </summary>
		private PerioToothDataOffsetArray m_ptdoa;
		private PerioToothBloodDataOffsetArray m_ptbdoa;
		private PerioToothMobilityDataArray m_ptmda;
		private PerioToothFurcationDataOffsetArray m_ptfdo;
		private PerioToothOffsetArray m_ptoa;
		private PerioToothBloodOffsetArray m_ptboa;
		private PerioToothMobilityArray m_ptma;
		private PerioToothFurcationOffsetArray m_ptfo;
		/// <summary>
		/// Gives the upper and lower Y offsets and the total height of the data table block that
		/// PaintPerioRange draws in data view.
		/// </summary>
		private DataRectangleArray m_dra;
		/// <summary>
		/// Divisor applied to the column width to size the vertical FACIAL/LINGUAL end title in
		/// DrawDataRectangle.
		/// </summary>
		private PerioDataFacialLingualFontFactor m_pdflff;
		/// <summary>
		/// Gives the Y offsets of the D/C/M letter row between the facial and lingual tables;
		/// GetYOffset(true) is used for the upper row and GetYOffset(false) for the lower row.
		/// </summary>
		private PerioDCMMCDArray m_pDCMMCD;
		#endregion Private Member Variables
		
		#region Protected Fields
		/// <summary>
		/// Only X and Y are written here: Teeth2DControl_MouseDown stores the left-button press
		/// point while selection is enabled.
		/// </summary>
		protected Rectangle m_SelectionRect = new Rectangle(0,0,0,0);
		/// <summary>
		/// Changing this through the property clears the current selection first.
		/// </summary>
		protected ToothControlSelectionType m_SelectionType = ToothControlSelectionType.Multiple;
		protected bool m_ShowMucogingivalJunction = true;
		protected bool m_ShowFurcation = true;
		protected bool m_ShowMobility = true;
		/// <summary>
		/// When false, left-button presses no longer record a point in m_SelectionRect.
		/// </summary>
		protected bool m_selectionEnabled = true;
		#endregion Protected Fields

		#region Constructor
		/// <summary>
		/// InitializeComponent runs first, so the Resize and MouseDown handlers are attached before
		/// Init builds the teeth and image sets. The chart form is stored before Init runs.
		/// </summary>
		public Rallato2DPerioTeethControl(bool aDataView, IPerioChartForm perioChartForm)
		{
			InitializeComponent();

			m_PerioChartForm = perioChartForm;
			Init(aDataView);
		}
		/// <summary>
		/// Sets up the view flags, rebuilds the layout through the view-changed delegate, enables
		/// buffered painting, loads the tooth image set chosen in the preferences, and creates one
		/// drawing tool per treatment state.
		/// </summary>
		protected override void Init(bool aDataView)
		{
			m_DataView = aDataView;
			// Sets the gingival ruler step in chart units: 14 in data view and 21 in chart view.
			// ViewDataChanged repeats this choice, so both places must keep the same values.
			if (m_DataView)
			{
				m_GingivalLineSize = 14;
			}
			else
			{
				m_GingivalLineSize = 21;
			}
			// A flavor of None would make PaintPerio draw no range, so the control starts in the
			// Full view unless a flavor was already chosen.
			if(m_PerioView == EPerioViewFlavor.None)
			{
				m_PerioView = EPerioViewFlavor.Full;
			}
			// Runs the view-changed delegate here so the layout reflects m_DataView and
			// m_PerioView before the teeth are built.
			OnViewDataChanged();

			// Set Double Buffering styles for flickerphobes
			SetStyle(ControlStyles.UserPaint, true);
			// With UserPaint and AllPaintingInWmPaint, the backdrop (OnPaintBackground) and the
			// teeth (OnPaint) are both painted during WM_PAINT into the double buffer, so the
			// screen never shows the backdrop without teeth.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);

			// GCPref is non-null only when VP is non-null, so reading VP.ToothStyle inside this
			// check cannot meet a null VP. Without preferences the Custom set is used.
			EToothSets toothStyle = EToothSets.Custom;
			if( this.GCPref != null )
				toothStyle = VP.ToothStyle;
			this.m_CurrentToothSet = toothStyle;

			// The tooth collection is created before the image set and implant images are applied
			// to it.
			InitTeeth();
			SetTeethImageSet(toothStyle);
			SetImplantImages();
			
			// The array is indexed by the TreatmentAreaState value cast to int; each of the five
			// states gets its own color.
			m_DrawingTools[(int)TreatmentAreaState.Missing] = new TreatmentDrawingTools(Color.Red);
			m_DrawingTools[(int)TreatmentAreaState.Implant] = new TreatmentDrawingTools(Color.Blue);
			m_DrawingTools[(int)TreatmentAreaState.Extracted] = new TreatmentDrawingTools(Color.Gray);
			m_DrawingTools[(int)TreatmentAreaState.ForExtraction] = new TreatmentDrawingTools(Color.LightGray);
			m_DrawingTools[(int)TreatmentAreaState.Remaining] = new TreatmentDrawingTools(Color.Green);
		}

		/// <summary>
		/// Sets the control's back color and name and attaches the Resize and MouseDown handlers.
		/// The constructor calls it before Init.
		/// </summary>
		protected void InitializeComponent() 
		{
			// 
			// Rallato2DTeethControl
			// 
			this.BackColor = SystemColors.Control;
			this.Name = "Rallato2DTeethControl";
			this.Resize += new System.EventHandler(this.Teeth2DControl_Resize);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Teeth2DControl_MouseDown);
		}
		#endregion Constructor

		#region Public Methods
		/// <summary>
		/// A public, null-checked way to run the view-changed delegate, for example after a caller
		/// changes the data view or the flavor.
		/// </summary>
		public void CallDataChanged()
		{
			if (OnViewDataChanged != null)
				OnViewDataChanged();
		}
		#endregion Public Methods
		
		#region Protected Methods
		/// <summary>
		/// Brings every layout object in line with the current m_DataView and m_PerioView. It
		/// copies the DataView flag into each tooth bitmap set, resets the ruler step, and creates
		/// new offset, border, font, D/C/M and bitmap-size tables for the flavor. Any change to the
		/// flavor or to the data view must pass through here before painting, or positions come
		/// from the old tables.
		/// </summary>
		protected override void ViewDataChanged()
		{
			if (m_Images != null && m_Images.ToothImageSetCollection != null)
			{
				foreach (RallatoToothBmpSet bset in m_Images.ToothImageSetCollection)
				{
					bset.DataView = m_DataView;
				}
			}
			if (m_DataView)
			{
				m_GingivalLineSize = 14;
			}
			else
			{
				m_GingivalLineSize = 21;
			}
			// Every table is created fresh for the same flavor, including the base-class m_pdbf
			// and m_bsf, so no table is left sized for another view.
			m_ptdoa = new PerioToothDataOffsetArray(m_PerioView);
			m_ptbdoa = new PerioToothBloodDataOffsetArray(m_PerioView);
			m_ptmda = new PerioToothMobilityDataArray(m_PerioView);
			m_ptfdo = new PerioToothFurcationDataOffsetArray(m_PerioView);
			m_dra = new DataRectangleArray(m_PerioView);
			m_pdbf = new PerioDataBorderFactor(m_PerioView);
			m_pdflff = new PerioDataFacialLingualFontFactor(m_PerioView);
			m_pDCMMCD = new PerioDCMMCDArray(m_PerioView);
			m_ptoa = new PerioToothOffsetArray(m_PerioView);
			m_ptboa = new PerioToothBloodOffsetArray(m_PerioView);
			m_ptma = new PerioToothMobilityArray(m_PerioView);
			m_ptfo = new PerioToothFurcationOffsetArray(m_PerioView);
			m_bsf = new BitmapSizeFactors(m_PerioView);
		}
		
		/// <summary>
		/// Renders the chart at a given size and saves it as a PNG file. The control itself is set
		/// to newWidth by newHeight, and painting then follows the same order as on screen:
		/// backdrop, then teeth and the perio overlay. The control keeps the new size after the
		/// call.
		/// </summary>
		public void CloneCurrentView(string fileName, bool excludeBackground,
			int newWidth, int newHeight)
		{
			Width = newWidth;
			Height = newHeight;
			// The outer finally sets the flag back to false whether or not saving succeeds.
			m_ExcludeBackground = excludeBackground;
			try
			{
				Bitmap backBuffer = new Bitmap(Width, Height);
				try
				{
					// Create a back buffer and get a graphics object from it
					Graphics WindowGraphics = Graphics.FromImage(backBuffer);
					try
					{
						PaintOptions MyPaintOptions = new PaintOptions();
						// Gingival ruler lines follow VP.ShowGingivaLines when chart preferences
						// exist and are drawn otherwise.
						MyPaintOptions.DrawGingivalLines = (this.GCPref != null) ? VP.ShowGingivaLines : true;

						// Paint it white, too
						if (excludeBackground)
						{
							using (SolidBrush backgroundBrush = new SolidBrush(Color.White))
							{
								RectangleF r = new RectangleF(0, 0, Width, Height);
								WindowGraphics.FillRectangle(backgroundBrush, r);
							}
						}
						// Paint Background
						PaintBackground(WindowGraphics, MyPaintOptions);

						// Paint teeth
						PaintTeeth(WindowGraphics);

						// Save the bitmap to the specified file
						backBuffer.Save(fileName, ImageFormat.Png);
					}
					finally
					{
						WindowGraphics.Dispose();
					}
				}
				finally
				{
					// The nested try/finally blocks dispose the Graphics and then the bitmap even
					// when Save throws; the exception still reaches the caller.
					backBuffer.Dispose();
				}
			}
			finally
			{
				m_ExcludeBackground = false;
			}
		}
		#endregion Protected Methods

		#region Public Properties
		public ToothControlSelectionType SelectionType
		{
			get
			{
				return m_SelectionType;
			}
			set
			{
				// The existing selection is cleared before the mode changes, so a multi-tooth
				// selection is not carried into a single-selection mode.
				SelectedToothPositions = null;
				m_SelectionType = value;
			}
		}
		/// <summary>
		/// Counted on each read by walking the whole tooth collection; an empty collection gives 0.
		/// </summary>
		public int SelectionCount
		{
			get
			{
				int count = 0;
				foreach (PerioTooth2D tooth in this.m_ToothCollection)
				{
					if (tooth.Selected)
						count++;
				}
				return count;
			}
		}
		public IGraphicalPerioData GraphicalPerioData
		{
			get
			{
				return graphicalPerioData;
			}
			set
			{
				graphicalPerioData = value;
			}
		}

		/// <summary>
		/// Read by PaintPerioRange: when false, neither the facial nor the lingual MGJ curve is
		/// drawn.
		/// </summary>
		public bool ShowMucogingivalJunction
		{
			get
			{
				return m_ShowMucogingivalJunction;
			}
			set
			{
				m_ShowMucogingivalJunction = value;
			}
		}
		public bool ShowBleeding
		{
			get
			{
				return m_ShowBleeding;
			}
			set
			{
				m_ShowBleeding = value;
			}
		}
		public bool ShowSuppuration
		{
			get
			{
				return m_ShowSuppuration;
			}
			set
			{
				m_ShowSuppuration = value;
			}
		}
		/// <summary>
		/// When false, PaintPerioRange draws no furcation icons, whatever the data holds.
		/// </summary>
		public bool ShowFurcation
		{
			get
			{
				return m_ShowFurcation;
			}
			set
			{
				m_ShowFurcation = value;
			}
		}
		/// <summary>
		/// When false, PaintPerioRange draws no mobility icon for any tooth.
		/// </summary>
		public bool ShowMobility
		{
			get
			{
				return m_ShowMobility;
			}
			set
			{
				m_ShowMobility = value;
			}
		}
		/// <summary>
		/// Passed to the gingival margin curves as drawProbeDepth, so pocket depth bars are drawn
		/// only along those curves, never along the MGJ or CAL curves.
		/// </summary>
		public bool ShowProbeDepth
		{
			get
			{
				return m_ShowProbeDepth;
			}
			set
			{
				m_ShowProbeDepth = value;
			}
		}
		#endregion Public Properties

		#region Protected Methods
		/// <summary>
		/// Paints the layer beneath the teeth: the backdrop, the center line, the R/L,
		/// FACIAL/LINGUAL and MAXILLARY/MANDIBULAR legends, and the gingival ruler lines. pnt is a
		/// reusable scratch pair. Each step writes chart coordinates into it, passes them through
		/// m_Matrix, and then often replaces X with pixel edges, so the steps depend on their
		/// order.
		/// </summary>
		protected void PaintBackground(Graphics WindowGraphics, PaintOptions PaintOpts)
		{
			PointF[] pnt = new PointF[2];

			pnt[0] = new PointF(0,0);
			pnt[1] = new PointF(0,0);

			// pnt holds the chart origin here. The backdrop transforms it to find the pixel Y of
			// the center line, which splits the gradient.
			MyPaintColorBackdrop(WindowGraphics, PaintOpts, pnt);
			
			// Draw the center line
			Pen MyCenterLinePen = new Pen(PaintOpts.CenterLineColor, 1.5f);

			// Only the transformed Y of the chart's zero line is kept. X is then set to 20% and
			// 80% of the width; a 1000-pixel-wide control gets a line from 200 to 800.
			pnt[0].X = -1440;
			pnt[0].Y = 000;
			pnt[1].X = 1440;
			pnt[1].Y = 000;
			m_Matrix.TransformPoints(pnt);
			// ClientRectangle.Left is the client origin, so this is in effect the client width.
			float widthDiff = ClientRectangle.Width - ClientRectangle.Left;
			pnt[0].X = widthDiff * .20f;
			pnt[1].X = widthDiff * .80f;
			WindowGraphics.DrawLine(MyCenterLinePen, pnt[0], pnt[1]);
			
			RectangleF gRect = new RectangleF();
			// Drawing on the left side
			gRect.X = widthDiff * .05f;
			gRect.Width = widthDiff * .15f;
			gRect.Y = pnt[1].Y;
			gRect.Height = 1;
			// In virtual mode this call overwrites widthDiff and the X values of pnt, so the edges
			// are set again just below.
			MyDrawCenterLine(WindowGraphics, PaintOpts, ref gRect, ref widthDiff, pnt);
			
			// Legends use the virtual bitmap width while printing and the client edges on screen.
			if (m_VirtualDraw)
			{
				pnt[0].X = 0;
				pnt[1].X = m_VirtualClientSize.Width - 1;
			}
			else
			{
				pnt[0].X = ClientRectangle.Left;
				pnt[1].X = ClientRectangle.Right;
			}
			// Draw R and L
			if (VP == null || VP.ShowLeftRightLegend)
			{
				// The R/L font is a quarter of the tooth window width. Any size under 1 is raised
				// to 1, because Font rejects sizes of zero or less.
				float fontSize = m_ToothWindowSize.Width / 4;
				
				if (fontSize < 1f)
					fontSize = 1;
				// Printing, or having no preferences, gives black legends; on screen the
				// preference's mobility color is used.
				SolidBrush drawBrush = new SolidBrush((m_VirtualDraw || VP == null) ? 
					Color.Black : VP.GetColor(ColorPreference.MobilityColor));
				try
				{
					Font LetterFont = new Font("Arial", fontSize, FontStyle.Bold);

					// Single maxillary quadrants move the R/L row to chart Y -30 and single
					// mandibular quadrants to +40. Other flavors keep the center-line Y found
					// above.
					if (m_PerioView == EPerioViewFlavor.MaxillaryRight
						|| m_PerioView == EPerioViewFlavor.MaxillaryLeft)
					{
						PointF[] lpnt = new PointF[2];
						lpnt[0] = new PointF(-1440, -30);
						lpnt[1] = new PointF(1440, -30);
						m_Matrix.TransformPoints(lpnt);
						pnt[0].Y = lpnt[0].Y;
						pnt[1].Y = lpnt[1].Y;
					}
					else if (m_PerioView == EPerioViewFlavor.MandibularLeft
						|| m_PerioView == EPerioViewFlavor.MandibularRight)
					{
						PointF[] lpnt = new PointF[2];
						lpnt[0] = new PointF(-1440, 40);
						lpnt[1] = new PointF(1440, 40);
						m_Matrix.TransformPoints(lpnt);
						pnt[0].Y = lpnt[0].Y;
						pnt[1].Y = lpnt[1].Y;
					}
					// MyDrawRandL disposes LetterFont in its own finally block, so a new font is
					// created for the next labels rather than reusing this one.
					MyDrawRandL(WindowGraphics, pnt, drawBrush, LetterFont);

					fontSize = m_ToothWindowSize.Width / 8;
					
					if (fontSize < 1f)
						fontSize = 1;
					LetterFont = new Font("Arial", fontSize, FontStyle.Bold);
					try
					{
						// Drawing on the left side
						pnt[0].X = -2400;
						pnt[0].Y = -100;
						pnt[1].X = -2400;
						pnt[1].Y = 100;
						m_Matrix.TransformPoints(pnt);

						if (m_VirtualDraw)
						{
							pnt[0].X = 0;
							pnt[1].X = pnt[0].X;
						}
						else
						{
							pnt[0].X = ClientRectangle.Left;
							pnt[1].X = pnt[0].X;
						}

						StringFormat drawFormat = new StringFormat(StringFormatFlags.NoWrap |
							StringFormatFlags.NoClip);
						try
						{
							// Besides drawing LINGUAL, this call overwrites pnt X with the right
							// edge, which is why the coordinates are rebuilt before the next step.
							MyDrawFacialLingual(WindowGraphics,
								pnt, drawBrush, LetterFont, drawFormat);

							// Drawing on the left side
							pnt[0].X = -2400;
							pnt[0].Y = -1250;
							pnt[1].X = 2400;
							pnt[1].Y = 1250;
							m_Matrix.TransformPoints(pnt);

							if (m_VirtualDraw)
							{
								pnt[0].X = 0;
								pnt[1].X = pnt[0].X;
							}
							else
							{
								pnt[0].X = ClientRectangle.Left;
								pnt[1].X = pnt[0].X;
							}
							// MyDrawMaxMand positions its labels from ClientRectangle alone and
							// ignores pnt; MyDrawFacialLingual2 uses the rows just computed.
							MyDrawMaxMand(WindowGraphics, drawBrush, LetterFont, drawFormat);
							MyDrawFacialLingual2(WindowGraphics, pnt, drawBrush, LetterFont, drawFormat);
						}
						finally
						{
							drawFormat.Dispose();
						}
					}
					finally
					{
						LetterFont.Dispose();
					}
				}
				finally
				{
					drawBrush.Dispose();
				}
			}
			// Transforms one ruler step (chart Y 910 to 910 plus the step) to find its height in
			// pixels. For example, a vertical scale of 0.2 with a step of 21 gives 4.2 pixels. The
			// step is computed even when ruler lines are hidden, because the curves and pocket
			// bars are scaled by it.
			pnt[0].X = -2400;
			pnt[1].X = -2400;
			pnt[0].Y = 910;
			pnt[1].Y = 910 + m_GingivalLineSize;
			m_Matrix.TransformPoints(pnt);
			m_TransGingivalLineSize = pnt[1].Y - pnt[0].Y;
			if (PaintOpts.DrawGingivalLines)
				DrawGingivalLineToBitmap(WindowGraphics, pnt);
		}
		/// <summary>
		/// Draws the FACIAL labels in chart view only, first left-aligned at the left edge and then
		/// right-aligned at the right edge. pnt[0] and pnt[1] carry the two transformed rows. While
		/// printing, each flavor has its own pixel nudges. On screen, the pnt[0] row is skipped for
		/// MaxillaryLeftRight and both mandibular quadrants, and the pnt[1] row is skipped for
		/// MaxillaryRightLeft and both maxillary quadrants.
		/// </summary>
		private void MyDrawFacialLingual2(Graphics WindowGraphics,
			PointF[] pnt, SolidBrush drawBrush, Font LetterFont, StringFormat drawFormat)
		{
			if (!m_DataView)
			{
				drawFormat.Alignment = StringAlignment.Near;
				if (m_VirtualDraw)
				{
					if (m_PerioView == EPerioViewFlavor.Full)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y-15, drawFormat);
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1].X, pnt[1].Y-15, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryRightLeft)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y-20, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryLeft 
						|| m_PerioView == EPerioViewFlavor.MaxillaryRight)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y-50, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryLeftRight)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1].X, pnt[1].Y-10, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MandibularRight 
						|| m_PerioView == EPerioViewFlavor.MandibularLeft)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1].X, pnt[1].Y-15, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.RightMouth 
						|| m_PerioView == EPerioViewFlavor.LeftMouth)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y-20, drawFormat);
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
					}
				}
				else
				{
					if (m_PerioView != EPerioViewFlavor.MaxillaryLeftRight 
						&& m_PerioView != EPerioViewFlavor.MandibularRight
						&& m_PerioView != EPerioViewFlavor.MandibularLeft)
					WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
						pnt[0], drawFormat);

					if (m_PerioView != EPerioViewFlavor.MaxillaryRightLeft 
						&& m_PerioView != EPerioViewFlavor.MaxillaryLeft 
						&& m_PerioView != EPerioViewFlavor.MaxillaryRight)
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
				}
				// The right-hand pass overwrites the caller's pnt X values with the right edge.
				drawFormat.Alignment = StringAlignment.Far;
				if (m_VirtualDraw)
				{
					pnt[0].X = m_VirtualClientSize.Width - 1;
					pnt[1].X = pnt[0].X;

					if (m_PerioView == EPerioViewFlavor.Full)
					{
						
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y-15, drawFormat);
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1].X, pnt[1].Y-15, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryRightLeft)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y-20, drawFormat);
					
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryLeft 
						|| m_PerioView == EPerioViewFlavor.MaxillaryRight)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y-50, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryLeftRight)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1].X, pnt[1].Y-10, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MandibularRight 
						|| m_PerioView == EPerioViewFlavor.MandibularLeft)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1].X, pnt[1].Y-15, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.RightMouth 
						|| m_PerioView == EPerioViewFlavor.LeftMouth)
					{
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y-20, drawFormat);
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
					}
				}
				else
				{
					pnt[0].X = ClientRectangle.Right;
					pnt[1].X = pnt[0].X;
					if (m_PerioView != EPerioViewFlavor.MaxillaryLeftRight 
						&& m_PerioView != EPerioViewFlavor.MandibularRight 
						&& m_PerioView != EPerioViewFlavor.MandibularLeft)
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[0], drawFormat);

					if (m_PerioView != EPerioViewFlavor.MaxillaryRightLeft 
						&& m_PerioView != EPerioViewFlavor.MaxillaryLeft
						&& m_PerioView != EPerioViewFlavor.MaxillaryRight)
						WindowGraphics.DrawString("FACIAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
				}
			}
		}
		/// <summary>
		/// Draws MAXILLARY and MANDIBULAR only while printing. Right and Left Mouth flavors place
		/// both labels near the left edge at fixed offsets. Otherwise MANDIBULAR is centered at the
		/// bottom unless the flavor is maxillary-only, and MAXILLARY is centered at the top unless
		/// the flavor is MaxillaryLeftRight.
		/// </summary>
		private void MyDrawMaxMand(Graphics WindowGraphics,
			SolidBrush drawBrush, Font LetterFont, StringFormat drawFormat)
		{
			if (m_VirtualDraw)
			{
				drawFormat.Alignment = StringAlignment.Center;
				drawFormat.LineAlignment = StringAlignment.Near;
				// SmoothingMode stays set on this Graphics, so everything drawn on it afterwards,
				// including the teeth, is anti-aliased as well.
				WindowGraphics.SmoothingMode = 
					System.Drawing.Drawing2D.SmoothingMode.HighQuality;

				if (m_PerioView == EPerioViewFlavor.RightMouth 
					|| m_PerioView == EPerioViewFlavor.LeftMouth)
				{
					WindowGraphics.DrawString("MANDIBULAR", LetterFont, 
						drawBrush, (ClientRectangle.Left+120), 
						(ClientRectangle.Bottom - 30), drawFormat);
				}
				else if (m_PerioView != EPerioViewFlavor.MaxillaryLeft 
					&& m_PerioView != EPerioViewFlavor.MaxillaryRightLeft
					&& m_PerioView != EPerioViewFlavor.MaxillaryRight)
				{
					WindowGraphics.DrawString("MANDIBULAR", LetterFont, 
						drawBrush, ((ClientRectangle.Width - ClientRectangle.Left)/2)+8, 
						ClientRectangle.Bottom - LetterFont.GetHeight(), drawFormat);
				}

				if (m_PerioView == EPerioViewFlavor.RightMouth 
					|| m_PerioView == EPerioViewFlavor.LeftMouth)
				{
					WindowGraphics.DrawString("MAXILLARY", LetterFont, 
						drawBrush, (ClientRectangle.Left + 100), (ClientRectangle.Top + 30), drawFormat);
				}
				else if (m_PerioView != EPerioViewFlavor.RightMouth 
					&& m_PerioView != EPerioViewFlavor.MaxillaryLeftRight
					&& m_PerioView != EPerioViewFlavor.LeftMouth)
				{
					WindowGraphics.DrawString("MAXILLARY", LetterFont, 
						drawBrush, ((ClientRectangle.Width - ClientRectangle.Left)/2), 
						ClientRectangle.Top, drawFormat);
				}
			}
		}
		/// <summary>
		/// Draws the LINGUAL labels in chart view only, at the rows transformed from chart Y -100
		/// and +100, first at the left edge and then right-aligned at the right edge. In print mode
		/// Full is matched by its own if and draws both rows; the else-if chain that follows then
		/// finds no match for it. The on-screen row filtering is the same as for the FACIAL labels.
		/// </summary>
		private void MyDrawFacialLingual(Graphics WindowGraphics,
			PointF[] pnt, SolidBrush drawBrush, Font LetterFont, StringFormat drawFormat)
		{
			if (!m_DataView)
			{
				drawFormat.Alignment = StringAlignment.Near;
				drawFormat.LineAlignment = StringAlignment.Center;
				if (m_VirtualDraw)
				{
					if (m_PerioView == EPerioViewFlavor.Full)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0], drawFormat);
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
					}
					if (m_PerioView == EPerioViewFlavor.MaxillaryRightLeft)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y+10, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryRight 
						|| m_PerioView == EPerioViewFlavor.MaxillaryLeft)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y+10, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryLeftRight)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MandibularLeft 
						|| m_PerioView == EPerioViewFlavor.MandibularRight)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.RightMouth 
						|| m_PerioView == EPerioViewFlavor.LeftMouth)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0], drawFormat);
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
					}
				}
				else
				{
					if (m_PerioView != EPerioViewFlavor.MaxillaryLeftRight 
						&& m_PerioView != EPerioViewFlavor.MandibularRight
						&& m_PerioView != EPerioViewFlavor.MandibularLeft)
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0], drawFormat);

					if (m_PerioView != EPerioViewFlavor.MaxillaryRightLeft 
						&& m_PerioView != EPerioViewFlavor.MaxillaryLeft
						&& m_PerioView != EPerioViewFlavor.MaxillaryRight)
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
				}
				// From here pnt X holds the right edge, and the caller sees that change.
				drawFormat.Alignment = StringAlignment.Far;
				if (m_VirtualDraw)
				{
					pnt[0].X = m_VirtualClientSize.Width - 1;
					pnt[1].X = pnt[0].X;

					if (m_PerioView == EPerioViewFlavor.Full)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0], drawFormat);
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
					}
					if (m_PerioView == EPerioViewFlavor.MaxillaryRight 
						|| m_PerioView == EPerioViewFlavor.MaxillaryLeft)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y+10, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryRightLeft)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0].X, pnt[0].Y+10, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MaxillaryLeftRight)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.MandibularLeft 
						|| m_PerioView == EPerioViewFlavor.MandibularRight)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1].X, pnt[1].Y, drawFormat);
					}
					else if (m_PerioView == EPerioViewFlavor.RightMouth 
						|| m_PerioView == EPerioViewFlavor.LeftMouth)
					{
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0], drawFormat);
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
					}
				}
				else
				{
					pnt[0].X = ClientRectangle.Right;
					pnt[1].X = pnt[0].X;
					if (m_PerioView != EPerioViewFlavor.MaxillaryLeftRight 
						&& m_PerioView != EPerioViewFlavor.MandibularRight 
						&& m_PerioView != EPerioViewFlavor.MandibularLeft)
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[0], drawFormat);

					if (m_PerioView != EPerioViewFlavor.MaxillaryRightLeft 
						&& m_PerioView != EPerioViewFlavor.MaxillaryLeft
						&& m_PerioView != EPerioViewFlavor.MaxillaryRight)
						WindowGraphics.DrawString("LINGUAL", LetterFont, drawBrush,
							pnt[1], drawFormat);
				}
			}
		}
		/// <summary>
		/// Draws the R and L legends and then disposes both its own StringFormat and the font
		/// passed in, so the caller must not use that font again. L is drawn with
		/// DirectionRightToLeft, so it ends at the right-hand point instead of starting there. The
		/// flag is ORed in and stays set for any later draw with the same format.
		/// </summary>
		private void MyDrawRandL(Graphics WindowGraphics, PointF[] pnt, 
			SolidBrush drawBrush, Font LetterFont)
		{
			try
			{
				StringFormat drawFormat = new StringFormat();
				try
				{
					drawFormat.Alignment = StringAlignment.Near;
					drawFormat.LineAlignment = StringAlignment.Center;
					if (m_VirtualDraw)
					{
						if (m_PerioView == EPerioViewFlavor.Full)
						{
							WindowGraphics.DrawString("R", LetterFont, drawBrush,
								pnt[0], drawFormat);
							drawFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
							WindowGraphics.DrawString("L", LetterFont, drawBrush,
								pnt[1], drawFormat);
						}
						if (m_PerioView == EPerioViewFlavor.MandibularRight)
						{
							drawFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
							WindowGraphics.DrawString("L", LetterFont, drawBrush,
								pnt[1].X, pnt[1].Y-15, drawFormat);
						}
						if (m_PerioView == EPerioViewFlavor.MaxillaryLeft)
						{
							drawFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
							WindowGraphics.DrawString("L", LetterFont, drawBrush,
								pnt[1].X, pnt[1].Y+30, drawFormat);
						}
						if (m_PerioView == EPerioViewFlavor.MaxillaryRightLeft)
						{
							WindowGraphics.DrawString("R", LetterFont, drawBrush, 
								pnt[0].X, pnt[0].Y + 5, drawFormat);
							drawFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
							WindowGraphics.DrawString("L", LetterFont, drawBrush, 
								pnt[1].X, pnt[1].Y + 5, drawFormat);
						}
						else if (m_PerioView == EPerioViewFlavor.MaxillaryLeftRight)
						{
							WindowGraphics.DrawString("R", LetterFont, drawBrush,
								pnt[0], drawFormat);
							drawFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
							WindowGraphics.DrawString("L", LetterFont, drawBrush,
								pnt[1], drawFormat);
						}
						else if (m_PerioView == EPerioViewFlavor.LeftMouth)
						{
							drawFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
							WindowGraphics.DrawString("L", LetterFont, drawBrush,
								pnt[1].X, pnt[1].Y+5, drawFormat);
						}
						else if (m_PerioView == EPerioViewFlavor.RightMouth)
						{
							WindowGraphics.DrawString("R", LetterFont, drawBrush,
								pnt[0].X, pnt[0].Y+5, drawFormat);
						}
						else if (m_PerioView == EPerioViewFlavor.MandibularLeft)
						{
							WindowGraphics.DrawString("R", LetterFont, drawBrush,
								pnt[0].X, pnt[0].Y-10, drawFormat);
						}
						else if (m_PerioView == EPerioViewFlavor.MaxillaryRight)
						{
							WindowGraphics.DrawString("R", LetterFont, drawBrush,
								pnt[0].X, pnt[0].Y+30, drawFormat);
						}
					}
					else
					{
						// On screen, R is skipped for MandibularRight, MaxillaryLeft and
						// LeftMouth, and L for MandibularLeft, MaxillaryRight and RightMouth.
						if (m_PerioView != EPerioViewFlavor.MandibularRight 
							&& m_PerioView != EPerioViewFlavor.MaxillaryLeft 
							&& m_PerioView != EPerioViewFlavor.LeftMouth)
							WindowGraphics.DrawString("R", LetterFont, drawBrush, pnt[0], drawFormat);
						drawFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
						if (m_PerioView != EPerioViewFlavor.MandibularLeft 
							&& m_PerioView != EPerioViewFlavor.MaxillaryRight 
							&& m_PerioView != EPerioViewFlavor.RightMouth)
							WindowGraphics.DrawString("L", LetterFont, drawBrush, pnt[1], drawFormat);
					}          
				}
				finally
				{
					drawFormat.Dispose();
				}
			}
			finally
			{
				LetterFont.Dispose();
			}
		}
		/// <summary>
		/// On screen, fills the left stub with a gradient from the background end color into the
		/// center-line color and the right stub in reverse, so the line fades out at both ends.
		/// While printing it draws a plain 2-pixel black line from 5% to 95% of the width, writing
		/// the new width and X values back through widthDiff and pnt.
		/// </summary>
		private void MyDrawCenterLine(Graphics WindowGraphics, PaintOptions PaintOpts, 
			ref RectangleF gRect, ref float widthDiff, PointF[] pnt)
		{
			Color endColor = Color.Black;

			if( this.GCPref != null )
				endColor = GCPref.BackgroundEndColor;

			if (!m_VirtualDraw)
			{
				LinearGradientBrush myBrush = new LinearGradientBrush(gRect,
					endColor, PaintOpts.CenterLineColor, LinearGradientMode.Horizontal);
				try
				{
					WindowGraphics.FillRectangle(myBrush,gRect);
					
					//Drawing on the right side
					gRect.X = widthDiff * .80f;
					// The first brush is disposed before it is replaced; the finally block
					// disposes whichever brush is current.
					myBrush.Dispose();
					myBrush = new LinearGradientBrush(gRect,PaintOpts.CenterLineColor, 
						endColor, LinearGradientMode.Horizontal);
					WindowGraphics.FillRectangle(myBrush,gRect);
				}
				finally
				{
					myBrush.Dispose();
				}
			}
			else
			{
				Pen centerPen = new Pen(Brushes.Black, 2);
				try
				{
					widthDiff = ClientRectangle.Width - ClientRectangle.Left;
					pnt[0].X = widthDiff * .05f;
					pnt[1].X = widthDiff*.95f;
					WindowGraphics.DrawLine(centerPen, pnt[0], pnt[1]);
				}
				finally
				{
					centerPen.Dispose();
				}
			}
		}
		/// <summary>
		/// Does nothing when the options turn off filling or the background is excluded. In
		/// gradient mode the transformed origin gives the center line's pixel Y. The gradient
		/// covers the area from the top down to that line, or, for the Lower style, an area of the
		/// same height placed just above the line. TileFlipXY then mirrors it across the rest of
		/// the client area. For example, with a 600-pixel client and the center at 300, the
		/// non-Lower gradient spans rows 0–300 and the part below is its mirror image.
		/// </summary>
		private void MyPaintColorBackdrop(Graphics WindowGraphics, PaintOptions PaintOpts, PointF[] pnt)
		{
			if (PaintOpts.FillBackground && !m_ExcludeBackground)
			{
				if (VP == null || VP.GradientOnBackground)
				{
					LinearGradientBrush MyBackGround = null;
					try
					{
						Rectangle pTempBackRectCoord = new Rectangle(ClientRectangle.Location,
							ClientRectangle.Size);
						m_Matrix.TransformPoints(pnt);
						if (m_HorizontalStyle != ControlHorizontalStyle.Lower)
						{
							pTempBackRectCoord.Height = (int)pnt[0].Y - pTempBackRectCoord.Top + 1;
							if( this.GCPref != null )
								MyBackGround = new LinearGradientBrush(pTempBackRectCoord, 
									GCPref.BackgroundStartColor,
									GCPref.BackgroundEndColor, 
									LinearGradientMode.Vertical);
							else
								MyBackGround = new LinearGradientBrush(pTempBackRectCoord, 
									Color.Gray, Color.Black, 
									LinearGradientMode.Vertical);
						}
						else
						{
							pTempBackRectCoord.Height = pTempBackRectCoord.Bottom - (int)pnt[0].Y + 1;
							// For the Lower style the height is bottom minus center plus 1, and
							// the rectangle is moved up by that height, so the flip falls on the
							// center line.
							pTempBackRectCoord.Y = (int)pnt[0].Y - pTempBackRectCoord.Height;
							if( this.GCPref != null )
								MyBackGround = new LinearGradientBrush(pTempBackRectCoord,
									GCPref.BackgroundStartColor,
									GCPref.BackgroundEndColor, 
									LinearGradientMode.Vertical);
							else
								MyBackGround = new LinearGradientBrush(pTempBackRectCoord, 
									Color.Gray,
									Color.Black, 
									LinearGradientMode.Vertical);
						}

						MyBackGround.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
						WindowGraphics.FillRectangle(MyBackGround, ClientRectangle);
					}
					finally
					{
						MyBackGround.Dispose();
					}
				}
				else
				{
					// Without a gradient, the whole area is filled with the start color, then a
					// band from chart Y -720 to 690 is filled with the end color. The solid
					// brush's color is changed in place between the two fills.
					RectangleF gradRect = 
						new RectangleF(ClientRectangle.Location, ClientRectangle.Size);;
					SolidBrush background;
					// Color the whole thing Gray
					if( this.GCPref != null )
						background = new SolidBrush(
							GCPref.BackgroundStartColor);
					else
						background = new SolidBrush(Color.Gray);
					try
					{
						WindowGraphics.FillRectangle(background, ClientRectangle);
						// Gradient the middle bit Black
						if( this.GCPref != null )
							background.Color = GCPref.BackgroundEndColor;
						else
							background.Color = Color.Black;
						pnt[0].Y = -720;
						pnt[1].Y = 690;
						m_Matrix.TransformPoints(pnt);
						gradRect.Y = pnt[0].Y;
						gradRect.Height = pnt[1].Y - pnt[0].Y;
						WindowGraphics.FillRectangle(background, gradRect);
					}
					finally
					{
						background.Dispose();
					}
				}
			}
		}
		/// <summary>
		/// Draws the horizontal ruler lines, at most eight per side. With the chart-view step of
		/// 21, i runs 910, 952, … 1204; with the data-view step of 14, i runs 1022, 1050, … 1218.
		/// Both give eight passes before the 1225 bound, numbered 1 to 8 by loopCount. Every line
		/// spans the full client width; only the transformed Y is used.
		/// </summary>
		private void DrawGingivalLineToBitmap(Graphics WindowGraphics, PointF[] pnt)
		{
			if (log != null)
				log.Info(String.Format("Matrix.a = {0}, Matrix.b = {1}, Matrix.c = {2}, Matrix.d = {3}, Matrix.e = {4}, Matrix.f = {5}",
					m_Matrix.Elements[0], m_Matrix.Elements[1], m_Matrix.Elements[2], 
					m_Matrix.Elements[3], m_Matrix.Elements[4], m_Matrix.Elements[5]));

			int startLine;
			if (m_DataView)
			{
				startLine = 1022;
			}
			else
			{
				startLine = 910;
			}

			// On screen, passes 5 to 8 use alpha 178, 140, 99 and 68, so the deepest lines fade
			// out. While printing, every pass uses a solid 2-pixel pen.
			int loopCount = 1;
			for (int i = startLine; i < 1225; i += (m_GingivalLineSize * 2) )
			{
				Pen MyPen;
				Color col = Color.Black;
				if( this.GCPref != null && !m_VirtualDraw)
					col = this.GCPref.GC_GingivaLinesColor;
				switch (loopCount)
				{
					case 5:
						// Position 5
						if (!m_VirtualDraw)
							MyPen = new Pen(Color.FromArgb(178, col.R, col.G, col.B), 1.5f);
						else
							MyPen = new Pen(col, 2f);
						break;
					case 6:
						// Position 6
						if (!m_VirtualDraw)
							MyPen = new Pen(Color.FromArgb(140, col.R, col.G, col.B), 1.5f);
						else
							MyPen = new Pen(col, 2f);
						break;
					case 7:
						// Position 7
						if (!m_VirtualDraw)
							MyPen = new Pen(Color.FromArgb(99, col.R, col.G, col.B), 1.5f);
						else
							MyPen = new Pen(col, 2f);
						break;
					case 8:
						// Position 8
						if (!m_VirtualDraw)
							MyPen = new Pen(Color.FromArgb(68, col.R, col.G, col.B), 1.5f);
						else
							MyPen = new Pen(col, 2f);
						break;
					default:
						if (!m_VirtualDraw)
							MyPen = new Pen(col, 1.5f);
						else
							MyPen = new Pen(col, 2f);
						break;
				}

				// Every style except Upper draws row i and its mirrored partner. The partner is
				// 214 + (i − startLine) when teeth point the same way, and 1350 − i otherwise; for
				// i = 910 that gives 214 or 440.
				if (m_HorizontalStyle != ControlHorizontalStyle.Upper)
				{

					pnt[0].X = -2400;
					pnt[0].Y = i;
					pnt[1].X = -2400;
					pnt[1].Y = i;
					m_Matrix.TransformPoints(pnt);

					pnt[0].X = ClientRectangle.Left;
					pnt[1].X = ClientRectangle.Right;
					WindowGraphics.DrawLine(MyPen, pnt[0], pnt[1]);

					pnt[0].X = -2400;
					pnt[1].X = -2400;
					if (VP.TeethPointSameDirection)
					{
						pnt[0].Y = 214 + (i - startLine);
						pnt[1].Y = 214 + (i - startLine);
					}
					else
					{
						pnt[0].Y = -i + 1350;
						pnt[1].Y = -i + 1350;
					}
					m_Matrix.TransformPoints(pnt);
					pnt[0].X = ClientRectangle.Left;
					pnt[1].X = ClientRectangle.Right;
					WindowGraphics.DrawLine(MyPen, pnt[0], pnt[1]);
				}
				// Every style except Lower draws the negated rows, which mirror the same lines
				// above the center line.
				if (m_HorizontalStyle != ControlHorizontalStyle.Lower)
				{
					pnt[0].X = -2400;
					pnt[0].Y = -i;
					pnt[1].X = -2400;
					pnt[1].Y = -i;
					m_Matrix.TransformPoints(pnt);

					pnt[0].X = ClientRectangle.Left;
					pnt[1].X = ClientRectangle.Right;
					WindowGraphics.DrawLine(MyPen, pnt[0], pnt[1]);

					pnt[0].X = -2400;
					pnt[1].X = -2400;
					if (VP.TeethPointSameDirection)
					{
						pnt[0].Y = -1*(214 + (i - startLine));
						pnt[1].Y = -1*(214 + (i - startLine));
					}
					else
					{
						pnt[0].Y = (i - 1350);
						pnt[1].Y = (i - 1350);
					}
					m_Matrix.TransformPoints(pnt);
					pnt[0].X = ClientRectangle.Left;
					pnt[1].X = ClientRectangle.Right;
					WindowGraphics.DrawLine(MyPen, pnt[0], pnt[1]);
				}
				// One pen is created and disposed on each pass, because its color and alpha depend
				// on loopCount.
				MyPen.Dispose();
				loopCount++;
			}    
		}
		#endregion Protected Methods

		#region Overridden Methods
		/// <summary>
		/// Replaces the default background erase with the chart backdrop. On screen this is also
		/// where m_TransGingivalLineSize is set before OnPaint draws the teeth.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			PaintOptions MyPaintOptions = new PaintOptions();
			MyPaintOptions.DrawGingivalLines = (this.GCPref != null) ? VP.ShowGingivaLines : true;

			// Paint Background
			this.PaintBackground(pevent.Graphics, MyPaintOptions);
			
		}
		#endregion Overridden Methods

		#region Protected Methods

		/// <summary>
		/// Draws one table row for one tooth: the three site values in columns 1, 3 and 5. The row
		/// title is drawn left of the first tooth in the range (atStart), and the vertical end
		/// title right of the last (atEnd). PD and CAL values that pass the preference limits are
		/// drawn in the red flag brush.
		/// </summary>
		protected void DrawDataRectangle(bool atStart, string title, ref PerioTooth2D tooth,
			int left, int center, int right, System.Drawing.Graphics WindowGraphics,
			float yOffset, float rowHeight, float textOffset, bool atEnd, string endTitle,
			System.Drawing.Brush cellBrush)
		{
			// we only have 7 columns, plus .02 of a width for a space on each
			// side of the tooth.
			float x = tooth.Left + 0.02f * tooth.Width;
			float y = tooth.Top + yOffset;

			float width = tooth.Width * .96f;
			float height = rowHeight * .96f;

			// For a tooth 100 pixels wide, x is Left + 2, the usable width is 96 and a column is
			// about 13.7 pixels, so values start near x + 13.7, x + 41.1 and x + 68.6.
			float columnWidth = width / 7f;

			Color toothNumbersColor = Color.Cyan;

			if( this.GCPref != null )
				toothNumbersColor = this.GCPref.ToothNumbersColor;
			// The value font is the smaller of column width / 1.2 and the row height; a 13.7-pixel
			// column and 10-pixel rows give min(11.4, 9.6) = 9.6.
			Font font = new Font("Arial Narrow", 
				Math.Min(columnWidth/1.2f, height), 
				FontStyle.Bold);

			try
			{

				if(atStart)
				{
					// MGJ/FURCATION/ ETC...
					using (SolidBrush brush = new SolidBrush(m_VirtualDraw ? Color.Black : toothNumbersColor))
					{
						RectangleF textRect = new RectangleF(
							tooth.Left - textOffset , y,
							textOffset * .75f, rowHeight - (rowHeight / 10f));
						StringFormat leftFormat = new StringFormat();

						// The title font is the size at which "MGJ" fits 75% of the title area, so
						// PD, GM, CAL and MGJ titles all share one size. The title is then
						// right-aligned in a box 95% as wide.
						Font sfont = new Font("Arial Narrow",
							fontSizeCalculator.GetFontThatFitsRect(font, "MGJ", textRect), FontStyle.Bold);
						textRect = new RectangleF(
							tooth.Left - textOffset , y,
							textOffset * .95f, rowHeight);

						leftFormat.Alignment = StringAlignment.Far;
						leftFormat.LineAlignment = StringAlignment.Center;
						WindowGraphics.DrawString(title, sfont,
							brush, textRect, leftFormat);
					}
				}
				// The end title runs vertically in a box to the right of the tooth, reaching 3.5
				// rows above this row's top and five rows tall in all.
				if (atEnd && endTitle != String.Empty)
				{
					Font sfont = new Font("Arial Narrow",
						columnWidth/m_pdflff.FacialLingualFontFactor, FontStyle.Bold);
					try
					{
						float dX = (tooth.Left + tooth.Width);
						float dY = (y - (3.5f * rowHeight));
						float h = 5 * rowHeight;
						RectangleF textRect2 = new RectangleF(dX, dY, textOffset, h);
						StringFormat vertStringFormat = new StringFormat();
						try
						{
							vertStringFormat.Alignment = StringAlignment.Center;
							vertStringFormat.LineAlignment = StringAlignment.Far;
							vertStringFormat.FormatFlags = 
								StringFormatFlags.DirectionRightToLeft
								| StringFormatFlags.DirectionVertical
								| StringFormatFlags.NoWrap |
								StringFormatFlags.NoClip;
							using (SolidBrush brush = new SolidBrush(m_VirtualDraw ? Color.Black : toothNumbersColor))
							{
								WindowGraphics.DrawString(endTitle, sfont,
									brush, textRect2, vertStringFormat);
							}
						}
						finally
						{
							vertStringFormat.Dispose();
						}
					}
					finally
					{
						sfont.Dispose();
					}
				}

				// On screen the cell is filled; in an export it is outlined in light gray across
				// the full tooth width and row height instead.
				if( !m_ExcludeBackground )
				{
					RectangleF bgRect = new RectangleF(x, y, width, height);
					WindowGraphics.FillRectangle(cellBrush, bgRect);
				}
				else
				{
					Pen p = new Pen(Brushes.LightGray, 2);
					try
					{
						WindowGraphics.DrawRectangle(p, tooth.Left, y, tooth.Width, rowHeight);
					}
					finally
					{
						p.Dispose();
					}
				}

				SolidBrush dataTextBrush = null;
				SolidBrush dataTextSolidBrush = null;
				SolidBrush flagBrush = null;

				// On screen with preferences, the text and flag colors come from the preferences.
				// In an export with preferences, the text is black but flagged values keep the red
				// flag color. Without preferences both brushes are black, so flagged values look
				// like the rest.
				if( !m_ExcludeBackground && this.GCPref != null )
				{
					dataTextSolidBrush = new SolidBrush(
						this.GCPref.GC_DataTextColor);
					flagBrush = new SolidBrush(
						this.GCPref.GC_RedFlagColor);
				}
				else if( m_ExcludeBackground && this.GCPref != null )
				{
					dataTextSolidBrush = new SolidBrush(Color.Black);
					flagBrush = new SolidBrush(
						this.GCPref.GC_RedFlagColor);
				}
				else
				{
					dataTextSolidBrush = new SolidBrush(
						Color.Black);
					flagBrush = new SolidBrush(
						Color.Black);
				}

				try
				{
					// The value rectangle starts in column 1 and is moved down one pixel.
					Rectangle numRect = new Rectangle((int)(x + columnWidth), 
						(int)y, (int)columnWidth, (int)height);
					StringFormat numFormat = new StringFormat(StringFormatFlags.NoWrap |
						StringFormatFlags.NoClip);
					try
					{
						numFormat.Alignment = StringAlignment.Center;
						numFormat.LineAlignment = StringAlignment.Center;
			
						Point p = numRect.Location;
						p.Y += 1;
						numRect.Location = p;

						// PD is flagged when the limit is less than or equal to the value, and CAL
						// only when the limit is strictly less. With a limit of 4, PD 4 is red and
						// CAL 4 is not.
						if( (title == "PD" 
								&& VP.HasProbingDepthRedFlagLimit 
								&& VP.ProbingDepthRedFlagLimit <= left)
							|| (title == "CAL" 
								&& VP.HasClinicalAttachmentLevelRedFlagLimit 
								&& VP.ClinicalAttachmentLevelRedFlagLimit < left) )
						{
							dataTextBrush = flagBrush;
						}
						else
						{
							dataTextBrush = dataTextSolidBrush;
						}
						DrawWindowGraphicTextAndCellBackground(WindowGraphics, left,
							font, dataTextBrush, numRect, numFormat);

						// Center
						numRect.X = (int)(x + (columnWidth * 3));
						if( (title == "PD" 
								&& VP.HasProbingDepthRedFlagLimit 
								&& VP.ProbingDepthRedFlagLimit <= center)
							|| (title == "CAL" 
								&& VP.HasClinicalAttachmentLevelRedFlagLimit 
								&& VP.ClinicalAttachmentLevelRedFlagLimit < center) )
						{
							dataTextBrush = flagBrush;
						}
						else
						{
							dataTextBrush = dataTextSolidBrush;
						}
						DrawWindowGraphicTextAndCellBackground(WindowGraphics, center, 
							font, dataTextBrush, numRect, numFormat);

						// Right
						numRect.X = (int)(x + (columnWidth * 5));
						if( (title == "PD" 
								&& VP.HasProbingDepthRedFlagLimit 
								&& VP.ProbingDepthRedFlagLimit <= right)
							|| (title == "CAL" 
								&& VP.HasClinicalAttachmentLevelRedFlagLimit 
								&& VP.ClinicalAttachmentLevelRedFlagLimit < right) )
						{
							dataTextBrush = flagBrush;
						}
						else
						{
							dataTextBrush = dataTextSolidBrush;
						}
						DrawWindowGraphicTextAndCellBackground(WindowGraphics, right,
							font, dataTextBrush, numRect, numFormat);
					}
					finally
					{
						numFormat.Dispose();
					}
				}
				finally
				{
					if( dataTextSolidBrush != null )
						dataTextSolidBrush.Dispose();
					if( dataTextBrush != null )
						dataTextBrush.Dispose();
					if( flagBrush != null )
						flagBrush.Dispose();
				}
			}
			finally
			{
				font.Dispose();
			}

		}
		/// <summary>
		/// Turns a cell value into text. NO_DATA draws an empty string. A negative value gets a
		/// cell filled with the gingiva-line color, one pixel taller at the top and bottom, and its
		/// magnitude drawn on top. Any magnitude above 9 shows as "&gt;". So -3 shows "3" on the
		/// colored fill, -12 shows "&gt;", and 15 shows "&gt;".
		/// </summary>
		private void DrawWindowGraphicTextAndCellBackground(Graphics g, int value, 
			Font dataFont, SolidBrush dataSB, Rectangle numRect, StringFormat numFormat)
		{
			const int MINUS_ONE = -1;

			if (value == NO_DATA)
			{
				g.DrawString(String.Empty, dataFont, dataSB, numRect, numFormat);
			}
			else if (value < 0)
			{
				// This is a bleeding point
				using (SolidBrush sbGingivaLines = this.VP != null ?
						   new SolidBrush(this.VP.GraphicalChartPrefs.GC_GingivaLinesColor) :
						   new SolidBrush(Color.Black))
				{
					//drawing on virtual stuff need to be over colored -- unique number
					if (m_VirtualDraw)
					{
						// When printing, or when the text color matches the fill color, the text
						// is drawn in white so it stays readable on the fill.
						dataSB = new SolidBrush(Color.White);
					}
					if (dataSB.Color == sbGingivaLines.Color)
					{
						dataSB = new SolidBrush(Color.White);
					}
					numRect.Inflate(0, 1);
					g.FillRectangle(sbGingivaLines, numRect);
					numRect.Inflate(0, -1);


					// negate the value, draw the number
					if (value < -9)
					{
						g.DrawString(">", dataFont, dataSB, numRect, numFormat);
					}
					else
					{
						value *= MINUS_ONE;

						g.DrawString("" + value, dataFont, dataSB, numRect, numFormat);
					}
				}
			}
			else if (value > 9)
			{
				g.DrawString(">", dataFont, dataSB, numRect, numFormat);
			}
			else
			{
				g.DrawString("" + value, dataFont, dataSB, numRect, numFormat);
			}
		}
		/// <summary>
		/// Writes the site letters over columns 1, 3 and 5: D-C-M when dcm is true, M-C-D
		/// otherwise. PaintPerioRange passes true for teeth at index below 8 or above 23, so index
		/// 5 reads D-C-M and index 10 reads M-C-D. For the upper row the text hangs below y; for
		/// the lower row it sits above y.
		/// </summary>
		protected void Draw_DCM_MCD(bool dcm, ref PerioTooth2D tooth, 
			Graphics WindowGraphics, float yOffset, bool maxillary)
		{
			// we only have 7 columns, plus .02 of a width for a space on each
			// side of the tooth.
			float x = tooth.Left + 0.02f * tooth.Width;
			float y = tooth.Top + yOffset;
			float columnWidth = tooth.Width * .96f / 7f;
			Font font = new Font("Arial Narrow", columnWidth, FontStyle.Regular);

			try
			{
				StringFormat verStringFormat = new StringFormat();
				try
				{
					if (maxillary)
					{
						verStringFormat.Alignment = StringAlignment.Near;
						verStringFormat.LineAlignment = StringAlignment.Near;
					}
					else
					{
						verStringFormat.Alignment = StringAlignment.Near;
						verStringFormat.LineAlignment = StringAlignment.Far;
					}
					SolidBrush dataTextBrush;
					if( !m_ExcludeBackground && this.GCPref != null )
						dataTextBrush = new SolidBrush(
							GCPref.ToothNumbersColor);
					else
						dataTextBrush = new SolidBrush(Color.Black);
					try
					{
						if (dcm)
						{
							WindowGraphics.DrawString("D", font, dataTextBrush, x + columnWidth, y, verStringFormat);
							WindowGraphics.DrawString("C", font, dataTextBrush, x + columnWidth*3, y, verStringFormat);
							WindowGraphics.DrawString("M", font, dataTextBrush, x + columnWidth*5, y, verStringFormat);
						}
						else
						{
							WindowGraphics.DrawString("M", font, dataTextBrush, x + columnWidth, y, verStringFormat);
							WindowGraphics.DrawString("C", font, dataTextBrush, x + columnWidth*3, y, verStringFormat);
							WindowGraphics.DrawString("D", font, dataTextBrush, x + columnWidth*5, y, verStringFormat);
						}
					}
					finally
					{
						dataTextBrush.Dispose();
					}
				}
				finally
				{
					verStringFormat.Dispose();
				}
			}
			finally
			{
				font.Dispose();
			}
		}

		/// <summary>
		/// Draws one tooth's share of a facial curve through the mesial, center and distal sites.
		/// Each point is tooth.Top + xTrans × the site's table offset + value ×
		/// m_TransGingivalLineSize. For example, a value of 3 with a 4-pixel step lies 12 pixels
		/// past the site, or 12 pixels toward the other side when negative is set. lastPoint and
		/// haveLastPoint join each tooth's first segment to the previous tooth's distal point;
		/// PaintPerioRange keeps one such pair for each curve.
		/// </summary>
		protected void DrawFacialLine(bool atStart, bool atEnd, ref PointF lastPoint,
			ref PerioTooth2D tooth, float xTrans, ref PerioToothOffset pto, 
			ref PointF[] pnt, ref Pen linePen, int left, int center, int right,
			Graphics WindowGraphics, bool negative, bool drawProbeDepth, int toothNumber,
			int mjLeft, int mjCenter, int mjRight, bool inputCheck, 
			ref bool haveLastPoint, 
			SolidBrush pocketDepthSB, SolidBrush redLimitSB)
		{
			// We need to turn this back in to pixels
			float toothNumberOffset = 10 * xTrans;
			// Missing sites are drawn at zero, and their MGJ values are zeroed with them.
			if (left == NO_DATA) { left = 0; mjLeft = 0; }
			if (center == NO_DATA) { center = 0; mjCenter = 0; }
			if (right == NO_DATA) { right = 0; mjRight = 0; }

			// The upper row passes negative, so values grow toward the top of the control.
			if( negative )
			{
				if( left != NO_DATA )
				{
					left = -left;
					mjLeft = -mjLeft;
				}
				if( center != NO_DATA )
				{
					center = -center;
					mjCenter = -mjCenter;
				}
				if( right != NO_DATA )
				{
					right = -right;
					mjRight = -mjRight;
				}
			}
			// Inside a range, the first segment starts at the previous tooth's last point, so the
			// curve stays continuous. The first tooth starts at its own left edge, at the mesial
			// site height.
			if (!atStart)
			{
				if (haveLastPoint)
				{
					pnt[0].X = lastPoint.X;
					pnt[0].Y = lastPoint.Y;
				}
				else
				{
					pnt[0].X = tooth.Left;
					pnt[0].Y = tooth.Top + 
						(xTrans * pto.GetYValue(SiteLocationDentistPOV.FacialMesial, 
						VP.TeethPointSameDirection) + left * m_TransGingivalLineSize);
				}
			}
			else
			{
				pnt[0].X = tooth.Left;
				pnt[0].Y = tooth.Top + 
					(xTrans * pto.GetYValue(SiteLocationDentistPOV.FacialMesial, 
					VP.TeethPointSameDirection) + left * m_TransGingivalLineSize);
			}
			pnt[1].X = tooth.Left + xTrans * pto.FacialLeftX;
			pnt[1].Y = tooth.Top + xTrans * pto.FacialLeftY + left * m_TransGingivalLineSize;
			if ((inputCheck && left != NO_DATA) || !inputCheck)
				WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
			// Pocket bars hang from the curve point just computed. The else branches would place
			// them from the MGJ value instead.
			if (drawProbeDepth)
			{
				if (left != NO_DATA)
					DrawPocketDepth(WindowGraphics, toothNumber, SiteLocationDentistPOV.FacialMesial,
						pnt[1].X, pnt[1].Y, toothNumberOffset, negative, pocketDepthSB, redLimitSB);
				else
				{
					pnt[1].Y = tooth.Top + xTrans * pto.FacialLeftY + mjLeft * m_TransGingivalLineSize;
					DrawPocketDepth(WindowGraphics, toothNumber, SiteLocationDentistPOV.FacialMesial,
						pnt[1].X, pnt[1].Y, toothNumberOffset, negative, pocketDepthSB, redLimitSB);
				}
			}

			pnt[0].X = pnt[1].X;
			pnt[0].Y = pnt[1].Y;
			pnt[1].X = tooth.Left + xTrans * pto.FacialCenterX;
			pnt[1].Y = tooth.Top + xTrans * pto.FacialCenterY + center * m_TransGingivalLineSize;
			if ((inputCheck && left != NO_DATA && center != NO_DATA) || !inputCheck)
				WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
			if (drawProbeDepth)
			{
				if (center != NO_DATA)
					DrawPocketDepth(WindowGraphics, toothNumber, 
						SiteLocationDentistPOV.FacialCenter,
						pnt[1].X, pnt[1].Y, toothNumberOffset, negative, pocketDepthSB, redLimitSB);
				else
				{
					pnt[1].Y = tooth.Top + xTrans * pto.FacialCenterY + mjCenter * m_TransGingivalLineSize;
					DrawPocketDepth(WindowGraphics, toothNumber, 
						SiteLocationDentistPOV.FacialCenter,
						pnt[1].X, pnt[1].Y, toothNumberOffset, negative, pocketDepthSB, redLimitSB);
				}
			}

			pnt[0].X = pnt[1].X;
			pnt[0].Y = pnt[1].Y;
			pnt[1].X = tooth.Left + xTrans * pto.FacialRightX;
			pnt[1].Y = tooth.Top + xTrans * pto.FacialRightY + right * m_TransGingivalLineSize;
			if ((inputCheck && center != NO_DATA && right != NO_DATA) ||
				!inputCheck)
			{
				lastPoint.X = pnt[1].X;
				lastPoint.Y = pnt[1].Y;
				haveLastPoint = true;
				WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
			}
			else if (right != NO_DATA)
			{
				lastPoint.X = pnt[1].X;
				lastPoint.Y = pnt[1].Y;
				haveLastPoint = true;
			}
			else
			{
				haveLastPoint = false;
			}
			if (drawProbeDepth)
			{
				if (right != NO_DATA)
				{
					DrawPocketDepth(WindowGraphics, toothNumber, 
						SiteLocationDentistPOV.FacialDistal, pnt[1].X, 
						pnt[1].Y, toothNumberOffset, negative, pocketDepthSB, redLimitSB);
				}
				else
				{
					pnt[1].Y = tooth.Top + xTrans * pto.FacialRightY + mjRight * m_TransGingivalLineSize;
					DrawPocketDepth(WindowGraphics, toothNumber, 
						SiteLocationDentistPOV.FacialDistal,
						pnt[1].X, pnt[1].Y, toothNumberOffset, negative, pocketDepthSB, redLimitSB);
				}
			}
			if ((inputCheck && right != NO_DATA) ||
				!inputCheck)
			{
				// to the end (paint penultimate position)
				if (atEnd)
				{
					pnt[0].X = pnt[1].X;
					pnt[0].Y = pnt[1].Y;
					pnt[1].X = tooth.Left + tooth.Width;
					WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
				}
			}
		}

		/// <summary>
		/// Draws a pocket depth bar pd ruler steps long from (x, y), growing upward when negative
		/// is set. When pd reaches the limit and limits are enabled, either the whole bar is red,
		/// or the first limit − 1 steps use the normal color and the rest are red. With limit 4, pd
		/// 6 and a 4-pixel step, 12 pixels are normal and the next 12 red. Without preferences the
		/// limit is 4 with split coloring. NO_DATA draws nothing.
		/// </summary>
		protected override void DrawPocketDepth(Graphics WindowGraphics, int toothNumber,
			SiteLocationDentistPOV site, float x, float y, float xOffset, bool negative,
			SolidBrush pocketDepthSB, SolidBrush redLimitSB)
		{
			float height;

			int pd = NO_DATA;
			pd = graphicalPerioData.GetPocketDepth(toothNumber, site);

			bool colorEntireNumber = false;
			bool drawRedLimit = true;
			int prefValue = 4;
			if( GCPref != null )
			{
				colorEntireNumber = VP.ShowEntireMeasurementInRedFlagColor;
				drawRedLimit = VP.HasProbingDepthRedFlagLimit;
				prefValue = VP.ProbingDepthRedFlagLimit;
			}

			if (pd != NO_DATA)
			{
				if (pd >= prefValue && drawRedLimit)
				{
					if (colorEntireNumber)
					{
						height = pd * m_TransGingivalLineSize;
						if (negative)
							WindowGraphics.FillRectangle(redLimitSB, x - xOffset, y - height, xOffset * 2, height);
						else
							WindowGraphics.FillRectangle(redLimitSB, x - xOffset, y, xOffset * 2, height);
					}
					else
					{
						height = (prefValue - 1) * m_TransGingivalLineSize;
						if (negative)
							WindowGraphics.FillRectangle(pocketDepthSB, x - xOffset, y - height, xOffset * 2, height);
						else
							WindowGraphics.FillRectangle(pocketDepthSB, x - xOffset, y, xOffset * 2, height);
						height = (pd - (prefValue - 1)) * m_TransGingivalLineSize;
						if (negative)
							WindowGraphics.FillRectangle(redLimitSB, 
								x - xOffset, y - (height + 
								(prefValue - 1) * m_TransGingivalLineSize), xOffset * 2, height);
						else
							WindowGraphics.FillRectangle(redLimitSB, x - xOffset, 
								y + ((prefValue - 1) * m_TransGingivalLineSize), xOffset * 2, height);
					}
				}
				else
				{
					height = pd * m_TransGingivalLineSize;
					if (negative)
						WindowGraphics.FillRectangle(pocketDepthSB, x - xOffset, y - height, xOffset * 2, height);
					else
						WindowGraphics.FillRectangle(pocketDepthSB, x - xOffset, y, xOffset * 2, height);
				}
			}
		}
		
		/// <summary>
		/// Paints the perio overlay for teeth start..end of one row. The tooth index is toothOffset
		/// − y when subtractIndex is set, else y + toothOffset. When subOffset is set, the table
		/// index is toothOffset − (y + mouthAdjustment), else y. For Full's lower row (31,
		/// subtract, no subOffset) y = 0..15 gives teeth indices 31 down to 16 and tables 0..15.
		/// For RightMouth's lower row (31, mouthAdjustment 16) y = 0..7 gives tables 15 down to 8.
		/// </summary>
		protected void PaintPerioRange(int start, int end, int toothOffset, 
			bool subtractIndex, bool subOffset, Graphics WindowGraphics, int mouthAdjustment,
			bool bottomRow)
		{
			bool RootedTooth;
			// Each curve keeps its own last point and flag so their segments never join one
			// another.
			bool haveLastMJPoint = true;
			bool haveLastPoint = true;
			bool haveLastPointPD = true;
			bool haveLastLingualMJPoint = true;
			bool haveLastLingualPointPD = true;
			bool haveLastLingualPoint = true;

			#region Local variables
			PointF[] bmp = new PointF[2];
			bmp[0] = new PointF(0, 0);
			bmp[1] = new PointF(0, 0);

			PointF lastPoint = new PointF(0, 0);
			PointF lastMJPoint = new PointF(0, 0);
			PointF lastPointPD = new PointF(0, 0);

			PointF lastLingualPointPD = new PointF(0, 0);
			PointF lastLingualPoint = new PointF(0, 0);
			PointF lastLingualMJPoint = new PointF(0, 0);
			PerioTooth2D myTooth = null;
			PerioToothOffset offsetPoint = null;
			PerioToothOffset offsetPointBleccing = null;
			PerioToothOffset offsetPointFurcation = null;
			// Converts the offset tables' units to pixels: a teeth rectangle 1152 pixels wide
			// gives 0.25.
			float xBitmap = m_TeethRect.Width / 4608f;
			int arrayIndex;
			int toothNumber;
			float BorderSpaceX = this.BorderSpaceX;
			int mobilityYOffset;
			// The mobility icon's vertical offset comes from the data-view table or the chart-view
			// table; the argument is true for the upper row.
			if (m_DataView)
			{
				mobilityYOffset = m_ptmda.GetYOffset(!subOffset);
			}
			else
			{
				mobilityYOffset = m_ptma.GetYOffset(!subOffset);
			}

			Pen YellowPen  = new Pen(Color.FromArgb(255, 70, 70), 1.75f);
			Pen OrangePen  = new Pen(Color.FromArgb(255, 219, 37), 1.75f);
			Pen RedPen     = new Pen(Color.FromArgb(255, 0, 0));
			Pen GreenPen   = new Pen(Color.FromArgb(75, 174, 235), 1.75f);
			SolidBrush pocketDepthSB = new SolidBrush(Color.FromArgb(0, 255, 0));
			SolidBrush redLimitSB = new SolidBrush(Color.FromArgb(255, 0, 0));
			SolidBrush dataBackSB = new SolidBrush(Color.LightGray);
			#endregion

			try
			{
				// With preferences, the pens and brushes take the preference colors, and print
				// pens are 4 pixels wide instead of 1.75.
				if( this.GCPref != null )
				{
					if (this.m_VirtualDraw)
					{
						YellowPen  = new Pen(GCPref.GC_GMColor, 4);
						OrangePen  = new Pen(GCPref.GC_CALColor, 4);
						GreenPen   = new Pen(GCPref.GC_MGJColor, 4);
					}
					else
					{
						YellowPen  = new Pen(GCPref.GC_GMColor, 1.75f);
						OrangePen  = new Pen(GCPref.GC_CALColor, 1.75f);
						GreenPen   = new Pen(GCPref.GC_MGJColor, 1.75f);
					}
					pocketDepthSB = new SolidBrush(GCPref.GC_PDColor);
					redLimitSB = new SolidBrush(GCPref.GC_RedFlagColor);
					RedPen = new Pen(GCPref.GC_RedFlagColor);
					dataBackSB = new SolidBrush(GCPref.GC_DataBackgroundColor);
				}

				for (int y = start; y <= end; y++)
				{
					if(subtractIndex)
					{
						arrayIndex = toothOffset-y;
						m_ToothCollection[arrayIndex].ToothVisualPreferences = VP;

						myTooth = m_ToothCollection[arrayIndex];
					}
					else
					{
						arrayIndex = y + toothOffset;
						m_ToothCollection[arrayIndex].ToothVisualPreferences = VP;

						myTooth = m_ToothCollection[arrayIndex];
					}
					// Tooth numbers are one-based, so index 0 is tooth 1 and index 31 is tooth 32.
					toothNumber = arrayIndex + 1;
					RootedTooth = arrayIndex < 8 || arrayIndex > 23;

					// Facial/Lingual, don't make the objects for the other side
					if (subOffset)
					{
						if (m_DataView)
						{
							offsetPoint = m_ptdoa.GetToothOffset(toothOffset-(y + mouthAdjustment));
							offsetPointBleccing = m_ptbdoa.GetToothOffset(toothOffset - (y + mouthAdjustment));
							offsetPointFurcation = m_ptfdo.GetToothOffset(toothOffset - (y + mouthAdjustment));
						}
						else
						{
							offsetPoint = m_ptoa.GetToothOffset(toothOffset -  (y + mouthAdjustment));
							offsetPointBleccing = m_ptboa.GetToothOffset(toothOffset -  (y + mouthAdjustment));
							offsetPointFurcation = m_ptfo.GetToothOffset(toothOffset -  (y + mouthAdjustment));
						}
					}
					else
					{
						if (m_DataView)
						{
							offsetPoint = m_ptdoa.GetToothOffset(y);
							offsetPointBleccing = m_ptbdoa.GetToothOffset(y);
							offsetPointFurcation = m_ptfdo.GetToothOffset(y);
						}
						else
						{
							offsetPoint = m_ptoa.GetToothOffset(y);
							offsetPointBleccing = m_ptboa.GetToothOffset(y);
							offsetPointFurcation = m_ptfo.GetToothOffset(y);
						}
					}

					// In data view the lower row draws four lingual rows (PD, GM, CAL, MGJ), then
					// the D/C/M letters, a gap of 1.2 rows, and the four facial rows; the upper
					// row reverses the two groups. With rows 10 pixels high, the second group
					// starts 52 pixels below YOffset.
					if (m_DataView)
					{
						// !bottomRow for paint flags.
						if (bottomRow)
						{
							float YOffset = m_dra.LowerYOffset * xBitmap - 1;
							// Each table row is an eighth of the table block height, scaled by
							// xBitmap.
							float itemHeight = m_dra.Height / 8f * xBitmap;
							float MaxItemHeight = 0;

							DrawDataRectangle(y == start, "PD", ref myTooth,
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.LingualMesial),
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.LingualCenter),
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.LingualDistal),
								WindowGraphics, YOffset, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "GM", ref myTooth,
								graphicalPerioData.GetGingivalMargin(toothNumber,
								SiteLocationDentistPOV.LingualMesial),
								graphicalPerioData.GetGingivalMargin(toothNumber,
								SiteLocationDentistPOV.LingualCenter),
								graphicalPerioData.GetGingivalMargin(toothNumber,
								SiteLocationDentistPOV.LingualDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "CAL", ref myTooth,
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.LingualMesial),
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.LingualCenter),
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.LingualDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "MGJ", ref myTooth,
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.LingualMesial),
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.LingualCenter),
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.LingualDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, "LINGUAL", dataBackSB);

							// RootedTooth picks the D-C-M order, and !bottomRow picks the
							// upper-row alignment.
							Draw_DCM_MCD(RootedTooth, ref myTooth, WindowGraphics, 
								m_pDCMMCD.GetYOffset(false) * xBitmap, !bottomRow);
							MaxItemHeight += ((float)itemHeight * 1.2f);

							DrawDataRectangle(y == start, "PD", ref myTooth,
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.FacialMesial),
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.FacialCenter),
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.FacialDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "GM", ref myTooth,
								graphicalPerioData.GetGingivalMargin(toothNumber,
								SiteLocationDentistPOV.FacialMesial),
								graphicalPerioData.GetGingivalMargin(toothNumber,
								SiteLocationDentistPOV.FacialCenter),
								graphicalPerioData.GetGingivalMargin(toothNumber,
								SiteLocationDentistPOV.FacialDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "CAL", ref myTooth,
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.FacialMesial),
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.FacialCenter),
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.FacialDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "MGJ", ref myTooth,
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.FacialMesial),
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.FacialCenter),
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.FacialDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, "FACIAL", dataBackSB);

						}
						else
						{
							float YOffset = m_dra.UpperYOffset * xBitmap - 1;
							float itemHeight = m_dra.Height / 8f * xBitmap;
							float MaxItemHeight = 0;

							DrawDataRectangle(y == start, "PD", ref myTooth,
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.FacialMesial),
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.FacialCenter),
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.FacialDistal),
								WindowGraphics, YOffset, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "GM", ref myTooth,
								graphicalPerioData.GetGingivalMargin(toothNumber,
								SiteLocationDentistPOV.FacialMesial),
								graphicalPerioData.GetGingivalMargin(toothNumber,
								SiteLocationDentistPOV.FacialCenter),
								graphicalPerioData.GetGingivalMargin(toothNumber,
								SiteLocationDentistPOV.FacialDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "CAL", ref myTooth,
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.FacialMesial),
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.FacialCenter),
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.FacialDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "MGJ", ref myTooth,
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.FacialMesial),
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.FacialCenter),
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.FacialDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, "FACIAL", dataBackSB);

							Draw_DCM_MCD(RootedTooth, ref myTooth, WindowGraphics, 
								m_pDCMMCD.GetYOffset(true) * xBitmap, !bottomRow);
							MaxItemHeight += ((float)itemHeight * 1.2f);

							DrawDataRectangle(y == start, "PD", ref myTooth,
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.LingualMesial),
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.LingualCenter),
								graphicalPerioData.GetPocketDepth(toothNumber,
								SiteLocationDentistPOV.LingualDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "GM", ref myTooth,
								graphicalPerioData.GetGingivalMargin(toothNumber, 
								SiteLocationDentistPOV.LingualMesial),
								graphicalPerioData.GetGingivalMargin(toothNumber, 
								SiteLocationDentistPOV.LingualCenter),
								graphicalPerioData.GetGingivalMargin(toothNumber, 
								SiteLocationDentistPOV.LingualDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "CAL", ref myTooth,
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.LingualMesial),
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.LingualCenter),
								graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
								SiteLocationDentistPOV.LingualDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, String.Empty, dataBackSB);
							MaxItemHeight += itemHeight;

							DrawDataRectangle(y == start, "MGJ", ref myTooth,
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.LingualMesial),
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.LingualCenter),
								graphicalPerioData.GetMucogingivalJunction(toothNumber,
								SiteLocationDentistPOV.LingualDistal),
								WindowGraphics, YOffset + MaxItemHeight, itemHeight,
								BorderSpaceX, y == end, "LINGUAL", dataBackSB);
						}
					}
					// The MGJ curve passes no probe depth and no MGJ fallback, so it draws only
					// the line.
					if (m_ShowMucogingivalJunction) {
						DrawFacialLine(y==start, y==end, ref lastMJPoint, ref myTooth,
							xBitmap, ref offsetPoint, ref bmp, ref GreenPen, 
							graphicalPerioData.GetMucogingivalJunction(toothNumber,
							SiteLocationDentistPOV.FacialMesial),
							graphicalPerioData.GetMucogingivalJunction(toothNumber,
							SiteLocationDentistPOV.FacialCenter),
							graphicalPerioData.GetMucogingivalJunction(toothNumber,
							SiteLocationDentistPOV.FacialDistal),
							WindowGraphics, !bottomRow, false, toothNumber, 
							0, 0, 0, false,
							ref haveLastMJPoint, pocketDepthSB, redLimitSB);
					}
					// A transparent pen keeps the gingival margin call, so its pocket bars are
					// still drawn while the line itself is invisible.
					if (!m_ShowGingivalMargin)
						YellowPen = new Pen(Color.Transparent);
					DrawFacialLine(y==start, y==end, ref lastPointPD, ref myTooth,
						xBitmap, ref offsetPoint, ref bmp, ref YellowPen,
						graphicalPerioData.GetGingivalMargin(toothNumber,
						SiteLocationDentistPOV.FacialMesial),
						graphicalPerioData.GetGingivalMargin(toothNumber, 
						SiteLocationDentistPOV.FacialCenter),
						graphicalPerioData.GetGingivalMargin(toothNumber, 
						SiteLocationDentistPOV.FacialDistal),
						WindowGraphics, !bottomRow, m_ShowProbeDepth, toothNumber, 
						graphicalPerioData.GetMucogingivalJunction(toothNumber, 
						SiteLocationDentistPOV.FacialMesial),
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.FacialCenter),
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.FacialDistal),
						true, ref haveLastPointPD,
						pocketDepthSB, redLimitSB);

					if (m_ShowClinicalAttachmentLevel)
					{
						DrawFacialLine(y==start, y==end, ref lastPoint, ref myTooth,
							xBitmap, ref offsetPoint, ref bmp, ref OrangePen,
						graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
						SiteLocationDentistPOV.FacialMesial),
						graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
						SiteLocationDentistPOV.FacialCenter),
						graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
						SiteLocationDentistPOV.FacialDistal),
							WindowGraphics, !bottomRow, false, toothNumber, 
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.FacialMesial),
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.FacialCenter),
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.FacialDistal),
						true, ref haveLastPoint,
						pocketDepthSB, redLimitSB);
					}

					// Lingual
					if (m_ShowMucogingivalJunction) {
						// Lingual curves pass bottomRow as negative, the opposite of the facial
						// side, so on each row they grow in the other direction.
						DrawLingualLine(y==start, y==end, ref lastLingualMJPoint, ref myTooth,
							xBitmap, ref offsetPoint, ref bmp, ref GreenPen,
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.LingualMesial),
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.LingualCenter),
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.LingualDistal),
							WindowGraphics, bottomRow, false, toothNumber, 
							0, 0, 0,
							false, ref haveLastLingualMJPoint, pocketDepthSB, redLimitSB);
					}
					if (!m_ShowGingivalMargin)
						YellowPen = new Pen(Color.Transparent);
					DrawLingualLine(y==start, y==end, ref lastLingualPointPD, ref myTooth,
						xBitmap, ref offsetPoint, ref bmp, ref YellowPen,
						graphicalPerioData.GetGingivalMargin(toothNumber,
						SiteLocationDentistPOV.LingualMesial),
						graphicalPerioData.GetGingivalMargin(toothNumber,
						SiteLocationDentistPOV.LingualCenter),
						graphicalPerioData.GetGingivalMargin(toothNumber,
						SiteLocationDentistPOV.LingualDistal),
						WindowGraphics, bottomRow, m_ShowProbeDepth,
						toothNumber, 
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.LingualMesial),
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.LingualCenter),
						graphicalPerioData.GetMucogingivalJunction(toothNumber,
						SiteLocationDentistPOV.LingualDistal),
						true, ref haveLastLingualPointPD, pocketDepthSB, redLimitSB);

					if (m_ShowClinicalAttachmentLevel)
					{
						DrawLingualLine(y==start, y==end, ref lastLingualPoint, ref myTooth,
							xBitmap, ref offsetPoint, ref bmp, ref OrangePen,
							graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
							SiteLocationDentistPOV.LingualMesial),
							graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
							SiteLocationDentistPOV.LingualCenter),
							graphicalPerioData.GetClinicalAttachmentLevel(toothNumber,
							SiteLocationDentistPOV.LingualDistal),
							WindowGraphics, bottomRow, false, toothNumber,
							graphicalPerioData.GetMucogingivalJunction(toothNumber,
							SiteLocationDentistPOV.LingualMesial),
							graphicalPerioData.GetMucogingivalJunction(toothNumber,
							SiteLocationDentistPOV.LingualCenter),
							graphicalPerioData.GetMucogingivalJunction(toothNumber,
							SiteLocationDentistPOV.LingualDistal),
							true, ref haveLastLingualPoint, pocketDepthSB, redLimitSB);
					}

					// Visits every site from FacialMesial to LingualDistal in turn, which relies
					// on those enum values being consecutive.
					for (int i = (int)SiteLocationDentistPOV.FacialMesial;
						i <= (int)SiteLocationDentistPOV.LingualDistal; i++)
					{

						Image image;
						float scale = GetBitmapForBleedingSuppuration(
							graphicalPerioData.GetBleeding(toothNumber, 
							(SiteLocationDentistPOV)i),
							graphicalPerioData.GetSuppuration(toothNumber, 
							(SiteLocationDentistPOV)i),
							out image);
						// The bleeding or suppuration icon is centered on the site's X and its top
						// is placed at the site's Y, both taken from the bleeding table.
						if (image != null && scale > 0f)
						{
							float dx = xBitmap * image.Width * scale;
							// This is the x position (center of the tooth + the horizontal scale factor)
							float dx1 = myTooth.Left + xBitmap * offsetPointBleccing.GetXValue(
									(SiteLocationDentistPOV)i) - dx / 2;
							// This is the y position (top of tooth window + the vertical scale factor)
							float dy1 = myTooth.Top + xBitmap * offsetPointBleccing.GetYValue(
									(SiteLocationDentistPOV)i, VP.TeethPointSameDirection);
							WindowGraphics.DrawImage(image, dx1, dy1,
								dx, xBitmap * image.Height * scale);
						}
						// Check for Furcations and paint on it.
						if (offsetPointFurcation != null &&
							graphicalPerioData.HasFurcation(toothNumber, (SiteLocationDentistPOV)i) &&
							offsetPointFurcation.GetXValue((SiteLocationDentistPOV)i) > 0 && 
							m_ShowFurcation)
						{
							Image bptImage = GetBitmapForFurcation(
								graphicalPerioData.GetFurcation(toothNumber,
								(SiteLocationDentistPOV)i));
							if (bptImage != null)
							{
								float scaleHeight = xBitmap * bptImage.Height * m_bsf.Furcation;
								// The height is negated for lingual sites on teeth with index
								// below 16 and for facial sites on teeth with index 16 or more, so
								// DrawImage flips the furcation icon to face the other way.
								if ((int)SiteLocationDentistPOV.LingualMesial <= i && 
									i <= (int)SiteLocationDentistPOV.LingualDistal &&
									arrayIndex < 16
									|| (int)SiteLocationDentistPOV.FacialMesial <= i && 
									i <= (int)SiteLocationDentistPOV.FacialDistal &&
									arrayIndex >= 16)
								{
									scaleHeight *= -1;
								}

								float scaleWid = xBitmap * bptImage.Width * m_bsf.Furcation;
								WindowGraphics.DrawImage(bptImage, 
									myTooth.Left + xBitmap * offsetPointFurcation.GetXValue(
									(SiteLocationDentistPOV)i) - scaleWid/2,
									myTooth.Top + xBitmap * offsetPointFurcation.GetYValue((SiteLocationDentistPOV)i,
									VP.TeethPointSameDirection),
									scaleWid, scaleHeight);
							}
						}
					}
					// One mobility icon per tooth, centered on the lingual center X of the
					// bleeding table; in data view its scale factor is one less.
					if (m_ShowMobility)
					{
						// Let's get it for the lingual center, shouldn't matter
						Image mImage = GetBitmapForMobility(
							graphicalPerioData.GetMobility(toothNumber));
						if (mImage != null)
						{
							// Lingual center is where we want to center.
							float scaleWid = xBitmap * mImage.Width * 
								(m_DataView ? this.m_bsf.Mobility - 1f : this.m_bsf.Mobility);
							WindowGraphics.DrawImage(mImage, 
								myTooth.Left + xBitmap * offsetPointBleccing.LingualCenterX  - scaleWid/2,
								myTooth.Top + xBitmap * mobilityYOffset,
								scaleWid, xBitmap * mImage.Height * 
								(m_DataView ? this.m_bsf.Mobility - 1f : this.m_bsf.Mobility));
						}
					}
				}
			}
			finally
			{
				// Only the pens and brushes held when the loop ends are disposed here.
				YellowPen.Dispose();
				OrangePen.Dispose();
				RedPen.Dispose();
				GreenPen.Dispose();
				pocketDepthSB.Dispose();
				redLimitSB.Dispose();
				dataBackSB.Dispose();
			}
		}
		/// <summary>
		/// Chooses tooth index ranges for each flavor. MaxillaryRight covers 0–7 and MaxillaryLeft
		/// 8–15. MandibularRight covers 23–16 and MandibularLeft 31–24 on the bottom row.
		/// MaxillaryRightLeft covers 0–15, and MaxillaryLeftRight covers 31–16 on the bottom row.
		/// RightMouth covers 0–7 and 31–24, LeftMouth 8–15 and 23–16, and Full 0–15 and 31–16. Any
		/// other flavor, such as None, draws no overlay.
		/// </summary>
		protected void PaintPerio(Graphics WindowGraphics)
		{
			if (graphicalPerioData != null)
			{
				EPerioViewFlavor perioView = m_PerioView;
				switch (perioView)
				{
					case EPerioViewFlavor.MaxillaryRight:
						PaintPerioRange(0, 7, 0, false, 
							false, WindowGraphics, 
							0, false);
						break;
					case EPerioViewFlavor.MaxillaryLeft:
						PaintPerioRange(0, 7, 8, false, 
							false, WindowGraphics, 
							0, false);
						break;
					case EPerioViewFlavor.MandibularRight:
						PaintPerioRange(0, 7, 23, true, 
							false, WindowGraphics, 
							0, true);
						break;
					case EPerioViewFlavor.MandibularLeft:
						PaintPerioRange(0, 7, 31, true, 
							false, WindowGraphics,
							0, true);
						break;
					case EPerioViewFlavor.MaxillaryRightLeft:
						PaintPerioRange(0, 15, 0, false, 
							false, WindowGraphics, 
							0, false);
						break;
					case EPerioViewFlavor.MaxillaryLeftRight:
						PaintPerioRange(0, 15, 31, true, 
							false, WindowGraphics, 
							0, true);
						break;
					case EPerioViewFlavor.RightMouth:
						PaintPerioRange(0, 7, 0, false, 
							false, WindowGraphics, 
							0, false);
						PaintPerioRange(0, 7, 31, true, 
							true, WindowGraphics, 
							16, true);
						break;
					case EPerioViewFlavor.LeftMouth:
						PaintPerioRange(0, 7, 8, false, 
							false, WindowGraphics, 
							0, false);
						PaintPerioRange(0, 7, 23, true, 
							true, WindowGraphics, 
							8, true);
						break;
					case EPerioViewFlavor.Full:
						PaintPerioRange(0, 15, 0, false, 
							false, WindowGraphics, 
							0, false);
						PaintPerioRange(0, 15, 31, true, 
							true, WindowGraphics, 
							0, true);
						break;
				}
			}
		}
		/// <summary>
		/// Draws all 32 teeth before the perio overlay, so curves and bars sit on top of the tooth
		/// images. It needs VP to be set.
		/// </summary>
		protected void PaintTeeth(Graphics WindowGraphics)
		{
			for (int i = 0; i < 32; i++)
			{
				this.m_ToothCollection[i].ToothVisualPreferences = this.VP;
				// Without perio data the tooth numbers fall back to the US numbering system.
				m_ToothCollection[i].DrawTooth(WindowGraphics, 
					m_VirtualDraw, this.graphicalPerioData != null ? this.graphicalPerioData.InternationalNumbers : UIToothNumberingSystem.US,
					this.VP.GraphicalChartPrefs, m_DataView);
			}
			PaintPerio(WindowGraphics);
		}

		/// <summary>
		/// PaintMouth runs before the teeth; the backdrop was already painted by OnPaintBackground.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.PaintMouth();
			this.PaintTeeth(e.Graphics);
		}
		/// <summary>
		/// A left press records the press point for selection. A right press in any view other than
		/// Full turns a None view into Full and asks the chart form to update.
		/// </summary>
		protected void Teeth2DControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( e.Button == MouseButtons.Left && m_selectionEnabled)
			{
				m_SelectionRect.X = e.X;
				m_SelectionRect.Y = e.Y;
			}
			if(e.Button == MouseButtons.Right && m_PerioView != EPerioViewFlavor.Full)
			{
				if(m_PerioView == EPerioViewFlavor.None)
				{
					PerioView = EPerioViewFlavor.Full;
				}
				if (m_PerioChartForm != null)
					m_PerioChartForm.ViewChanged();
			}
		}
		#endregion Protected Methods

		#region Public Properties
		public bool SelectionEnabled
		{
			get
			{
				return m_selectionEnabled;
			}
			set
			{
				m_selectionEnabled = value;
			}
		}
		#endregion Public Properties

		/// <summary>
		/// A change of selection triggers no repaint or other action in this control.
		/// </summary>
		internal override void OnSelectionChanged()
		{

		}

		#region Public Methods

		#region Graphical Printing 

		/// <summary>
		/// Renders the chart in print style into the caller's bitmap. It raises the bitmap's
		/// resolution by 25% (96 dpi becomes 120), switches on virtual drawing and background
		/// exclusion, moves and sizes the control to the bitmap, and lays out the teeth again. It
		/// then clears the bitmap to white and paints the backdrop layer and the teeth. The return
		/// value is true whenever the method returns.
		/// </summary>
		public bool PaintToBitmap(Bitmap bmp)
		{
			//some devices print in 8 inch by 8 inch space, the stuff is tiny even at highest resolution
			//Let's bloat it up 25% because printers are good at console printing
			// A new bitmap under Mono reports a resolution of 0; it is taken as the screen's 96 dpi.
			float newHoriz = (bmp.HorizontalResolution > 0 ? bmp.HorizontalResolution : 96f) * 1.25f;
			float newVert = (bmp.VerticalResolution > 0 ? bmp.VerticalResolution : 96f) * 1.25f;

			//This force the image to shrink a bit to fit its original area.
			bmp.SetResolution(newHoriz, newVert);
			
			// The previous drawing mode is restored in the finally block.
			bool virtualDraw = m_VirtualDraw;
			m_VirtualDraw = true;
			try
			{
				m_ExcludeBackground = true;
				
				Location = new Point(0, 0);
				Size = bmp.Size;
				
				//cheat it because of the resolution change	
				m_VirtualClientSize = bmp.Size;
				// The tooth windows are laid out again after m_VirtualClientSize is set, so the
				// teeth fit the bitmap and not the on-screen control.
				ResizeTeethWindows();
				
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);

					PaintOptions MyPaintOptions = new PaintOptions();
					// FillBackground is off, so the white from Clear stays behind the teeth, while
					// the ruler lines are drawn whatever the preferences say.
					MyPaintOptions.DrawGingivalLines = true;
					MyPaintOptions.FillBackground = false;
					MyPaintOptions.NumberColor = Color.Black;
					MyPaintOptions.DrawNumberCircles = true;
					PaintBackground(g, MyPaintOptions);
					PaintTeeth(g);
				}
			}
			finally
			{
				m_VirtualDraw =  virtualDraw;
			}

			return true;
		}

		#endregion Graphical Printing 

		#endregion Public Methods

		#region Private Properties
		/// <summary>
		/// This is a convenience method and locally stored copy of the Graphical
		/// Chart preferences stored in ViewPreferences.
		/// </summary>
		private IGraphicalChartPreferences GCPref
		{
			// Returns null whenever VP is null, so checking GCPref for null also guards every VP
			// access made under that check.
			get
			{
				if( this.VP != null )
					return this.VP.GraphicalChartPrefs;
				return null;
			}
		}
		#endregion Private Properties

	}
}
