namespace Rallato.Shared.Nondb { public static class DateUtilities { public static string DateToString(System.DateTime d) { return d.ToShortDateString(); } } }
