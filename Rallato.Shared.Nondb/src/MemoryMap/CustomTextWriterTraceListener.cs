/*
 * File trace listener that makes each message a comma-separated line: a local long-time stamp, the
 * message and, for the category overloads, the category. Each call takes a lock and flushes
 * immediately. The file stays current even if the process stops without closing the listener.
 */
using System;
using System.Diagnostics;

namespace Rallato.Shared.Nondb.MemoryMap
{
	public sealed class CustomTextWriterTraceListener : TextWriterTraceListener
	{
        /// <summary>
        /// Static, so all instances share one lock and serialize their writes, even when they
        /// target different files.
        /// </summary>
        private static object _object = new Object();

        public CustomTextWriterTraceListener(string file) : 
            base (file){
        }

        public CustomTextWriterTraceListener(string file, string name) :
            base (file, name){
        }

        public override void Write(string message)
        {
            lock (_object)
            {
                // For example, "Start" written at 2:05:09 PM becomes "2:05:09 PM,Start"; the time
                // format follows the current culture.
                message = System.DateTime.Now.ToLongTimeString() + "," + message;

                base.Write(message);
                // Flushing on every call trades speed for a file that is complete up to the last
                // message.
                base.Flush();
            }
        }
  
        //overloading the writeline to add the category
        public override void WriteLine(string message, string category)
        {
            lock (_object)
            {
                // Produces "time,message,category", so the category is always the last column.
                message = System.DateTime.Now.ToLongTimeString() + "," + message + "," + category;

                base.WriteLine(message);
                base.Flush();
            }
        }

        //overloading the write message to add the category
        public override void Write(string message, string category)
        {
            lock (_object)
            {
                message = System.DateTime.Now.ToLongTimeString() + "," + message + "," + category;

                base.Write(message);
                base.Flush();
            }
        }
        //Overriding the writeline method to add the time of each message
        public override void WriteLine(string message)
        {

            lock (_object)
            {
                message = System.DateTime.Now.ToLongTimeString() + "," + message;

                base.WriteLine(message);
                base.Flush();
            }
        }


	}
}
