/*
 * ImagePane is a user control that embeds the imaging service's image list window in a docked
 * child panel and surrounds it with a toolbar for launching image modules, choosing the thumbnail
 * size, filtering by category and date, and acting on selected images or teeth. Imaging setup
 * waits for Init: creating the ImageListPanel runs InitImage, and only if that leaves the service
 * initialized are the combos, thumbnail buttons and teeth button filled from service state and the
 * service events subscribed. Toolbar clicks and combo changes write service properties, while
 * registered window messages and service events push state back into the controls; during those
 * updates the handlers are detached so values are not echoed back to the service. On Dispose the
 * subscriptions are removed before the base disposes the panel, which terminates imaging. The
 * control also saves and restores one customization flag and can attach a voice helper.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Rallato.POAssist;
using Rallato.Controls;
using Img.Image;
using BRIVINO.Interfaces.Voice;
using Rallato.Customizer;

namespace Img.Control
{
	/// <summary>
	/// Summary description for ImagePane.
	/// </summary>
	public class ImagePane : System.Windows.Forms.UserControl, Rallato.Customizer.ICustomizable
	{
		/// <summary>
		/// Assigned only by InitializeVoice, and only when the voice provider reports itself
		/// initialized; otherwise it stays null.
		/// </summary>
		public ImagePaneVoice ipVoice = null;

		/// <summary>
		/// Hosts the service's image list window. It forwards the service's registered messages and
		/// keeps the list window matched to the panel's size and visibility.
		/// </summary>
		public class ImageListPanel : Panel
		{
			/// <summary>
			/// Registered message numbers obtained from the service; WndProc compares each incoming
			/// message against them in this order, and the first match wins.
			/// </summary>
			int m_ImgRefreshImagesMsg = 0;
			int m_ImgImagesSelectedMsg = 0;
			int m_ImgRefreshDatesMsg = 0;
			int m_ImgRefreshImageTypeMsg = 0;

			public ImageListPanel() : base()
			{
				// The message ids stay 0 unless imaging is installed and InitImage succeeds on
				// this panel.
				if (RallatoImage.Service.ImageIsInstalled)
				{
					// The panel itself is handed to InitImage; ImagePane_Init afterwards reads
					// ImageIsInitialized to learn whether this call succeeded.
					if (RallatoImage.Service.InitImage(this))
					{
						this.m_ImgRefreshImagesMsg = RallatoImage.Service.ImgRefreshMsg;
						this.m_ImgImagesSelectedMsg = RallatoImage.Service.ImgImagesSelectedMsg;
						this.m_ImgRefreshDatesMsg = RallatoImage.Service.ImgDatesRefreshMsg;
						this.m_ImgRefreshImageTypeMsg = RallatoImage.Service.ImgTableTypeRefreshMsg;
					}
				}
			}

			~ImageListPanel()
			{
				Dispose(false);
			}

			/// <summary>
			/// The list is hidden and the ids are cleared before TermImage, so messages that arrive
			/// later no longer match a handler. The finalizer calls this as well, with disposing
			/// false.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				// Visibility is written only when it is currently true, so disposing an already
				// hidden list sets nothing.
				if (RallatoImage.Service.ImageListVisible == true)
					RallatoImage.Service.ImageListVisible = false;

				m_ImgRefreshImagesMsg = 0;
				m_ImgImagesSelectedMsg = 0;
				m_ImgRefreshDatesMsg = 0;
				m_ImgRefreshImageTypeMsg = 0;

				// TermImage runs only when the service reports itself initialized, so a panel
				// whose InitImage failed does not terminate imaging.
				if (RallatoImage.Service.ImageIsInitialized)
					RallatoImage.Service.TermImage();

				base.Dispose (disposing);
			}

			/// <summary>
			/// Date and type messages need the direct parent to be an ImagePane;
			/// InitializeImageListPanel adds the panel to ImagePane.Controls. Every message still
			/// goes to base.WndProc.
			/// </summary>
			protected override void WndProc(ref Message msg)
			{
				if (msg.Msg == m_ImgRefreshImagesMsg)
				{
					// The message parameters are passed through unchanged; their meaning is left
					// to the service.
					Img.Image.RallatoImage.Service.RefreshImages(msg.WParam, msg.LParam);
				}
				else if (msg.Msg == m_ImgImagesSelectedMsg)
				{
					Img.Image.RallatoImage.Service.RefreshImagesSelected(msg.WParam, msg.LParam);
				}
				else if (msg.Msg == m_ImgRefreshDatesMsg)
				{
					((ImagePane)this.Parent).RefreshDates(msg.WParam, msg.LParam);
				}
				else if (msg.Msg == m_ImgRefreshImageTypeMsg)
				{
					((ImagePane)this.Parent).RefreshImageType(msg.WParam, msg.LParam);
				}

				base.WndProc (ref msg);
			}

			/// <summary>
			/// Every invalidation asks the service to refresh the images; a failure is shown in a
			/// message box and is not rethrown.
			/// </summary>
			protected override void OnInvalidated(InvalidateEventArgs e)
			{
				try
				{
					// The parameterless overload is used here, unlike the message path in WndProc,
					// which forwards wParam and lParam.
					RallatoImage.Service.RefreshImages();
				}
				catch (Exception ex)
				{
					RallatoMessageBox.Show (ex.Message, "error");
				}

				// base.OnInvalidated still runs after a caught failure, so normal invalidation
				// handling continues.
				base.OnInvalidated (e);
			}

			/// <summary>
			/// Passes the handle and client rectangle to the service so that the list window
			/// follows the panel.
			/// </summary>
			protected override void OnLayout(LayoutEventArgs levent)
			{
				try
				{
					// Visible is sent along with the rectangle, so the service receives position
					// and visibility together on every layout pass.
					Img.Image.RallatoImage.Service.MoveImageList(this.Handle, this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height, this.Visible);
				}
				catch (Exception ex)
				{
					RallatoMessageBox.Show (ex.Message, "error");
				}

				base.OnLayout (levent);
			}

			/// <summary>
			/// Clamps the panel to a minimum size for the current thumbnail size: Small is 96x161,
			/// Large is 156x163, and Medium or any other value is 116x158.
			/// </summary>
			protected override void OnResize(EventArgs e)
			{
				try
				{
					// Example: with Small thumbnails and a panel of 80x200, the width is raised to
					// 96 and the height stays 200 because it already exceeds 161.
					int width = this.Width;
					int height = this.Height;

					int minWidth = 116;
					int minHeight = 158;

					switch (RallatoImage.Service.ThumbnailSize)
					{
						case RallatoImage.ThumbnailSizeType.Small:
							minWidth = 96;
							minHeight = 161;
							break;
						case RallatoImage.ThumbnailSizeType.Large:
							minWidth = 156;
							minHeight = 163;
							break;
						case RallatoImage.ThumbnailSizeType.Medium:
						default:
							break;
					}

					if (width < minWidth)
						width = minWidth;

					if (height < minHeight)
						height = minHeight;

					// Assigning the size can raise Resize again; that second pass finds the size
					// already at or above the minimum and leaves it alone.
					this.Width = width;
					this.Height = height;

					// base.OnResize sits inside the try, so if the service call or a size
					// assignment throws, the base handler is skipped for that pass.
					base.OnResize (e);
				}
				catch (Exception ex)
				{
					RallatoMessageBox.Show (ex.Message, "error");
				}
			}
		}

		#region Message Procedures

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		#endregion Message Procedures

		#region Base Class Overrides

		/// <summary>
		/// Keeps the service's list visibility the same as this pane's.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			try
			{
				// Any exception from the service is shown to the user rather than propagated, and
				// base.OnVisibleChanged still runs.
				RallatoImage.Service.ImageListVisible = this.Visible;
			}
			catch (Exception ex)
			{
				RallatoMessageBox.Show (ex.Message, "error");
			}

			base.OnVisibleChanged (e);
		}

		/// <summary>
		/// Created only by InitializeImageListPanel, so it stays null until Init runs while the
		/// service is uninitialized.
		/// </summary>
		private ImageListPanel ImagePanePanel;

		/// <summary>
		/// Creating the panel runs InitImage in its constructor, which is why ImagePane_Init checks
		/// the initialized state only after this call.
		/// </summary>
		private void InitializeImageListPanel()
		{
			// Constructing the panel is what calls InitImage, so the service state can change as a
			// side effect of this line.
			ImagePanePanel = new ImageListPanel();
			ImagePanePanel.AutoScroll = true;
			// With Dock set to Fill, the Location and Size below are replaced by docking.
			ImagePanePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			ImagePanePanel.Location = new System.Drawing.Point(0, 59);
			ImagePanePanel.Name = "ImagePanePanel";
			ImagePanePanel.Size = new System.Drawing.Size(346, 218);
			ImagePanePanel.TabIndex = 5;

			// The panel is added after the toolbar dock areas and status bar that
			// InitializeComponent added.
			this.Controls.Add(ImagePanePanel);
			// Docked last, so the list fills what the toolbars and status bar leave free.
			ImagePanePanel.BringToFront();
		}

		#endregion Base Class Overrides

		#region Imaging and Messaging

		/// <summary>
		/// Looks the tool up by key on every access and reads or writes its shared properties, so
		/// every instance of that tool follows the same value.
		/// </summary>
		public bool ShowAddToCasePresentationOutlineButton
		{
			get
			{
				ButtonTool buttonTool = this.ToolbarsManager.Tools["AddToCasePresentationOutline"] as ButtonTool;
				return buttonTool.SharedProps.Visible;
			}

			set
			{
				ButtonTool buttonTool = this.ToolbarsManager.Tools["AddToCasePresentationOutline"] as ButtonTool;
				buttonTool.SharedProps.Visible = value;
			}
		}

		/// <summary>
		/// Same lookup as the visibility property, but acting on Enabled; InitializeComponent
		/// starts the tool disabled and hidden.
		/// </summary>
		public bool EnableAddToCasePresentationOutlineButton
		{
			get
			{
				ButtonTool buttonTool = this.ToolbarsManager.Tools["AddToCasePresentationOutline"] as ButtonTool;
				return buttonTool.SharedProps.Enabled;
			}

			set
			{
				ButtonTool buttonTool = this.ToolbarsManager.Tools["AddToCasePresentationOutline"] as ButtonTool;
				buttonTool.SharedProps.Enabled = value;
			}
		}

		/// <summary>
		/// imageList carries the service's SelectedImagesInfoList, and this pane always raises it
		/// with origin false.
		/// </summary>
		public delegate void AddToCasePresentationOutlineHandler(object o, ArrayList imageList, bool origin);
		/// <summary>
		/// Raised from ToolbarsManager_ToolClick when the Add to Case Presentation Outline button
		/// is clicked.
		/// </summary>
		public event AddToCasePresentationOutlineHandler AddToCasePresentationOutline;

		/// <summary>
		/// Fills the category combo with eight fixed entries, each holding an ImageType as its
		/// DataValue; "&lt;All&gt;" maps to ImageType.None.
		/// </summary>
		private void InitializeImageCategories()
		{
			ComboBoxTool comboBoxTool = this.ToolbarsManager.Tools[CATEGORY_KEY] as ComboBoxTool;
			comboBoxTool.ValueList.ValueListItems.Add(new ImageCategory(RallatoImage.ImageType.None, "<All>"));
			comboBoxTool.ValueList.ValueListItems.Add(new ImageCategory(RallatoImage.ImageType.Radiographic, "X-ray"));
			comboBoxTool.ValueList.ValueListItems.Add(new ImageCategory(RallatoImage.ImageType.Intraoral, "Intraoral"));
			comboBoxTool.ValueList.ValueListItems.Add(new ImageCategory(RallatoImage.ImageType.Cosmetic, "Cosmetic"));
			comboBoxTool.ValueList.ValueListItems.Add(new ImageCategory(RallatoImage.ImageType.PhotoID, "PhotoID"));
			comboBoxTool.ValueList.ValueListItems.Add(new ImageCategory(RallatoImage.ImageType.Videotape, "Movies"));
			comboBoxTool.ValueList.ValueListItems.Add(new ImageCategory(RallatoImage.ImageType.Unknown, "Misc"));
			comboBoxTool.ValueList.ValueListItems.Add(new ImageCategory(RallatoImage.ImageType.Invalid, "Unassigned"));

			// The handler is attached before the initial selection, so selecting the current type
			// below also assigns that same type back to ImageListType.
			comboBoxTool.ToolValueChanged += new ToolEventHandler(Category_ToolValueChanged);

			// Read after the handler is attached, so a successful match below sets ImageListType
			// to the value it already has.
			RallatoImage.ImageType currentType = RallatoImage.Service.ImageListType;

			// The loop does not stop at a match; if types repeat, the last match is selected, and
			// with no match nothing is selected.
			for (int item = 0; item < comboBoxTool.ValueList.ValueListItems.Count; ++item)
			{
				if ((RallatoImage.ImageType)(comboBoxTool.ValueList.ValueListItems[item] as ImageCategory).DataValue == currentType)
				{
					comboBoxTool.SelectedIndex = item;
				}
			}
		}

		/// <summary>
		/// Mirrors a category change made elsewhere; wParam carries the ImageType value.
		/// </summary>
		public void RefreshImageType(IntPtr wParam, IntPtr lParam)
		{
			// wParam is narrowed to int and then cast to ImageType; a value that matches no entry
			// leaves the selection as it was.
			RallatoImage.ImageType imageType = (RallatoImage.ImageType) wParam.ToInt32();

			ComboBoxTool comboBoxTool = this.ToolbarsManager.Tools[CATEGORY_KEY] as ComboBoxTool;

			for (int item = 0; item < comboBoxTool.ValueList.ValueListItems.Count; ++item)
			{
				if ((RallatoImage.ImageType)(comboBoxTool.ValueList.ValueListItems[item] as ImageCategory).DataValue == imageType)
				{
					// The handler is detached so that this selection does not send the same type
					// back to the service.
					comboBoxTool.ToolValueChanged -= new ToolEventHandler(Category_ToolValueChanged);
					comboBoxTool.SelectedIndex = item;
					comboBoxTool.ToolValueChanged += new ToolEventHandler(Category_ToolValueChanged);
				}
			}
		}

		/// <summary>
		/// Reads the selected ImageCategory and writes its ImageType to the service; it runs for
		/// user changes and for the initial selection in InitializeImageCategories.
		/// </summary>
		void Category_ToolValueChanged(object sender, ToolEventArgs e)
		{
			ComboBoxTool comboBoxTool = this.ToolbarsManager.Tools[CATEGORY_KEY] as ComboBoxTool;
			ImageCategory item = comboBoxTool.SelectedItem as ImageCategory;
			RallatoImage.Service.ImageListType = (RallatoImage.ImageType) item.DataValue;
		}

		/// <summary>
		/// Rebuilds the date list from a message: wParam holds the entry count and lParam points to
		/// that many packed 32-bit dates. The "&lt;All&gt;" entry always comes first, so index 0 is
		/// the fallback.
		/// </summary>
		public void RefreshDates(IntPtr wParam, IntPtr lParam)
		{
			ComboBoxTool dateTool = this.ToolbarsManager.Tools[DATE_KEY] as ComboBoxTool;
			// Detached while the list is cleared and refilled so that rebuilding and reselecting
			// never write ImageListDate back to the service. Every exit path below reattaches it.
			dateTool.ToolValueChanged -= new ToolEventHandler(Date_ToolValueChanged);
			dateTool.ValueList.ValueListItems.Clear();
			dateTool.ValueList.ValueListItems.Add(DateTime.MinValue, "<All>");

			// A count of zero or below skips the loop, leaving only the "<All>" entry in the list.
			int numDates = wParam.ToInt32();
			if (numDates > 0)
			{
				uint val = 0;
				int day;
				int month;
				int year;

				for (int i = 0; i < numDates; i++)
				{
					// Move memory pointer
					val = (uint) Marshal.ReadInt32(lParam, i * Marshal.SizeOf(val));
					// Each entry packs the day in bits 0-7, the month in bits 8-15 and the year in
					// bits 16-31; read from the element at byte offset i * 4, since the size of a
					// uint is 4. An entry whose low byte is 15, next byte is 3 and top half is Y
					// becomes day 15, month 3, year Y. A zero day or month, or a year over 9999,
					// makes the DateTime constructor throw, and nothing here catches it.
					day = (int) (val & 0xFF);
					month = (int) ((val >> 8) & 0xFF);
					year = (int) (val >> 16);
					DateTime dt = new DateTime(year,month,day);
					// The short date string follows the current culture's format and becomes the
					// entry's display text.
					string dtStr = new string(dt.ToShortDateString().ToCharArray());
					dateTool.ValueList.ValueListItems.Add(dt, dtStr);
				}
			}

			// Matching uses exact DateTime equality; DateTime.MinValue from the service matches
			// the "<All>" entry added above.
			DateTime currentDate = RallatoImage.Service.ImageListDate;

			foreach (Infragistics.Win.ValueListItem item in dateTool.ValueList.ValueListItems)
			{
				// The cast is valid because every entry, including "<All>", stores a DateTime as
				// its DataValue.
				if ((DateTime)item.DataValue == currentDate)
				{
					dateTool.SelectedItem = item;
					dateTool.ToolValueChanged += new ToolEventHandler(Date_ToolValueChanged);
					return;
				}
			}

			// No entry matched the service's current date, so this shows "<All>" without changing
			// the service's date.
			dateTool.SelectedIndex = 0;
			dateTool.ToolValueChanged += new ToolEventHandler(Date_ToolValueChanged);
		}

		/// <summary>
		/// Puts the date combo into its starting state with only "&lt;All&gt;", before any date
		/// message arrives.
		/// </summary>
		private void InitializeImageDates()
		{
			ComboBoxTool dateTool = this.ToolbarsManager.Tools[DATE_KEY] as ComboBoxTool;
			dateTool.ValueList.ValueListItems.Clear();
			dateTool.ValueList.ValueListItems.Add(DateTime.MinValue, "<All>");
			dateTool.SelectedIndex = 0;
			// The handler is attached after SelectedIndex is set, so the initial selection does
			// not write ImageListDate to the service.
			dateTool.ToolValueChanged += new ToolEventHandler(Date_ToolValueChanged);
		}

		/// <summary>
		/// Handles date changes made in the combo; a null selection writes nothing.
		/// </summary>
		void Date_ToolValueChanged(object sender, ToolEventArgs e)
		{
			ComboBoxTool dateTool = this.ToolbarsManager.Tools[DATE_KEY] as ComboBoxTool;
			Infragistics.Win.ValueListItem item = (Infragistics.Win.ValueListItem)dateTool.SelectedItem;

			if (item != null)
			{
				DateTime date = (DateTime)item.DataValue;
				// Only a real change is forwarded to the service.
				if (date != RallatoImage.Service.ImageListDate)
				{
					RallatoImage.Service.ImageListDate = date;
				}
			}
		}

		public const string VIEW_BY_SELECTED_TEETH_KEY = "ViewBySelectedTeeth";
		/// <summary>
		/// Sets the teeth button's check through the two-argument CheckMenuItem, which does not run
		/// click handling, then listens for later changes from the service; Dispose removes this
		/// subscription.
		/// </summary>
		private void InitializeViewBySelectedTeeth(bool ViewBySelectedTeeth)
		{
			CheckMenuItem(VIEW_BY_SELECTED_TEETH_KEY, ViewBySelectedTeeth);
			RallatoImage.Service.ViewBySelectedTeethChanged += new RallatoImage.ViewBySelectedTeethChangedHandler(this.ViewBySelectedTeethChanged);
		}

		/// <summary>
		/// Service-driven update; the two-argument CheckMenuItem keeps it from being sent back as a
		/// click.
		/// </summary>
		public void ViewBySelectedTeethChanged(object o, bool viewBySelectedTeeth)
		{
			CheckMenuItem(VIEW_BY_SELECTED_TEETH_KEY, viewBySelectedTeeth);
		}

		/// <summary>
		/// Enables each tool from the service's current permissions; it runs again on patient,
		/// image-selection and tooth-selection changes.
		/// </summary>
		public void ShowToolbar()
		{
			// A single permission gates all eight image module buttons below.
			bool hasEdit = RallatoImage.Service.CanDoSwitchImageModule;

			//Image Module Tools
			this.ToolbarsManager.Tools["EasyIntraoral"].SharedProps.Enabled = hasEdit;
			this.ToolbarsManager.Tools["AdvancedIntraoral"].SharedProps.Enabled = hasEdit;
			this.ToolbarsManager.Tools["CosmeticImaging"].SharedProps.Enabled = hasEdit;
			this.ToolbarsManager.Tools["VideoConferencing"].SharedProps.Enabled = hasEdit;
			this.ToolbarsManager.Tools["MoviesTV"].SharedProps.Enabled = hasEdit;
			this.ToolbarsManager.Tools["PatientEducation"].SharedProps.Enabled = hasEdit;
			this.ToolbarsManager.Tools["SlideShow"].SharedProps.Enabled = hasEdit;
			this.ToolbarsManager.Tools["DigitalXray"].SharedProps.Enabled = hasEdit;

			//Thumbnail Size Tools
			bool hasThumbnailSize = RallatoImage.Service.CanDoSelectThumbnailSize;
			this.ToolbarsManager.Tools[SMALL_THUMBNAIL_KEY].SharedProps.Enabled = hasThumbnailSize;
			this.ToolbarsManager.Tools[MEDIUM_THUMBNAIL_KEY].SharedProps.Enabled = hasThumbnailSize;
			this.ToolbarsManager.Tools[LARGE_THUMBNAIL_KEY].SharedProps.Enabled = hasThumbnailSize;

			//Assign Teeth to Images Tool
			bool assignTeethToImages = RallatoImage.Service.CanDoAssignTeethToImages;
			this.ToolbarsManager.Tools[ASSIGN_TEETH_TO_IMAGES].SharedProps.Enabled = assignTeethToImages;

			//Clear Selected Tool
			bool clearSelected = RallatoImage.Service.CanDoClearSelectedImages;
			this.ToolbarsManager.Tools[CLEAR_SELECTED].SharedProps.Enabled = clearSelected;

			//View By Teeth Tool
			bool viewByTeeth = RallatoImage.Service.CanDoViewImagesForTeeth;
			this.ToolbarsManager.Tools[VIEW_BY_SELECTED_TEETH_KEY].SharedProps.Enabled = viewByTeeth;

			//View Selected Tool
			bool viewSelected = RallatoImage.Service.CanDoViewSelectedImages;
			this.ToolbarsManager.Tools[VIEW_SELECTED].SharedProps.Enabled = viewSelected;

			//Image Category Tool
			bool imageCategory = RallatoImage.Service.CanDoSelectImageListType;
			this.ToolbarsManager.Tools[CATEGORY_KEY].SharedProps.Enabled = imageCategory;

			//Image Date Tool
			bool imageDate = RallatoImage.Service.CanDoSelectImageDates;
			this.ToolbarsManager.Tools[DATE_KEY].SharedProps.Enabled = imageDate;

			// Guru uses the same permission as View Selected.
			bool hasGuru = RallatoImage.Service.CanDoViewSelectedImages;
			this.ToolbarsManager.Tools["Guru"].SharedProps.Enabled = hasGuru;
        }

		/// <summary>
		/// This handler and the two below ignore their arguments and recompute every tool's Enabled
		/// state from the service.
		/// </summary>
		public void ImagePatientChanged(object o, Patient patient)
		{
			ShowToolbar();
		}

		public void ImagesSelectedChanged(object o, int imagesSelected)
		{
			ShowToolbar();
		}

		public void TeethSelectedChanged(object o, int teethSelected)
		{
			ShowToolbar();
		}

		#endregion Imaging and Messaging

		#region Creation, Initialization and Destruction

		/// <summary>
		/// Imaging is not set up here; it waits until Init is called.
		/// </summary>
		public ImagePane()
		{
			// Builds the toolbars and status bar only; the Load handler attached next has an empty
			// body.
			InitializeComponent();
			this.Load += new System.EventHandler(ImagePane_Load);
		}

		/// <summary>
		/// Public entry point for imaging setup; the constructor leaves imaging alone until this is
		/// called.
		/// </summary>
		public void Init()
		{
			ImagePane_Init();
		}

		/// <summary>
		/// Runs only while imaging is uninitialized, so calling Init a second time does nothing.
		/// Setup and event subscriptions happen only if creating the panel initialized the service.
		/// </summary>
		private void ImagePane_Init()
		{
			// Guards against running setup again once the service has left the uninitialized
			// state.
			if (RallatoImage.Service.ImageIsUninitialized)
			{
				InitializeImageListPanel();

				if (RallatoImage.Service.ImageIsInitialized)
				{
					InitializeImageCategories();
					InitializeImageDates();
					// Passing the service's own size means nothing is written back and only the
					// three thumbnail buttons are synced.
					this.SetThumbnailSize(RallatoImage.Service.ThumbnailSize);
					InitializeViewBySelectedTeeth(RallatoImage.Service.ViewBySelectedTeeth);
					ShowToolbar();
					RallatoImage.Service.ImagePatientChanged += new RallatoImage.ImagePatientChangedHandler(this.ImagePatientChanged);
					RallatoImage.Service.ImagesSelectedChanged += new RallatoImage.ImagesSelectedChangedHandler(this.ImagesSelectedChanged);
					RallatoImage.Service.TeethSelectedChanged += new RallatoImage.TeethSelectedChangedHandler(this.TeethSelectedChanged);
					// Places the list window once at the start, before any layout pass calls
					// MoveImageList.
					RallatoImage.Service.MoveImageList(ImagePanePanel.Handle, ImagePanePanel.ClientRectangle.X, ImagePanePanel.ClientRectangle.Y,  ImagePanePanel.ClientRectangle.Width,  ImagePanePanel.ClientRectangle.Height, ImagePanePanel.Visible);
				}
			}
		}

		private void ImagePane_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Handlers are removed before base.Dispose, because base.Dispose disposes the child panel,
		/// which calls TermImage.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Handlers are removed only while the service reports itself initialized, which
			// matches the condition under which ImagePane_Init added them.
			if (RallatoImage.Service.ImageIsInitialized)
			{
				RallatoImage.Service.ViewBySelectedTeethChanged -= new RallatoImage.ViewBySelectedTeethChangedHandler(this.ViewBySelectedTeethChanged);
				RallatoImage.Service.ImagesSelectedChanged -= new RallatoImage.ImagesSelectedChangedHandler(this.ImagesSelectedChanged);
				RallatoImage.Service.TeethSelectedChanged -= new RallatoImage.TeethSelectedChangedHandler(this.TeethSelectedChanged);
				RallatoImage.Service.ImagePatientChanged -= new RallatoImage.ImagePatientChangedHandler(this.ImagePatientChanged);
			}

			if (disposing)
			{
				// components holds the ToolbarsManager, so disposing it releases the toolbars
				// created in InitializeComponent.
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// While imaging is initialized, every message is offered to the service before normal
		/// processing.
		/// </summary>
		protected override void WndProc(ref Message message)
		{
			// The service sees the message first and gets it by reference, so it can change the
			// message before base processing.
			if (RallatoImage.Service.ImageIsInitialized)
				RallatoImage.Service.HandleImageMessage(ref message);

			base.WndProc(ref message);
		}

		#endregion Creation and Initialization

		#region Events Handlers

		/// <summary>
		/// Mirrors the panel's visibility into the service, showing any failure in a message box
		/// instead of throwing.
		/// </summary>
		private void OnImagePanePanel_VisibleChanged(object sender, System.EventArgs e)
		{
			try
			{
				RallatoImage.Service.ImageListVisible = ImagePanePanel.Visible;
			}
			catch (Exception ex)
			{
				RallatoMessageBox.Show (ex.Message, "error");
			}
		}

		/// <summary>
		/// Category entry whose DataValue is the ImageType that is written to ImageListType.
		/// </summary>
		private class ImageCategory : Infragistics.Win.ValueListItem
		{
			/// <summary>
			/// DataValue holds the enum value, which Category_ToolValueChanged and both category
			/// loops cast back to ImageType.
			/// </summary>
			public ImageCategory(RallatoImage.ImageType type, string name)
			{
				this.DataValue = type;
				this.DisplayText = name;
			}
		}

		#endregion Events Handlers

		#region Component Designer generated code
		/// <summary>
		/// Container that owns the ToolbarsManager; Dispose releases it when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ImagePane_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ImagePane_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ImagePane_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ImagePane_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// Every tool lookup in this class goes through this manager by key, so the keys must match
		/// those given to the tools in InitializeComponent.
		/// </summary>
		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar imagePaneStatusBar;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			Infragistics.Win.UltraWinToolbars.UltraToolbar ImagePaneToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ImagePaneToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool EasyIntraoral = new Infragistics.Win.UltraWinToolbars.ButtonTool("EasyIntraoral");
			Infragistics.Win.UltraWinToolbars.ButtonTool AdvancedIntraoral = new Infragistics.Win.UltraWinToolbars.ButtonTool("AdvancedIntraoral");
			Infragistics.Win.UltraWinToolbars.ButtonTool CosmeticImaging = new Infragistics.Win.UltraWinToolbars.ButtonTool("CosmeticImaging");
			Infragistics.Win.UltraWinToolbars.ButtonTool VideoConferencing = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoConferencing");
			Infragistics.Win.UltraWinToolbars.ButtonTool MoviesTV = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoviesTV");
			Infragistics.Win.UltraWinToolbars.ButtonTool PatientEducation = new Infragistics.Win.UltraWinToolbars.ButtonTool("PatientEducation");
			Infragistics.Win.UltraWinToolbars.ButtonTool SlideShow = new Infragistics.Win.UltraWinToolbars.ButtonTool("SlideShow");
			Infragistics.Win.UltraWinToolbars.ButtonTool DigitalXray = new Infragistics.Win.UltraWinToolbars.ButtonTool("DigitalXray");
			Infragistics.Win.UltraWinToolbars.StateButtonTool SmallThumbnail = new Infragistics.Win.UltraWinToolbars.StateButtonTool(SMALL_THUMBNAIL_KEY, "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool MediumThumbnail = new Infragistics.Win.UltraWinToolbars.StateButtonTool(MEDIUM_THUMBNAIL_KEY, "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool LargeThumbnail = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LARGE_THUMBNAIL_KEY, "");
			Infragistics.Win.UltraWinToolbars.ButtonTool AssignTeethToImages = new Infragistics.Win.UltraWinToolbars.ButtonTool(ASSIGN_TEETH_TO_IMAGES);
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearSelected = new Infragistics.Win.UltraWinToolbars.ButtonTool(CLEAR_SELECTED);
			Infragistics.Win.UltraWinToolbars.StateButtonTool ViewBySelectedTeeth = new Infragistics.Win.UltraWinToolbars.StateButtonTool(VIEW_BY_SELECTED_TEETH_KEY, "");
			Infragistics.Win.UltraWinToolbars.ButtonTool ViewSelected = new Infragistics.Win.UltraWinToolbars.ButtonTool(VIEW_SELECTED);
			Infragistics.Win.UltraWinToolbars.ButtonTool AddToCasePresentationOutline = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddToCasePresentationOutline");
			Infragistics.Win.UltraWinToolbars.ButtonTool Guru = new Infragistics.Win.UltraWinToolbars.ButtonTool("Guru");
			Infragistics.Win.UltraWinToolbars.LabelTool ImageDate = new Infragistics.Win.UltraWinToolbars.LabelTool("ImageDateLabel");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool DateTool = new Infragistics.Win.UltraWinToolbars.ComboBoxTool(DATE_KEY);
			Infragistics.Win.UltraWinToolbars.LabelTool ImageCategory = new Infragistics.Win.UltraWinToolbars.LabelTool("ImageCategoryLabel");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool ImageCategoryCombo = new Infragistics.Win.UltraWinToolbars.ComboBoxTool(CATEGORY_KEY);
			Infragistics.Win.UltraWinToolbars.ButtonTool EasyIntraoralTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("EasyIntraoral");

			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagePane));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool AdvancedIntraoralTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AdvancedIntraoral");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool CosmeticImagingTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("CosmeticImaging");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool VideoConferencingTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoConferencing");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool MoviesTVTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoviesTV");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool PatientEducationTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PatientEducation");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool SlideShowTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("SlideShow");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool DigitalXrayTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("DigitalXray");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearSelectedTool = new Infragistics.Win.UltraWinToolbars.ButtonTool(CLEAR_SELECTED);
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ViewSelectedTool = new Infragistics.Win.UltraWinToolbars.ButtonTool(VIEW_SELECTED);
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ComboBoxTool ImageCategoryComboTool = new Infragistics.Win.UltraWinToolbars.ComboBoxTool(CATEGORY_KEY);
			Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
			Infragistics.Win.UltraWinToolbars.LabelTool ImageCategoryTool = new Infragistics.Win.UltraWinToolbars.LabelTool("ImageCategoryLabel");
			Infragistics.Win.UltraWinToolbars.LabelTool ImageDateTool = new Infragistics.Win.UltraWinToolbars.LabelTool("ImageDateLabel");
			Infragistics.Win.UltraWinToolbars.StateButtonTool SmallThumbnailTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool(SMALL_THUMBNAIL_KEY, "");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool MediumThumbnailTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool(MEDIUM_THUMBNAIL_KEY, "");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool LargeThumbnailTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LARGE_THUMBNAIL_KEY, "");
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool ViewBySelectedTeethTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool(VIEW_BY_SELECTED_TEETH_KEY, "");
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ComboBoxTool DateComboTool = new Infragistics.Win.UltraWinToolbars.ComboBoxTool(DATE_KEY);
			Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
			Infragistics.Win.UltraWinToolbars.ButtonTool AssignTeethToImagesTool = new Infragistics.Win.UltraWinToolbars.ButtonTool(ASSIGN_TEETH_TO_IMAGES);
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool AddToCasePresentationOutlineTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddToCasePresentationOutline");
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool GuruTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Guru");
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();


			ToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ImagePane_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ImagePane_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ImagePane_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ImagePane_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.imagePaneStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).BeginInit();
			this.SuspendLayout();
			this.ToolbarsManager.DesignerFlags = 1;
			this.ToolbarsManager.DockWithinContainer = this;
			this.ToolbarsManager.ImageSizeSmall = new System.Drawing.Size(22, 22);
			this.ToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ToolbarsManager.ShowFullMenusDelay = 500;
			this.ToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ImagePaneToolbar.DockedColumn = 0;
			ImagePaneToolbar.DockedRow = 0;
			ImagePaneToolbar.FloatingLocation = new System.Drawing.Point(-1056, 275);
			ImagePaneToolbar.FloatingSize = new System.Drawing.Size(600, 56);
			ImagePaneToolbar.IsMainMenuBar = true;
			ImagePaneToolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ImagePaneToolbar.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			ImagePaneToolbar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			ImagePaneToolbar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			ImagePaneToolbar.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			ImagePaneToolbar.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ImagePaneToolbar.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ImagePaneToolbar.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			ImagePaneToolbar.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
			ImagePaneToolbar.Text = "ImagePaneToolbar";
			SmallThumbnail.InstanceProps.IsFirstInGroup = true;
			AssignTeethToImages.InstanceProps.IsFirstInGroup = true;
			Guru.InstanceProps.IsFirstInGroup = true;
			ImageCategory.InstanceProps.IsFirstInGroup = true;
			ImageCategory.InstanceProps.Spring = Infragistics.Win.DefaultableBoolean.False;
			ImageCategory.InstanceProps.Width = 48;
			ImagePaneToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								 EasyIntraoral,
																								 AdvancedIntraoral,
																								 CosmeticImaging,
																								 VideoConferencing,
																								 MoviesTV,
																								 PatientEducation,
																								 SlideShow,
																								 DigitalXray,
																								 SmallThumbnail,
																								 MediumThumbnail,
																								 LargeThumbnail,
																								 AssignTeethToImages,
																								 ClearSelected,
																								 ViewBySelectedTeeth,
																								 ViewSelected,
																								 AddToCasePresentationOutline,
																								 Guru,
																								 ImageDate,
																								 DateTool,
																								 ImageCategory,
																								 ImageCategoryCombo});
			this.ToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																											 ImagePaneToolbar});
			this.ToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.ToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this.ToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.ToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.ToolbarsManager.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			this.ToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.ToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			this.ToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			EasyIntraoralTool.SharedProps.AppearancesLarge.Appearance = appearance1;
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			EasyIntraoralTool.SharedProps.AppearancesSmall.Appearance = appearance2;
			EasyIntraoralTool.SharedProps.ToolTipText = "Easy Intraoral";
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			AdvancedIntraoralTool.SharedProps.AppearancesLarge.Appearance = appearance3;
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			AdvancedIntraoralTool.SharedProps.AppearancesSmall.Appearance = appearance4;
			AdvancedIntraoralTool.SharedProps.ToolTipText = "Advanced Intraoral";
			appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
			CosmeticImagingTool.SharedProps.AppearancesLarge.Appearance = appearance5;
			appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
			CosmeticImagingTool.SharedProps.AppearancesSmall.Appearance = appearance6;
			CosmeticImagingTool.SharedProps.ToolTipText = "Cosmetic Imaging";
			appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
			VideoConferencingTool.SharedProps.AppearancesLarge.Appearance = appearance7;
			appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
			VideoConferencingTool.SharedProps.AppearancesSmall.Appearance = appearance8;
			VideoConferencingTool.SharedProps.ToolTipText = "Video Conferencing";
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			MoviesTVTool.SharedProps.AppearancesLarge.Appearance = appearance9;
			appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
			MoviesTVTool.SharedProps.AppearancesSmall.Appearance = appearance10;
			MoviesTVTool.SharedProps.ToolTipText = "Movies/TV";
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			PatientEducationTool.SharedProps.AppearancesLarge.Appearance = appearance11;
			appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
			PatientEducationTool.SharedProps.AppearancesSmall.Appearance = appearance12;
			PatientEducationTool.SharedProps.ToolTipText = "Patient Education";
			appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
			SlideShowTool.SharedProps.AppearancesLarge.Appearance = appearance13;
			appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
			SlideShowTool.SharedProps.AppearancesSmall.Appearance = appearance14;
			SlideShowTool.SharedProps.ToolTipText = "Slide Show";
			appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
			DigitalXrayTool.SharedProps.AppearancesLarge.Appearance = appearance15;
			appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
			DigitalXrayTool.SharedProps.AppearancesSmall.Appearance = appearance16;
			DigitalXrayTool.SharedProps.ToolTipText = "Digital X-ray";
			appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
			ClearSelectedTool.SharedProps.AppearancesLarge.Appearance = appearance17;
			appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
			ClearSelectedTool.SharedProps.AppearancesSmall.Appearance = appearance18;
			ClearSelectedTool.SharedProps.ToolTipText = "Clear Image Selection";
			appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
			ViewSelectedTool.SharedProps.AppearancesLarge.Appearance = appearance19;
			appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
			ViewSelectedTool.SharedProps.AppearancesSmall.Appearance = appearance20;
			ViewSelectedTool.SharedProps.ToolTipText = "View Selected Images";
			ImageCategoryComboTool.SharedProps.ToolTipText = "Category";
			ImageCategoryComboTool.ValueList = valueList1;
			ImageCategoryTool.SharedProps.Caption = "Category:";
			ImageCategoryTool.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			ImageDateTool.SharedProps.Caption = "Date:";
			ImageDateTool.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
			SmallThumbnailTool.SharedProps.AppearancesLarge.Appearance = appearance21;
			appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
			SmallThumbnailTool.SharedProps.AppearancesSmall.Appearance = appearance22;
			SmallThumbnailTool.SharedProps.ToolTipText = "Small Thumbnail";
			appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
			MediumThumbnailTool.SharedProps.AppearancesLarge.Appearance = appearance23;
			appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
			MediumThumbnailTool.SharedProps.AppearancesSmall.Appearance = appearance24;
			MediumThumbnailTool.SharedProps.ToolTipText = "Medium Thumbnail";
			appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
			LargeThumbnailTool.SharedProps.AppearancesLarge.Appearance = appearance25;
			appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
			LargeThumbnailTool.SharedProps.AppearancesSmall.Appearance = appearance26;
			LargeThumbnailTool.SharedProps.ToolTipText = "Large Thumbnail";
			appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
			ViewBySelectedTeethTool.SharedProps.AppearancesLarge.Appearance = appearance27;
			appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
			ViewBySelectedTeethTool.SharedProps.AppearancesSmall.Appearance = appearance28;
			ViewBySelectedTeethTool.SharedProps.ToolTipText = "View by Selected Teeth";
			DateComboTool.SharedProps.ToolTipText = "Date";
			DateComboTool.ValueList = valueList2;
			appearance29.Image = ((object)(resources.GetObject("appearance29.Image")));
			AssignTeethToImagesTool.SharedProps.AppearancesLarge.Appearance = appearance29;
			appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
			AssignTeethToImagesTool.SharedProps.AppearancesSmall.Appearance = appearance30;
			AssignTeethToImagesTool.SharedProps.ToolTipText = "Assign Teeth to Images";
			appearance31.Image = ((object)(resources.GetObject("appearance31.Image")));
			AddToCasePresentationOutlineTool.SharedProps.AppearancesLarge.Appearance = appearance31;
			appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
			AddToCasePresentationOutlineTool.SharedProps.AppearancesSmall.Appearance = appearance32;
			AddToCasePresentationOutlineTool.SharedProps.Enabled = false;
			AddToCasePresentationOutlineTool.SharedProps.ToolTipText = "Add to Case Presentation Outline";
			AddToCasePresentationOutlineTool.SharedProps.Visible = false;
			appearance33.Image = ((object)(resources.GetObject("appearance33.Image")));
			GuruTool.SharedProps.AppearancesLarge.Appearance = appearance33;
			appearance34.Image = ((object)(resources.GetObject("appearance34.Image")));
			GuruTool.SharedProps.AppearancesSmall.Appearance = appearance34;
			GuruTool.SharedProps.Caption = "Open in Guru";
			this.ToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									  EasyIntraoralTool,
																									  AdvancedIntraoralTool,
																									  CosmeticImagingTool,
																									  VideoConferencingTool,
																									  MoviesTVTool,
																									  PatientEducationTool,
																									  SlideShowTool,
																									  DigitalXrayTool,
																									  ClearSelectedTool,
																									  ViewSelectedTool,
																									  ImageCategoryComboTool,
																									  ImageCategoryTool,
																									  ImageDateTool,
																									  SmallThumbnailTool,
																									  MediumThumbnailTool,
																									  LargeThumbnailTool,
																									  ViewBySelectedTeethTool,
																									  DateComboTool,
																									  AssignTeethToImagesTool,
																									  AddToCasePresentationOutlineTool,
																									  GuruTool});
			this.ToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolbarsManager_ToolClick);
			this._ImagePane_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ImagePane_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ImagePane_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ImagePane_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ImagePane_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 105);
			this._ImagePane_Toolbars_Dock_Area_Left.Name = "_ImagePane_Toolbars_Dock_Area_Left";
			this._ImagePane_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 172);
			this._ImagePane_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolbarsManager;
			this._ImagePane_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ImagePane_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ImagePane_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ImagePane_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ImagePane_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(432, 105);
			this._ImagePane_Toolbars_Dock_Area_Right.Name = "_ImagePane_Toolbars_Dock_Area_Right";
			this._ImagePane_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 172);
			this._ImagePane_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolbarsManager;
			this._ImagePane_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ImagePane_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ImagePane_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ImagePane_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ImagePane_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ImagePane_Toolbars_Dock_Area_Top.Name = "_ImagePane_Toolbars_Dock_Area_Top";
			this._ImagePane_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(432, 105);
			this._ImagePane_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolbarsManager;
			this._ImagePane_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ImagePane_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ImagePane_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ImagePane_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ImagePane_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 277);
			this._ImagePane_Toolbars_Dock_Area_Bottom.Name = "_ImagePane_Toolbars_Dock_Area_Bottom";
			this._ImagePane_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(432, 0);
			this._ImagePane_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolbarsManager;
			this.imagePaneStatusBar.Enabled = false;
			this.imagePaneStatusBar.Location = new System.Drawing.Point(0, 277);
			this.imagePaneStatusBar.Name = "imagePaneStatusBar";
			this.imagePaneStatusBar.Size = new System.Drawing.Size(432, 23);
			this.imagePaneStatusBar.TabIndex = 4;
			this.imagePaneStatusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003;
			this.imagePaneStatusBar.Visible = false;
			this.Controls.Add(this._ImagePane_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ImagePane_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ImagePane_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._ImagePane_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this.imagePaneStatusBar);
			this.Name = "ImagePane";
			this.Size = new System.Drawing.Size(432, 300);
			((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// The short form always uses the initialize-only path, so the change never reaches
		/// ToolbarsManager_ToolClick.
		/// </summary>
		void CheckMenuItem(string key, bool checkState)
		{
			CheckMenuItem(key, checkState, true);
		}

		/// <summary>
		/// Keys whose tool is not a StateButtonTool are ignored.
		/// </summary>
		void CheckMenuItem(string key, bool checkState, bool initializeOnly)
		{
			// The type test comes first, so a missing key or a key for a button or combo does
			// nothing.
			if (this.ToolbarsManager.Tools[key] is StateButtonTool)
			{
				if (initializeOnly)
				{
					// ToolClick is detached so that setting Checked from code does not run the
					// click handling; for the teeth button, that handling would write
					// ViewBySelectedTeeth back to the service.
					this.ToolbarsManager.ToolClick -= new ToolClickEventHandler(this.ToolbarsManager_ToolClick);
					(this.ToolbarsManager.Tools[key] as StateButtonTool).Checked = checkState;
					this.ToolbarsManager.ToolClick += new ToolClickEventHandler(this.ToolbarsManager_ToolClick);
				}
				else
				{
					(this.ToolbarsManager.Tools[key] as StateButtonTool).Checked = checkState;
				}
			}
		}

		private void ToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Dispatch is by tool key; keys not listed, such as the labels and combos, fall
			// through and do nothing.
			switch (e.Tool.Key)
			{
				// Guru tool click
				case "Guru":
					Img.Image.RallatoImage.Service.LaunchGuruWithSelectedPatientAndImages(this.Handle);
					break;

					// Image Module tool clicks
				case "EasyIntraoral":
					// Each module button writes its ModuleType to the service's ImageModule; what
					// happens then is up to the service.
					RallatoImage.Service.ImageModule = RallatoImage.ModuleType.EasyIntraoral;
					break;

				case "AdvancedIntraoral":
					RallatoImage.Service.ImageModule = RallatoImage.ModuleType.AdvancedIntraoral;
					break;

				case "CosmeticImaging":
					RallatoImage.Service.ImageModule = RallatoImage.ModuleType.CosmeticImaging;
					break;

				case "VideoConferencing":
					RallatoImage.Service.ImageModule = RallatoImage.ModuleType.VideoConferencing;
					break;

				case "MoviesTV":
					RallatoImage.Service.ImageModule = RallatoImage.ModuleType.MoviesTV;
					break;

				case "PatientEducation":
					RallatoImage.Service.ImageModule = RallatoImage.ModuleType.PatientEducation;
					break;

				case "SlideShow":
					RallatoImage.Service.ImageModule = RallatoImage.ModuleType.SlideShow;
					break;

				case "DigitalXray":
					RallatoImage.Service.ImageModule = RallatoImage.ModuleType.DigitalXray;
					break;

				case SMALL_THUMBNAIL_KEY:
					// The three thumbnail keys all go to the string overload, which reads the
					// button's new Checked state.
					SetThumbnailSize(e.Tool.Key);
					break;

				case MEDIUM_THUMBNAIL_KEY:
					SetThumbnailSize(e.Tool.Key);
					break;

				case LARGE_THUMBNAIL_KEY:
					SetThumbnailSize(e.Tool.Key);
					break;

				case CLEAR_SELECTED:
					RallatoImage.Service.DoClearSelectedImages();
					break;

				case VIEW_BY_SELECTED_TEETH_KEY:
					DoViewBySelectedTeeth();
					break;

				case VIEW_SELECTED:
					RallatoImage.Service.DoViewSelectedImages();
					break;

				case ASSIGN_TEETH_TO_IMAGES:
					RallatoImage.Service.DoAssignTeethToImages();
					break;

				// Passes the service's selected-image list with origin false. The button is hidden
				// and disabled by default; the two properties above show and enable it.
				case "AddToCasePresentationOutline":
					// The list is taken from the service at click time and passed unchanged to the
					// event's subscribers.
					ArrayList tmpList = RallatoImage.Service.SelectedImagesInfoList;
					this.AddToCasePresentationOutline(this, tmpList, false);
					break;
			}
		}

		/// <summary>
		/// These constants are the tool keys used in InitializeComponent, in ShowToolbar and in the
		/// ToolClick switch.
		/// </summary>
		public const string DATE_KEY = "ImageDate";
		public const string CATEGORY_KEY = "ImageCategory";
		internal const string SMALL_THUMBNAIL_KEY = "SmallThumbnail";
		internal const string MEDIUM_THUMBNAIL_KEY = "MediumThumbnail";
		internal const string LARGE_THUMBNAIL_KEY = "LargeThumbnail";
		internal const string ASSIGN_TEETH_TO_IMAGES = "AssignTeethToImages";
		internal const string CLEAR_SELECTED = "ClearSelected";
		internal const string VIEW_SELECTED = "ViewSelected";

		/// <summary>
		/// Runs from the click handler after the button has toggled, so Checked already holds the
		/// new state.
		/// </summary>
		internal void DoViewBySelectedTeeth()
		{
			StateButtonTool tool = this.ToolbarsManager.Tools[VIEW_BY_SELECTED_TEETH_KEY] as StateButtonTool;
			RallatoImage.Service.ViewBySelectedTeeth = tool.Checked;
		}

		/// <summary>
		/// Clicking a thumbnail button that is already checked unchecks it; the Checked test sends
		/// that case to UpdateThumbnailControls, which checks the current size again so one size
		/// always stays checked.
		/// </summary>
		private void SetThumbnailSize(string key)
		{
			StateButtonTool item = this.ToolbarsManager.Tools[key] as StateButtonTool;

			// Example: Large is checked and Small is clicked, so Small is now checked; the service
			// is set to Small and UpdateThumbnailControls clears Large. Clicking Small again
			// unchecks it, so the else branch checks Small again.
			if (item.Checked == true)
			{
				switch (key)
				{
					case SMALL_THUMBNAIL_KEY:
						SetThumbnailSize(RallatoImage.ThumbnailSizeType.Small);
						break;

					case MEDIUM_THUMBNAIL_KEY:
						SetThumbnailSize(RallatoImage.ThumbnailSizeType.Medium);
						break;

					case LARGE_THUMBNAIL_KEY:
						SetThumbnailSize(RallatoImage.ThumbnailSizeType.Large);
						break;
				}
			}
			else
			{
				UpdateThumbnailControls();
			}
		}

		/// <summary>
		/// The service is written only when the size differs, but the buttons are always resynced.
		/// </summary>
		internal void SetThumbnailSize(RallatoImage.ThumbnailSizeType thumbnailSize)
		{
			// Comparing first avoids writing the service when the size is already current, as in
			// the call from ImagePane_Init.
			if (thumbnailSize != RallatoImage.Service.ThumbnailSize)
			{
				RallatoImage.Service.ThumbnailSize = thumbnailSize;
			}

			UpdateThumbnailControls();
		}

		private void UpdateThumbnailControls()
		{
			// ToolValueChanged is switched off and ToolClick detached while the three buttons are
			// reset, so the clearing and rechecking raise no events.
			this.ToolbarsManager.EventManager.SetEnabled(Infragistics.Win.UltraWinToolbars.ToolbarEventIds.ToolValueChanged, false);
			this.ToolbarsManager.ToolClick -= new ToolClickEventHandler(this.ToolbarsManager_ToolClick);

		    StateButtonTool smallThumbnailTool = this.ToolbarsManager.Tools[SMALL_THUMBNAIL_KEY] as StateButtonTool;
		    StateButtonTool mediumThumbnailTool = this.ToolbarsManager.Tools[MEDIUM_THUMBNAIL_KEY] as StateButtonTool;
		    StateButtonTool largeThumbnailTool = this.ToolbarsManager.Tools[LARGE_THUMBNAIL_KEY] as StateButtonTool;

			smallThumbnailTool.Checked = false;
		    mediumThumbnailTool.Checked = false;
			largeThumbnailTool.Checked = false;

		    // The checked button always follows the service's value, not the button that was
		    // clicked.
		    switch (RallatoImage.Service.ThumbnailSize)
			{
				case RallatoImage.ThumbnailSizeType.Small:
					smallThumbnailTool.Checked = true;
					break;
				// Medium is also the fallback for any size value not listed here.
				case RallatoImage.ThumbnailSizeType.Medium:
				default:
					mediumThumbnailTool.Checked = true;
					break;
				case RallatoImage.ThumbnailSizeType.Large:
					largeThumbnailTool.Checked = true;
					break;
			}

			this.ToolbarsManager.ToolClick += new ToolClickEventHandler(this.ToolbarsManager_ToolClick);
			this.ToolbarsManager.EventManager.SetEnabled(Infragistics.Win.UltraWinToolbars.ToolbarEventIds.ToolValueChanged, true);
		}

		/// <summary>
		/// Set only by ApplyResourceSetting; it stays false until a saved value is applied.
		/// </summary>
		private bool m_ImageInstalledWhenSaved;

		/// <summary>
		/// Gets whether imaging was installed when the settings were saved.
		/// </summary>
		public bool ImageInstalledWhenSaved
		{
			get { return m_ImageInstalledWhenSaved; }
		}

		/// <summary>
		/// We do not wish to be excluded from being saved.
		/// </summary>
		/// <param name="CustInfo">The customization information object.</param>
		/// <returns>false.</returns>
		public bool SkipSave(CustomizationInfo CustInfo)
		{
			// Always false, so this pane's settings are always saved.
			return false;
		}

		/// <summary>
		/// Apply settings from another instance.
		/// </summary>
		/// <param name="CustInfo">The customization information object.</param>
		/// <param name="savedSettings">Saved customization information for this instance.</param>
		public void ApplyResourceSetting(CustomizationInfo CustInfo, Object savedSettings)
		{
			// A null collection leaves the settings unchanged; a missing or non-bool item is
			// logged and leaves the previous value, which starts as false.
			CustomizerCollection saved = (CustomizerCollection)savedSettings;

			//If saved is null, then there is nothing to affect this instance.
			if (saved != null)
			{
				try
				{
					// The stored object is unboxed to bool, so a null or non-bool item throws here
					// and is caught below.
					m_ImageInstalledWhenSaved = (bool)saved.GetItem("ImageInstalledWhenSaved");
				}
				catch (Exception e)
				{
					Console.WriteLine("Error in apply Image Pane customization:"+e.Message);
				}


			}
		}

		/// <summary>
		/// Return the customization attributes to save to the system container.
		/// </summary>
		/// <param name="CustInfo">The customization information object.</param>
		/// <returns>An object containing the customization attributes to save.</returns>
		public object GetSaveSetting(CustomizationInfo CustInfo)
		{
			// Saves one item, whether imaging is installed now.
			CustomizerCollection retObject = new CustomizerCollection();
			// Records whether imaging is installed at save time; ApplyResourceSetting reads the
			// value back under the same key.
			retObject.AddItem("ImageInstalledWhenSaved", RallatoImage.Service.ImageIsInstalled);

			return retObject;
		}

		/// <summary>
		/// Return the lookup key used as an index into the system container for
		/// persistence and retrieval.
		/// </summary>
		public string LookupKey
		{
			get
			{
				// The full type name is used, so all ImagePane instances share one settings entry.
				return this.GetType().ToString();
			}
		}

		/// <summary>
		/// This initializes voice for this instance of ImagePane
		/// It also sets up the ImagePaneVoice object 
		/// 
		/// </summary>
		public void InitializeVoice(IVoiceProvider vp)
		{
			// ipVoice stays null unless the provider reports that voice is initialized.
			if(vp.VoiceIsInitialized())
			{
				// The voice helper gets the provider first and then this pane, and it is created
				// only when voice is initialized.
				ipVoice = new ImagePaneVoice();
				ipVoice.InjectVoiceSend(vp);
				ipVoice.InjectImagePaneForm(this);
			}
		}
	}
}
