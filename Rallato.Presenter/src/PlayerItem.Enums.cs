/*
 * Enumerates image slots, origins and content types for player items. The origin and type enums
 * use byte storage and start with Undefined, so a zeroed value means unset.
 */
namespace Rallato.Presenter
{
    /// <summary>
    /// This enum has no Undefined member, so its default value is Charting.
    /// </summary>
    public enum EPlayerItemImageIndex
    {
        Charting,
        ChartArch,
        ChartArch3,
        InsuranceBenefits,
        InformedConsent,
        CaseDetial,
        Image,
        SnapShot,
        Topic,
        Default,
        Movie
    }

    public enum EPlayerItemOrigin : byte
    {
        Undefined,
        Image,
        SnapShot,
        PatEducation,
        CaseOutline,
        Movie
    }

    public enum EPlayerItemType : byte
    {
        Undefined,
        Image,
        SnapShot,
        Topic,
        ChartArch,
        ChartArch3,
        Charting,
        InsuranceBenefits,
        CaseDetial,
        InformedConsent,
        Movie
    }
}
