/*
 * Describes the patient a transaction belongs to: identifiers, guarantor and family links,
 * providers, status, address and several name formats. Through IDocumentAttachmentEntity it also
 * takes part in document attachment.
 */
using System.Collections.Generic;
using Rallato.Common.Documents;
using Rallato.Common.Patient;
using Rallato.PORep;

namespace Rallato.POAssist.Account
{
    public interface ITransactionPatient : IDocumentAttachmentEntity
    {
        string PatientIdentifier { get; }

        IEnumerable<ITransactionPatient> FamilyList { get; }

        int PatientId { get; }
        int GuarantorId { get; }

        string PrimaryProviderId { get; }
        string SecondaryProviderId { get; }

        /// <summary>
        /// Guarantor and FamilyList return this same interface, so an account's patients can be
        /// walked without knowing the concrete type.
        /// </summary>
        ITransactionPatient Guarantor { get; }

        bool IsGuarantor { get; }

        string Name_LFMP_Chart { get; }

        string Name_LFMP_Chart_WithStatusMarks { get; }

        string Name_LFM { get; }

        string Name_FML { get; }

        EPatientStatus Status { get; }

        Address Address { get; }
    }
}
