/*
 * Fixed label arrays for tooth paint types, measurement kinds and tooth styles. The readonly
 * modifier fixes only each array reference, so individual elements can still be reassigned.
 */
namespace Rallato.Perio.VisualPreferencesNS
{
    internal class DisplayStringTypes
    {
        /// <summary>
        /// The 22 labels run in this order: five restoration types with Solid, Hatched and Outline
        /// variants each, then two impaction directions, two implant forms, and three single
        /// entries.
        /// </summary>
        readonly static public string[] PaintTypeStrings = new string[] 
        {
            "3/4 Crown - Solid",
            "3/4 Crown - Hatched",
            "3/4 Crown - Outline",
            "Bridge - Solid",
            "Bridge - Hatched",
            "Bridge - Outline", 
            "Bridge Retainer Crown - Solid", 
            "Bridge Retainer Crown - Hatched", 
            "Bridge Retainer Crown - Outline", 
            "Crown - Solid",
            "Crown - Hatched",
            "Crown - Outline",
            "Denture - Solid",
            "Denture - Hatched",
            "Denture - Outline",
            "Impacted - Distal",
            "Impacted - Mesial",
            "Implant - Cylinder", 
            "Implant - Blade", 
            "Pins",
            "Posts", 
            "Unerupted",
         };

        /// <summary>
        /// The eight labels are listed in the same order as the eight options that the
        /// TempMockMeasurements constructor sets.
        /// </summary>
        readonly static public string[] ShowMeasurementStrings = new string[] 
        {
            "Bleeding",
            "Suppruation",
            "Gingival Margin",
            "Clinical Attachment Level",
            "Mucogingival Junction",
            "Mobility",
            "Furcation",
            "Probing Depth",
         };

        /// <summary>
        /// Five tooth drawing styles.
        /// </summary>
        readonly static public string[] ToothStyleStrings = new string[] 
        {
            "Shaded",
            "Light Shaded",
            "Shaded Grey",
            "Outline",
            "Colored Outline",
        };
      
    }
}
