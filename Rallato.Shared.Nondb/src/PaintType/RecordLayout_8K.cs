/*
 * Packed binary record with an 8000-byte data segment between a 4-byte index and length at the
 * front and a 4-byte next-record value at the end. It uses the same read, write and sizing scheme
 * as the smaller record layouts. Block reads fill a pinned buffer of exactly TSSize.Size bytes and
 * marshal it into a new object. Field reads take the same bytes in order from a BinaryReader.
 * ToByteArray marshals the object back to that image for Write.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;


namespace Rallato.Shared.Nondb.PaintType
{
    //*****************************************************
    // TeethCodesDataStructLayout - size will 8000 bytes
    //*****************************************************
    [StructLayout(LayoutKind.Sequential, Pack=1)]  
    internal class RecordLayout_8K
    {
        /// <summary>
        /// Sets SizeConst on the data array, so it fixes the on-disk record size; changing it
        /// misaligns existing files.
        /// </summary>
        private const int RL_DATASEGMENTSIZE = 8000;
 
        [MarshalAs(UnmanagedType.U4)]
        private UInt32 indexField;    // Index field

        [MarshalAs(UnmanagedType.U4)]
        private UInt32 lengthField;    // Length field

        /// <summary>
        /// The marshaller needs this array to be exactly 8000 bytes when converting the object back
        /// to bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)(RL_DATASEGMENTSIZE))]
        private byte[] byteArrayField;

        [MarshalAs(UnmanagedType.U4)]
        private UInt32 recToNextPtrField;   // RecordToNext field

        public uint Index { get {return indexField;} set {indexField=value;} }
        public uint Length { get {return lengthField;} set {lengthField=value;} }
        public uint RecToNextPtr { get {return recToNextPtrField;} set {recToNextPtrField=value;} }
        /// <summary>
        /// Gives out the record's own array rather than a copy.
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
                // With Pack=1 the size is 4+4+8000+4, computed once when TSSize is first touched.
                _size = Marshal.SizeOf(typeof(RecordLayout_8K));
            }

            public static int Size { get { return _size; } }
        };

        public static RecordLayout_8K FromBinaryReaderBlock(BinaryReader br)
        {
           // A short read at end of stream (fewer than 8012 bytes) throws.
           byte[] buffer = br.ReadBytes(TSSize.Size);
           if (buffer.Length < TSSize.Size)
              throw new EndOfStreamException();
            
           // Pinning keeps the buffer's address fixed while PtrToStructure copies from it.
           GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
           RecordLayout_8K obj = (RecordLayout_8K)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), typeof(RecordLayout_8K));
           pinned.Free();

           return obj;
        }

        public static RecordLayout_8K FromBinaryReaderField(BinaryReader br)
        {
            RecordLayout_8K rl = new RecordLayout_8K();

            // Field order here must match the declaration order used by the block path; integers
            // are read little-endian.
            rl.indexField = br.ReadUInt32();
            rl.lengthField = br.ReadUInt32();
            rl.byteArrayField = br.ReadBytes(RL_DATASEGMENTSIZE);
            rl.recToNextPtrField = br.ReadUInt32();

            return rl;

        }
        
        public static RecordLayout_8K FromFileStream(FileStream fs)
        {
            byte[] buffer = new byte[TSSize.Size];
        
            int nBytesRead = 0;
            // Partial reads are normal for FileStream, so the offset advances by each nRead until
            // the record is complete. A zero read throws because the stream ended inside a record.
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
            RecordLayout_8K obj = (RecordLayout_8K)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), typeof(RecordLayout_8K));
            pinned.Free();

            return obj;
        }

        public byte[] ToByteArray()
        {
           byte[] buffer = new byte[TSSize.Size];

          GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned) ;
          // No old contents to free in a brand-new buffer, hence false.
          Marshal.StructureToPtr(this, pinned.AddrOfPinnedObject(), false);
          pinned.Free() ;

          return (buffer);
        }

        /// <summary>
        /// The record lands at the stream's current position; the caller seeks before calling.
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
            // A new zeroed 8000-byte segment each call; a 500-byte source leaves 7500 trailing
            // zeros, and a source over 8000 bytes makes Array.Copy throw.
            byteArrayField = new byte[ RL_DATASEGMENTSIZE ];    
            Array.Copy(bufferBig, byteArrayField, bufferBig.Length);
        }
    }
}
