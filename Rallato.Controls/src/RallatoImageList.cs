using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rallato.Controls
{
    /// <summary>
    /// Collection of bitmaps.
    /// </summary>
    public class RallatoImageList : ArrayList
    {
        public RallatoImageList()
            : base()
        {

        }

        public Size ImageSize { get; set; }

        /// <summary>
        /// The first SystemImageCount entries count as system images and the rest as user images.
        /// This holds only while system images are added before user ones.
        /// </summary>
        public int SystemImageCount { get; set; }

        /// <summary>
        /// This hides ArrayList.Add only when called through a RallatoImageList reference. A call
        /// through ArrayList or IList adds without counting. A plain Add counts as a system image.
        /// </summary>
        public new int Add(object value)
        {
            SystemImageCount++;
            return base.Add(value);
        }

        public int Add(object value, bool bIsSystemImage)
        {
            if (bIsSystemImage)
            {
                SystemImageCount++;
            }
            return base.Add(value);
        }

        /// <summary>
        /// Gets/Sets a bitmap in the collection by index.
        /// </summary>
        public new Bitmap this[int index]
        {
            get
            {
                // Throws InvalidCastException if the entry is not a Bitmap.
                return (Bitmap)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        private void Load(ResourceManager ResMgr, string[] ImageIds, Color TransparentColor, bool bUseTransparentColor, bool bAreSystemImages)
        {
            Bitmap b;

            if (ImageIds != null)
            {
                for (int i = 0; i < ImageIds.Length; i++)
                {
                    // Each image is a new Bitmap built from the resource, so MakeTransparent
                    // changes only the copy held here.
                    b = new Bitmap((Bitmap)ResMgr.GetObject(ImageIds[i]));

                    if (bUseTransparentColor)
                    {
                        b.MakeTransparent(TransparentColor);
                    }
                    // base.Add skips the counting Add; the count is set once after the loop.
                    base.Add(b);
                }
            }
            else
            {
                object o;
                int i = 0;

                // Probes Image0, Image1 and so on, stopping at the first missing name; with
                // Image0, Image1 and Image3 only two load.
                do
                {
                    o = ResMgr.GetObject("Image" + i.ToString());
                    if (o != null)
                    {
                        b = new Bitmap((o as Bitmap));

                        if (bUseTransparentColor)
                        {
                            b.MakeTransparent(TransparentColor);
                        }
                        base.Add(b);
                        i++;
                    }
                } while (o != null);
            }
            if (bAreSystemImages)
            {
                // This covers every entry, including any present before the load. Loading system
                // images after user images would therefore mark those user images as system too.
                SystemImageCount = Count;
            }
        }
        public void Load(ResourceManager ResMgr, string[] ImageIds)
        {
            Load(ResMgr, ImageIds, Color.Transparent, false, true);
        }
        public void Load(ResourceManager ResMgr, string[] ImageIds, bool AreSystemImages)
        {
            Load(ResMgr, ImageIds, Color.Transparent, false, AreSystemImages);
        }

        public void Load(ResourceManager ResMgr, string[] ImageIds, Color TransparentColor)
        {
            Load(ResMgr, ImageIds, TransparentColor, true, true);
        }
        public void Load(ResourceManager ResMgr, string[] ImageIds, Color TransparentColor, bool AreSystemImages)
        {
            Load(ResMgr, ImageIds, TransparentColor, true, AreSystemImages);
        }
        /// <summary>
        /// Loads a set of bitmaps from the specified resource manager
        /// using alternate bitmap resource names (e.g. Image0, Image1, etc.)
        /// and uses Transparent color.
        /// </summary>
        /// <param name="ResMgr"></param>
        public void Load(ResourceManager ResMgr)
        {
            Load(ResMgr, null, Color.Transparent, false, true);
        }
        /// <summary>
        /// Loads a set of bitmaps from the specified resource manager
        /// using alternate bitmap resource names (e.g. Image0, Image1, etc.)
        /// and uses Transparent color.
        /// </summary>
        /// <param name="ResMgr"></param>
        public void Load(ResourceManager ResMgr, bool AreSystemImages)
        {
            Load(ResMgr, null, Color.Transparent, false, AreSystemImages);
        }
        /// <summary>
        /// Loads a set of bitmaps from the specified resource manager
        /// using alternate bitmap resource names (e.g. Image0, Image1, etc.)
        /// and also specifies the Transparent color to use.
        /// </summary>
        /// <param name="ResMgr"></param>
        /// <param name="TransparentColor"></param>
        public void Load(ResourceManager ResMgr, Color TransparentColor)
        {
            Load(ResMgr, null, TransparentColor, true, true);
        }
        /// <summary>
        /// Loads a set of bitmaps from the specified resource manager
        /// using alternate bitmap resource names (e.g. Image0, Image1, etc.)
        /// and also specifies the Transparent color to use.
        /// </summary>
        /// <param name="ResMgr"></param>
        /// <param name="TransparentColor"></param>
        public void Load(ResourceManager ResMgr, Color TransparentColor, bool AreSystemImages)
        {
            Load(ResMgr, null, TransparentColor, true, AreSystemImages);
        }
        public bool IsImageSystem(int ImageIndex)
        {
            // Any index below the count, including a negative one, reports as a system image.
            if (ImageIndex < SystemImageCount)
            {
                return true;
            }
            return false;
        }
        public MemoryStream SaveUserImagesToBinary()
        {
            // Returns null when there are no user images; LoadUserImagesFromBinary treats null as
            // nothing to load.
            if ( SystemImageCount == Count)
            {
                return null;
            }
            // Only entries after the system block are saved; e.g. Count 12 with 8 system images
            // saves indices 8 to 11.
            ArrayList im = new ArrayList(this.GetRange(SystemImageCount, this.Count-SystemImageCount));

            MemoryStream memstream = new MemoryStream();

            BinaryFormatter formatter = new BinaryFormatter();

            formatter.Serialize(memstream, im);

            // The stream is left positioned at its end; the loader seeks back to 0 before reading.
            return memstream;

        }

        public void LoadUserImagesFromBinary(MemoryStream memStream)
        {
            ArrayList listImages;
            if (memStream != null)
            {
                memStream.Seek(0, SeekOrigin.Begin);

                BinaryFormatter formatter = new BinaryFormatter();
                // Only ArrayList, object[] and Bitmap type names bind; any other type stops
                // deserialization with a SerializationException.
                formatter.Binder = new ImageListBinder();
                
                listImages = (ArrayList)formatter.Deserialize(memStream);
                
                // Entries are appended without being counted as system, so they stay user images
                // provided the system images were loaded first.
                base.AddRange(listImages);
            }
        }

        /// <summary>
        /// Restricts deserialization to the types an image list stream holds.
        /// </summary>
        private sealed class ImageListBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the type name is compared; assemblyName is not checked.
                if (typeName == typeof(ArrayList).FullName)
                    return typeof(ArrayList);
                if (typeName == typeof(object[]).FullName)
                    return typeof(object[]);
                if (typeName == typeof(Bitmap).FullName)
                    return typeof(Bitmap);
                throw new SerializationException("Unexpected type in image stream: " + typeName);
            }
        }
    }
}
