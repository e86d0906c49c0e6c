using System;
using Rallato.Persist.Common;

namespace Rallato.Common.eDexEntities
{
	/// <summary>A stored contact of the contact list (rolodex).</summary>
	public interface IRallatoContact
	{
	}

	/// <summary>
	/// A stored contact category: its description, color, reserved type (ECategoryReservedType as
	/// an int), whether its contacts are searched, and its image; it is updated and deleted in the
	/// database.
	/// </summary>
	public interface IRallatoContactCategory
	{
		int ContactCategoryId { get; set; }
		DateTime ModifiedTime { get; set; }
		string Description { get; set; }
		int RGBColor { get; set; }
		int ReserveType { get; set; }
		bool IncludeInSearches { get; set; }
		int ImageIndex { get; set; }
		bool Update();
		bool Delete(IConnection con);
	}
}
