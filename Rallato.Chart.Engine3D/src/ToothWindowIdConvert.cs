using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;

using Rallato.Common.Mouth;

namespace Rallato.Chart.Engine3D
{
	#region ToothWindowIdConvert internal static class

	/// <summary>
	/// Converts tooth window numbers to chart tooth numbers; it only has static members.
	/// </summary>
	internal class ToothWindowIdConvert
	{
		/// <summary>
		/// Indexed by window number, where -1 means no primary tooth. Windows 3..12 map to 33..42,
		/// and windows 19..28 map to 43..52.
		/// </summary>
		static private int [] ToothWindowToPrimaryToothNumberMapping = 
			{	-1, -1, -1, 33, 34, 35,
				36, 37, 38, 39, 40, 41,
				42, -1, -1, -1, -1, -1,
				-1, 43, 44, 45, 46, 47,
				48, 49, 50, 51, 52, -1, -1, -1	} ;

		/// <summary>
		/// Indexed by a primary number minus 33, so it covers 33..52.
		/// </summary>
		static private int [] ToothWindowToPermanentToothNumberMapping = 
			{	1, 2, 5, 6, 7, 8, 9, 10, 11, 12, 
				19, 20, 21, 22, 23, 24, 25, 26, 30, 31 } ;

		//no public constructor
		private ToothWindowIdConvert()
		{
		}

		/// <summary>
		/// The windows of the permanent teeth follow the 32 places: window 0 is 33, window 31 is 64.
		/// The World takes the tooth's slot back as the number minus one minus 32.
		/// </summary>
		public static int ToPermanent(short ToothWinNumber)
		{
			return ToothWinNumber + 33;
		}

		public static int ToPrimary (short ToothWinNumber)
		{
			// A number at or past the end of the table gives -1.
			if ( ToothWinNumber >= ToothWindowToPrimaryToothNumberMapping.Length )
			{
				return -1;
			}

			return ToothWindowToPrimaryToothNumberMapping [ToothWinNumber];
		}

		public static int To(EDentitionState dentition, short ToothWinNumber)
		{
			if( dentition == EDentitionState.PERMANENT )
			{
				return ToPermanent(ToothWinNumber);
			}

			if( dentition == EDentitionState.PRIMARY )
			{
				return ToPrimary(ToothWinNumber);
			}
			
			// A dentition that is neither permanent nor primary gives -1.
			return -1;
		}

		// converting from primary window tooth numbers
		// to permanent tooth numbers
		public static int PrimaryToPermanent(short ToothWinNumber)
		{
			// For example, 33 gives 1, 42 gives 12 and 43 gives 19.
			return ToothWindowToPermanentToothNumberMapping[ToothWinNumber-33];
		}
	}//ToothWindowIdConvert

	#endregion

}//namespace Rallato.Chart.Engine3D
