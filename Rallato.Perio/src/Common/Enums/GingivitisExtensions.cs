/*
 * Maps each EGingivitisCause value to a descriptive sentence, and any other value to an empty
 * string.
 */
using System;

namespace Rallato.Perio.Common.Enums
{
   internal static class GingivitisExtensions
   {
      /// <summary>
      /// Called as value.ToString(), the enum's own ToString wins, so this text is reached only
      /// through GingivitisExtensions.ToString(value).
      /// </summary>
      public static string ToString( this EGingivitisCause gingivitis )
      {
         switch ( gingivitis )
         {
            case EGingivitisCause.Associated:
               return "Associated with dental biofilm alone";
            case EGingivitisCause.Mediated:
               return "Mediated by systemic or local risk factors";
            case EGingivitisCause.DrugInduced:
               return "Drug-induced gingival enlargement";
            default:
               return String.Empty;
         }
      }
   }
}
