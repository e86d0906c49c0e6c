using System;

namespace Rallato.Shared.Nondb.PaintType
{
	/// <summary>
	/// Shared front for one MODCodesData loaded once per process. All MODCodes objects read and
	/// write the same static data.
	/// </summary>
	public class MODCodes : IDisposable
	{
        private static volatile MODCodesData m_instance = null;

        static private volatile MODCodes m_binstance = null; 
        static Object m_syncroot = new Object(); 
        
        public static MODCodes Instance
        { 
           get 
           {
               // This implementation is a modified version of the version in MSDN
               // Its faster because it minimizes the use of the lock
               if (m_binstance == null) 
               {
                  lock (m_syncroot) 
                  {
                     if (m_instance == null) 
                     {
                        m_instance = new MODCodesData();
                        m_instance.Initialize();
                     }
                     // The wrapper's private constructor stores the same data back into the static
                     // field.
                     m_binstance = new MODCodes(m_instance);
                  }
               }
               return m_binstance; 
            }
        }

        public MODCodes()
        {
        }

        private MODCodes(MODCodesData data)
        {
           m_instance = data;
        }

        ~MODCodes()
        {
        }
        
        // Summary: Handles the processing for the IDispose Interface method.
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
            // Save on a never-loaded instance creates empty data rather than calling Initialize.
            if (m_instance == null)
            {
                m_instance = new MODCodesData();
            }

            m_instance.Save();
            return;
        }

        public object Item(object key)
        {
            if (m_instance == null)
            {
                MODCodes loaded = Instance;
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
