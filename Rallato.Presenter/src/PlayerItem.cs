/*
 * Holds the data for one presenter player entry: a key, topic, image index, display position,
 * description, and the folder and file the entry points to. PlayerItemArray sets Key when it adds
 * or inserts the item.
 */
namespace Rallato.Presenter
{
	public class PlayerItem
	{
    public const int NO_IMAGE_INDEX=-1;
    /// <summary>
    /// Used as the default for VisiblePosition when no position has been set.
    /// </summary>
    public const int NO_SPECIFIEDPOSITION= int.MaxValue;

    private int m_key;
    private int m_topicID;
    /// <summary>
    /// Starts at 8, not NO_IMAGE_INDEX. An item has -1 only if a caller sets it.
    /// </summary>
    private int m_imageIndex = 8;
    private int m_VisiblePosition = NO_SPECIFIEDPOSITION;
    private string m_Description = "";
    private string m_Folder = "";
    private string m_File = "";

    private EPlayerItemType m_eType = EPlayerItemType.Undefined;
    private EPlayerItemOrigin m_eOrigin = EPlayerItemOrigin.Undefined;

    public PlayerItem()
		{
		}

    public int ImageIndex
    {
      get { return m_imageIndex;}
      set { m_imageIndex = value;}
    }

    public int TopicID
    {
      get { return m_topicID;}
      set { m_topicID = value;}
    }

    public EPlayerItemType PlayerItemType
    {
      get { return m_eType; }
      set { m_eType = value; }
    }
    public EPlayerItemOrigin PlayerItemOrigin
    {
      get { return m_eOrigin; }
      set { m_eOrigin = value; }
    }
    public int Key
    {
      get { return m_key; }
      set { m_key = value; }
    }

    public int VisiblePosition
    {
      get { return m_VisiblePosition; }
      set { m_VisiblePosition = value; }
    }

    public string Description
    {
      get { return m_Description; }
      set { m_Description = value; }
    }

    public string File
    {
      get { return m_File; }
      set { m_File = value; }
    }

    public string Folder
    {
      get { return m_Folder; }
      set { m_Folder = value; }
    }

    public string FilePath
    {
      // Joins the two parts with a backslash and no other checks. Folder "a" and File "b.jpg" give
      // "a\b.jpg", and an empty Folder gives "\b.jpg".
      get { return m_Folder + "\\" + m_File;}
    }
  }
}
