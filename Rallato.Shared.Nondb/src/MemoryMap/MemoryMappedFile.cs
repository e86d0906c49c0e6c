using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Rallato.Shared.Nondb.MemoryMap
{
	/// <summary>Page protection asked for when a map is created or opened.</summary>
	public enum MapProtection
	{
		PageNone = 0x0,
		PageReadOnly = 0x2,
		PageReadWrite = 0x4,
		PageWriteCopy = 0x8
	}

	/// <summary>Access asked for when a view of a map is taken.</summary>
	public enum MapAccess
	{
		FileMapCopy = 0x1,
		FileMapWrite = 0x2,
		FileMapRead = 0x4,
		FileMapAllAccess = 0x1f
	}

	/// <summary>
	/// A named map shared by the Pelnero processes. The map is backed by a file of its name in
	/// the map folder (GetMMFDir), so every process that opens the same name sees the same bytes.
	/// </summary>
	public class MemoryMappedFile : IDisposable
	{
		private string m_fileName;
		private MapProtection m_protection;
		private long m_size;

		public MemoryMappedFile()
		{
		}

		/// <summary>Creates (or replaces) the map fileName holding size bytes.</summary>
		public MemoryMappedFile(string fileName, MapProtection protection, MapAccess access, long size, string name)
		{
			m_fileName = GetMMFDir() + NormalName(fileName);
			m_protection = protection;
			m_size = size;
			using (FileStream fs = new FileStream(m_fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
			{
				fs.SetLength(size);
			}
		}

		/// <summary>The folder the maps live in; created on first use.</summary>
		public string GetMMFDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "RallatoMMF") + Path.DirectorySeparatorChar;
			if (!Directory.Exists(dir))
				Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>Opens an existing map; false when no map of that name exists.</summary>
		public bool OpenEx(string fileName, MapProtection protection, string name, MapAccess access)
		{
			string path = GetMMFDir() + NormalName(fileName);
			if (!File.Exists(path))
				return false;
			m_fileName = path;
			m_protection = protection;
			m_size = new FileInfo(path).Length;
			return true;
		}

		/// <summary>
		/// A view of size bytes from offset (size 0: to the end of the map).
		/// </summary>
		public Stream MapView(MapAccess access, long offset, int size, string path)
		{
			if (m_fileName == null)
				throw new InvalidOperationException("The map is not open.");
			bool write = (access & MapAccess.FileMapWrite) == MapAccess.FileMapWrite && m_protection != MapProtection.PageReadOnly;
			FileStream fs = new FileStream(m_fileName, FileMode.Open, write ? FileAccess.ReadWrite : FileAccess.Read, FileShare.ReadWrite);
			long length = size > 0 ? size : fs.Length - offset;
			return new MapViewStream(fs, offset, length, write);
		}

		public void Dispose()
		{
			m_fileName = null;
		}

		// map names are case-insensitive (the callers write "x.mmf" and read "x.MMF")
		private static string NormalName(string fileName)
		{
			return fileName.ToLowerInvariant();
		}
	}

	/// <summary>A view of part of a map: positions are relative to the start of the view.</summary>
	public class MapViewStream : Stream
	{
		private readonly FileStream m_file;
		private readonly long m_offset;
		private readonly long m_length;
		private readonly bool m_writable;
		private long m_position;

		internal MapViewStream(FileStream file, long offset, long length, bool writable)
		{
			m_file = file;
			m_offset = offset;
			m_length = length;
			m_writable = writable;
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return true; } }
		public override bool CanWrite { get { return m_writable; } }
		public override long Length { get { return m_length; } }

		public override long Position
		{
			get { return m_position; }
			set { m_position = value; }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			count = (int)Math.Max(0, Math.Min(count, m_length - m_position));
			m_file.Position = m_offset + m_position;
			int read = m_file.Read(buffer, offset, count);
			m_position += read;
			return read;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			if (!m_writable)
				throw new NotSupportedException("The view is read-only.");
			if (m_position + count > m_length)
				throw new IOException("Write past the end of the view.");
			m_file.Position = m_offset + m_position;
			m_file.Write(buffer, offset, count);
			m_position += count;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			switch (origin)
			{
				case SeekOrigin.Begin: m_position = offset; break;
				case SeekOrigin.Current: m_position += offset; break;
				case SeekOrigin.End: m_position = m_length + offset; break;
			}
			return m_position;
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException("A view has the size of its map.");
		}

		public override void Flush()
		{
			m_file.Flush();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_file.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>A named mutex guarding the maps (Wait/Release around every read and write).</summary>
	public sealed class Mutex : IDisposable
	{
		private readonly System.Threading.Mutex m_mutex;

		public Mutex(string name)
		{
			m_mutex = new System.Threading.Mutex(false, name);
		}

		public void Wait()
		{
			m_mutex.WaitOne();
		}

		public void Release()
		{
			m_mutex.ReleaseMutex();
		}

		public void Dispose()
		{
			m_mutex.Close();
		}
	}

	/// <summary>The few system calls the map code makes.</summary>
	internal static class ApiMethods
	{
		public static string GetWin32ErrorMessage(int error)
		{
			return new System.ComponentModel.Win32Exception(error).Message;
		}

		/// <summary>No atom is ever added here, so there is none to delete.</summary>
		public static ushort GlobalDeleteAtom(IntPtr atom)
		{
			return 0;
		}
	}
}
