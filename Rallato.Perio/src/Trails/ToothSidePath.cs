using System;
namespace Rallato.Perio.Trails{

	/// <summary>
	/// One tooth and side paired with the measurement path to walk there.
	/// </summary>
	public class ToothSidePath : Rallato.Perio.Common.IToothSidePath{

		private byte _toothPosition;
		private Rallato.Perio.Common.IPath _thePath;
		private Rallato.Perio.Common.ToothSide _side;

		/// <summary>
		/// Position 0 and Side None mark an unset entry; ThePath stays null until assigned.
		/// </summary>
		public ToothSidePath(){
			ToothPosition = 0;
			ThePath = null;
			Side = Rallato.Perio.Common.ToothSide.None;
		}//ToothSidePath

		public ToothSidePath(byte toothPosition, Rallato.Perio.Common.ToothSide side, Rallato.Perio.Common.PathName pathName){
			ToothPosition = toothPosition;
			Side = side;
			// The path is fetched once here; later changes to that path name are not picked up.
			ThePath = PathManager.GetPath(pathName);
		}//ToothSidePath

		//private methods and properties ---------------------------------------------

		private Rallato.Perio.Common.IPathManager PathManager{
			get{
				return Rallato.Perio.Trails.PathManager.GetPathManager();
			}
		}//PathManager


		//instance properties --------------------------------------------------------

		/// <summary>
		/// 1-32 for teeth from upper right port molar (1), through upper central
		/// incisors (9,24), and for lower (17 - 32).
		/// </summary>
		public byte ToothPosition{
			get{
				return _toothPosition;
			}

			set{
				_toothPosition = value;
			}
		}//ToothPosition
 
		/// <summary>
		/// Path for this tooth/side combination
		/// </summary>
		public Rallato.Perio.Common.IPath ThePath{
			get{
				return _thePath;
			}

			set{
				_thePath = value;
			}
		}//ThePath

		/// <summary>
		/// Facial or Lingual/Palatal
		/// </summary>
		public Rallato.Perio.Common.ToothSide Side{
			get{
				return _side;
			}
			set{
				_side = value;
			}
		}//Side

		/// <summary>
		/// Returns String version of Side - could be used in data
		/// retrieval functions.
		/// </summary>
		public string SideString{
			get{
				// Every side other than Facial, including None, yields "L".
				return (Side == Rallato.Perio.Common.ToothSide.Facial)? "F": "L";
			}
		}
	}//SidePath
}
