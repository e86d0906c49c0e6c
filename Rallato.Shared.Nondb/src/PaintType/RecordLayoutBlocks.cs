/*
 * Converts fixed-size records of the paint-type data file between bytes and objects. Each size is
 * a subclass that passes its payload size to RecordLayoutBlock<T>. That base class's static
 * FromBinaryReaderField builds the subclass through new T() and reads index, length, payload and
 * link in that order, and ToByteArray and Write lay the fields out the same way. RecordLayout_4K
 * does the same job through marshalling, with its layout fixed by attributes instead of a
 * constructor argument.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Rallato.Shared.Nondb.PaintType
{
	/// <summary>
	/// One record of the paint-type data file with a payload of a fixed size: index, length,
	/// payload, link to the next record, back to back (4 + 4 + size + 4 bytes), the layout the
	/// RecordLayout_5K/7K/8K/20K/21K/23K classes marshal. The other sizes the reader and writer
	/// use are this record with their own payload size.
	/// </summary>
	internal abstract class RecordLayoutBlock<T> where T : RecordLayoutBlock<T>, new()
	{
		/// <summary>
		/// Set once by the subclass constructor; every size-dependent step reads it: the read
		/// length, ObjectSize, the link's offset and CopyBytes.
		/// </summary>
		private readonly int m_dataSegmentSize;
		private byte[] byteArrayField;

		protected RecordLayoutBlock(int dataSegmentSize)
		{
			m_dataSegmentSize = dataSegmentSize;
			byteArrayField = new byte[dataSegmentSize];
		}

		public uint Index { get; set; }
		public uint Length { get; set; }
		public uint RecToNextPtr { get; set; }
		public byte[] Data { get { return byteArrayField; } }
		public int DATASEGMENTSIZE { get { return m_dataSegmentSize; } }
		/// <summary>
		/// Payload plus three 4-byte fields; for RecordLayout_1K that is 1000 + 12 = 1012 bytes.
		/// </summary>
		public int ObjectSize { get { return m_dataSegmentSize + 12; } }

		/// <summary>
		/// Consumes ObjectSize bytes from the reader's current position. ReadUInt32 throws
		/// EndOfStreamException when the stream runs out, while ReadBytes just returns a shorter
		/// array near the end.
		/// </summary>
		public static T FromBinaryReaderField(BinaryReader br)
		{
			T rl = new T();
			rl.Index = br.ReadUInt32();
			rl.Length = br.ReadUInt32();
			rl.byteArrayField = br.ReadBytes(rl.m_dataSegmentSize);
			rl.RecToNextPtr = br.ReadUInt32();
			return rl;
		}

		/// <summary>
		/// For a 1000-byte payload the offsets are: index 0–3, length 4–7, payload 8–1007, link
		/// 1008–1011. BitConverter uses the machine's byte order, which matches BinaryReader's
		/// little-endian reads on little-endian machines. A payload shortened by a short read
		/// leaves zero bytes after it, and the link still lands at 8 + size.
		/// </summary>
		public byte[] ToByteArray()
		{
			byte[] buffer = new byte[ObjectSize];
			BitConverter.GetBytes(Index).CopyTo(buffer, 0);
			BitConverter.GetBytes(Length).CopyTo(buffer, 4);
			Array.Copy(byteArrayField, 0, buffer, 8, Math.Min(byteArrayField.Length, m_dataSegmentSize));
			BitConverter.GetBytes(RecToNextPtr).CopyTo(buffer, 8 + m_dataSegmentSize);
			return buffer;
		}

		/// <summary>
		/// Writes the ToByteArray bytes at the stream's current position, so the caller positions
		/// the stream first.
		/// </summary>
		public void Write(FileStream _fs, int offset)
		{
			if (_fs == null)
				throw new Exception("Cannot call write on closed CTestStructWriter");
			byte[] buffer = ToByteArray();
			_fs.Write(buffer, 0, buffer.Length);
		}

		/// <summary>The payload becomes a zeroed array of the record's size holding bufferBig.</summary>
		public void CopyBytes(ref byte[] bufferBig)
		{
			// Array.Copy throws when bufferBig is longer than the payload size, so callers pass at
			// most DATASEGMENTSIZE bytes; any remaining payload bytes stay zero.
			byteArrayField = new byte[m_dataSegmentSize];
			Array.Copy(bufferBig, byteArrayField, bufferBig.Length);
		}
	}

	/// <summary>
	/// Each subclass only fixes a payload size; its parameterless constructor is what the new()
	/// constraint needs for FromBinaryReaderField.
	/// </summary>
	internal class RecordLayout_1K : RecordLayoutBlock<RecordLayout_1K> { public RecordLayout_1K() : base(1000) {} }
	internal class RecordLayout_3K : RecordLayoutBlock<RecordLayout_3K> { public RecordLayout_3K() : base(3000) {} }
	internal class RecordLayout_15K : RecordLayoutBlock<RecordLayout_15K> { public RecordLayout_15K() : base(15000) {} }
	internal class RecordLayout_17K : RecordLayoutBlock<RecordLayout_17K> { public RecordLayout_17K() : base(17000) {} }
	internal class RecordLayout_18K : RecordLayoutBlock<RecordLayout_18K> { public RecordLayout_18K() : base(18000) {} }
	internal class RecordLayout_19K : RecordLayoutBlock<RecordLayout_19K> { public RecordLayout_19K() : base(19000) {} }
	internal class RecordLayout_22K : RecordLayoutBlock<RecordLayout_22K> { public RecordLayout_22K() : base(22000) {} }
	internal class RecordLayout_24K : RecordLayoutBlock<RecordLayout_24K> { public RecordLayout_24K() : base(24000) {} }
	internal class RecordLayout_25K : RecordLayoutBlock<RecordLayout_25K> { public RecordLayout_25K() : base(25000) {} }
	internal class RecordLayout_26K : RecordLayoutBlock<RecordLayout_26K> { public RecordLayout_26K() : base(26000) {} }
	internal class RecordLayout_27K : RecordLayoutBlock<RecordLayout_27K> { public RecordLayout_27K() : base(27000) {} }
	internal class RecordLayout_35K : RecordLayoutBlock<RecordLayout_35K> { public RecordLayout_35K() : base(35000) {} }
	internal class RecordLayout_37K : RecordLayoutBlock<RecordLayout_37K> { public RecordLayout_37K() : base(37000) {} }

	/// <summary>
	/// The 4K record. RecordLayoutStructReader.Read measures every record it reads with
	/// Marshal.SizeOf(typeof(RecordLayout_4K)), so this one keeps the marshalled layout
	/// (index, length, 4000-byte payload, link: 4012 bytes) the other layouts describe.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal class RecordLayout_4K
	{
		private const int RL_DATASEGMENTSIZE = 4000;

		[MarshalAs(UnmanagedType.U4)]
		private uint indexField;

		[MarshalAs(UnmanagedType.U4)]
		private uint lengthField;

		/// <summary>
		/// SizeConst makes the marshaller treat the array as 4000 inline bytes, so with Pack = 1
		/// Marshal.SizeOf gives 4 + 4 + 4000 + 4 = 4012 with no padding.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = RL_DATASEGMENTSIZE)]
		private byte[] byteArrayField = new byte[RL_DATASEGMENTSIZE];

		[MarshalAs(UnmanagedType.U4)]
		private uint recToNextPtrField;

		public uint Index { get { return indexField; } set { indexField = value; } }
		public uint Length { get { return lengthField; } set { lengthField = value; } }
		public uint RecToNextPtr { get { return recToNextPtrField; } set { recToNextPtrField = value; } }
		public byte[] Data { get { return byteArrayField; } }
		public int ObjectSize { get { return Marshal.SizeOf(typeof(RecordLayout_4K)); } }

		public static RecordLayout_4K FromBinaryReaderField(BinaryReader br)
		{
			RecordLayout_4K rl = new RecordLayout_4K();
			rl.indexField = br.ReadUInt32();
			rl.lengthField = br.ReadUInt32();
			rl.byteArrayField = br.ReadBytes(RL_DATASEGMENTSIZE);
			rl.recToNextPtrField = br.ReadUInt32();
			return rl;
		}

		public void CopyBytes(ref byte[] bufferBig)
		{
			byteArrayField = new byte[RL_DATASEGMENTSIZE];
			// Same rule as the generic CopyBytes: at most 4000 source bytes, with the rest zero.
			Array.Copy(bufferBig, byteArrayField, bufferBig.Length);
		}

		public void Write(FileStream _fs, int offset)
		{
			if (_fs == null)
				throw new Exception("Cannot call write on closed CTestStructWriter");
			byte[] buffer = new byte[ObjectSize];
			// Pinning keeps the garbage collector from moving the buffer while StructureToPtr
			// writes through its address; the handle is released before the bytes go to the file.
			GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			Marshal.StructureToPtr(this, handle.AddrOfPinnedObject(), false);
			handle.Free();
			_fs.Write(buffer, 0, buffer.Length);
		}
	}
}
