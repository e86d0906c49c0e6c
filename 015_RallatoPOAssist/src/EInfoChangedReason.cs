namespace Rallato.POAssist
{
    /// <summary>
    /// Reserved at 0 keeps a default-initialised value distinct from Undefined.
    /// </summary>
    public enum EInfoChangedReason
    {
        Reserved = 0,
        Undefined = 1,
        ObjectRefreshed = 2,
        ObjectCleared = 3,
        NewObjectSelected = 4,
        SpecificDataModified = 5,
        ObjectAdded = 6,
        ObjectDeleted = 7,
        ObjectModified = 8,

        // The names the programs use for the same reasons.
        Cleared = ObjectCleared,
        Loaded = NewObjectSelected,
        Updated = ObjectRefreshed,
        DaoUpdated = SpecificDataModified
    }

    /// <summary>
    /// Gives finer detail to accompany an EInfoChangedReason; 0 is Reserved so an unset value is
    /// detectable.
    /// </summary>
    public enum EPOAEventSpecifics
    {
        Reserved = 0,
        NoAdditionalInfo = 1,
        PrimPermChange = 2,
        ChangedItemsNotSpeficied = 3,
        NewItemsAdded = 4,
        ExistingItemRemoved = 5,
        ExistingItemModified = 6,
        RelatedReferralChanged = 7,
        ToothInMouthChanged = 8,
        Refresh = 9,

        // The names the clinical-notes controls use for the same specifics.
        ItemsInserted = NewItemsAdded,
        ItemsDeleted = ExistingItemRemoved
    }
}
