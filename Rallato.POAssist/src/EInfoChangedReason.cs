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
        DaoUpdated = SpecificDataModified,

        // Reasons with no counterpart above.
        Filter = 9,
        SuspendViews = 10,
        DatabaseEvent = 11,
        TeethSpacesTransparencyChanged = 12,

        // The names the clinical-notes, progress, presenter, planner and chart parts use.
        infoInitialized = NewObjectSelected,
        infoObjectModified = ObjectModified,
        infoUpdated = ObjectRefreshed,
        SaveToDb = ObjectModified,
        Saved = ObjectModified,
        Patient = NewObjectSelected,
        AddItem = ObjectAdded,
        DataModification = SpecificDataModified,
        FilterChanged = Filter,
        ObjectRemoved = ObjectDeleted,
        NewObject = ObjectAdded,
        CurrentObjectChanged = NewObjectSelected,
        CompositeListChanged = SpecificDataModified,
        InfoDeleted = ObjectDeleted,
        InfoLoaded = NewObjectSelected,
        InfoRefreshed = ObjectRefreshed,
        EVENT_PATIENT_SELECTED = NewObjectSelected,
        EVENT_PATIENT_DESELECTED = ObjectCleared,
        PatientChanged = NewObjectSelected,
        FullUpdate = ObjectRefreshed,
        DataUpdate = ObjectModified,
        PartialUpdate = SpecificDataModified,
        MouthReseted = ObjectCleared,
        Modified = ObjectModified,
        PatientCleared = ObjectCleared,
        PatientModified = ObjectModified,
        NewPatientSelected = NewObjectSelected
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
        ItemsDeleted = ExistingItemRemoved,

        // The change concerns a clinical note.
        ClinicalNoteContainer = 10,
        // The change concerns a procedure item of the progress notes.
        PNProcItem = 11,

        // The names the clinical-notes, progress, presenter and chart parts use.
        objectAdded = NewItemsAdded,
        objectRemoved = ExistingItemRemoved,
        objectModified = ExistingItemModified,
        Insert = NewItemsAdded,
        Delete = ExistingItemRemoved,
        Added = NewItemsAdded,
        Removed = ExistingItemRemoved,
        ON_UPDATE = ExistingItemModified,
        ON_DELETE = ExistingItemRemoved,
        UpdateSpecific = ExistingItemModified,
        TeethModified = ToothInMouthChanged
    }
}
