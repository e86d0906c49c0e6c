using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Rallato.Perio.Common;
using Rallato.Perio.DataGrid;
using Rallato.Perio.PerioClasses;
using Brivino.Logging;
using Rallato.Common.Mouth;
using Rallato.Common.Perio.Dialogs;
using Rallato.PORep.Chart;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Common.Progress;
using Rallato.Perio.Specialized;
using Rallato.PerioResources;
using Rallato.POAssist;
using EPaintType = Rallato.PORep.EPaintType;
using EChartStatus = Rallato.PORep.EChartStatus;
using EPaintType_DB = Rallato.PORep.EPaintType;
using IPerioMouthFilter = Rallato.Common.Mouth.IPerioMouthFilter;

namespace Rallato.Perio.Engine2D
{
  /// <summary>
  /// Base for all 2D Perio Teeth Components
  /// </summary>
  public abstract class Rallato2DPerioTeethBase : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Teeth collection
    /// </summary>
    protected PerioTooth2D[] m_ToothCollection = new PerioTooth2D [ 32 ];

    /// <summary>
    /// Tooth bitmap collection
    /// </summary>
    public PerioToothImages m_Images;

    /// <summary>
    /// Size in pixels for each tooth window
    /// </summary>
    protected Size m_ToothWindowSize = new Size(1, 1);

    /// <summary>
    /// Current Tooth Set
    /// </summary>
    protected EToothSets m_CurrentToothSet;

    /// <summary>
    /// Transformation matrix for Gaphics Objects
    /// </summary>
    protected Matrix m_Matrix = new Matrix();

    /// <summary>
    /// list of implant images
    /// </summary>
    protected ArrayList m_ImplantImages = null;

    /// <summary>
    /// space between the edges of the teeth window and the window
    /// </summary>
    protected int BorderSpaceX;

    /// <summary>
    /// Teeth window rectangle in pixels
    /// </summary>
    protected RectangleF m_TeethRect = new RectangleF();
    /// <summary>
    /// toggle to show or hide the Clinical attachment level of each tooth
    /// </summary>
    protected bool m_ShowClinicalAttachmentLevel = true;

    /// <summary>
    /// toggle to show or hide the ProbeDepth of each tooth
    /// </summary>
    protected bool m_ShowProbeDepth = true;

    /// <summary>
    /// toggle to show or hide the Gingival Margin
    /// </summary>
    protected bool m_ShowGingivalMargin = true;

    /// <summary>
    /// toggle to show or hide Bleeding on probing
    /// </summary>
    protected bool m_ShowBleeding = true;

    /// <summary>
    /// toggle to show or hide suppuration
    /// </summary>
    protected bool m_ShowSuppuration = true;

    /// <summary>
    /// Indicates whether the current perio control is for the Perio Chart or not
    /// </summary>
    protected bool m_DataView = false;

    /// <summary>
    /// Control's Perio View
    /// </summary>
    public EPerioViewFlavor m_PerioView;


    /// <summary>
    /// pixel width of gingival line to draw the connected line scaled fpr the X dimension size
    /// </summary>
    protected int m_GingivalLineSize;

    /// <summary>
    /// Visual Preferences provider.
    /// </summary>
    protected IVisualPreferencesProvider m_prefProvider;

    /// <summary>
    /// Indicates whether the teeth are drawn to the virtual client size
    /// </summary>
    protected bool m_VirtualDraw = false;

    /// <summary>
    /// Virtual clientsize is set where the client and image needs to be set smaller than the current size
    /// </summary>
    protected Size m_VirtualClientSize = new Size();

    /// <summary>
    /// Bitmap Size factors
    /// </summary>
    protected BitmapSizeFactors m_bsf;

    /// <summary>
    /// Border factor calculation.
    /// When a perioArea window is selected, it should not overlap the top/bottom of the earlier window.
    /// </summary>
    protected PerioDataBorderFactor m_pdbf;
    /// <summary>
    /// handles mapping Chart Info to teeth drawing
    /// </summary>
    protected IChartMouthFilter m_ChartMouthFilter = null;
    /// <summary>
    /// Teeth drawing tools. Mainly useful for yellowing teeth on Patient Chart.
    /// </summary>
    protected TreatmentDrawingTools[] m_DrawingTools = new TreatmentDrawingTools[5];

    /// <summary>
    /// horizontal style teeth
    /// </summary>
    protected ControlHorizontalStyle m_HorizontalStyle = ControlHorizontalStyle.Both;
    /// <summary>
    /// vertical style teeth
    /// </summary>
    protected ControlVerticalStyle m_VerticalStyle = ControlVerticalStyle.Both;
    protected FontSizeCalc fontSizeCalculator = new Rallato.Perio.DataGrid.FontSizeCalc();

    protected float m_TransGingivalLineSize;

    /// <summary>
    /// Data changed event handler.
    /// </summary>
    protected ViewDataChangedEventHandler OnViewDataChanged;

    /// <summary>
    /// Components container
    /// </summary>
    protected System.ComponentModel.Container components;

    /// <summary>
    /// Logger for teeth
    /// </summary>
    protected static readonly ILog log = Logging.MakeLogger(typeof(Rallato2DPerioTeethBase));

    /// <summary>
    /// Default constructor
    /// </summary>
    public Rallato2DPerioTeethBase()
    {
      m_ChartMouthFilter = null;
      this.OnViewDataChanged += new ViewDataChangedEventHandler(this.ViewDataChanged);
    }

    /// <summary>
    /// Inits to the defaults
    /// </summary>
    /// <param name="aDataView"></param>
    protected abstract void Init(bool aDataView);

    /// <summary>
    /// Called when the view data has changed
    /// </summary>
    protected abstract void ViewDataChanged();

    /// <summary>
    /// Inject the user's visual preferences provider. A visual preferences provider must be
    /// supplied in order to draw correct bitmaps. Setting this property will
    /// raise a PreferencesSet event.
    /// </summary>
    public void InjectVisualPreferencesProvider(IVisualPreferencesProvider prefProvider)
    {
      // The handler on the old provider is detached first so that a replaced provider no longer
      // repaints this control.
      if (m_prefProvider != null)
      {
        m_prefProvider.VisualPreferenceChanged -= new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);
      }

      if (prefProvider != null)
      {
        prefProvider.VisualPreferenceChanged += new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);
      }

      m_prefProvider = prefProvider;
      // Reapplies the tooth style from the new provider. This goes through VP.ToothStyle, so the
      // provider must be non-null and expose preferences.
      SetTeethImageSet(VP.ToothStyle);

      //also hook to the AllPreferences event
      Preferences.AllPreferences.OnVisualPreferenceChanged += new SomethingChanged(this.ChangeVisualPreferences);
    }

    /// <summary>
    /// Inject the user's preferences. A preference must be
    /// supplied in order to draw correct bitmaps. Setting this property will
    /// raise a PreferencesSet event.
    /// </summary>
    public void InjectImages(PerioToothImages images)
    {
      this.m_Images = images;
      // images must be non-null. Each set is told whether this is the data view, because that
      // changes how the teeth are drawn.
      foreach (RallatoToothBmpSet toothBmpSet in m_Images.ToothImageSetCollection)
      {
        toothBmpSet.DataView = this.m_DataView;
      }
     
    }

    /// <summary>
    /// Changes the visual preferences
    /// </summary>
    public void ChangeVisualPreferences()
    {
      SetTeethImageSet(VP.ToothStyle);
      this.Invalidate();
    }

    /// <summary>
    /// disposes of IDisposable objects
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #region Properties
    /// <summary>
    /// Width of the teeth window in pixels
    /// </summary>
    public int ToothWindowWidth
    {
      get
      {
        return m_ToothWindowSize.Width;
      }
    } // int ToothWindowWidth

    /// <summary>
    /// Height of the teeth window in pixels
    /// </summary>
    public int ToothWindowHeight
    {
      get
      {
        return m_ToothWindowSize.Height;
      }
    } // int ToothWindowHeight

    /// <summary>
    /// If set to true, the Gingival Margins will be visible on the Perio Chart
    /// </summary>
    public bool ShowGingivalMargin
    {
      get
      {
        return m_ShowGingivalMargin;
      }

      set
      {
        this.m_ShowGingivalMargin = value;
      }
    } // bool ShowGingivalMargin

    /// <summary>
    /// If set to true, the attachment level will be visible on the Perio Chart
    /// </summary>
    public bool ShowClinicalAttachmentLevel
    {
      get
      {
        return m_ShowClinicalAttachmentLevel;
      }

      set
      {
        this.m_ShowClinicalAttachmentLevel = value;
      }
    } // bool ShowClinicalAttachmentLevel


    /// <summary>
    /// Gets the perio visual preferences
    /// </summary>
    protected IVisualPreferences VP
    {
      get
      {
        // Returns null until a provider with preferences has been injected, so callers that
        // dereference VP need one present.
        if (m_prefProvider != null && m_prefProvider.VisualPreferences != null)
        {
          return m_prefProvider.VisualPreferences;
        }
        else
        {
          return null;
        }
      }
    } // IVisualPreferences VP
    #endregion Properties 
    #region General Drawing Methods
    /// <summary>
    /// Update all TeethProperties.  Usually Called because of a change in
    /// the teeth removed state
    /// </summary>
    public void UpdateTeethProperties(IPerioMouthFilter states)
    {
      // Positions run 1-32 and index the 0-based array. InitTeeth must have filled the collection
      // first.
      for (short toothPos = 1; toothPos <= 32; toothPos++)
      {
        m_ToothCollection[toothPos - 1].ToothRemoved =
          states.ToothIsExtracted((EToothPosition)toothPos);
        m_ToothCollection[toothPos - 1].Unerupted =
          states.ToothIsUnerupted((EToothPosition)toothPos);
        SetTreatments(toothPos, states);
      }
    } // void UpdateTeethProperties()

    /// <summary>
    /// Updates the painting, usually for chart, but works even for the internal perio window, if a dummy is passed in IIndictorMouthFilter
    /// </summary>
    /// <param name="i"></param>
    /// <param name="states"></param>
    private void SetTreatments(short i, IPerioMouthFilter states)
    {
      // Without a chart filter, no treatments are added, but removed and unerupted states are
      // still set by the caller.
      if (m_ChartMouthFilter == null)
      {
        return;
      }
      int paintconfigForDrawingTools = -1;
      if (VP != null)
      {
        paintconfigForDrawingTools =  VP.PaintTypes;
      }
      
      PerioTooth2D Tooth2D = m_ToothCollection[i - 1];
      Paint2dRecord Paint2dRecord;
      // Assumes AllTeeth is ordered by position, because it is indexed with the same 0-based tooth
      // index.
      foreach (PaintInformation paintCode in m_ChartMouthFilter.AllTeeth[i - 1].PaintCodes)
      {
        ToothTreatmentType state;
        switch (paintCode.ChartStatus)
        {
          case EChartStatus.Existing:
            state = ToothTreatmentType.Existing;
            break;
          case EChartStatus.Existo:
            state = ToothTreatmentType.ExistO;
            break;
          case EChartStatus.Treatment_Plan:
          case EChartStatus.Treatment_Plan_Added:
          case EChartStatus.Treatment_Plan_Saved:
          case EChartStatus.Treatment_Plan_Delete:
            state = ToothTreatmentType.TP;
            break;
          case EChartStatus.Condition:
            state = ToothTreatmentType.Condition;
            break;
          case EChartStatus.Completed:
          default:
            state = ToothTreatmentType.Complete;
            break;
        }
        short PaintType = MapPaintTypeToDBPaintType(paintCode.PaintType);
        Paint2dRecord = new Paint2dRecord((short)Tooth2D.GetToothImageId(), PaintType, 0);
        // Unerupted codes add no treatment here; the Unerupted flag set by the caller covers them.
        if (paintCode.PaintType == EPaintType.Unerupted)
          continue;
        m_ToothCollection[i - 1].AddToothTreatment(
            new ToothTreatment(
                GetTreatmentFillType(paintCode.PaintType),
                GetTreatmentPenType(paintCode.PaintType),
                m_DrawingTools[(int)state],
                Paint2dRecord,
                paintCode.PaintType)
           );
      }
    } // void SetTreatments()

    /// <summary>
    /// The checks run in order and the first match wins, so a type listed in two helpers takes the
    /// earlier style. Types not listed anywhere are filled solid.
    /// </summary>
    protected TreatmentFillType GetTreatmentFillType(EPaintType paintType)
    {
      if (IsPaintTypeOutlinedType(paintType))
        return TreatmentFillType.Outlined;
      if (IsPaintTypeHatchedType(paintType))
        return TreatmentFillType.Hatched;
      if (IsPaintTypeDottedType(paintType))
        return TreatmentFillType.Dotted;
      if (IsPaintTypeHollowType(paintType))
        return TreatmentFillType.None;
      if (IsPaintTypeTranslucentType(paintType))
        return TreatmentFillType.SolidTranslucent;
      return TreatmentFillType.Solid;
    }

    /// <summary>
    /// Every paint type not listed here uses the thick pen.
    /// </summary>
    protected TreatmentPenType GetTreatmentPenType(EPaintType paintType)
    {
      //Thin pens
      if (EPaintType.Treatment == paintType ||
          EPaintType.TreatmentOcclusal == paintType ||
          EPaintType.ArtificialCrownImplant == paintType ||
          EPaintType.BridgeOnImplant == paintType)
        return TreatmentPenType.Thin;
      //Defaults to thick pen
      return TreatmentPenType.Thick;
    }

    protected bool IsPaintTypeOutlinedType(EPaintType paintType)
    {
      if (EPaintType.BridgeShow == paintType ||
          EPaintType.ConditionShow == paintType ||
          EPaintType.ExistingShow == paintType ||
          EPaintType.BridgeRetainerShow == paintType ||
          EPaintType.ConditionTranslucent == paintType) 
        return true;
      return false;
    }

    protected bool IsPaintTypeHatchedType(EPaintType paintType)
    {
      if (EPaintType.BridgePonticRetained == paintType ||
          EPaintType.ConditionRetained == paintType ||
          EPaintType.ExistingRetained == paintType ||
          EPaintType.ExistingTranslucent == paintType ||
          EPaintType.ArtificialCrownImplant == paintType ||
          EPaintType.ManualBridge == paintType)
        return true;
      return false;
    }

    protected bool IsPaintTypeDottedType(EPaintType paintType)
    {
      if (EPaintType.BridgeOnImplant == paintType)
        return true;
      return false;
    }

    protected bool IsPaintTypeHollowType(EPaintType paintType)
    {
      if (EPaintType.ArtificialCrown == paintType ||
          EPaintType.ArtificialCrownRetained == paintType)
        return true;
      return false;
    }

    protected bool IsPaintTypeTranslucentType(EPaintType paintType)
    {
      if (paintType == EPaintType.ImplantObscuring)
        return true;
      return false;
    }

    /// <summary>
    /// Simple function to initialize the teeth tooth array.
    /// </summary>
    protected void InitTeeth()
    {
      // Creates all 32 teeth with 0-based IDs and parents them to this control. It must run before
      // any layout or paint code indexes m_ToothCollection.
      for (short il = 0; il < 32; il++)
      {
        m_ToothCollection[il] = new Tooth2D(il);
        m_ToothCollection[il].Parent = this;
      }
    } // void InitTeeth()

    /// <summary>
    /// Sets the bitmaps files for a new set of teeth
    /// </summary>
    /// <param name="eToothSet">tooth set to load</param>
    public void SetTeethImageSet(EToothSets eToothSet)
    {
      if (m_CurrentToothSet != eToothSet)
      {
        Init(m_DataView);
        ResizeTeethWindows();
      }

      m_CurrentToothSet = eToothSet;
      if (m_Images != null)
      {
        this.m_Images.TeethSet =  (IRallatoToothImageSet)m_Images.ToothImageSetCollection[(int)eToothSet];
      }
      ResizeTeethWindows();
    } // void SetTeethImageSet


    /// <summary>
    /// Resizes the teeth windows when the control is resized
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Teeth2DControl_Resize(object sender, System.EventArgs e)
    {
      ResizeTeethWindows();
    } // void Teeth2DControl_Resize

    /// <summary>
    /// Function to resize the teeth on the perio chart and
    /// exam windows
    /// </summary>
    protected void ResizeTeethWindows()
    {
      // Must run before the tooth windows are placed, because it also rebuilds m_Matrix and
      // BorderSpaceX, which the drawing code relies on.
      m_TeethRect = CalculateTotalTeethWindowRect();

      int divisorY;
      int divisorX;

      // if showing both arches, then we need to divide the height by 2.
      if (m_HorizontalStyle == ControlHorizontalStyle.Both)
      {
        divisorY = 2;
      }
      else
      {
        divisorY = 1;
      }

      // if showing both sides, then we need to divide the width by 16.
      if (m_VerticalStyle == ControlVerticalStyle.Both)
      {
        divisorX = 16;
      }
      else if (m_VerticalStyle == ControlVerticalStyle.SingleTooth)
      {
        divisorX = 1;
      }
      else
      {
        divisorX = 8;
      }

      // Integer division truncates each tooth window. With a 769-pixel-wide rectangle and 16
      // columns, each window is 48 pixels and the leftover pixels stay unused at the right.
      int toothWindowLeft = (int)m_TeethRect.Left;
      int toothWindowTop = (int)m_TeethRect.Top;
      int toothWindowWidth = (int)m_TeethRect.Width / divisorX;
      int toothWindowHeight = (int)m_TeethRect.Height / divisorY;

      if (m_HorizontalStyle != ControlHorizontalStyle.Lower)
      {
        // draw the top teeth if not showing lower arch only
        for (int i = 0; i < 16; i++)
        {
          if (m_ToothCollection[i].Visible)
          {
            m_ToothCollection[i].Left = toothWindowLeft;
            m_ToothCollection[i].Top = toothWindowTop;
            m_ToothCollection[i].Width = toothWindowWidth;
            m_ToothCollection[i].Height = toothWindowHeight;
            toothWindowLeft += toothWindowWidth;
          }
        }
      }

      if (m_HorizontalStyle != ControlHorizontalStyle.Upper)
      {
        // draw the lower teeth if not showing the upper arch only
        toothWindowLeft = (int)m_TeethRect.Left;
        // The lower row is moved down only when both arches share the rectangle. A lower-only view
        // starts at the top.
        if (m_HorizontalStyle == ControlHorizontalStyle.Both)
        {
          toothWindowTop += toothWindowHeight; // move down by the window height
        }

        // The lower arch is walked from index 31 down to 16. This puts the last tooth at the left
        // edge under the first upper tooth, so both arches read in the same left-to-right
        // direction.
        for (int i = 31; i > 15; i--)
        {
          if (m_ToothCollection[i].Visible)
          {
            m_ToothCollection[i].Left = toothWindowLeft;
            m_ToothCollection[i].Top = toothWindowTop;
            m_ToothCollection[i].Width = toothWindowWidth;
            m_ToothCollection[i].Height = toothWindowHeight;
            toothWindowLeft += toothWindowWidth;
          }
        }
      }

      m_ToothWindowSize.Width = toothWindowWidth;
      m_ToothWindowSize.Height = toothWindowHeight;

      Invalidate(false); // erase teeth background
    } // void ResizeTeethWindows()

    /// <summary>
    /// Fills a structure representing the area of the control containing teeth
    /// </summary>
    /// <returns>structure representing the area of the control containing teeth</returns>
    protected RectangleF CalculateTotalTeethWindowRect()
    {
      float Ratio;
      float DPI = 4608f;
      float ControlToUseWidth = 0.0f;

      if (m_DataView)
      {
        if (m_VirtualDraw)
          BorderSpaceX = m_VirtualClientSize.Width / m_pdbf.DataViewFactor;
        else
          BorderSpaceX = this.ClientSize.Width / m_pdbf.DataViewFactor;
      }
      else
        BorderSpaceX = 0;

      if (m_VirtualDraw)
        ControlToUseWidth = (m_VirtualClientSize.Width - BorderSpaceX * 2);
      else
        ControlToUseWidth = (this.ClientSize.Width - BorderSpaceX * 2);

      // Ratio is teeth-rectangle height divided by width for each view. DPI is the width of the
      // view in drawing units. Side and quadrant views show half the mouth, so DPI is halved and
      // half the drawing units fill the same width.
      switch (m_PerioView)
      {
        case EPerioViewFlavor.RightSide:
        case EPerioViewFlavor.LeftSide:
          Ratio = 1.3f;
          DPI /= 2f;
          break;

        case EPerioViewFlavor.UpperArch:
        case EPerioViewFlavor.LowerArch:
          Ratio = 0.325f;
          break;

        case EPerioViewFlavor.QuadrantUpperRight:
        case EPerioViewFlavor.QuadrantUpperLeft:
        case EPerioViewFlavor.QuadrantLowerLeft:
        case EPerioViewFlavor.QuadrantLowerRight:
          Ratio = 0.65f;
          DPI /= 2f;
          break;

        case EPerioViewFlavor.FullMouth:
          Ratio = 0.65f;
          break;

        default:
          Ratio = 5.20f;
          break;

      } // Switch EPerioViewFlavor

      RectangleF TeethRectangle = new RectangleF();
      if (m_VirtualDraw)
      {
        //this is the case for the xPrinter, since we don't have some values in there,
        //If we don't use a virtual height , some teeth gets cut off
        if ((m_VirtualClientSize.Height / Ratio) > ControlToUseWidth)
        {
          TeethRectangle.Width = ControlToUseWidth; // size of the control - border space
          TeethRectangle.Height = (ControlToUseWidth * Ratio); // make them the right ratio
          TeethRectangle.Y = ((m_VirtualClientSize.Height - (float)TeethRectangle.Height) / 2);
          TeethRectangle.X = BorderSpaceX;  // make the left edge after the border
        }
        else
        {
          TeethRectangle.Width = m_VirtualClientSize.Height / Ratio; // make them the right ratio
          TeethRectangle.Height = m_VirtualClientSize.Height; // height of the entire control
          TeethRectangle.X = (m_VirtualClientSize.Width - (float)TeethRectangle.Width) / 2;
          TeethRectangle.Y = 0;  // make the top edge at the top
        }
      }// if virtual draw
      else
      { ///this is the normal case
        // Example for FullMouth outside the data view on a 1000x500 client: 500 / 0.65 is about
        // 769, which is less than 1000. So the rectangle is 769 wide and 500 high, with X = (1000
        // - 769) / 2, about 115.
        if ((this.ClientSize.Height / Ratio) > ControlToUseWidth)
        {
          TeethRectangle.Width = ControlToUseWidth; // size of the control - border space
          TeethRectangle.Height = (ControlToUseWidth * Ratio); // make them the right ratio
          TeethRectangle.Y = ((this.ClientSize.Height - (float)TeethRectangle.Height) / 2);
          TeethRectangle.X = BorderSpaceX;  // make the left edge after the border
        }
        else
        {
          TeethRectangle.Width = this.ClientSize.Height / Ratio; // make them the right ratio
          TeethRectangle.Height = this.ClientSize.Height; // height of the entire control
          TeethRectangle.X = (this.ClientSize.Width - (float)TeethRectangle.Width) / 2;
          TeethRectangle.Y = 0;  // make the top edge at the top
        }
      }
      // create the matrix for coordinate conversions
      m_Matrix.Reset(); // return matrix to identity matrix

      // scale the teeth rectangle width to the drawing units of the view
      m_Matrix.Scale(TeethRectangle.Width / DPI, TeethRectangle.Width / DPI, MatrixOrder.Append);
      float xTrans;

      ///Now translate to the appropriate {teeth windows} size and
      ///position along X dimesion w.r.t to vertical style teeth
      if (m_VerticalStyle == ControlVerticalStyle.Both)
      {
        xTrans = (TeethRectangle.Width / 2) + TeethRectangle.Left;
      }
      else if (m_VerticalStyle == ControlVerticalStyle.Right)
      {
        xTrans = TeethRectangle.Left;
      }
      else if (m_VerticalStyle == ControlVerticalStyle.Left)
      {
        xTrans = TeethRectangle.Left + TeethRectangle.Width;
      }
      else
      {
        xTrans = TeethRectangle.Left;
      }

      ///Now translate to the approriate positon along
      ///Y dimension
      float yTrans;
      // Places the origin between the arches when both are shown, at the top for the lower arch
      // alone, and at the bottom for the upper arch alone.
      if (m_HorizontalStyle == ControlHorizontalStyle.Both)
      {
        yTrans = (TeethRectangle.Height / 2) + TeethRectangle.Top;
      }
      else if (m_HorizontalStyle == ControlHorizontalStyle.Lower)
      {
        yTrans = TeethRectangle.Top;
      }
      else if (m_HorizontalStyle == ControlHorizontalStyle.Upper)
      {
        yTrans = TeethRectangle.Top + TeethRectangle.Height;
      }
      else
      {
        yTrans = 0;
      }

      m_Matrix.Translate(xTrans, yTrans, MatrixOrder.Append);
      return TeethRectangle;
    } // RectangleF CalculateTotalTeethWindowRect()

    /// <summary>
    /// Loads the implant bitmaps into our collection
    /// </summary>
    protected void SetImplantImages()
    {
      if (m_ImplantImages == null)
      {
        m_ImplantImages = new ArrayList();
      }

      SharedResources.GetImplantBmpSet(ref m_ImplantImages);
    } // void SetImplantImages()

    #endregion General Drawing Methods
    #region Event Handlers
    /// <summary>
    /// Invalidate the control if visual preferences 
    /// have changed
    /// </summary>
    /// <param name="sender"></param>
    protected void VisualPreferencesProvider_VisualPreferenceChanged(object sender)
    {
      SetTeethImageSet(VP.ToothStyle);
      Invalidate(true);
    } // void VisualPreferencesProvider_VisualPreferenceChanged

    /// <summary>
    /// Perio chart that is shown
    /// </summary>
    public EPerioViewFlavor PerioView
    {
      get
      {
        return this.m_PerioView;
      }

      set
      {
        if (value == this.m_PerioView)
        {
          return;
        }

        // Zero is not a valid view and is ignored, which leaves the current layout untouched.
        if(value == 0) //perio view 0 is not a valid view
        {
          return;
        }

        int ViewedTooth = -1;

        // The selection is cleared before the view changes, so teeth hidden by the new view never
        // stay selected.
        this.SelectedToothPositions = null;
        this.m_PerioView = value;
        this.OnViewDataChanged();
        switch (m_PerioView)
        {
          case EPerioViewFlavor.FullMouth:
            m_HorizontalStyle = ControlHorizontalStyle.Both;
            m_VerticalStyle = ControlVerticalStyle.Both;
            break;

          case EPerioViewFlavor.LeftSide:
            m_HorizontalStyle = ControlHorizontalStyle.Both;
            m_VerticalStyle = ControlVerticalStyle.Left;
            break;

          case EPerioViewFlavor.RightSide:
            m_HorizontalStyle = ControlHorizontalStyle.Both;
            m_VerticalStyle = ControlVerticalStyle.Right;
            break;

          case EPerioViewFlavor.UpperArch:
            m_HorizontalStyle = ControlHorizontalStyle.Upper;
            m_VerticalStyle = ControlVerticalStyle.Both;
            break;

          case EPerioViewFlavor.LowerArch:
            m_VerticalStyle = ControlVerticalStyle.Both;
            m_HorizontalStyle = ControlHorizontalStyle.Lower;
            break;

          case EPerioViewFlavor.QuadrantUpperRight:
            m_HorizontalStyle = ControlHorizontalStyle.Upper;
            m_VerticalStyle = ControlVerticalStyle.Right;
            break;

          case EPerioViewFlavor.QuadrantUpperLeft:
            m_HorizontalStyle = ControlHorizontalStyle.Upper;
            m_VerticalStyle = ControlVerticalStyle.Left;
            break;

          case EPerioViewFlavor.QuadrantLowerLeft:
            m_HorizontalStyle = ControlHorizontalStyle.Lower;
            m_VerticalStyle = ControlVerticalStyle.Left;
            break;

          case EPerioViewFlavor.QuadrantLowerRight:
            m_HorizontalStyle = ControlHorizontalStyle.Lower;
            m_VerticalStyle = ControlVerticalStyle.Right;
            break;

          default:
            // Single-tooth views are consecutive enum values starting at ViewSingleTooth1.
            // Subtracting gives a 0-based tooth index, where 0-15 is the upper arch and 16-31 the
            // lower.
            ViewedTooth = (int)m_PerioView - (int)EPerioViewFlavor.ViewSingleTooth1;
            //teeth 0-15 are on top, so use single style vertically
            if (ViewedTooth < 16)///Upper Arch
            {
              m_HorizontalStyle = ControlHorizontalStyle.Upper;
            }
            //teeth 16-31 are on the bottom, so use single style vertically
            else ///Lower Arch
            {
              m_HorizontalStyle = ControlHorizontalStyle.Lower;
            }

            m_VerticalStyle = ControlVerticalStyle.SingleTooth;
            break;

        } // switch

        // Visibility must be set before the resize, because ResizeTeethWindows lays out only the
        // visible teeth.
        SetTeethVisibleForSelectedView(ViewedTooth);
        ResizeTeethWindows();
      }
    }

    /// <summary>
    /// Position of teeth selected on this control
    /// </summary>
    public short[] SelectedToothPositions
    {
      get
      {
        // Returns 1-based positions in index order, built from the 0-based ToothWindowID.
        ArrayList SelectedTeeth = new ArrayList(32);
        foreach (PerioTooth2D pt in m_ToothCollection)
        {
          if (pt.Selected)
            SelectedTeeth.Add((short)(pt.ToothWindowID + 1));
        }
        return ((short[])SelectedTeeth.ToArray(typeof(short)));
      }

      // Positions are 1-based (1-32). Out-of-range entries are ignored, and duplicates collapse to
      // a single selection. A null or empty array clears every selection.
      set
      {
        bool Changed = false;
        if (value == null || value.Length == 0)
        {
          foreach (Tooth2D t2d in m_ToothCollection)
          {
            if (t2d.Selected)
            {
              t2d.Selected = false;
              Changed = true;
            }
          }
        }
        else
        {
          bool[] Selections = new bool[32];
          foreach (short toothPos in value)
          {
            if (toothPos > 0 && toothPos < 33)
              Selections[toothPos - 1] = true;
          }

          for (int i = 0; i < 32; i++)
          {
            if (m_ToothCollection[i].Selected != Selections[i])
            {
              Changed = true;
              m_ToothCollection[i].Selected = Selections[i];
            }
          }
        }
        // OnSelectionChanged fires only when at least one tooth actually changed state.
        if (Changed)
          OnSelectionChanged();
      }
    }

    /// <summary>
    /// Indicates whether the current perio control is for the Perio Chart or not: where the full tooth ends up at the gingival line
    /// and the digits are injected from the Imagecollection in perio chart
    /// </summary>
    public bool DataView
    {
      get
      {
        return m_DataView;
      }
      set
      {
        // Any change in data view alters the side borders and the teeth rectangle, so the layout
        // is recomputed.
        if (m_DataView != value)
        {
          this.m_DataView = !m_DataView;
          ResizeTeethWindows();
        }
      }
    }

    /// <summary>
    /// The Blood bitmap
    /// </summary>
    public Image BloodBitmap
    {
      get
      {
        return SharedResources.Bleeding();
      }
    }

    /// <summary>
    /// The Suppuration bitmap
    /// </summary>
    public Image SuppurationBitmap
    {
      get
      {
        return SharedResources.Suppuration();
      }
    }
    #endregion Event Handlers

    #region Support Functions
    /// <summary>
    /// For a specified view, this function indicates as to which teeth to show
    /// and which ones not to
    /// </summary>
    /// <param name="ViewedTooth"></param>
    protected void SetTeethVisibleForSelectedView(int ViewedTooth)
    {
      // -1 means an area view: each tooth's side, arch or quadrant decides whether it is shown.
      // Any other value is a 0-based index, and only that tooth is shown.
      if (ViewedTooth == -1)
      {
        foreach (Tooth2D tooth in m_ToothCollection)
        {
          if (m_PerioView == EPerioViewFlavor.FullMouth
            || (m_PerioView == EPerioViewFlavor.LeftSide && tooth.Side == ToothPositionSide.Left)
            || (m_PerioView == EPerioViewFlavor.RightSide && tooth.Side == ToothPositionSide.Right)
            || (m_PerioView == EPerioViewFlavor.UpperArch && tooth.Arch == ToothPositionArch.Upper)
            || (m_PerioView == EPerioViewFlavor.LowerArch && tooth.Arch == ToothPositionArch.Lower)
            || (m_PerioView == EPerioViewFlavor.QuadrantUpperRight && tooth.Quad == ToothPositionQuad.UR)
            || (m_PerioView == EPerioViewFlavor.QuadrantUpperLeft && tooth.Quad == ToothPositionQuad.UL)
            || (m_PerioView == EPerioViewFlavor.QuadrantLowerLeft && tooth.Quad == ToothPositionQuad.LL)
            || (m_PerioView == EPerioViewFlavor.QuadrantLowerRight && tooth.Quad == ToothPositionQuad.LR))
          {
            tooth.Visible = true;
          }
          else
          {
            tooth.Visible = false;
          }
        }
      }
      else
      {
        foreach (PerioTooth2D tooth in m_ToothCollection)
        {
          tooth.Visible = false;
        }
        m_ToothCollection[ViewedTooth].Visible = true;
      }
      Invalidate();
    } // void SetTeethVisibleForSelectedView()
    #endregion Support Functions

    #region Helper Functions

    /// <summary>
    /// Calculates the lingual teeth lines
    /// </summary>
    protected void DrawLingualLine(bool atStart,
                                  bool atEnd,
                                  ref PointF lastPoint,
                                  ref PerioTooth2D tooth,
                                  float xTrans,
                                  ref PerioToothOffset pto,
                                  ref PointF[] pnt,
                                  ref Pen linePen,
                                  int left, int center, int right,
                                  Graphics WindowGraphics,
                                  bool negative,
                                  bool drawProbeDepth,
                                  int toothNumber, int mjLeft, int mjCenter, int mjRight, bool inputCheck, ref bool haveLastPoint,
                                  SolidBrush pocketDepthSB, SolidBrush redLimitSB)
    {
      // The distance between the tooth boundary and pocket depth marks
      float probeDepthOffset = 10f * xTrans;

      // Reverse Probe Depth change if the
      // teeth points the same direction
      if (VP.TeethPointSameDirection)
        negative = !negative;

      // -100 marks a site with no reading. Such a site is drawn at a zero offset, and its mj value
      // is zeroed along with it.
      if (left == -100)
      {
        left = 0;
        mjLeft = 0;
      }
      if (center == -100)
      {
        center = 0;
        mjCenter = 0;
      }
      if (right == -100)
      {
        right = 0;
        mjRight = 0;
      }
      // Negating flips the offsets for teeth drawn from bottom to top. It is applied after the
      // no-reading replacement, so a missing site stays at zero.
      if (negative) // if drawing from bottom to top
      {
        if (left != -100)
        {
          left = -left;
          mjLeft = -mjLeft;
        }
        if (center != -100)
        {
          center = -center;
          mjCenter = -mjCenter;
        }
        if (right != -100)
        {
          right = -right;
          mjRight = -mjRight;
        }
      }
      // Joins this tooth's line to the previous tooth's last point so that the gum line is
      // continuous across teeth. The first tooth, or one with no carried point, starts at its own
      // left edge.
      if (!atStart && haveLastPoint)
      {
        pnt[0].X = lastPoint.X;
        pnt[0].Y = lastPoint.Y;
      }
      else
      {
        pnt[0].X = tooth.Left;
        if (VP.TeethPointSameDirection)
          pnt[0].Y = tooth.Top + xTrans * pto.LingualLeftYReversed + left * m_TransGingivalLineSize;
        else
          pnt[0].Y = tooth.Top + xTrans * pto.GetYValue(SiteLocationDentistPOV.SiteLocationLeft, VP.TeethPointSameDirection) + left * m_TransGingivalLineSize;
      }

      pnt[1].X = tooth.Left + xTrans * pto.LingualLeftX;
      if (VP.TeethPointSameDirection)
        pnt[1].Y = tooth.Top + xTrans * pto.LingualLeftYReversed + left * m_TransGingivalLineSize;
      else
        pnt[1].Y = tooth.Top + xTrans * pto.LingualLeftY + left * m_TransGingivalLineSize;
      if (inputCheck && left != -100 || !inputCheck)
        WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);

      if (drawProbeDepth)
      {
        if (left != -100)
          DrawPocketDepth(WindowGraphics, toothNumber, SiteLocationDentistPOV.SiteLocationLeft, pnt[1].X, pnt[1].Y, probeDepthOffset, negative, pocketDepthSB, redLimitSB);
        else
        {
          pnt[1].Y = tooth.Top + xTrans * pto.LingualLeftY + mjLeft * m_TransGingivalLineSize;
          DrawPocketDepth(WindowGraphics, toothNumber, SiteLocationDentistPOV.SiteLocationLeft, pnt[1].X, pnt[1].Y, probeDepthOffset, negative, pocketDepthSB, redLimitSB);
        }
      }

      pnt[0].X = pnt[1].X;
      pnt[0].Y = pnt[1].Y;
      pnt[1].X = tooth.Left + xTrans * pto.LingualCenterX;
      if (VP.TeethPointSameDirection)
        pnt[1].Y = tooth.Top + xTrans * pto.LingualCenterYReversed + center * m_TransGingivalLineSize;
      else
        pnt[1].Y = tooth.Top + xTrans * pto.LingualCenterY + center * m_TransGingivalLineSize;
      if (inputCheck && left != -100 && center != -100 || !inputCheck)
        WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
      if (drawProbeDepth)
      {
        if (center != -100)
          DrawPocketDepth(WindowGraphics, toothNumber, SiteLocationDentistPOV.SiteLocationTop, pnt[1].X, pnt[1].Y, probeDepthOffset, negative, pocketDepthSB, redLimitSB);
        else
        {
          if (VP.TeethPointSameDirection)
            pnt[1].Y = tooth.Top + xTrans * pto.LingualCenterYReversed + mjCenter * m_TransGingivalLineSize;
          else
            pnt[1].Y = tooth.Top + xTrans * pto.LingualCenterY + mjCenter * m_TransGingivalLineSize;
          DrawPocketDepth(WindowGraphics, toothNumber, SiteLocationDentistPOV.SiteLocationTop, pnt[1].X, pnt[1].Y, probeDepthOffset, negative, pocketDepthSB, redLimitSB);
        }
      }

      pnt[0].X = pnt[1].X;
      pnt[0].Y = pnt[1].Y;
      pnt[1].X = tooth.Left + xTrans * pto.LingualRightX;
      if (VP.TeethPointSameDirection)
        pnt[1].Y = tooth.Top + xTrans * pto.LingualRightYReversed + right * m_TransGingivalLineSize;
      else
        pnt[1].Y = tooth.Top + xTrans * pto.LingualRightY + right * m_TransGingivalLineSize;
      // lastPoint is updated whenever the right site has a value, even if this segment is not
      // drawn. haveLastPoint is cleared only when the right site has no value, so the next tooth
      // starts fresh.
      if (inputCheck && center != -100 && right != -100 || !inputCheck)
      {
        lastPoint.X = pnt[1].X;
        lastPoint.Y = pnt[1].Y;
        haveLastPoint = true;
        WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);

      }
      else if (right != -100)
      {
        lastPoint.X = pnt[1].X;
        lastPoint.Y = pnt[1].Y;
        haveLastPoint = true;
      }
      else
        haveLastPoint = false;

      if (drawProbeDepth)
      {
        if (right != -100)
          DrawPocketDepth(WindowGraphics, toothNumber, SiteLocationDentistPOV.SiteLocationRight, pnt[1].X, pnt[1].Y, probeDepthOffset, negative, pocketDepthSB, redLimitSB);
        else
        {
          pnt[1].Y = tooth.Top + xTrans * pto.LingualRightY + mjRight * m_TransGingivalLineSize;
          DrawPocketDepth(WindowGraphics, toothNumber, SiteLocationDentistPOV.SiteLocationRight, pnt[1].X, pnt[1].Y, probeDepthOffset, negative, pocketDepthSB, redLimitSB);
        }
      }

      // Only the last tooth in a run extends the line to the right edge of its window.
      if (inputCheck && right != -100 || !inputCheck)
      {
        if (atEnd)
        {
          pnt[0].X = pnt[1].X;
          pnt[0].Y = pnt[1].Y;
          pnt[1].X = tooth.Left + tooth.Width;
          WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
        }
      }
    } // DrawLingualLine()

    /// <summary>
    /// Clamps only the upper end; values below 0 are returned unchanged.
    /// </summary>
    protected int CapTo255(int colorByte)
    {
      if (colorByte > 255)
        colorByte = 255;
      return colorByte;
    }

    protected abstract void DrawPocketDepth(Graphics WindowGraphics, int toothNumber, SiteLocationDentistPOV site, float x, float y, float xOffset, bool negative, SolidBrush pocketDepthSB, SolidBrush redLimitSB);

    internal abstract void OnSelectionChanged();
    #endregion Helper Functions
    /// <summary>
    /// Draw Implant imges
    /// </summary>
    /// <param name="image">image to use</param>
    /// <param name="InternalToothNum">teeth number</param>
    /// <param name="g">graphics to draw with</param>
    /// <param name="matrix">transform matrix</param>
    /// <param name="InvertLingual">indicates if inversion is desired</param>
    /// <param name="useNewColor">indicates if new color to be used</param>
    /// <param name="newColor">indicates new color that was used</param>
    public void DrawImplant(int image, int InternalToothNum, Graphics g, Matrix matrix, bool InvertLingual, bool useNewColor, System.Drawing.Color newColor)
    {
      // Tooth numbers are 1-based; anything outside 1-32 draws nothing.
      if (InternalToothNum < 1 || InternalToothNum > 32)
        return;
      // Each implant image has an upper and a lower version, with the lower one stored right after
      // the upper. Only indices 0-3 are drawn; any other index draws nothing.
      if (InternalToothNum > 16)
        image = image + 1; //lower teeth images are after the upper

      if (image >= 0 && image < 4)
      {
        Bitmap b = m_ImplantImages[image] as Bitmap;
        PointF[] p = new PointF[2];       //drawing tooth background

        // The size is taken from the transformed extent of the bitmap's unit box. The position is
        // transformed separately, and Math.Min keeps the top-left corner correct when the matrix
        // flips an axis.
        p[0] = new PointF(0, 0);

        if (m_DataView)
          p[1] = new PointF(32, 96);
        else
          p[1] = new PointF(48, 142);

        matrix.TransformPoints(p);
        float width = Math.Abs(p[1].X - p[0].X);
        float height = Math.Abs(p[1].Y - p[0].Y);

        if (m_DataView)
        {
          p[0].X = -16;
          p[0].Y = 219;
          p[1].X = 16;
          p[1].Y = 314;


        }
        else
        {
          p[0].X = -24;
          p[0].Y = 177;
          p[1].X = 24;
          p[1].Y = 323;
        }

        matrix.TransformPoints(p);
        RectangleF rect = new RectangleF(Math.Min(p[0].X, p[1].X), Math.Min(p[0].Y, p[1].Y), width, height);

        g.DrawImage(b, rect);
      }
    }

    /// <summary>
    /// Get the appropriate Furcation image
    /// </summary>
    /// <param name="furcationLevel">factor to get bitmap of</param>
    /// <returns>Furcation image</returns>
    public Image GetBitmapForFurcation(int furcationLevel)
    {
      // Levels 1-4 map to images; any other level returns null, meaning no symbol.
      switch (furcationLevel)
      {
        case 1:
          return SharedResources.F1();
        case 2:
          return SharedResources.F2();
        case 3:
          return SharedResources.F3();
        case 4:
          return SharedResources.F4();
        default:
          return null;
      }
    }

    /// <summary>
    /// Get the mobilty image
    /// </summary>
    /// <param name="mobilityLevel">factor to get bitmap of</param>
    /// <returns>Mobility bitmap</returns>
    public Image GetBitmapForMobility(int mobilityLevel)
    {
      // Levels 1-4 map to images; any other level returns null, meaning no symbol.
      switch (mobilityLevel)
      {
        case 1:
          return SharedResources.Mobility1();
        case 2:
          return SharedResources.Mobility2();
        case 3:
          return SharedResources.Mobility3();
        case 4:
          return SharedResources.Mobility4();
        default:
          return null;
      }
    }
    /// <summary>
    /// Returns the scale factor to use with the chosen image, or 0 with a null image when nothing
    /// should be shown. When a site has both bleeding and suppuration, the combined image is used
    /// only if both toggles are on; otherwise whichever single one is enabled is used.
    /// </summary>
    protected float GetBitmapForBleedingSuppuration(bool hasBleeding, bool hasSuppuration, out Image image)
    {
      if (!hasBleeding)
      {
        if (m_ShowSuppuration & hasSuppuration)
        {
          image = SharedResources.Suppuration();
          return m_bsf.Suppuration;
        }
        else
        {
          image = null;
          return 0;
        }
      }
      else
      {
        if (!hasSuppuration)
        {
          if (m_ShowBleeding)
          {
            image = SharedResources.Bleeding();
            return m_bsf.Bleed;
          }
          else
          {
            image = null;
            return 0;
          }
        }
        else
        {
          if (m_ShowBleeding && m_ShowSuppuration)
          {
            image = SharedResources.Bleed_Sup();
            return m_bsf.Bleed_Suppuration;
          }
          else if (m_ShowBleeding)
          {
            image = SharedResources.Bleeding();
            return m_bsf.Bleed;
          }
          else if (m_ShowSuppuration)
          {
            image = SharedResources.Suppuration();
            return m_bsf.Suppuration;
          }

          image = null;
          return 0;

        }

      }

    }

    #region "Charting/Exam-Tab Window Functions"
    /// <summary>
    /// Paints the entire mouth based on the POAssist Mouth Filter
    /// </summary>
    protected void PaintMouth()
    {
      // Pairs the two retainers of a bridge. It is set at the first retainer and cleared at the
      // second, and it is also reset when the arch changes, when a tooth has no paint codes, or
      // when a tooth is neither pontic nor retainer.
      bool drawBridgeRetainer = false;

      if (m_ChartMouthFilter == null)
      {
        return;
      }
      DisplayTooth displayTooth;
      DisplayTooth nextTooth = null;
      DisplayTooth prevTooth = null;
      Paint2dRecord paint2dRecord;
      PerioTooth2D Tooth2D;
      // The previous and next teeth are the neighbours in the filter's list order, not by position
      // number. Bridge lines join them only when both are on the same arch.
      for (int i = 0; i < m_ChartMouthFilter.AllTeeth.Count; i++)
      {
        nextTooth = null;
        prevTooth = null;
        displayTooth = m_ChartMouthFilter.AllTeeth[i];
        Tooth2D = m_ToothCollection[((int)displayTooth.ToothPosition) - 1];
        if (i + 1 < m_ChartMouthFilter.AllTeeth.Count)
        {
          nextTooth = m_ChartMouthFilter.AllTeeth[i + 1];
          if (!TeethOnSameArch((short)displayTooth.ToothPosition, (short)nextTooth.ToothPosition))
            drawBridgeRetainer = false;
        }
        if (i > 0)
          prevTooth = m_ChartMouthFilter.AllTeeth[i - 1];

        // Treatments are rebuilt from scratch each time, so repainting after a chart change never
        // duplicates them.
        Tooth2D.ClearToothTreatments(); //clears teeth painting for chart.
        Tooth2D.ToothRemoved = displayTooth.Hidden;
        Tooth2D.Unerupted = displayTooth.Unerupted;
        if (displayTooth.PaintCodes.Length == 0)
        {
          drawBridgeRetainer = false;
          continue;
        }

        if (!(displayTooth.Pontic || displayTooth.RetainerCrown))
        {
          drawBridgeRetainer = false;
        }
        ///foreach paint code 
        foreach (PaintInformation paintCode in displayTooth.PaintCodes)
        {
          EPaint2DSurfMaskFlags paintSurfaceMaskFlags = 0;
          if (paintCode.Mesial) paintSurfaceMaskFlags |= EPaint2DSurfMaskFlags.Mesial;
          if (paintCode.Occulsal) paintSurfaceMaskFlags |= EPaint2DSurfMaskFlags.Occlusal;
          if (paintCode.Distal) paintSurfaceMaskFlags |= EPaint2DSurfMaskFlags.Distal;
          if (paintCode.Lingual) paintSurfaceMaskFlags |= EPaint2DSurfMaskFlags.Lingual;
          if (paintCode.Facial) paintSurfaceMaskFlags |= EPaint2DSurfMaskFlags.Facial;
          if (paintCode.Classfive) paintSurfaceMaskFlags |= EPaint2DSurfMaskFlags.Class5;
          ToothTreatmentType treatmentType;
          switch (paintCode.ChartStatus)
          {
            case EChartStatus.Existing:
              treatmentType = ToothTreatmentType.Existing;
              break;

            case EChartStatus.Existo:
              treatmentType = ToothTreatmentType.ExistO;
              break;

            case EChartStatus.Treatment_Plan:
            case EChartStatus.Treatment_Plan_Added:
            case EChartStatus.Treatment_Plan_Saved:
            case EChartStatus.Treatment_Plan_Delete:
              treatmentType = ToothTreatmentType.TP;
              break;

            case EChartStatus.Condition:
              treatmentType = ToothTreatmentType.Condition;
              break;

            case EChartStatus.Completed:
            default:
              treatmentType = ToothTreatmentType.Complete;
              break;
          }

          short PaintType = MapPaintTypeToDBPaintType(paintCode.PaintType);
          if (PaintType == (short)EPaintType_DB.Show)
          {
            /// get the Poly,rect or Bz point or Pt,Circle. This defines the  position on the tooth
            if (paintSurfaceMaskFlags != 0)
            {
              paint2dRecord = new Paint2dRecord((short)m_ToothCollection[(int)displayTooth.ToothPosition - 1].GetToothImageId(),
                  PaintType, (short)paintSurfaceMaskFlags);

              if (paint2dRecord.PaintCategoryId != 0)
              {
                m_ToothCollection[((int)displayTooth.ToothPosition) - 1].AddToothTreatment
                  (
                   new ToothTreatment(
                      GetTreatmentFillType(paintCode.PaintType),
                      GetTreatmentPenType(paintCode.PaintType),
                      m_DrawingTools[(int)treatmentType],
                      paint2dRecord,
                      EPaintType.TreatmentSurface)
                  );
              }
              ///Facial is as good as "not having" specific information,
              ///So it is removed and the record looked up again
              else if (((int)paintSurfaceMaskFlags & (int)EPaint2DSurfMaskFlags.Facial) > 0)
              {
                paintSurfaceMaskFlags = paintSurfaceMaskFlags & (~EPaint2DSurfMaskFlags.Facial);
                paint2dRecord = new Paint2dRecord((short)m_ToothCollection[(int)displayTooth.ToothPosition - 1].GetToothImageId(),
                 PaintType, (short)paintSurfaceMaskFlags);
                if (paint2dRecord.PaintCategoryId != 0)
                {
                  m_ToothCollection[((int)displayTooth.ToothPosition) - 1].AddToothTreatment
                    (
                     new ToothTreatment(
                        GetTreatmentFillType(paintCode.PaintType),
                        GetTreatmentPenType(paintCode.PaintType),
                        m_DrawingTools[(int)treatmentType],
                        paint2dRecord,
                        EPaintType.TreatmentSurface)
                    );
                }


              }
            }
          }
          else if (PaintType == (short)EPaintType_DB.Unerupted)
          {

            //Skip unerupted teeth paint for Chart
          }
          else if (PaintType == (short)EPaintType_DB.NotPainted)
          {
            if (paintCode.PaintType == EPaintType.Unerupted)
            {
              m_ToothCollection[((int)displayTooth.ToothPosition) - 1].AddToothTreatment
                (new UneruptedTreatment(m_DrawingTools[(int)treatmentType]));

              continue;
            }
            else
            {
              log.Error("Undefined paint type encountered expected unerupted");
            }
          }
          else
          {
            int paintConfigForBridge = -1;
            int paintConfigForMissingTeeth = 4039;
            int paintConfigTranslucency = 28728;
            if (VP != null)
            {
              paintConfigForBridge = VP.PaintTypes;

            }
            paint2dRecord = new Paint2dRecord((short)m_ToothCollection[((int)displayTooth.ToothPosition) - 1].GetToothImageId(),
                PaintType, (short)paintSurfaceMaskFlags);
            if (paint2dRecord.PaintCategoryId != 0)
            {
              // Pontic connecting lines are drawn only when VP's paint types share a bit with this
              // mask. Without VP the config is -1, so every bit is set and the lines are drawn.
              if (IsPaintTypeBridgePonticType(paintCode.PaintType) &&
                 (paintConfigForBridge & paintConfigTranslucency) != 0)
              {
                BridgeLinesType type = BridgeLinesType.None;
                if (prevTooth != null)
                {
                  if (prevTooth.Pontic || prevTooth.RetainerCrown)
                  {
                    if (TeethOnSameArch((short)displayTooth.ToothPosition, (short)prevTooth.ToothPosition))
                      type |= GetLineTypeToPreviousTooth((short)displayTooth.ToothPosition);
                  }
                }
                if (nextTooth != null)
                {
                  if (nextTooth.Pontic || nextTooth.RetainerCrown)
                  {
                    if (TeethOnSameArch((short)displayTooth.ToothPosition, (short)nextTooth.ToothPosition))
                      type |= GetLineTypeToNextTooth((short)displayTooth.ToothPosition);
                  }
                }
                m_ToothCollection[((int)displayTooth.ToothPosition) - 1].AddToothTreatment
                    (
                      new BridgeLinesTreatment(
                          GetTreatmentPenType(paintCode.PaintType),
                          m_DrawingTools[(int)treatmentType],
                          type
                      )
                    );
              }
              else if (IsPaintTypeBridgeRetainerType(paintCode.PaintType) &&
                  (paintConfigForBridge & paintConfigForMissingTeeth) != 0)
              {
                BridgeLinesType type = BridgeLinesType.None;
                //the first bridge retainer
                if (!drawBridgeRetainer)
                {
                  drawBridgeRetainer = true;
                  //check for pontics on side of this bridge retainer
                  if (prevTooth != null && prevTooth.Pontic &&
                      TeethOnSameArch((short)displayTooth.ToothPosition, (short)prevTooth.ToothPosition))
                  {
                    type |= GetLineTypeToPreviousTooth((short)displayTooth.ToothPosition);
                  }
                  if (nextTooth != null && (nextTooth.Pontic || nextTooth.RetainerCrown) &&
                      TeethOnSameArch((short)displayTooth.ToothPosition, (short)nextTooth.ToothPosition))
                  {
                    type |= GetLineTypeToNextTooth((short)displayTooth.ToothPosition);
                  }
                }
                //it's not the first bridge retainer
                else
                {
                  drawBridgeRetainer = false;
                  //pontic comes next
                  if (nextTooth != null && nextTooth.Pontic &&
                      TeethOnSameArch((short)displayTooth.ToothPosition, (short)nextTooth.ToothPosition))
                  {
                    type = BridgeLinesType.Both;
                  }
                  //pontic comes before this retainer
                  else
                  {
                    type |= GetLineTypeToPreviousTooth((short)displayTooth.ToothPosition);
                  }
                }
                m_ToothCollection[((int)displayTooth.ToothPosition) - 1].AddToothTreatment
                    (
                      new BridgeLinesTreatment
                      (
                        GetTreatmentPenType(paintCode.PaintType),
                        m_DrawingTools[(int)treatmentType],
                        type
                      )
                    );
              }
              // The bridge-line treatment is added in addition to the tooth's normal fill, not in
              // place of it.
              m_ToothCollection[((int)displayTooth.ToothPosition) - 1].AddToothTreatment
                  (
                    new ToothTreatment(
                        GetTreatmentFillType(paintCode.PaintType),
                        GetTreatmentPenType(paintCode.PaintType),
                        m_DrawingTools[(int)treatmentType],
                        paint2dRecord,
                        paintCode.PaintType)
                  );
            }
          }
        }
      }
    }

    protected void MouthFilter_InfoChangedEvent(object changedObject, POAEventArgs e)
    {
      PaintMouth();
    }

    /// <summary>
    /// Mouth Information represented by a FilterTeeth
    /// </summary>
    public IChartMouthFilter Mouth
    {
      get
      {
        return m_ChartMouthFilter;
      }
      // The handler on the old filter is detached so that only the current mouth triggers
      // repaints. Assigning a filter repaints right away, and assigning null leaves the existing
      // treatments in place.
      set
      {
        if (m_ChartMouthFilter != null)
        {
          m_ChartMouthFilter.InfoChangedEvent -= new InfoChanged(MouthFilter_InfoChangedEvent);
        }
        if (value != null)
        {
          value.InfoChangedEvent += new InfoChanged(MouthFilter_InfoChangedEvent);
        }
        m_ChartMouthFilter = value;
        PaintMouth();
      }
    }
    /// <summary>
    /// Positions are 1-based. Both must be 1-32 and InitTeeth must already have run.
    /// </summary>
    internal bool TeethOnSameArch(short toothPos1, short toothPos2)
    {
      if (m_ToothCollection[toothPos1 - 1].Arch == m_ToothCollection[toothPos2 - 1].Arch)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Maps a chart paint type to its stored category. Unlisted types pass through unchanged as
    /// their own numeric value, so EPaintType_DB must keep those values aligned.
    /// </summary>
    protected short MapPaintTypeToDBPaintType(EPaintType paintType)
    {
      short DBPaintType;
      switch (paintType)
      {
        case EPaintType.TreatmentOcclusal:
        case EPaintType.ArtificialCrownImplant:
        case EPaintType.BridgeOnImplant:
          DBPaintType = (short)EPaintType_DB.Show;
          break;

        case EPaintType.ExistingRetained:
        case EPaintType.ExistingShow:
        case EPaintType.BridgePontic:
        case EPaintType.BridgePonticRetained:
        case EPaintType.BridgeShow:
        case EPaintType.BridgeRetainer:
        case EPaintType.ManualBridge:
        case EPaintType.BridgeRetainerShow:
          DBPaintType = (short)EPaintType_DB.Missing;
          break;

        case EPaintType.ConditionRetained:
        case EPaintType.ConditionShow:
          DBPaintType = (short)EPaintType_DB.BridgePontic;
          break;

        case EPaintType.Translucent:
        case EPaintType.ExistingTranslucent:
        case EPaintType.ConditionTranslucent:
          DBPaintType = (short)EPaintType_DB.Translucent;
          break;

        // These types produce NotPainted. PaintMouth then turns Unerupted into an
        // UneruptedTreatment and logs the others as errors.
        case EPaintType.ImplantObscuring:
        case EPaintType.Unerupted:
        case EPaintType.None:
          ///Teeth Should Not be painted
          DBPaintType = (short)EPaintType_DB.NotPainted;
          break;

        default:
          DBPaintType = (short)paintType;
          break;
      }
      return DBPaintType;
    }

    protected bool IsPaintTypeBridgePonticType(EPaintType paintType)
    {
      if (paintType == EPaintType.BridgePonticRetained ||
          paintType == EPaintType.BridgeShow ||
          paintType == EPaintType.BridgePontic)
        return true;

      return false;
    }

    protected bool IsPaintTypeBridgeRetainerType(EPaintType paintType)
    {
      if (paintType == EPaintType.ManualBridge ||
          paintType == EPaintType.BridgeRetainerShow ||
          paintType == EPaintType.BridgeRetainer)
        return true;

      return false;
    }

    /// <summary>
    /// The upper-right and lower-left quadrants run in the opposite list direction from the other
    /// two, so the previous neighbour is distal there and mesial elsewhere.
    /// </summary>
    internal BridgeLinesType GetLineTypeToPreviousTooth(short toothPos)
    {
      BridgeLinesType type;
      ToothPositionQuad quad = m_ToothCollection[toothPos - 1].Quad;

      if (quad == ToothPositionQuad.UR || quad == ToothPositionQuad.LL)
      {
        type = BridgeLinesType.Distal;
      }
      else
      {
        type = BridgeLinesType.Mesial;
      }

      return type;
    }

    /// <summary>
    /// This is the mirror of GetLineTypeToPreviousTooth: in UR and LL the next neighbour is mesial.
    /// </summary>
    internal BridgeLinesType GetLineTypeToNextTooth(short toothPos)
    {
      BridgeLinesType type;
      ToothPositionQuad quad = m_ToothCollection[toothPos - 1].Quad;

      if (quad == ToothPositionQuad.UR || quad == ToothPositionQuad.LL)
      {
        type = BridgeLinesType.Mesial;
      }
      else
      {
        type = BridgeLinesType.Distal;
      }

      return type;
    }
    #endregion
  } // abstract class Rallato2DPerioTeethBase
} // namespace Rallato.Perio.Engine2D
