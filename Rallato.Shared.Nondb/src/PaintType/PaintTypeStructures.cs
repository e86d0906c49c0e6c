/*
 * Reads image records out of a binary data file made of packed records: a 4-byte index, a 4-byte
 * length, a fixed-size data segment and a 4-byte link. After Open, each
 * RecordLayoutStructReader.Read call seeks to an offset and uses the requested size to pick a
 * record layout. It copies only that layout's data segment into a new temporary .bmp file, which
 * is then loaded as a Bitmap. The layout classes can also be filled from a stream or turned back
 * into bytes through marshalling. PaintTypeCodes gives lazily created, process-wide access to one
 * PaintTypeCodesData table.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Rallato.Shared.Nondb.PaintType
{
	/// <summary>
	/// Sequential with Pack=1 keeps the fields in declared order with no padding, so the marshalled
	/// size is 4+4+20000+4 = 20012 bytes, one record on disk.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1)]
	class RecordLayout_20K
	{
		#region internal class TSSize
		/// <summary>
		/// NonDB object which represents the size of the RecordLayout_20k
		/// object. 
		/// </summary>
		internal sealed class TSSize
		{
			/// <summary>
			/// Backing Variable 
			/// and gets the size of RecordLayout_20K
			/// </summary>
			public static int _size;

			/// <summary>
			/// Runs once, on first use of Size, so the layout size is measured a single time rather
			/// than per record.
			/// </summary>
			static TSSize()
			{
				_size = Marshal.SizeOf(typeof(RecordLayout_20K));
			}
			
			public static int Size
			{
				get { return TSSize._size; }
			}
		}
		#endregion
		
		private const int RL_DATASEGMENTSIZE = 20000;
		
		[MarshalAs(UnmanagedType.U4)]
		private UInt32 indexField;
		[MarshalAs(UnmanagedType.U4)]
		private UInt32 lengthField;
		/// <summary>
		/// ByValArray inlines exactly SizeConst bytes; this must equal RL_DATASEGMENTSIZE or block
		/// reads and field reads would disagree on record length.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=20000)]
		private Byte[] byteArrayField;
		[MarshalAs(UnmanagedType.U4)]
		private UInt32 recToNextPtrField;		

		/// <summary>
		/// Reads a whole record in one call and marshals it; a short read throws
		/// EndOfStreamException, so a partial record is never returned.
		/// </summary>
		public static RecordLayout_20K FromBinaryReaderBlock(System.IO.BinaryReader br)
		{
			Byte[] bytes = br.ReadBytes(TSSize.Size);
			if(bytes.Length < TSSize.Size)
				throw new EndOfStreamException();
			// Pinning stops the GC from moving the array while its address is in use; the handle
			// is freed as soon as the copy is done.
			GCHandle gcbytes = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			RecordLayout_20K buff = (RecordLayout_20K) Marshal.PtrToStructure(gcbytes.AddrOfPinnedObject(), typeof(RecordLayout_20K));
			gcbytes.Free();
			return buff;
		}

		/// <summary>
		/// Reads field by field in file order, little-endian through BinaryReader. ReadUInt32
		/// throws at end of stream, but ReadBytes just returns fewer bytes, so Data can be shorter
		/// than 20000 if the file ends inside the segment.
		/// </summary>
		public static RecordLayout_20K FromBinaryReaderField(System.IO.BinaryReader br)
		{
			RecordLayout_20K buff = new RecordLayout_20K();
			buff.indexField = br.ReadUInt32();
			buff.lengthField = br.ReadUInt32();
			buff.byteArrayField = br.ReadBytes(RL_DATASEGMENTSIZE);
			buff.recToNextPtrField = br.ReadUInt32();
			return buff;
		}

		public static RecordLayout_20K FromFileStream(FileStream fs)
		{
			Byte[] bytes = new Byte[TSSize.Size];
			// FileStream.Read may return fewer bytes than asked, so this loops until the buffer is
			// full; a return of 0 means the stream ended first.
			for(int p = 0; p < bytes.Length; )
			{
				int n = fs.Read(bytes,p,bytes.Length - p);
				if(n == 0)
					throw new EndOfStreamException();
				p += n;
			}

			GCHandle gcbytes = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			RecordLayout_20K buff = (RecordLayout_20K) Marshal.PtrToStructure(gcbytes.AddrOfPinnedObject(), typeof(RecordLayout_20K));
			gcbytes.Free();
			return buff;
		}

		/// <summary>
		/// Inverse of FromBinaryReaderBlock: yields exactly ObjectSize bytes in file layout.
		/// fDeleteOld is false because the target buffer is freshly allocated and holds nothing to
		/// release.
		/// </summary>
		public byte[] ToByteArray()
		{
			Byte[] bytes = new Byte[TSSize.Size];
			GCHandle gcbytes = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			Marshal.StructureToPtr(this, gcbytes.AddrOfPinnedObject(), false);
			gcbytes.Free();
			return bytes;
		}

		/// <summary>
		/// Writes ToByteArray's bytes at the stream's current position, so the caller positions the
		/// stream first.
		/// </summary>
		public void Write(FileStream _fs,int offset)
		{
			if(_fs == null)
				throw (new Exception("Cannot call write on closed CTestStructWriter"));
			
			byte[] buff = this.ToByteArray();
			_fs.Write(buff,0,buff.Length);
		}

		/// <summary>
		/// Replaces the segment with a zeroed 20000-byte array and copies the input to its start.
		/// Shorter input leaves trailing zeros; input longer than 20000 bytes makes Array.Copy
		/// throw.
		/// </summary>
		public void CopyBytes(ref byte[] bufferBig)
		{
			this.byteArrayField = new byte[RL_DATASEGMENTSIZE];
			Array.Copy(bufferBig,this.byteArrayField,bufferBig.Length); 
		}
				
		public UInt32 Index
		{
			get{return this.indexField;}
			set{this.indexField = value;}
		}
		
		public UInt32 Length
		{
			get{return this.lengthField;}
			set{this.lengthField = value;}

		}	

		public UInt32 RecToNextPtr
		{
			get{return this.recToNextPtrField;}
			set{this.recToNextPtrField = value;}

		}	

		/// <summary>
		/// Returns the live array, not a copy, so changes to it show up in a later ToByteArray.
		/// </summary>
		public Byte[] Data
		{
			get{return this.byteArrayField;}
		}
		
		public int DATASEGMENTSIZE
		{
			get{return RL_DATASEGMENTSIZE;}
		}

		public int ObjectSize
		{
			get{return TSSize.Size;}
		}
		
	}

	/// <summary>
	/// Holds one BinaryReader over the data file between Open and Close; Read needs Open to have
	/// run first, since it uses that reader.
	/// </summary>
	public class RecordLayoutStructReader : Rallato.Shared.Nondb.PaintType.IRecordLayoutStructReader
	{
		#region constants
		/// <summary>
		/// Inclusive upper bounds of the size brackets in Read, in decimal thousands, equal to the
		/// data segment sizes of the matching layouts.
		/// </summary>
		const int _1K = 1000;
		const int _3K = 3000; 
		const int _4K = 4000;
		const int _5K = 5000;
		const int _7K = 7000;
		const int _8K = 8000;
		const int _15K = 15000;
		const int _17K = 17000;
		const int _18K = 18000;
		const int _19K = 19000;
		const int _20K = 20000;
		const int _21K = 21000;
		const int _22K = 22000;
		const int _23K = 23000;
		const int _24K = 24000;
		const int _25K = 25000;
		const int _26K = 26000;
		const int _27K = 27000;
		const int _35K = 35000;
		const int _37K = 37000;
		#endregion

		#region member variables
		private BinaryReader _br;
		protected Bitmap _data;
		protected string _sFileName;
		protected bool _bOpen;
		/// <summary>
		/// _lPosition is advanced by Read and compared with _lLength by EOF; _lLength stays -1
		/// until Open sets the real file length.
		/// </summary>
		private long _lPosition;
		private long _lLength = -1;
		#endregion

		#region constructors + destructors

		/// <summary>
		/// The single parameter constructor for the class, takes in 
		/// a filename for the database file that the object will be
		/// based on.
		/// </summary>
		/// <param name="filename">The filename for the database file that the
		/// object will be based on.
		/// </param>
		public RecordLayoutStructReader(string filename)
		{
			this._sFileName = filename;
		}

		#endregion

		#region public methods
		/// <summary>
		/// Closes the dependent object.
		/// </summary>
		public void Close()
		{
			// The flag is cleared so EOF reports true; after _br is nulled, Open must run again
			// before Read.
			this._bOpen = false;
			this._br.Close();
			this._br = null;
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets the data being contained by the PaintTypeArray.
		/// </summary>
		public Bitmap Data
		{
			get { return this._data; }
		}
		
		/// <summary>
		/// Indicates that the dependend object has reached eof
		/// whether it be the end of data stream or the end of the 
		/// file itself.
		/// </summary>
		public bool EOF 
		{
			get
			{
				// True before Open, after Close, or once the tracked position reaches the file
				// length.
				return !(this._bOpen) || !(this._lPosition < this._lLength);
			}
		}

		#endregion

		#region public static methods

		/// <summary>
		/// Safely opens up the file contained by the object, utilizes a 
		/// Binary reader so that the file can work with LittleEndian bytes.
		/// </summary>
		public void Open()
		{
			// FileShare.Read lets other readers open the file at the same time while keeping
			// writers out.
			FileStream fs = new FileStream(this._sFileName,FileMode.Open,FileAccess.Read,FileShare.Read);
			this._br = new BinaryReader(fs);
			this._lLength = fs.Length;
			this._lPosition = 0;

			this._bOpen = true;
		}

		/// <summary>
		/// Reads the record at the given offset into a temporary bitmap file
		/// and returns it as a Bitmap.
		/// </summary>
		public Bitmap Read(int offset, int ssize, ref string file)
		{
			// At EOF the stream is rewound first; the seek to offset below still decides where
			// reading starts.
			if(EOF)
				this._br.BaseStream.Seek(0,SeekOrigin.Begin);

			// GetTempFileName creates a unique empty file; appending .bmp gives a new path, which
			// FileMode.Create then creates.
			string _imgFile = Path.GetTempFileName();

			_imgFile += ".bmp";

			file = _imgFile;
			// The path is registered with PaintTypeUtility and returned through file before any
			// bytes are written.
			PaintTypeUtility.Instance.AddBitmap(_imgFile);
			FileStream fs = new FileStream(_imgFile,FileMode.Create,FileAccess.ReadWrite,FileShare.ReadWrite);
			BinaryWriter bw = new BinaryWriter(fs,System.Text.Encoding.Default);

			this._br.BaseStream.Seek(offset,SeekOrigin.Begin);
			RecordLayout_1K buff_1K;
			RecordLayout_3K buff_3K;
			RecordLayout_4K buff_4K;
			RecordLayout_5K buff_5K;
			RecordLayout_7K buff_7K;
			RecordLayout_8K buff_8K;
			RecordLayout_15K buff_15K;
			RecordLayout_17K buff_17K;
			RecordLayout_18K buff_18K;
			RecordLayout_19K buff_19K;
			RecordLayout_20K buff_20K;
			RecordLayout_21K buff_21K;
			RecordLayout_22K buff_22K;
			RecordLayout_23K buff_23K;
			RecordLayout_24K buff_24K;
			RecordLayout_25K buff_25K;
			RecordLayout_26K buff_26K;
			RecordLayout_27K buff_27K;
			RecordLayout_35K buff_35K;
			RecordLayout_37K buff_37K;
			
			
			// Picks the smallest bracket that holds ssize. Example: ssize 19500 falls in (19000,
			// 20000], so a 20K record of 20012 bytes is read from offset and only its 20000-byte
			// segment is written. A zero, negative or above-37000 ssize matches no branch and the
			// file stays empty.
			if(ssize > 0 && ssize <= _1K)
			{
				buff_1K = RecordLayout_1K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_1K.Data);
			}
			else if(ssize > _1K && ssize <= _3K)
			{
				buff_3K = RecordLayout_3K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_3K.Data);
			}
			else if(ssize > _3K && ssize <= _4K)
			{
				buff_4K = RecordLayout_4K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_4K.Data);
			}
			else if(ssize > _4K && ssize <= _5K)
			{
				buff_5K = RecordLayout_5K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_5K.Data);
			}
			else if(ssize > _5K && ssize <= _7K)
			{
				buff_7K = RecordLayout_7K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_7K.Data);
			}
			else if(ssize > _7K && ssize <= _8K)
			{
				buff_8K = RecordLayout_8K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_8K.Data);
			}
			else if(ssize > _8K && ssize <= _15K)
			{
				buff_15K = RecordLayout_15K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_15K.Data);
			}
			else if(ssize > _15K && ssize <= _17K)
			{
				buff_17K = RecordLayout_17K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_17K.Data);
			}
			else if(ssize > _17K && ssize <= _18K)
			{
				buff_18K = RecordLayout_18K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_18K.Data);
			}
			else if(ssize > _18K && ssize <= _19K)
			{
				buff_19K = RecordLayout_19K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_19K.Data);
			}
			else if(ssize > _19K && ssize <= _20K)
			{
				buff_20K = RecordLayout_20K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_20K.Data);
			}
			else if(ssize > _20K && ssize <= _21K)
			{
				buff_21K = RecordLayout_21K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_21K.Data);
			}
			else if(ssize > _21K && ssize <= _22K)
			{
				buff_22K = RecordLayout_22K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_22K.Data);
			}
			else if(ssize > _22K && ssize <= _23K)
			{
				buff_23K = RecordLayout_23K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_23K.Data);
			}
			else if(ssize > _23K && ssize <= _24K)
			{
				buff_24K = RecordLayout_24K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_24K.Data);
			}
			else if(ssize > _24K && ssize <= _25K)
			{
				buff_25K = RecordLayout_25K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_25K.Data);
			}
			else if(ssize > _25K && ssize <= _26K)
			{
				buff_26K = RecordLayout_26K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_26K.Data);
			}
			else if(ssize > _26K && ssize <= _27K)
			{
				buff_27K = RecordLayout_27K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_27K.Data);
			}
			else if(ssize > _27K && ssize <= _35K)
			{
				buff_35K = RecordLayout_35K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_35K.Data);
			}
			else if(ssize > _35K && ssize <= _37K)
			{
				buff_37K = RecordLayout_37K.FromBinaryReaderField(this._br);
				this._lPosition += Marshal.SizeOf(typeof(RecordLayout_4K));
				bw.Write(buff_37K.Data);
			}

			// Writer and stream are closed before loading, so every byte is flushed and the file
			// can be opened again.
			bw.Close();
			fs.Close();
			
			// Image.FromFile keeps the file locked while the Bitmap lives; an empty or invalid
			// file makes it throw instead of returning.
			Bitmap p = (Bitmap)Image.FromFile(fs.Name);
			
			return p;
		}

		public void CleanUp()
		{
		}

		#endregion
		
	}

	/// <summary>
	/// The table lives in static fields, so every PaintTypeCodes object, however it was made, reads
	/// and saves the same data.
	/// </summary>
	public class PaintTypeCodes : IDisposable
	{
		static volatile private PaintTypeCodesData m_instance;
		static private object m_syncroot = new Object();
		static volatile private PaintTypeCodes m_binstance;

		/// <summary>
		/// Double-checked locking: the unlocked null test skips the lock once built, and volatile
		/// makes the published reference visible to other threads.
		/// </summary>
		static public PaintTypeCodes Instance
		{
			get
			{
				if (m_binstance==null)
				{
					lock(m_syncroot)
					{
						// The table may already exist through Save, so it is only created and
						// initialized here when missing, under the lock.
						if(m_instance==null)
						{
							m_instance = new PaintTypeCodesData();
							m_instance.Initialize();
						}
						m_binstance = new PaintTypeCodes(m_instance);
					}
				}
				return m_binstance;
			}
		}

		public  PaintTypeCodes(){
		}
		
		/// <summary>
		/// Sets the shared static table, so it changes what every instance sees.
		/// </summary>
		private PaintTypeCodes(PaintTypeCodesData data){
			m_instance = data;
		}

		~PaintTypeCodes(){
		}
		
		/// <summary>
		/// The finalizer does no work, so suppressing it spares the object a pass through the
		/// finalization queue.
		/// </summary>
		public void Dispose(){
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// A table created here has not been through Initialize before it is saved.
		/// </summary>
		public void Save(){
			if(m_instance == null)
			{
				m_instance = new PaintTypeCodesData();
			}

			m_instance.Save();
		}
		/// <summary>
		/// With no table yet, the call goes through Instance, which builds and initializes it; the
		/// repeated call then finds m_instance set.
		/// </summary>
		public object Item(object key){
			if(m_instance == null)
				return Instance.Item(key);
			return m_instance.Item(key);
		}

		/// <summary>
		/// Exposes the indexer under the name Code to languages that use indexers by name.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Code")]

		public object this[object key]
		{
		    get { return Item(key); }
		}
	}

	/// <summary>
	/// Same layout and rules as RecordLayout_20K with a 21000-byte segment, so the marshalled size
	/// is 4+4+21000+4 = 21012 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1)]
	class RecordLayout_21K
	{
		#region internal class TSSize
		/// <summary>
		/// NonDB object which represents the size of the RecordLayout_21K
		/// object. 
		/// </summary>
		internal sealed class TSSize
		{
			/// <summary>
			/// Backing Variable 
			/// and gets the size of RecordLayout_21K
			/// </summary>
			public static int _size;

			static TSSize()
			{
				_size = Marshal.SizeOf(typeof(RecordLayout_21K));
			}
			
			public static int Size
			{
				get { return TSSize._size; }
			}
		}
		#endregion
		
		private const int RL_DATASEGMENTSIZE = 21000;
		
		[MarshalAs(UnmanagedType.U4)]
		private UInt32 indexField;
		[MarshalAs(UnmanagedType.U4)]
		private UInt32 lengthField;
		/// <summary>
		/// SizeConst must stay equal to RL_DATASEGMENTSIZE (21000) to keep block and field reads
		/// the same length.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=21000)]
		private Byte[] byteArrayField;
		[MarshalAs(UnmanagedType.U4)]
		private UInt32 recToNextPtrField;

		public static RecordLayout_21K FromBinaryReaderBlock(System.IO.BinaryReader br)
		{
			Byte[] bytes = br.ReadBytes(TSSize.Size);
			if(bytes.Length < TSSize.Size)
				throw new EndOfStreamException();
			GCHandle gcbytes = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			RecordLayout_21K buff = (RecordLayout_21K) Marshal.PtrToStructure(gcbytes.AddrOfPinnedObject(), typeof(RecordLayout_21K));
			gcbytes.Free();
			return buff;
		}

		/// <summary>
		/// Used by Read for sizes in (20000, 21000]; a file ending inside the segment yields a Data
		/// array shorter than 21000.
		/// </summary>
		public static RecordLayout_21K FromBinaryReaderField(System.IO.BinaryReader br)
		{
			RecordLayout_21K buff = new RecordLayout_21K();
			buff.indexField = br.ReadUInt32();
			buff.lengthField = br.ReadUInt32();
			buff.byteArrayField = br.ReadBytes(RL_DATASEGMENTSIZE);
			buff.recToNextPtrField = br.ReadUInt32();
			return buff;
		}

		public static RecordLayout_21K FromFileStream(FileStream fs)
		{
			Byte[] bytes = new Byte[TSSize.Size];
			// Loops because a single Read can return part of the 21012 bytes; 0 means end of
			// stream.
			for(int p = 0; p < bytes.Length; )
			{
				int n = fs.Read(bytes,p,bytes.Length - p);
				if(n == 0)
					throw new EndOfStreamException();
				p += n;
			}

			GCHandle gcbytes = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			RecordLayout_21K buff = (RecordLayout_21K) Marshal.PtrToStructure(gcbytes.AddrOfPinnedObject(), typeof(RecordLayout_21K));
			gcbytes.Free();
			return buff;
		}

		public byte[] ToByteArray()
		{
			Byte[] bytes = new Byte[TSSize.Size];
			GCHandle gcbytes = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			Marshal.StructureToPtr(this, gcbytes.AddrOfPinnedObject(), false);
			gcbytes.Free();
			return bytes;
		}

		public void Write(FileStream _fs,int offset)
		{
			if(_fs == null)
				throw (new Exception("Cannot call write on closed CTestStructWriter"));

			byte[] buff = this.ToByteArray();
			_fs.Write(buff,0,buff.Length);
		}

		/// <summary>
		/// Input longer than 21000 bytes makes Array.Copy throw; shorter input is zero-padded.
		/// </summary>
		public void CopyBytes(ref byte[] bufferBig)
		{
			this.byteArrayField = new byte[RL_DATASEGMENTSIZE];
			Array.Copy(bufferBig,this.byteArrayField,bufferBig.Length); 
		}
				
		public UInt32 Index
		{
			get{return this.indexField;}
			set{this.indexField = value;}
		}
		
		public UInt32 Length
		{
			get{return this.lengthField;}
			set{this.lengthField = value;}

		}	

		public UInt32 RecToNextPtr
		{
			get{return this.recToNextPtrField;}
			set{this.recToNextPtrField = value;}

		}	

		public Byte[] Data
		{
			get{return this.byteArrayField;}
		}
		
		public int DATASEGMENTSIZE
		{
			get{return RL_DATASEGMENTSIZE;}
		}

		public int ObjectSize
		{
			get{return TSSize.Size;}
		}
	}

}//end of namespace
