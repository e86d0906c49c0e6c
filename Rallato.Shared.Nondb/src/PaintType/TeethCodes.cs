using System;

namespace Rallato.Shared.Nondb.PaintType
{
    /// <summary>
    /// Summary of the TeethCodes Class.  
    /// </summary>
	public class TeethCodes : IDisposable
	{
        /// <summary>
        /// Process-wide TeethCodesData shared by every TeethCodes object.
        /// </summary>
        private static volatile TeethCodesData m_instance = null;

        static private volatile TeethCodes m_binstance = null; 
        static Object m_syncroot = new Object(); 
        
        public static TeethCodes Instance
        { 
           get 
           {
               // This implementation is a modified version of the version in MSDN
               // Its faster because it minimizes the use of the lock
               if (m_binstance == null) 
               {
                  // Double-checked creation. Initialize runs inside the lock so the data is loaded
                  // exactly once.
                  lock (m_syncroot) 
                  {
                     if (m_instance == null) 
                     {
                        m_instance = new TeethCodesData();
                        m_instance.Initialize();
                     }
                     m_binstance = new TeethCodes(m_instance);
                  }
               }
               return m_binstance; 
            }
        }

        public TeethCodes()
        {
        }

        private TeethCodes(TeethCodesData data)
        {
           // Stores the loaded data back into the shared static field.
           m_instance = data;
        }

        ~TeethCodes()
        {
        }
        
        // Summary: Handles the processing for the IDispose interface method
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Summary: Public method for saving the data (registry) relating to the 
        /// m_instance object
        /// </summary>
        public void Save()
        {
            // Saving before any load creates fresh, uninitialized data and saves that.
            if (m_instance == null)
            {
                m_instance = new TeethCodesData();
            }

            m_instance.Save();
            return;
        }

        /// <summary>
        /// All instances delegate to the same shared data.
        /// </summary>
        public object Item(object key)
        {
            if (m_instance == null)
            {
                return Instance.Item(key);
            }
            return m_instance.Item(key);
        }

        [System.Runtime.CompilerServices.IndexerName("Code")]

        public object this[object key]
        {
            get { return Item(key); }
        }
    }
}
