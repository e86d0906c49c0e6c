/*
 * Same record shape as the 5000-byte variant but with a 7000-byte data segment: a 4-byte index, a
 * 4-byte length, the segment and a 4-byte next-record value. These are packed with no padding.
 * Records come in either as one pinned block converted by PtrToStructure or field by field from a
 * BinaryReader. They go out as the identical byte image via ToByteArray. TSSize holds the
 * marshalled size, computed once, which every block read and write relies on.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Rallato.Shared.Nondb.PaintType
{
	//This was the first iteration in splitting 17K files for paint and reg

    //*****************************************************
    // TeethCodesDataStructLayout - size will 7000 bytes
    //*****************************************************
    [StructLayout(LayoutKind.Sequential, Pack=1)]  
    internal class RecordLayout_7K
    {
        /// <summary>
        /// Feeds SizeConst below, so changing it changes the record size on disk and breaks
        /// alignment with existing files.
        /// </summary>
        private const int RL_DATASEGMENTSIZE = 7000;
 
        [MarshalAs(UnmanagedType.U4)]
        private UInt32 indexField;    // Index field

        [MarshalAs(UnmanagedType.U4)]
        private UInt32 lengthField;    // Length field

        /// <summary>
        /// Inline fixed array; when marshalling out, the array must hold exactly 7000 bytes or the
        /// marshaller throws.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)(RL_DATASEGMENTSIZE))]
        private Byte[] byteArrayField;

        [MarshalAs(UnmanagedType.U4)]
        private UInt32 recToNextPtrField;   // RecordToNext field

        public uint Index { get {return indexField;} set {indexField=value;} }
        public uint Length { get {return lengthField;} set {lengthField=value;} }
        public uint RecToNextPtr { get {return recToNextPtrField;} set {recToNextPtrField=value;} }
        /// <summary>
        /// Exposes the record's own array; changes through it alter what ToByteArray writes.
        /// </summary>
        public byte[] Data { get {return byteArrayField;} }
        public int DATASEGMENTSIZE { get { return RL_DATASEGMENTSIZE; } }

        public int ObjectSize { get { return TSSize.Size; } }

        //internal class used to do initialization of 
        internal sealed class TSSize {
            public static int _size;

            //implicit static constructor gets called before anything in this class
            //gets accessed.
            static TSSize() {
                // Evaluated once on first access; 4+4+7000+4 with Pack=1.
                _size = Marshal.SizeOf(typeof(RecordLayout_7K));
            }

            public static int Size { get { return _size; } }
        };

        public static RecordLayout_7K FromBinaryReaderBlock(BinaryReader br)
        {
           // At end of stream ReadBytes returns a short array; a record shorter than 7012 bytes
           // throws.
           byte[] buffer = br.ReadBytes(TSSize.Size);
           if (buffer.Length < TSSize.Size)
              throw new EndOfStreamException();
            
           // The buffer is pinned only for the duration of the copy into the new object, then
           // released.
           GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
           RecordLayout_7K obj = (RecordLayout_7K)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), typeof(RecordLayout_7K));
           pinned.Free();

           return obj;
        }

        public static RecordLayout_7K FromBinaryReaderField(BinaryReader br)
        {
            RecordLayout_7K rl = new RecordLayout_7K();

            // Reads the fields in declaration order, matching the block layout byte for byte;
            // integers are little-endian.
            rl.indexField = br.ReadUInt32();
            rl.lengthField = br.ReadUInt32();
            rl.byteArrayField = br.ReadBytes(RL_DATASEGMENTSIZE);
            rl.recToNextPtrField = br.ReadUInt32();

            return rl;

        }
        
        public static RecordLayout_7K FromFileStream(FileStream fs)
        {
            byte[] buffer = new byte[TSSize.Size];
        
            int nBytesRead = 0;
            // Keeps reading because one Read call may return a partial chunk. It stops once the
            // buffer is full or throws when Read returns zero before that.
            while (true) 
            {
               int nRead = fs.Read(buffer, nBytesRead, (buffer.Length - nBytesRead));
               if (nRead == 0)
                  throw new EndOfStreamException();
               nBytesRead += nRead;
               if (nBytesRead >= buffer.Length)
                  break;
            }

            GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            RecordLayout_7K obj = (RecordLayout_7K)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), typeof(RecordLayout_7K));
            pinned.Free();

            return obj;
        }

        public byte[] ToByteArray()
        {
           byte[] buffer = new byte[TSSize.Size];

          GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned) ;
          // false because the target is a new zeroed managed buffer holding nothing that needs
          // freeing first.
          Marshal.StructureToPtr(this, pinned.AddrOfPinnedObject(), false);
          pinned.Free() ;

          return (buffer);
        }

        /// <summary>
        /// Appends the marshalled image at the current stream position; positioning is left to the
        /// caller.
        /// </summary>
        public void Write(FileStream _fs, int offset) 
        {
            if (_fs == null)
            {
                throw new Exception("Cannot call write on closed CTestStructWriter");
            }
                  
            byte[] buffer = this.ToByteArray();
            _fs.Write(buffer, 0, buffer.Length);
        }

        public void CopyBytes(ref byte[] bufferBig)
        {
            // Always replaces the segment with a new 7000-byte array. A 1200-byte source fills the
            // first 1200 bytes and leaves 5800 zeros; a source over 7000 bytes makes Array.Copy
            // throw.
            byteArrayField = new byte[ RL_DATASEGMENTSIZE ];    
            Array.Copy(bufferBig, byteArrayField, bufferBig.Length);
        }
    }
}
