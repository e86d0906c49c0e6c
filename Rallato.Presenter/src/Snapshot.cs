using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;


namespace Rallato.Presenter
{
  /// <summary>
  /// Display of a captured snapshot
  /// </summary>
  public class Snapshot : UltraPictureBox, ISelectableItem
  {
    /// <summary>
    /// File name of the snapshot
    /// </summary>
    private string fileName = null;

    /// <summary>
    /// File name of the snapshot
    /// </summary>
    public string Name
    {
      get { return fileName; }
    }

    /// <summary>
    /// Complete path of the where the file is located
    /// </summary>
    private string fullPath = null;

    /// <summary>
    /// Complete path of the where the file is located
    /// </summary>
    public string Path
    {
      get { return fullPath; }
    }

    /// <summary>
    /// Image of the snapshot
    /// </summary>
    private Image picture = null;

    /// <summary>
    /// Thumbnail of the snapshot
    /// </summary>
    private Image thumbnail = null;


    /// <summary>
    /// Thumbnail of the snapshot
    /// </summary>
    public Image Thumbnail
    {
      get
      {
        if ( thumbnail == null )
        {
          Bitmap temp = new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(Path)));  // read as a file: the backslash path is mapped for files only
          // Scaled to 100 px wide, keeping the aspect ratio with the height truncated. A 640x480
          // file gives 100x75. Built once, then cached.
          thumbnail = new Bitmap(temp, 100, (int)(100.0 * temp.Height / temp.Width));
          temp.Dispose();
        }
        return thumbnail;
      }
    }

    /// <summary>
    /// Bitmap of the snapshot
    /// </summary>
    public Image Picture
    {
      get
      {
        if (picture == null)
        {
          Bitmap temp = new Bitmap (new System.IO.MemoryStream(System.IO.File.ReadAllBytes(fullPath)));  // read as a file: the backslash path is mapped for files only
          // Loaded from the file on first use and cached. Later calls return the same instance.
          picture = new Bitmap (temp);
          temp.Dispose();
        }
        return picture;
      }
      set
      {
        // Stores the given image as is. Later reads of Picture and Bitmap use it instead of the
        // file.
        picture = value;
      }
    }

    /// <summary>
    /// Bitmap of the snapshot
    /// </summary>
    public Bitmap Bitmap
    {
      // Returns a new Bitmap on every call, which the caller owns. It is read from the file when
      // no picture is cached, without caching it.
      get
      {
        Bitmap bitmap;
        if (picture == null)
        {
          bitmap = new Bitmap (new System.IO.MemoryStream(System.IO.File.ReadAllBytes(fullPath)));
        }
        else
        {
          bitmap = new Bitmap (picture);
        }
        return bitmap;
      }
      set
      {
        // Stores a copy, so later changes to the passed bitmap do not reach the snapshot.
        picture = new Bitmap (value);
      }
    }

    private bool selected = false;

    /// <summary>
		/// Initializes a new instance of the <see cref="Snapshot"/> class.
    /// </summary>
    /// <param name="fileName">
    /// File name of the snapshot
    /// </param>
    /// <param name="fullPath">
    /// Complete path and file name of the snapshot
    /// </param>
    public Snapshot(string fileName, string fullPath)
    {
      // The border starts hidden. SelectSnapshot switches between None and Etched to mark
      // selection.
      base.Appearance.BorderColor = Color.Lime;
      base.Appearance.BorderColor3DBase = Color.Lime;
      base.BorderStyle = UIElementBorderStyle.None;
      base.AutoSize = true;
      this.SetStyle(ControlStyles.Selectable, true);
      this.SetStyle(ControlStyles.StandardClick, true);
      this.SetStyle(ControlStyles.StandardDoubleClick, true);
      base.Enabled = true;
      this.fileName = fileName;
      this.fullPath = fullPath;
      // The file is read here, so a missing or unreadable path makes the constructor throw. The
      // shown image uses the same 100 px scaling as Thumbnail.
      Bitmap temp = new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(Path)));  // read as a file: the backslash path is mapped for files only
      base.Image = new Bitmap(temp, 100, (int)(100.0 * temp.Height / temp.Width));
      temp.Dispose();
    }


    /// <summary>
    /// Copies the snapshot image on the clipboard
    /// </summary>
    public void CopyToClipboard()
    {
      // With copy set to true the image stays on the clipboard after the application exits.
      Clipboard.SetDataObject(new DataObject(DataFormats.Bitmap, Picture), true);  // named as a bitmap: Mono's clipboard keeps no unnamed object
    }

    /// <summary>
    /// Disposes the snapshot control
    /// </summary>
    public void Delete()
    {
      this.Dispose();
    }

    /// <summary>
    /// Displays the snapshot
    /// </summary>
    public void Display()
    {
      ViewSnapshot vs = new ViewSnapshot(this);
      vs.ShowDialog();
      vs.Dispose();
    }

    /// <summary>
    /// Exports the snapshot into a file
    /// </summary>
    /// <param name="exportFilePath">file to export to</param>
    /// <param name="imageFormat">format in which to export the snapshot</param>
    public bool Export(string exportFilePath, ImageFormat imageFormat)
    {
      // Any failure is shown in a message box and reported as false. This method does not let
      // exceptions escape.
      string errorMessage;

      try
      {
        using (System.IO.Stream file = System.IO.File.Create(exportFilePath))  // written as a file: the backslash path is mapped for files only
          Picture.Save(file, imageFormat);
        return true;
      }
      catch (System.UnauthorizedAccessException)
      {
        errorMessage = "Not authorized to create the file " + exportFilePath + ".";
        MessageBox.Show(errorMessage, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      catch (System.IO.IOException e)
      {
        MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
    }

    public void Print()
    {
    }

    #region System.Windows.Forms.Control Overrides

    /// <summary>
    /// Displays this snapshot on double-click.
    /// </summary>
    /// <param name="e">
    /// Double Click event argument
    /// </param>
    protected override void OnDoubleClick(EventArgs e)
    {
      ViewSnapshot vs = new ViewSnapshot(this);
      Bitmap temp = new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(Path)));  // read as a file: the backslash path is mapped for files only
      Image imag = new Bitmap(temp);
      this.AutoSize = true;
      vs.ShowDialog();
      vs.Dispose();
      imag.Dispose();
      temp.Dispose();
      base.OnDoubleClick (e);
    }

    protected override void OnClick(EventArgs e)
    {
      if (CanSelect)
      {
        Select();
      }
      base.OnClick(e);
    }

    #endregion

    /// <summary>
    /// Precondition: Parent must be a SnapshotsPane. Any other parent throws InvalidCastException,
    /// and no parent throws NullReferenceException.
    /// </summary>
    public void Select()
    {
      ((SnapshotsPane)this.Parent).SelectedSnapshot = this;
    }

    /// <summary>
    /// Toggles the selection, so two calls return the snapshot to unselected.
    /// </summary>
    public void SelectSnapshot()
    {
      if (selected)
      {
        selected = false;

        this.BorderStyle = UIElementBorderStyle.None;
      }
      else
      {
        selected = true;

        // highlight image
        this.BorderStyle = UIElementBorderStyle.Etched;
      }
    }
    #region ISelectableItem Members

    /// <summary>
    /// Snapshots can be selected but never dragged and are never tab stops.
    /// </summary>
    public bool IsDraggable
    {
      get
      {
        return false;
      }
    }

    public bool IsSelectable
    {
      get
      {
        return true;
      }
    }

    public bool IsSelected
    {
      get
      {
        return selected;
      }
    }

    public bool IsTabStop
    {
      get
      {
        return false;
      }
    }
    #endregion
  }
}
