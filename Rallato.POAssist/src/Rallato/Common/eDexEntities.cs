namespace Rallato.Common.eDexEntities
{
    /// <summary>
    /// The kind of a contact's phone number; Preferred marks the number to call first.
    /// </summary>
    public enum PhoneType
    {
        Unspecified = 0,
        Preferred = 1,
        Work = 2,
        Fax = 3,
        Mobile = 4,
    }

    /// <summary>
    /// The reserved categories the patient contacts are filed under by patient status; other
    /// categories are user defined.
    /// </summary>
    public enum ECategoryReservedType
    {
        NotReserved = 0,
        PatientReservedPatientOrNonPatient = 1,
        PatientReservedNonPatient = 2,
        PatientReservedDeceased = 3,
        PatientReservedNotYetHappy = 4,
    }

    /// <summary>A phone number as the contact list shows it.</summary>
    public interface IPhoneDisplayable
    {
        PhoneType PhoneType { get; set; }
        string Number { get; set; }
    }

    /// <summary>An address as the contact list shows it.</summary>
    public interface IAddressDisplayable
    {
        string Street1 { get; set; }
        string Street2 { get; set; }
        string City { get; set; }
        string State { get; set; }
        string Zip { get; set; }
        string CityStateZip();
        string MakeSearchString();
    }

    /// <summary>A contact category as the contact list shows it.</summary>
    public interface IContactCategoryDisplayable
    {
        string Description { get; set; }
        System.Drawing.Color Color { get; }
        int ImageIndex { get; set; }
    }

    /// <summary>One entry of the contact list (rolodex).</summary>
    public interface IRoloListDisplayable
    {
        IAddressDisplayable Address { get; }
        IContactCategoryDisplayable CType { get; }
    }
}

namespace Rallato.Common
{
    /// <summary>
    /// The kind of link an entity link record stores (kept in a byte).
    /// </summary>
    public enum EntityLinkType : byte
    {
    }
}

namespace Rallato.Common.Misc
{
    /// <summary>
    /// The kind of health-history entry an alert comes from.
    /// </summary>
    public enum HHTYPE : short
    {
    }
}
