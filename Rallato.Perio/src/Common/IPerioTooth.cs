using Rallato.Perio.Common.Enums;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPerioTooth.
	/// 
	/// Architecture Note:
	///  Ideally the required data values would not be accessible to the client.
	///		instead each button would have a reference to the ToothSide, and the values
	///		would be retrieved from it.  That way different geometries of tooth data can
	///		be supported in the future.
	///</summary>
	public interface IPerioTooth
	{
		// Site Level Information
		ISite GetSite(SiteLocationDentistPOV site);
		ISite GetSite(ToothSide side, Laterality laterality);
		ISite GetSite(ToothSide side, DentalLaterality laterality);
		byte ToothPosition { get; set; }

		ToothNumberingType ToothType { get; set;}
		DentistPOV DentistPOVSide { get;}
		
		//Geographic location
		int Quadrant { get; }
		int Sextant { get; }
	
            
		// Tooth Level Information
		byte Mobility { get; set; }          // in terms system: 0 is loose, 1 is right,, 3 and 4 are reserved
		PlaqueEnum Plaque { get; set; }
		BoneLossEnum BoneLoss { get; set; }
		
		// These booleans keep track of if someone has
		// interacted with these values
		bool MobilityBlank { get; set; }
		bool PlaqueBlank { get; set; }
		bool BoneLossBlank { get; set; }
	
		event ToothChangedHandler ToothChanged;
	}
}
