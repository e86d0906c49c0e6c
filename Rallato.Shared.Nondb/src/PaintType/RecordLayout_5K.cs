/*
 * Fixed-size binary record marshalled with Pack=1 as a 4-byte index, a 4-byte length, a 5000-byte
 * data segment and a 4-byte next-record value. That is 4+4+5000+4 = 5012 bytes with no padding.
 * Reading either copies a whole 5012-byte block into a pinned buffer and marshals it into a new
 * object, or pulls the fields one at a time from a BinaryReader in the same order. Writing
 * reverses the block path, producing the same byte image. TSSize computes the record size once and
 * all block paths use it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Rallato.Shared.Nondb.PaintType
{
	//This was the first iteration in splitting 17K files for paint and reg

    //*****************************************************
    // TeethCodesDataStructLayout - size will 5000 bytes
    //*****************************************************
    [StructLayout(LayoutKind.Sequential, Pack=1)]  
    internal class RecordLayout_5K
    {
        /// <summary>
        /// Drives the array's SizeConst, so changing it changes the record size on disk; files
        /// written with the old size no longer line up.
        /// </summary>
        private const int RL_DATASEGMENTSIZE = 5000;
 
        [MarshalAs(UnmanagedType.U4)]
        private UInt32 indexField;    // Index field

        [MarshalAs(UnmanagedType.U4)]
        private UInt32 lengthField;    // Length field

        /// <summary>
        /// ByValArray places the 5000 bytes inline between the length and the next-record field.
        /// When marshalling out, an array of a different length makes the marshaller throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)(RL_DATASEGMENTSIZE))]
        private Byte[] byteArrayField;

        [MarshalAs(UnmanagedType.U4)]
        private UInt32 recToNextPtrField;   // RecordToNext field

        public uint Index { get {return indexField;} set {indexField=value;} }
        public uint Length { get {return lengthField;} set {lengthField=value;} }
        public uint RecToNextPtr { get {return recToNextPtrField;} set {recToNextPtrField=value;} }
        /// <summary>
        /// Returns the live array, not a copy, so writes through it change the record.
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
                // Computed once on first use of TSSize; with Pack=1 this is 5012.
                _size = Marshal.SizeOf(typeof(RecordLayout_5K));
            }

            public static int Size { get { return _size; } }
        };

        public static RecordLayout_5K FromBinaryReaderBlock(BinaryReader br)
        {
           // ReadBytes returns fewer bytes at end of stream; a short record throws.
           byte[] buffer = br.ReadBytes(TSSize.Size);
           if (buffer.Length < TSSize.Size)
              throw new EndOfStreamException();
            
           // Pinned so the garbage collector cannot move the buffer while PtrToStructure reads
           // from its address; the handle is freed right after.
           GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
           RecordLayout_5K obj = (RecordLayout_5K)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), typeof(RecordLayout_5K));
           pinned.Free();

           return obj;
        }

        public static RecordLayout_5K FromBinaryReaderField(BinaryReader br)
        {
            RecordLayout_5K rl = new RecordLayout_5K();

            // Consumes the same 5012 bytes in the same order as the block read. BinaryReader reads
            // integers little-endian.
            rl.indexField = br.ReadUInt32();
            rl.lengthField = br.ReadUInt32();
            rl.byteArrayField = br.ReadBytes(RL_DATASEGMENTSIZE);
            rl.recToNextPtrField = br.ReadUInt32();

            return rl;

        }
        
        public static RecordLayout_5K FromFileStream(FileStream fs)
        {
            byte[] buffer = new byte[TSSize.Size];
        
            int nBytesRead = 0;
            // FileStream.Read may return fewer bytes than asked, for example 4096 and then 916.
            // The loop keeps filling from nBytesRead until all 5012 bytes are in, and a zero read
            // means the stream ended mid-record.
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
            RecordLayout_5K obj = (RecordLayout_5K)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), typeof(RecordLayout_5K));
            pinned.Free();

            return obj;
        }

        public byte[] ToByteArray()
        {
           byte[] buffer = new byte[TSSize.Size];

          GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned) ;
          // fDeleteOld is false because the buffer is freshly allocated managed memory with
          // nothing to release.
          Marshal.StructureToPtr(this, pinned.AddrOfPinnedObject(), false);
          pinned.Free() ;

          return (buffer);
        }

        /// <summary>
        /// Writes the full 5012-byte image at the stream's current position, so the caller must
        /// position the stream first.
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
            byteArrayField = new byte[ RL_DATASEGMENTSIZE ];    
            // A fresh segment is allocated each time, so a shorter source leaves the tail zeroed;
            // 300 bytes in leaves 4700 zeros. A source longer than 5000 bytes makes Array.Copy
            // throw.
            Array.Copy(bufferBig, byteArrayField, bufferBig.Length);
        }
    }
}
