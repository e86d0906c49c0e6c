/*
 * Stores and reads back whole objects by name in named memory-mapped files, using BinaryFormatter
 * to turn each object into bytes. Writers serialize into a MemoryStream first. Then, holding the
 * shared "MmfUpdater" mutex, they create or open a mapping named after the object and copy the
 * bytes into a view. Readers open the same name read-only under that mutex and deserialize from
 * the view, returning null on any failure. A stream length is kept in AppDomain data, so Cache
 * instances created later in the same domain start from the last value stored. Small helpers
 * convert between Int32 values and bytes and rebuild a Hashtable from bytes.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Rallato.Shared.Nondb.MemoryMap
{
	public sealed class Cache : IDisposable 
	{
		#region Constants

		private const int ONE_MEGABYTE = 1048576;
		private const int FOUR_MEGABYTES = 4194304;

		#endregion

		#region Fields

		private int                 streamLength;
		/// <summary>
		/// Every instance uses the same mutex name, so the get, add and write methods in all Cache
		/// instances take turns through it; each releases it in a finally block.
		/// </summary>
		private Mutex oMutex = new Mutex("MmfUpdater");
		private bool disposed = false;
		#endregion

		#region Constructors

		/// <summary>
		/// Reuses a stream length already published in the AppDomain; only the first instance in a
		/// domain falls back to one megabyte and publishes that value.
		/// </summary>
		public Cache()
		{
			if(AppDomain.CurrentDomain.GetData("streamLength") != null)
			{
				streamLength = Convert.ToInt32(AppDomain.CurrentDomain.GetData("streamLength"));
                return;
			}

			streamLength = ONE_MEGABYTE;

			AppDomain.CurrentDomain.SetData("streamLength", ONE_MEGABYTE);
		}

		#endregion

		/// <summary>
		/// Returns the deserialized object, or null when the mapping cannot be opened or its bytes
		/// cannot be deserialized.
		/// </summary>
		public object GetObject(string objName) 
		{
			MemoryMappedFile moFile = new MemoryMappedFile();
			MemoryMappedFile moNewFile = new MemoryMappedFile();
			try
			{
				oMutex.Wait();
				BinaryFormatter formatter = new BinaryFormatter();
                                              
                // The mapping is looked up by the bare object name and opened for reading only;
                // the ".MMF" name is passed alongside it.
                if (moNewFile.OpenEx(objName+".MMF",MapProtection.PageReadOnly,objName,MapAccess.FileMapRead)) 
					
				{
					Stream stream = moNewFile.MapView(MapAccess.FileMapRead,0,0,objName+".MMF");
					stream.Position= 0;
					object oData = formatter.Deserialize(stream);
					stream.Close(); 
					moNewFile.Dispose();
					return oData;
				}
				else
				{
                    throw new Exception("No Name File Found");
				}
			}
			catch(Exception e)
			{
				return null;
			}	
			finally
			{
				oMutex.Release();
			}
		}
 
		/// <summary>
		/// Serializes before waiting on the mutex, so the lock is held only while the mapping is
		/// created and filled; the mapping is sized to the exact serialized length.
		/// </summary>
		internal void WriteObjectToMMF(Object InObject,string obectName,int ObjectSize)
		{
			System.IO.MemoryStream  oStream = new System.IO.MemoryStream();
			BinaryFormatter formatter =  new BinaryFormatter();
			formatter.Serialize(oStream,InObject);
			oMutex.Wait();
			try
			{
				MemoryMappedFile oCustMMF = new MemoryMappedFile(obectName+".mmf", MapProtection.PageReadWrite, MapAccess.FileMapAllAccess, oStream.Length, obectName); // Create object which is a view on mapped file
				Stream moStream = oCustMMF.MapView(MapAccess.FileMapAllAccess, 0, (int)oStream.Length, ""); // Now obtain pointer for Stream object
				// GetBuffer can return spare capacity past Length, so only the first Length bytes
				// are copied.
				moStream.Write(oStream.GetBuffer(),0,(int) oStream.Length ); 
				moStream.Flush();
				moStream.Close();
				oCustMMF.Dispose();
			}
			finally
			{
				oMutex.Release();
			}

		}
		
		/// <summary>
		/// Same steps as WriteObjectToMMF, with the name given first; the new mapping holds exactly
		/// the serialized bytes of this object.
		/// </summary>
		public void AddObject(string objName, Object inObject)
		{
			System.IO.MemoryStream  oStream = new System.IO.MemoryStream();
			BinaryFormatter formatter =  new BinaryFormatter();
			formatter.Serialize(oStream,inObject);
			oMutex.Wait();
			try
			{
				MemoryMappedFile oCustMMF = new MemoryMappedFile(objName+".mmf", MapProtection.PageReadWrite, MapAccess.FileMapAllAccess, oStream.Length, objName); // Create object which is a view on mapped file
				Stream moStream = oCustMMF.MapView(MapAccess.FileMapAllAccess, 0, (int)oStream.Length, ""); // Now obtain pointer for Stream object
				moStream.Write(oStream.GetBuffer(),0,(int) oStream.Length ); 
				moStream.Flush();
				moStream.Close();
				oCustMMF.Dispose();
			}
			finally
			{
				oMutex.Release();
			}
		}


		/// <summary>
		/// Deletes the backing file in the directory from GetMMFDir, if it exists; this method does
		/// not take the mutex.
		/// </summary>
		public void RemoveObject(string ObjName)
		{
			MemoryMappedFile oCustMMF = new MemoryMappedFile();
			MemoryMappedFile oFile = new MemoryMappedFile();
			try
			{
				if(File.Exists(oFile.GetMMFDir()+ObjName+".MMF"))
				{
					File.Delete(oFile.GetMMFDir()+ObjName+".MMF");
				}
			}
			catch(UnauthorizedAccessException)
			{
				// some Files will tip this because of overlapping mutex attempts.  but this should not happen with the proper use? it happens though.
			}
		}
		/// <summary>
		/// Probes for an existing mapping. If none opens, it creates one through WriteObjectToMMF,
		/// which takes the mutex itself. Otherwise it reopens the mapping under the mutex and
		/// writes the new serialization over the start of the view.
		/// </summary>
		public void AddChartObject(string objName, Object inObject)
		{              
			MemoryMappedFile oCustMMF = new MemoryMappedFile();
			IntPtr atom = IntPtr.Zero;
			
			try
			{
				if(!oCustMMF.OpenEx(objName+".mmf", MapProtection.PageReadWrite, objName, MapAccess.FileMapAllAccess))
				{ 
					WriteObjectToMMF(inObject,objName,0);
				}

				else
			
				{
					BinaryFormatter formatter = new BinaryFormatter();
					MemoryMappedFile oMapFile = new MemoryMappedFile();
					oMutex.Wait();
					try
					{
						oMapFile.OpenEx(objName+".mmf", MapProtection.PageReadWrite, objName, MapAccess.FileMapAllAccess);
						MapViewStream oStr =  (MapViewStream)oMapFile.MapView(MapAccess.FileMapAllAccess,0,0,"");
						formatter=  new BinaryFormatter();
						System.IO.MemoryStream oStream = new System.IO.MemoryStream();
						formatter.Serialize(oStream,inObject);	
						oStr.Write(oStream.GetBuffer(),0,(int) oStream.Length );
						oStr.Flush();
						oStr.Close();
					}
					finally
					{
						oMapFile.Dispose();
						oMutex.Release();
					}
							
			}
				oCustMMF.Dispose();
			}
			catch(Exception oEx)
			{
				throw new Exception("Cannot Open File "+ApiMethods.GetWin32ErrorMessage(Marshal.GetLastWin32Error()),oEx);
			}
			finally
			{
				ApiMethods.GlobalDeleteAtom(atom);
			}

		}

		/// <summary>
		/// Reads the same way as GetObject and gives the same null result on failure.
		/// </summary>
		public object GetChartObject(string objName) 
		{
			MemoryMappedFile moFile = new MemoryMappedFile();
			MemoryMappedFile moNewFile = new MemoryMappedFile();
			try
			{
				oMutex.Wait();
				BinaryFormatter formatter = new BinaryFormatter();
                                              
				if (moNewFile.OpenEx(objName+".MMF",MapProtection.PageReadOnly,objName,MapAccess.FileMapRead)) 
					
				{
					Stream stream = moNewFile.MapView(MapAccess.FileMapRead,0,0,objName+".MMF");
					stream.Position= 0;
					object oData = formatter.Deserialize(stream);
					stream.Close(); 
					moNewFile.Dispose();
					return oData;
				}
				else
				{
					throw new Exception("No Name File Found");
				}
			}
			catch(Exception e)
			{
				return null;
			}	
			finally
			{
				oMutex.Release();
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only records that disposal happened; no mapping, stream or mutex is released here.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if(!disposed)
			{
			}
			disposed = true; 
		}
		#endregion

		/// <summary>
		/// Returns the object graph held in b, or a new empty Hashtable when the bytes are not
		/// valid serialization data; other exceptions propagate.
		/// </summary>
		internal object CreateOrReplaceHashtable(byte[] b)
		{
			object o = null;
			MemoryStream stream = new MemoryStream(b);
			BinaryFormatter f = new BinaryFormatter();
			try
			{
				o = f.Deserialize(stream);
			}
			catch (SerializationException)
			{
				Hashtable h = new Hashtable();
				o = h;
			}
			f = null;
			stream.Close();
			return o;
			
		}

		/// <summary>
		/// Uses bytes 0 to 3 in the machine's byte order and ignores any later bytes; an array
		/// shorter than four bytes makes BitConverter throw.
		/// </summary>
		internal int BytesToInt32(byte[] FourByteArrToConvert)
		{
			return BitConverter.ToInt32(FourByteArrToConvert,0);
		}

		internal byte[] Int32ToBytes(int int32Input)
		{
			return BitConverter.GetBytes(int32Input);
			
		}

		/// <summary>
		/// Zero becomes one megabyte: UpdateStreamLength(0) stores 1048576. Instances created
		/// afterwards read the value from the AppDomain, while existing instances keep their own
		/// field.
		/// </summary>
		internal void UpdateStreamLength(int newValue)
		{
			if(newValue == 0)
			{
				newValue = ONE_MEGABYTE;
			}
			streamLength = newValue;
            AppDomain.CurrentDomain.SetData("streamLength", newValue);
		}
	}
}
