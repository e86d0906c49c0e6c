/*
 * Keeps a process-wide imaging state that reads a patient's image files from disk, draws them as a
 * thumbnail grid on a host control and tracks which of them the user has selected. Setting Patient
 * reloads the file list. InitImage attaches the paint and click handlers that draw the grid and
 * toggle selections, and TermImage removes them. The chart's tooth selection can narrow the grid
 * to the images filed under those teeth, and assigning teeth renames the selected files. Counts of
 * images, selections and teeth reach listeners through the events rather than return values.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.Shared;
using Rallato.Shared.Nondb;

namespace Img.Image
{
	/// <summary>
	/// The link between the Pelnero programs and the imaging module. One Service per process: the
	/// chart, the image pane and Presenter set the patient and chart on it, ask what the module can
	/// do and hand it the imaging commands. The images of a patient are the files in the patient's
	/// folder under the image path ("Image\ImagePath", default "Images" beside the programs); each
	/// file name starting with "T&lt;n&gt;_" belongs to tooth n. The host handed to InitImage shows
	/// them as thumbnails; a click there selects an image or drops it from the selection.
	/// </summary>
	public class RallatoImage
	{
		/// <summary>
		/// LoadImages only ever assigns DirectCaptureImage or DirectCaptureMovie; the other values
		/// come from callers.
		/// </summary>
		public enum ImageType
		{
			None = 0,
			Radiographic,
			Intraoral,
			Cosmetic,
			PhotoID,
			Videotape,
			Unknown,
			Invalid,
			MergeImage,
			DirectCaptureImage,
			ScannedImage,
			DirectCaptureMovie
		}

		/// <summary>
		/// Stored in the settings as its integer value, so the order of the members must stay
		/// fixed.
		/// </summary>
		public enum ThumbnailSizeType
		{
			Small = 0,
			Medium,
			Large
		}

		/// <summary>
		/// The aliases share the value of the member they name, so either name compares equal to
		/// it.
		/// </summary>
		public enum ModuleType
		{
			None = 0,
			EasyIntraoral,
			AdvancedIntraoral,
			CosmeticImaging,
			Cosmetic = CosmeticImaging,
			VideoConferencing,
			VideoConference = VideoConferencing,
			MoviesTV,
			Movies = MoviesTV,
			PatientEducation,
			SlideShow,
			DigitalXray
		}

		/// <summary>One image of the patient.</summary>
		public class ImageInfo
		{
			private ImageType m_type;
			private DateTime m_dateTime;
			private string m_filepath;
			private short m_tooth;

			/// <summary>
			/// A tooth of 0 means the file name carries no tooth number.
			/// </summary>
			public ImageInfo(ImageType type, DateTime dateTime, string filepath, short tooth)
			{
				m_type = type;
				m_dateTime = dateTime;
				m_filepath = filepath;
				m_tooth = tooth;
			}

			public ImageType Type { get { return m_type; } }
			public DateTime DateTime { get { return m_dateTime; } }
			public string Filepath { get { return m_filepath; } }
			public short Tooth { get { return m_tooth; } }
		}

		public delegate void ImagesSelectedChangedHandler(object o, int imagesSelected);
		public delegate void ViewBySelectedTeethChangedHandler(object o, bool viewBySelectedTeeth);
		public delegate void ImageCountChangedHandler(object o, int imageCount);
		public delegate void ImagePatientChangedHandler(object o, Patient patient);
		public delegate void TeethSelectedChangedHandler(object o, int teethSelected);

		public event ImagesSelectedChangedHandler ImagesSelectedChanged;
		public event ViewBySelectedTeethChangedHandler ViewBySelectedTeethChanged;
		public event ImageCountChangedHandler ImageCountChanged;
		public event ImagePatientChangedHandler ImagePatientChanged;
		public event TeethSelectedChangedHandler TeethSelectedChanged;

		private enum EState { Uninitialized, Initialized }

		/// <summary>
		/// Created on the first read of Service and never replaced.
		/// </summary>
		private static RallatoImage s_service;

		/// <summary>The process-wide image service.</summary>
		public static RallatoImage Service
		{
			get
			{
				if (s_service == null)
					s_service = new RallatoImage();
				return s_service;
			}
		}

		// Registered message ids the image list window posts to its host.
		public readonly int ImgRefreshMsg = 0x8000 + 0x301;
		public readonly int ImgImagesSelectedMsg = 0x8000 + 0x302;
		public readonly int ImgDatesRefreshMsg = 0x8000 + 0x303;
		public readonly int ImgTableTypeRefreshMsg = 0x8000 + 0x304;

		/// <summary>
		/// Uninitialized until InitImage succeeds, and set back by TermImage.
		/// </summary>
		private EState m_state;
		private System.Windows.Forms.Control m_listHost;
		private Patient m_patient;
		private IChartEngine m_chart;
		/// <summary>
		/// Rebuilt from disk by every LoadImages, so each reload makes new ImageInfo objects.
		/// </summary>
		private ArrayList m_images = new ArrayList();
		/// <summary>
		/// Holds ImageInfo objects from an earlier load, which is why selections are matched by
		/// file path rather than by reference.
		/// </summary>
		private ArrayList m_selected = new ArrayList();
		/// <summary>
		/// Keyed by "path|width", so each thumbnail size gets its own bitmap for the same file.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<string, Bitmap> m_thumbnails = new System.Collections.Generic.Dictionary<string, Bitmap>();
		private ModuleType m_module = ModuleType.EasyIntraoral;
		private ImageType m_listType = ImageType.None;
		private DateTime m_listDate = DateTime.MinValue;
		private ThumbnailSizeType m_thumbnailSize = ThumbnailSizeType.Medium;
		private bool m_viewBySelectedTeeth = false;
		/// <summary>
		/// Only recorded by ImageListVisible and MoveImageList; painting does not read it.
		/// </summary>
		private bool m_listVisible = false;

		private RallatoImage()
		{
			m_state = EState.Uninitialized;
			// The saved size is read back as an integer and cast, with Medium when nothing is
			// saved.
			m_thumbnailSize = (ThumbnailSizeType)RegFuncs.GetAppSettingsInt("Image", "ThumbnailSize", (uint)ThumbnailSizeType.Medium);
		}

		/// <summary>The imaging module is installed when the settings say so ("Image\Installed").</summary>
		public bool ImageIsInstalled { get { return RegFuncs.GetAppSettingsBool("Image", "Installed", false); } }
		/// <summary>
		/// True when the module is installed but InitImage has not yet run, or TermImage has undone
		/// it.
		/// </summary>
		public bool ImageIsUninitialized { get { return ImageIsInstalled && m_state == EState.Uninitialized; } }
		public bool ImageIsInitialized { get { return m_state == EState.Initialized; } }

		public bool CanDoImaging() { return ImageIsInstalled; }
		public bool CanDoSwitchImageModule { get { return ImageIsInitialized; } }
		public bool CanDoSelectThumbnailSize { get { return ImageIsInitialized; } }
		public bool CanDoAssignTeethToImages { get { return ImageIsInitialized && m_selected.Count > 0; } }
		public bool CanDoClearSelectedImages { get { return ImageIsInitialized && m_selected.Count > 0; } }
		public bool CanDoViewImagesForTeeth { get { return ImageIsInitialized && m_chart != null; } }
		public bool CanDoViewSelectedImages { get { return ImageIsInitialized && m_selected.Count > 0; } }
		public bool CanDoSelectImageListType { get { return ImageIsInitialized; } }
		public bool CanDoSelectImageDates { get { return ImageIsInitialized; } }
		public bool CanDoGetImagesForTeethInfo { get { return ImageIsInitialized; } }

		/// <summary>Starts the service with its image list shown in the host control.</summary>
		public bool InitImage(System.Windows.Forms.Control host)
		{
			if (!ImageIsInstalled)
				return false;
			m_listHost = host;
			// These handlers draw the grid and take clicks; TermImage must remove the same two, or
			// a later host would leave the old one still drawing.
			m_listHost.Paint += ListHost_Paint;
			m_listHost.MouseDown += ListHost_MouseDown;
			m_state = EState.Initialized;
			return true;
		}

		public void TermImage()
		{
			if (ImageIsInitialized)
			{
				m_listHost.Paint -= ListHost_Paint;
				m_listHost.MouseDown -= ListHost_MouseDown;
				m_listHost = null;
				m_listVisible = false;
				m_state = EState.Uninitialized;
			}
		}

		public Patient Patient
		{
			get { return m_patient; }
			set
			{
				m_patient = value;
				// The old selection belongs to the previous patient's files, so it is dropped
				// before the reload.
				m_selected.Clear();
				// Cached bitmaps hold the previous patient's pictures, so they are disposed rather
				// than only forgotten.
				foreach (Bitmap thumbnail in m_thumbnails.Values)
					thumbnail.Dispose();
				m_thumbnails.Clear();
				ShowImages();
				if (ImagePatientChanged != null)
					ImagePatientChanged(this, m_patient);
			}
		}

		public IChartEngine Chart
		{
			get { return m_chart; }
			set
			{
				// Unhooking the old chart first stops its selection changes from still reaching
				// this service.
				if (m_chart != null)
					m_chart.SelectionChanged -= new SelectionChangedHandler(Chart_SelectionChanged);
				m_chart = value;
				if (m_chart != null)
					m_chart.SelectionChanged += new SelectionChangedHandler(Chart_SelectionChanged);
			}
		}

		private void Chart_SelectionChanged(short[] selectedToothPositions)
		{
			if (TeethSelectedChanged != null)
				TeethSelectedChanged(this, selectedToothPositions == null ? 0 : selectedToothPositions.Length);
			// The grid only depends on the chart when it is filtered by teeth, so other selection
			// changes skip the reload.
			if (m_viewBySelectedTeeth)
				ShowImages();
		}

		public ModuleType ImageModule
		{
			get { return m_module; }
			set { m_module = value; }
		}

		public ImageType ImageListType
		{
			get { return m_listType; }
			// The setter reloads the file list but does not repaint the host.
			set { m_listType = value; RefreshImages(); }
		}

		public DateTime ImageListDate
		{
			get { return m_listDate; }
			set { m_listDate = value; RefreshImages(); }
		}

		public ThumbnailSizeType ThumbnailSize
		{
			get { return m_thumbnailSize; }
			// The new size is saved at once, and the repaint uses new cache keys, since the width
			// is part of each key.
			set { m_thumbnailSize = value; RegFuncs.WriteAppSettings("Image", "ThumbnailSize", (int)value); ShowImages(); }
		}

		public bool ImageListVisible
		{
			get { return m_listVisible; }
			set { m_listVisible = value; }
		}

		public bool ViewBySelectedTeeth
		{
			get { return m_viewBySelectedTeeth; }
			set
			{
				// Assigning the same value does nothing, so the event is raised only on a real
				// change.
				if (m_viewBySelectedTeeth != value)
				{
					m_viewBySelectedTeeth = value;
					ShowImages();
					if (ViewBySelectedTeethChanged != null)
						ViewBySelectedTeethChanged(this, value);
				}
			}
		}

		/// <summary>The folder that holds the current patient's images.</summary>
		private string PatientFolder
		{
			get
			{
				// No patient or a patient id of 0 gives no folder, and LoadImages then lists
				// nothing.
				if (m_patient == null || m_patient.PatientId == 0)
					return null;
				string root = RegFuncs.GetAppSettingsString("Image", "ImagePath", Path.Combine(RegFuncs.GetPelneroExePath(), "Images"));
				// Each patient has a subfolder named by the id; for id 42 this is the image root
				// followed by "\42".
				return Path.Combine(root, m_patient.PatientId.ToString());
			}
		}

		private static short ToothOf(string file)
		{
			string name = Path.GetFileName(file);
			short tooth = 0;
			// For "T12_scan.jpg" the underscore is at 3, so "12" is parsed into tooth 12.
			// "T_x.jpg" is not parsed, and "Tab_x.jpg" fails to parse, so both give 0.
			if (name.StartsWith("T") && name.IndexOf('_') > 1)
				Int16.TryParse(name.Substring(1, name.IndexOf('_') - 1), out tooth);
			return tooth;
		}

		private void LoadImages()
		{
			m_images.Clear();
			string folder = PatientFolder;
			if (folder != null && Directory.Exists(folder))
			{
				string[] files = Directory.GetFiles(folder);
				// The files are sorted by path, so the grid order follows the file names.
				Array.Sort(files);
				foreach (string file in files)
				{
					string ext = Path.GetExtension(file).ToLower();
					// The extension is lowercased first, so ".AVI" also counts as a movie.
					ImageType type = (ext == ".avi" || ext == ".mpg") ? ImageType.DirectCaptureMovie : ImageType.DirectCaptureImage;
					m_images.Add(new ImageInfo(type, File.GetLastWriteTimeUtc(file), file, ToothOf(file)));
				}
			}
			// Raised even when the folder is missing, then with a count of 0.
			if (ImageCountChanged != null)
				ImageCountChanged(this, m_images.Count);
		}

		/// <summary>Reads the images again and draws the list anew.</summary>
		private void ShowImages()
		{
			LoadImages();
			if (m_listHost != null)
				m_listHost.Invalidate();
		}

		/// <summary>The images the list shows: all of the patient's, or those of the chart's selected teeth.</summary>
		private ArrayList ListedImages
		{
			get
			{
				// With the filter on and no teeth selected, the list is empty rather than falling
				// back to every image.
				if (m_viewBySelectedTeeth && m_chart != null)
					return GetImagesForTeethInfoList(new ArrayList(m_chart.SelectedToothPositions ?? new short[0]));
				return m_images;
			}
		}

		private int ThumbnailWidth
		{
			// Small is 80 pixels wide, Large 140, and Medium (or any other value) 100.
			get { return m_thumbnailSize == ThumbnailSizeType.Small ? 80 : m_thumbnailSize == ThumbnailSizeType.Large ? 140 : 100; }
		}

		/// <summary>Where the list draws the image of the index: a thumbnail with its file name below, row by row.</summary>
		private Rectangle ThumbnailCell(int index)
		{
			// With width 100, the cell is 100 * 3 / 4 + 16 = 91 high: a 75-pixel picture over a
			// 16-pixel name band.
			int width = ThumbnailWidth, height = width * 3 / 4 + 16;
			// A host 420 pixels wide gives (420 - 4) / 104 = 4 columns; a narrower host still gets
			// 1. With 4 columns, index 5 lands in column 1 of row 1, at (108, 99).
			int columns = Math.Max(1, (m_listHost.ClientSize.Width - 4) / (width + 4));
			return new Rectangle(4 + (index % columns) * (width + 4), 4 + (index / columns) * (height + 4), width, height);
		}

		private bool IsSelected(ImageInfo info)
		{
			foreach (ImageInfo selected in m_selected)
				if (selected.Filepath == info.Filepath)
					return true;
			return false;
		}

		/// <summary>
		/// Builds the thumbnail on first use and returns the cached bitmap afterwards, so painting
		/// does not reread the file.
		/// </summary>
		private Bitmap Thumbnail(ImageInfo info)
		{
			Bitmap thumbnail;
			int width = ThumbnailWidth, height = width * 3 / 4;
			string key = info.Filepath + "|" + width;
			if (!m_thumbnails.TryGetValue(key, out thumbnail))
			{
				thumbnail = new Bitmap(width, height);
				using (Graphics g = Graphics.FromImage(thumbnail))
				{
					g.Clear(Color.Black);
					try
					{
						// Movies are never decoded, so their cell stays black.
						if (info.Type == ImageType.DirectCaptureImage)
							using (System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(info.Filepath))))
							{
								// The picture is scaled to fit and centred. A 400x200 image in a
								// 100x75 cell scales by 0.25 to 100x50 and is drawn 12.5 pixels
								// down.
								float scale = Math.Min((float)width / image.Width, (float)height / image.Height);
								g.DrawImage(image, (width - image.Width * scale) / 2, (height - image.Height * scale) / 2, image.Width * scale, image.Height * scale);
							}
					}
					catch (ArgumentException)
					{
						// not a picture: the cell stays dark, with the file's name below it
					}
				}
				m_thumbnails[key] = thumbnail;
			}
			return thumbnail;
		}

		private void ListHost_Paint(object sender, PaintEventArgs e)
		{
			ArrayList listed = ListedImages;
			for (int i = 0; i < listed.Count; i++)
			{
				ImageInfo info = (ImageInfo)listed[i];
				Rectangle cell = ThumbnailCell(i);
				e.Graphics.DrawImage(Thumbnail(info), cell.X, cell.Y);
				// The name is cut with an ellipsis when it is wider than the cell.
				TextRenderer.DrawText(e.Graphics, Path.GetFileName(info.Filepath), m_listHost.Font, new Rectangle(cell.X, cell.Bottom - 16, cell.Width, 16), m_listHost.ForeColor, TextFormatFlags.EndEllipsis);
				if (IsSelected(info))
					using (Pen pen = new Pen(SystemColors.Highlight, 3))
						e.Graphics.DrawRectangle(pen, cell);
			}
		}

		/// <summary>A click on an image selects it, or drops it from the selection.</summary>
		private void ListHost_MouseDown(object sender, MouseEventArgs e)
		{
			ArrayList listed = ListedImages;
			for (int i = 0; i < listed.Count; i++)
			{
				// Only a left click inside a cell counts, and only the first cell that contains
				// the point is toggled.
				if (e.Button != MouseButtons.Left || !ThumbnailCell(i).Contains(e.Location))
					continue;
				ImageInfo info = (ImageInfo)listed[i];
				if (!IsSelected(info))
					m_selected.Add(info);
				else
					foreach (ImageInfo selected in m_selected.ToArray())
						if (selected.Filepath == info.Filepath)
							m_selected.Remove(selected);
				m_listHost.Invalidate();
				// Passes zero message parameters, which RefreshImagesSelected does not read.
				RefreshImagesSelected(IntPtr.Zero, IntPtr.Zero);
				return;
			}
		}

		/// <summary>Reads the patient's images again (the host panel calls this when it repaints).</summary>
		public void RefreshImages()
		{
			LoadImages();
		}

		/// <summary>
		/// The message parameters are not read; like the other overload, this reloads without
		/// repainting.
		/// </summary>
		public void RefreshImages(IntPtr wParam, IntPtr lParam)
		{
			LoadImages();
		}

		public void RefreshImagesSelected(IntPtr wParam, IntPtr lParam)
		{
			if (ImagesSelectedChanged != null)
				ImagesSelectedChanged(this, m_selected.Count);
		}

		public void HandleImageMessage(ref Message message)
		{
			// Message ids other than these two are ignored.
			if (message.Msg == ImgRefreshMsg)
				RefreshImages(message.WParam, message.LParam);
			else if (message.Msg == ImgImagesSelectedMsg)
				RefreshImagesSelected(message.WParam, message.LParam);
		}

		public void MoveImageList(IntPtr hwnd, int x, int y, int width, int height, bool visible)
		{
			// Only the visibility is recorded; the window handle and bounds are not used.
			m_listVisible = visible;
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the selection through it.
		/// </summary>
		public ArrayList SelectedImagesInfoList { get { return new ArrayList(m_selected); } }

		/// <summary>The newest image of each kind first.</summary>
		public ArrayList MostRecentImagesInfoList
		{
			get
			{
				ArrayList list = new ArrayList(m_images);
				list.Sort(new NewestFirst());
				return list;
			}
		}

		private class NewestFirst : IComparer
		{
			public int Compare(object x, object y)
			{
				// Compares y to x to reverse the usual order: an image written today sorts before
				// one written yesterday.
				return ((ImageInfo)y).DateTime.CompareTo(((ImageInfo)x).DateTime);
			}
		}

		/// <summary>
		/// Returns images in the order of the loaded list, not the order of the teeth given.
		/// </summary>
		public ArrayList GetImagesForTeethInfoList(ArrayList teeth)
		{
			ArrayList list = new ArrayList();
			foreach (ImageInfo info in m_images)
				foreach (object tooth in teeth)
					if (short.TryParse(Convert.ToString(tooth), out short number) && number == info.Tooth)
					{
						list.Add(info);
						break;
					}
			return list;
		}

		public bool SaveImageFileAsJPEGFile(string destinationFilePath, string sourceFilePath)
		{
			try
			{
				// Through streams: the program's backslash paths are mapped for files, not for Image.Save.
				using (System.IO.Stream source = System.IO.File.OpenRead(sourceFilePath))
				using (System.Drawing.Image image = System.Drawing.Image.FromStream(source))
				using (System.IO.Stream destination = System.IO.File.Create(destinationFilePath))
					image.Save(destination, ImageFormat.Jpeg);
				return true;
			}
			catch (Exception)
			{
				// Any failure while reading, decoding or writing is reported only as false.
				return false;
			}
		}

		private static void NoDevice(string what)
		{
			MessageBox.Show("No " + what + " is set up on this computer.", "Pelnero Image");
		}

		public void DoAcquireIntraoralImage() { NoDevice("intraoral camera"); }
		public void DoAcquireDigitalXray(string[] teeth) { NoDevice("x-ray sensor"); }
		public void DoAcquirePhosphorPlate(string[] teeth) { NoDevice("phosphor plate scanner"); }

		public void DoAssignTeethToImages()
		{
			// Without a chart the array is empty, so nothing is renamed.
			DoAssignTeethToImages(m_chart == null ? new string[0] : Array.ConvertAll(m_chart.SelectedToothPositions ?? new short[0], t => t.ToString()));
		}

		/// <summary>Files the selected images under the first of the given teeth.</summary>
		public void DoAssignTeethToImages(string[] teeth)
		{
			// No teeth means no change; from the array, only its first tooth is used.
			if (teeth.Length == 0)
				return;
			for (int i = 0; i < m_selected.Count; i++)
			{
				ImageInfo info = (ImageInfo)m_selected[i];
				string name = Path.GetFileName(info.Filepath);
				if (name.StartsWith("T") && name.IndexOf('_') > 1)
					name = name.Substring(name.IndexOf('_') + 1);
				string dest = Path.Combine(Path.GetDirectoryName(info.Filepath), "T" + teeth[0] + "_" + name);
				// File.Move throws if the new name already exists, and the images after it are
				// then left unmoved.
				File.Move(info.Filepath, dest);
			}
			// The selection points at the old paths, so it is cleared before the reload reads the
			// new names.
			DoClearSelectedImages();
			ShowImages();
		}

		/// <summary>Shows the image setup (where the images are kept).</summary>
		public void DoSetupImage()
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.Description = "Folder for patient images";
				dlg.SelectedPath = RegFuncs.GetAppSettingsString("Image", "ImagePath", Path.Combine(RegFuncs.GetPelneroExePath(), "Images"));
				// The path is saved and the list reloaded only when the dialog is confirmed.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					RegFuncs.WriteAppSettings("Image", "ImagePath", dlg.SelectedPath);
					ShowImages();
				}
			}
		}

		public void DoClearSelectedImages()
		{
			m_selected.Clear();
			if (m_listHost != null)
				m_listHost.Invalidate();
			if (ImagesSelectedChanged != null)
				ImagesSelectedChanged(this, 0);
		}

		public void DoViewSelectedImages()
		{
			foreach (ImageInfo info in m_selected)
				System.Diagnostics.Process.Start(info.Filepath);
		}

		public void LaunchGuruWithSelectedPatientAndImages(IntPtr owner)
		{
			// The owner handle is not used; this opens the selected images exactly as
			// DoViewSelectedImages does.
			DoViewSelectedImages();
		}
	}
}
