using System;

namespace Rallato.Perio.Main
{
   /// <summary>
   /// The count of open extra windows
   /// </summary>
   public class ExtraWindowCount
   {
      /// <summary>
      /// Maximum number of Graph Chart windows
      /// </summary>
      public const int MAXGRAPHICCHARTWINDOWS = 4;
      /// <summary>
      /// Maximum number of Exam Comparision windows
      /// </summary>
      public const int MAXEXAMCOMPARISONWINDOWS = 4;

      /// <summary>
      /// Member variable containing number of Exam Comparison windows
      /// </summary>
      private static int m_ECWindowCount;

      /// <summary>
      /// Member variable containing number of Graph Chart windows
      /// </summary>
      private static int m_GCWindowCount;
      
      /// <summary>
      /// Can we add a Graph Chart window
      /// </summary>
      /// <returns>true if Graph Chart windows have not reached their limit, false otherwise.</returns>
      public static bool CanAddGCWindow()
      {
         // The check and the later increment are separate calls, so a caller must check and then
         // increment; nothing here reserves a slot between the two.
         return m_GCWindowCount < MAXGRAPHICCHARTWINDOWS;
      }

      /// <summary>
      /// Can we add an Exam Comparison window
      /// </summary>
      /// <returns>true if Exam Comparison windows have not reached their limit, false
      /// otherwise</returns>
      public static bool CanAddECWindow()
      {
         return m_ECWindowCount < MAXEXAMCOMPARISONWINDOWS;
      }

      /// <summary>
      /// Notify that we have opened an Exam Comparison window
      /// </summary>
      public static void OnIncrementECWindowCount()
      {
         // The count is static and shared by every caller in the process; there is no upper clamp,
         // so incrementing without checking can exceed the maximum.
         m_ECWindowCount += 1;
      }

      /// <summary>
      /// Notify that we have closed an Exam Comparison window
      /// </summary>
      public static void OnDecrementECWindowCount()
      {
         // Decrementing past zero is clamped, so an extra close notification leaves the count at 0
         // rather than negative, which would otherwise allow more than the maximum windows.
         m_ECWindowCount -= 1;
         if (m_ECWindowCount < 0)
         {
            m_ECWindowCount = 0;
         }
      }

      /// <summary>
      /// Notify that we have opened a GC window.
      /// </summary>
      public static void OnIncrementGCWindowCount()
      {
         m_GCWindowCount += 1;
      }

      /// <summary>
      /// Notify that we have closed a GC window
      /// </summary>
      public static void OnDecrementGCWindowCount()
      {
         m_GCWindowCount -= 1;
         if (m_GCWindowCount < 0)
         {
            m_GCWindowCount = 0;
         }
      }
   }
}
