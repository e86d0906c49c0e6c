/*
 * Owns an HGlobal block holding a marshalled structure and frees it on Dispose or finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace CertValidator
{
	internal sealed class UnmanagedPointer : IDisposable
	{
		private IntPtr m_ptr;
		private readonly Type pointerType;
		internal UnmanagedPointer(IntPtr ptr, Type ptrType)
		{
			m_ptr = ptr;
			pointerType = ptrType;
		}

		~UnmanagedPointer()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
			// Destroying the structure first releases nested marshalled data; zeroing the pointer
			// then prevents a double free.
			if (m_ptr != IntPtr.Zero)
			{
				Marshal.DestroyStructure(m_ptr, pointerType);
				Marshal.FreeHGlobal(m_ptr);
				m_ptr = IntPtr.Zero;
			}
		}

		/// <summary>
		/// The raw pointer stays valid only until this object is disposed.
		/// </summary>
		public static implicit operator IntPtr(UnmanagedPointer ptr)
		{
			return ptr.m_ptr;
		}
	}
}
