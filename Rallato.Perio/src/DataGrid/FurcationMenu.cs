using System.Windows.Forms;

namespace Rallato.Perio.DataGrid
{
	/// <summary>
	/// Summary description for FurcationMenu.
	/// </summary>
	public class FurcationMenu
	{
		/// <summary>
		/// The class has no members beyond this empty constructor.
		/// </summary>
		public FurcationMenu()
		{

		}
	}
}
