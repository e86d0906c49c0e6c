/*
 * Defines a fixed-size, byte-packed record for binary file I/O and two code tables persisted with
 * BinaryFormatter. RecordLayout_23K holds an index, a length, a 23000-byte data segment and a
 * next-record field, and converts to and from raw bytes by pinning a buffer and marshaling the
 * struct through it. DOImplementor supplies the install directory. PaintTypeCodesData and
 * MODCodesData each build their table in Save and write it to a .dat file there, and Initialize
 * reads that file back. Item then answers lookups, so on a machine without the file, Save must run
 * before Initialize can succeed.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;

namespace Rallato.Shared.Nondb.PaintType
{
#pragma warning disable 414

	/// <summary>
	/// Pack = 1 removes all padding, so the record is 4 + 4 + 23000 + 4 = 23012 bytes, the size
	/// TSSize reports.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal class RecordLayout_23K
	{
		private const int RL_DATASEGMENTSIZE=23000;

		[MarshalAs(UnmanagedType.U4)]
		private uint indexField; 

		[MarshalAs(UnmanagedType.U4)]
		private uint lengthField; 

		/// <summary>
		/// ByValArray puts all 23000 bytes inline in the marshaled record instead of a pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = RL_DATASEGMENTSIZE)]
		private byte[] byteArrayField; 

		[MarshalAs(UnmanagedType.U4)]
		private uint recToNextPtrField; 

		/// <summary>
		/// Computes the marshaled size once, in the static constructor, so the read and write
		/// helpers share one value.
		/// </summary>
		internal sealed class TSSize 
		{
			public static int _size;
			static TSSize() 
			{
				_size = Marshal.SizeOf(typeof(RecordLayout_23K));
			}
			public static int Size 
			{
				get 
				{
					return _size;
				}
			}
		}

		/// <summary>
		/// Reads one record's worth of bytes; a short read at the end of the stream is padded with
		/// zeros instead of failing. Pinning keeps the buffer's address fixed while PtrToStructure
		/// copies the fields in declaration order.
		/// </summary>
		public static RecordLayout_23K FromBinaryReaderBlock(BinaryReader br)
		{
			byte[] buffer = br.ReadBytes(TSSize.Size);
			if (buffer.Length < TSSize.Size) Array.Resize(ref buffer, TSSize.Size);
			System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
			RecordLayout_23K ts = (RecordLayout_23K)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(RecordLayout_23K));
			handle.Free();
			return ts;
		}

		/// <summary>
		/// Reads field by field, little-endian as BinaryReader always reads. At the end of the
		/// stream ReadUInt32 throws EndOfStreamException, while ReadBytes may return fewer than
		/// 23000 bytes.
		/// </summary>
		public static RecordLayout_23K FromBinaryReaderField(BinaryReader br)
		{
			RecordLayout_23K ts = new RecordLayout_23K();
			ts.indexField = br.ReadUInt32();
			ts.lengthField = br.ReadUInt32();
			ts.byteArrayField = br.ReadBytes(RL_DATASEGMENTSIZE);
			ts.recToNextPtrField = br.ReadUInt32();
			return ts;
		}

		public static RecordLayout_23K FromFileStream(System.IO.FileStream fs)
		{
			//Read the bytes into a buffer
			byte[] buffer = new byte[TSSize.Size];

			System.Int32 read;
			System.Int32 start = 0;

			// FileStream.Read may return fewer bytes than requested, so the loop keeps reading
			// until the buffer is full or Read returns 0; any unread tail stays zero.
			while(start < buffer.Length && (read = fs.Read(buffer, start, buffer.Length - start)) > 0)
			{
				start += read;
			}

			//Create a TestStruct and fill its values from the buffer
			System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
			RecordLayout_23K ts = (RecordLayout_23K)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(RecordLayout_23K));
			handle.Free();
			return ts;
		}

		/// <summary>
		/// Works the reverse way from FromBinaryReaderBlock. fDeleteOld is false because the target
		/// is a fresh zeroed buffer with nothing to free.
		/// </summary>
		public byte[] ToByteArray()
		{
			byte[] buffer = new byte[TSSize.Size];

			System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
			Marshal.StructureToPtr(this, handle.AddrOfPinnedObject(), false);
			handle.Free();

			return buffer;
		}

		//Writes the structure to a current ctestfstream
		public void Write(System.IO.FileStream _fs, int offset)
		{
			if(_fs == null) 
			{
				throw new Exception("Cannot call write on closed CTestStructWriter");
			}

			byte[] buffer = this.ToByteArray();
			_fs.Write(buffer, 0, buffer.Length);
		}


		/// <summary>
		/// Allocates a fresh 23000-byte segment. Shorter input leaves the rest zero; input longer
		/// than 23000 bytes makes Array.Copy throw ArgumentException.
		/// </summary>
		public void CopyBytes(ref byte[] bufferBig)
		{
			byteArrayField = new byte[RL_DATASEGMENTSIZE];
			System.Array.Copy(bufferBig,byteArrayField,bufferBig.Length);
		}

		public System.UInt32 Index
		{
			get{return indexField;}
			set {indexField = value;}
		}

		public System.UInt32 Length
		{
			get{return lengthField;}
			set{lengthField = value;}
		}

		public System.UInt32 RecToNextPtr
		{
			get{return recToNextPtrField;}
			set{recToNextPtrField = value;}
		}

		public byte[] Data
		{
			get{return byteArrayField;}
		}

		/// <summary>
		/// The payload capacity (23000 bytes), as opposed to ObjectSize, the whole record (23012
		/// bytes).
		/// </summary>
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
    /// Base for the code tables. Subclasses keep their table in a field and serve it through Item,
    /// and Save writes it to disk.
    /// </summary>
    [Serializable]
	internal abstract class DOImplementor : Hashtable
	{
		public abstract object Item(object key);
		public abstract void Save();

		protected DOImplementor(){}

		/// <summary>
		/// Callers append a file name directly to this path, so it must end in a separator, as the
		/// fallback does. The directory is created if it is missing.
		/// </summary>
		internal string GetInstallDir()
		{
			string InstallDir = RegFuncs.GetPelneroExePath();

			if (InstallDir.Length == 0)
                InstallDir="c:\\MmfFiles\\";

			if (!System.IO.Directory.Exists(InstallDir))
				System.IO.Directory.CreateDirectory(InstallDir);

			return InstallDir;
		}
	}

    /// <summary>
    /// Keeps its mapping in the private data field rather than in the inherited Hashtable entries;
    /// serialization writes both.
    /// </summary>
    [Serializable]
	internal class PaintTypeCodesData : DOImplementor, IDisposable, ISerializable
	{
		private Hashtable data;

		public PaintTypeCodesData(){}
		
		/// <summary>
		/// Restores the table that GetObjectData stored under "data".
		/// </summary>
		public PaintTypeCodesData(SerializationInfo info, StreamingContext context)
		{
			this.data =(Hashtable)info.GetValue("data", typeof(Hashtable));
		}

		~PaintTypeCodesData(){}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Loads the table from PaintTypeCodes.dat. FileMode.Open throws if Save has never written
		/// the file. The stream is closed in finally even when deserialization fails.
		/// </summary>
		public void Initialize()
		{
			FileStream fs = new FileStream(this.GetInstallDir()+"PaintTypeCodes.dat", FileMode.Open);
			BinaryFormatter formatter = new BinaryFormatter();
			try
			{
				this.data=(Hashtable)formatter.Deserialize(fs);
			}
			catch(SerializationException se)
			{
				throw se;
			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>
		/// Rebuilds the table from scratch, discarding any loaded copy, then overwrites the file.
		/// Each paint type gets a distinct integer from 0 to 46 in listing order. Hashtable.Add
		/// throws on a duplicate key, so any added type needs its own enum value.
		/// </summary>
		public override void Save()
		{
			this.data = new Hashtable();

			this.data.Add(EPaintType.Undefined, 0);
			this.data.Add(EPaintType.SurfaceRestoration, 1);
			this.data.Add(EPaintType.Pin, 2);
			this.data.Add(EPaintType.Post, 3);
			this.data.Add(EPaintType.Apicoectomy, 4);
			this.data.Add(EPaintType.Abscess, 5);
			this.data.Add(EPaintType.Sealant, 6);
			this.data.Add(EPaintType.Crown_Solid, 7);
			this.data.Add(EPaintType.Crown_Hatched, 8);
			this.data.Add(EPaintType.Crown_Outline, 9);
			this.data.Add(EPaintType.RootCanal, 10);
			this.data.Add(EPaintType.Crown_34_Solid, 11);
			this.data.Add(EPaintType.Crown_34_Hatched, 12);
			this.data.Add(EPaintType.Crown_34_Outlined, 13);
			this.data.Add(EPaintType.Bridge_Solid, 14);
			this.data.Add(EPaintType.Bridge_Hatched, 15);
			this.data.Add(EPaintType.Bridge_Outline, 16);
			this.data.Add(EPaintType.BridgeRetainer_Solid, 17);
			this.data.Add(EPaintType.BridgeRetainer_Hatched, 18);
			this.data.Add(EPaintType.BridgeRetainer_Outline, 19);
			this.data.Add(EPaintType.Denture_Distal, 20);
			this.data.Add(EPaintType.Denture_Hatched, 21);
			this.data.Add(EPaintType.Denture_Outline, 22);
			this.data.Add(EPaintType.Impacted_Distal, 23);
			this.data.Add(EPaintType.Impacted_Mesial, 24);
			this.data.Add(EPaintType.Drifting_Distal, 25);
			this.data.Add(EPaintType.Drifting_Mesial, 26);
			this.data.Add(EPaintType.Extraction, 27);
			this.data.Add(EPaintType.Implant, 28);
			this.data.Add(EPaintType.Implant_Blade, 29);
			this.data.Add(EPaintType.Unerupted, 30);
			this.data.Add(EPaintType.OpenContact_Mesial, 31);
			this.data.Add(EPaintType.OpenContact_Distal, 32);
			this.data.Add(EPaintType.NonFunctionalTooth, 33);
			this.data.Add(EPaintType.Hypersensitivity, 34);
			this.data.Add(EPaintType.Recession, 35);
			this.data.Add(EPaintType.Fractured, 36);
			this.data.Add(EPaintType.WatchTooth, 37);
			this.data.Add(EPaintType.BoxedTooth, 38);
			this.data.Add(EPaintType.CircledTooth, 39);
			this.data.Add(EPaintType.SurfaceRest_Solid, 40);
			this.data.Add(EPaintType.SurfaceRest_Hatched, 41);
			this.data.Add(EPaintType.SurfaceRest_Dotted, 42);
			this.data.Add(EPaintType.Abrasion, 43);
			this.data.Add(EPaintType.Inlay_Dotted, 44);
			this.data.Add(EPaintType.Inlay_Hatched, 45);
			this.data.Add(EPaintType.Inlay_Solid, 46);

			
			// FileMode.Create truncates an existing file, so the saved table is replaced rather
			// than merged.
			FileStream fs = new FileStream(this.GetInstallDir()+"PaintTypeCodes.dat",FileMode.Create);
			BinaryFormatter formatter = new BinaryFormatter();
			try
			{
				formatter.Serialize(fs, this.data);
			}
			catch(SerializationException se)
			{
				throw se;
			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>
		/// Returns null both before Initialize or Save has filled the table and for a key the table
		/// lacks.
		/// </summary>
		public override object Item(object key)
		{
			if(this.data != null)
				return this.data[key];
			else
				return null;
		}

		/// <summary>
		/// The base call writes the inherited Hashtable entries, then the private table is added
		/// under "data" for the deserialization constructor.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("data", this.data);
		}

		//this object will lock itself when obtaining a lock to prevent deadlocks
		private static object m_syncroot = new object();

	}

	/// <summary>
	/// Same load, save and lookup pattern as PaintTypeCodesData, with MODCodes.dat and surface
	/// flags as keys.
	/// </summary>
	[Serializable]
	internal class MODCodesData : DOImplementor, IDisposable, ISerializable
	{
		private Hashtable data;

		public MODCodesData(){}

		public MODCodesData(SerializationInfo info, StreamingContext context)
		{
			this.data =(Hashtable)info.GetValue("data", typeof(Hashtable));
		}

		~MODCodesData() {}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		public void Initialize()
		{
			FileStream fs = new FileStream(this.GetInstallDir()+"MODCodes.dat", FileMode.Open);
			BinaryFormatter formatter = new BinaryFormatter();
			try
			{
				this.data=(Hashtable)formatter.Deserialize(fs);
			}
			catch(SerializationException se)
			{
				throw se;

			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>
		/// Each of the sixteen flags maps to a distinct power of two from 1 to 32768, so codes can
		/// be OR'ed without overlap; for example, Mesial with Distal gives 1 + 4 = 5.
		/// </summary>
		public override void Save()
		{
			this.data = new Hashtable();
			this.data.Add(PaintSurfMaskFlags.Mesial, 1);
			this.data.Add(PaintSurfMaskFlags.Occlusal, 2);
			this.data.Add(PaintSurfMaskFlags.Distal, 4);
			this.data.Add(PaintSurfMaskFlags.Lingual, 8);
			this.data.Add(PaintSurfMaskFlags.Facial, 16);
			this.data.Add(PaintSurfMaskFlags.Class5, 32);
			this.data.Add(PaintSurfMaskFlags.MesialPit, 64);
			this.data.Add(PaintSurfMaskFlags.DistalPit, 128);
			this.data.Add(PaintSurfMaskFlags.MesiobuccalCusp, 256);
			this.data.Add(PaintSurfMaskFlags.MesiolingualCusp, 512);
			this.data.Add(PaintSurfMaskFlags.DistobuccalCusp, 1024);
			this.data.Add(PaintSurfMaskFlags.DistolingualCusp, 2048);
			this.data.Add(PaintSurfMaskFlags.MesiobuccalPit, 4096);
			this.data.Add(PaintSurfMaskFlags.MesiolingualPit, 8192);
			this.data.Add(PaintSurfMaskFlags.DistobuccalPit, 16384);
			this.data.Add(PaintSurfMaskFlags.DistolingualPit, 32768);

			FileStream fs = new FileStream(this.GetInstallDir()+"MODCodes.dat",FileMode.Create);
			BinaryFormatter formatter = new BinaryFormatter();
			try
			{
				formatter.Serialize(fs, this.data);
			}
			catch(SerializationException se)
			{
				throw se;
			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>
		/// Builds a new list of six boxed char values on each call; compare entries with chars, not
		/// strings.
		/// </summary>
		public static ArrayList GetAllSurfaceMasks()
		{
			ArrayList yTemp = new ArrayList();
			yTemp.Add('M');
			yTemp.Add('O');
			yTemp.Add('D');
			yTemp.Add('L');
			yTemp.Add('F');
			yTemp.Add('5');
			return yTemp;
		}

		public override object Item(object key)
		{
			if(this.data != null)
				return this.data[key];
			else
				return null;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("data", this.data);
		}

		#region Properties
		//this object will lock itself when obtaining a lock to prevent deadlocks
		private static object m_syncroot = new object();

		/// <summary>
		/// Exposes the live table itself; a table set here is discarded the next time Save rebuilds
		/// it.
		/// </summary>
		public System.Collections.Hashtable Data
		{
			get{return this.data;}
			set{this.data = value;}
		}
		#endregion

	}

#pragma warning restore 414
}
