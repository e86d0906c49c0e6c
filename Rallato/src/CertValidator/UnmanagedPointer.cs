using System;
using System.Runtime.InteropServices;

namespace CertValidator
{
    /// <summary>
    /// Owns one HGlobal block holding a marshalled struct of pointerType, and destroys and frees it
    /// once.
    /// </summary>
    internal sealed class UnmanagedPointer : IDisposable
    {
        private IntPtr m_ptr;
        private readonly Type pointerType;

        internal UnmanagedPointer(IntPtr ptr, Type ptrType)
        {
            this.m_ptr = ptr;
            this.pointerType = ptrType;
        }

        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        

        /// <summary>
        /// DestroyStructure frees memory that the struct's fields point to, such as marshalled
        /// strings, before the block itself is freed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Do not dispose more than once if Dispose(..) is invoked multiple times.
            if (this.m_ptr != IntPtr.Zero)
            {
                // We need to clean up the struct using the Marshal class.
                Marshal.DestroyStructure(this.m_ptr, this.pointerType);

                // Once that is done we can free the memory.
                Marshal.FreeHGlobal(this.m_ptr);
                this.m_ptr = IntPtr.Zero;
            }
        }

        ~UnmanagedPointer()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// The pointer becomes invalid once the owner is disposed, so callers must not keep it
        /// beyond the using block.
        /// </summary>
        public static implicit operator IntPtr(UnmanagedPointer ptr)
        {
            return ptr.m_ptr;
        }
    }
}
