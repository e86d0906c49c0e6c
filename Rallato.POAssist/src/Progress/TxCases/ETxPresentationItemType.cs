/*
 * Byte-sized codes for the kinds of items a treatment presentation can hold, from arch, model and
 * chart views to images, case details, consent, insurance benefit and patient-education topics.
 * ArchView is 0, so a default value reads as ArchView.
 */
using Rallato.POAssist.Documents;

namespace Rallato.POAssist.Progress.TxCases
{
    /// <summary>
    /// Indicates type of item represented by instance of ITxPresentationItemBase interface.
    /// </summary>
    public enum ETxPresentationItemType : byte
    {
        ArchView            = 0x00,
        ModelView           = 0x01,
        ChartView           = 0x02,
        ImageMostRecent     = 0x03,
        ImageAffectedTeeth  = 0x04,
        CaseDetails         = 0x05,
        InformedConsent     = 0x06,
        InsuranceBenefit    = 0x07,
        PatientEducationTopic = 0x08,
        IndPatientEducationTopic = 0x09,
        Image               = 0x0A,
    }
}
