namespace Rallato.POAssist.Documents
{
    /// <summary>
    /// Enumerates possible types for logic to be applied to filter.
    /// </summary>
    public enum EFilterMode
    {
        /// <summary>
        /// Undefined filter mode
        /// </summary>
        Invalid = 0x00,
        /// <summary>
        /// Retrieves a single entity based on key provided
        /// </summary>
        BySingleEntity,
        /// <summary>
        /// Retreives entity range restricted by two key values
        /// </summary>
        ByEntitySearchRange,
        /// <summary>
        /// Retrieved entity and all of its dependandts, i.e. in case of Telephone record,
        /// all records for both current Patient and all Family members are retrieved.
        /// </summary>
        ByFamily
    }
}
