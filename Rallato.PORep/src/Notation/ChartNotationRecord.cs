/*
 * Holds one patient's chart notation strokes as a byte buffer and moves it in and out through
 * native calls into RallatoUtils.dll. Load sets the key, asks the native side for the buffer
 * length, pins a managed array of that size and lets the native code fill it. Update and Save both
 * pin the current buffer and pass it to the same native write. All three public methods catch
 * every exception and report only true or false, so any native or marshaling failure appears as
 * false.
 */
using System;
using System.Runtime.InteropServices;

using Rallato.Persist;

namespace Rallato.PORep.Notation
{
   [TableMapping( "NotesAnnotationTable_dat" )]
   [RallatoThunked]
   public class ChartNotationRecord : Persistent
   {
      #region Serialized Properties

      /// <summary>
      /// The key property is named PatientId but maps to the NoteID column. Its setter flags the
      /// key change and Dirty only when the value differs.
      /// </summary>
      [ColumnMapping( "NoteID" )]
      [KeyColumn]
      public int PatientId
      {
         get { return m_patientId; }
         set
         {
            if( m_patientId != value )
            {
               KeyValueChanged = Dirty = true;
               m_patientId = value;
            }
         }
      }
      private int m_patientId;

      [ColumnMapping( "Text" )]
      public byte[] NotationStrokes
      {
         get { return m_notationStrokes; }
         set
         {
            // The comparison is by array reference. Assigning a different array with identical
            // bytes still marks the record dirty, while changing bytes inside the current array
            // does not.
            if( m_notationStrokes != value )
            {
               Dirty = true;
               m_notationStrokes = value;
            }
         }
      }
      private Byte[] m_notationStrokes;

      #endregion Serialized Properties

      #region Constructors / Destructors

      public ChartNotationRecord() {}
      public ChartNotationRecord( int patientId )
      {
         Load( patientId );
      }

      #endregion

      #region Thunker
      //========================================================================
      //									 THUNKER
      //========================================================================
		private sealed class YeaOldeThunker
		{
			internal const string DTXUTILS = "RallatoUtils.dll";

			[DllImport(DTXUTILS, CallingConvention = CallingConvention.StdCall, 
				CharSet=CharSet.Ansi, EntryPoint="DTXUTILS_NotationBufferLength")]
			private static extern int DTXUTILS_NotationBufferLength(int PatientId);

			[DllImport(DTXUTILS, CallingConvention = CallingConvention.StdCall, 
				CharSet=CharSet.Ansi, EntryPoint="DTXUTILS_GetNotationBuffer")]
			private static extern int DTXUTILS_GetNotationBuffer(int PatientId, IntPtr pBuffer, 
					int nBuffersize);

			[DllImport(DTXUTILS, CallingConvention = CallingConvention.StdCall, 
				CharSet=CharSet.Ansi, EntryPoint="DTXUTILS_WriteChartNotationRecord")]
			private static extern int DTXUTILS_WriteChartNotationRecord(int PatientId, IntPtr pBuffer, 
					int BufferLength);


         public static bool Load( ChartNotationRecord cnr )
         {
            bool bRes = false;
            // A length of zero or less means there is nothing to read. Load then returns false and
            // leaves NotationStrokes as it was.
            int bufferlen = DTXUTILS_NotationBufferLength( cnr.PatientId );
            if( bufferlen > 0 )
            {
               byte [] NotationBuffer = new byte[bufferlen];

               // pin it for the marshaling
               GCHandle h = GCHandle.Alloc(NotationBuffer, GCHandleType.Pinned);
               IntPtr hptr = h.AddrOfPinnedObject();

               if( h.IsAllocated )
               {
                  // The native call is told the array's full length as its limit. A zero return
                  // keeps the old strokes and reports failure.
                  if( DTXUTILS_GetNotationBuffer( cnr.PatientId, hptr, NotationBuffer.Length ) != 0 )
                  {
                     bRes = true;
                     cnr.NotationStrokes = NotationBuffer;
                     // Assigning NotationStrokes just set Dirty, so it is cleared here because the
                     // freshly read buffer matches what is stored.
                     cnr.Dirty = false;
                  }

                  // The handle is freed whether or not the read succeeded, which unpins the array
                  // before returning.
                  h.Free();
               }
            }
            return bRes;
         }

         public static bool UpdateInsert( ChartNotationRecord cnr )
         {
            bool bRes = false;
            // An empty buffer writes nothing and returns false. A null buffer throws here, and
            // Update and Save turn that into false.
            if( cnr.NotationStrokes.Length > 0 )
            {
               // pin it for the marshaling
               GCHandle h = GCHandle.Alloc(cnr.NotationStrokes, GCHandleType.Pinned);
               IntPtr hptr = h.AddrOfPinnedObject();

               if( h.IsAllocated )
               {
                  if( DTXUTILS_WriteChartNotationRecord( cnr.PatientId, hptr, cnr.NotationStrokes.Length ) != 0 )
                  {
                     bRes = true;
                  }
                  h.Free();
               }
            }
            return bRes;
         }

		}
      #endregion Misc

      #region Public Methods

      public bool Load( int patientId )
      {
         bool bRes = false;
         try
         {
            // PatientId is set before the native read because the thunker takes the key from this
            // object. If the read fails, the new key stays set.
            PatientId = patientId;
            bRes = YeaOldeThunker.Load( this );
         }
         catch{}
         return bRes;
      }
      public bool Update()
      {
         try
         {
            return YeaOldeThunker.UpdateInsert( this );
         }
         catch{}
         return false;
      }
      public bool Save()
      {
         try
         {
            // Save is identical to Update: both call UpdateInsert and return false on any
            // exception.
            return YeaOldeThunker.UpdateInsert( this );
         }
         catch{}
         return false;
      }

      #endregion Public Methods

   }
}
