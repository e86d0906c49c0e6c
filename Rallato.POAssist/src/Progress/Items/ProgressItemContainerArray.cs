using Rallato.Persist;
using System;
using System.Collections;
using System.Collections.Generic;
using Rallato.Common;
using Rallato.Common.Claims;
using Rallato.Common.Progress;
using PP = Rallato.POAssist.Progress;
using PORep = Rallato.PORep;

namespace Rallato.POAssist.Progress.Items
{
    /// <summary>
    /// Dummy class to act as a base for a pseudo-factory when
    /// calling the common constructor to build an ECA class.
    /// </summary>
    public sealed class ProgressItemContainerArray : System.Collections.Generic.List<IProgressItemContainer>
    {
        internal ProgressItemContainerArray() { }
        /// <summary>
        /// The container-list constructor adds its containers directly; the IList constructor
        /// forwards to AddEntityCollectionElements to build containers from records.
        /// </summary>
        internal ProgressItemContainerArray(List<IProgressItemContainer> ec)
        {
            this.AddRange(ec);
        }
        internal ProgressItemContainerArray(IList ec)
        {
            this.AddEntityCollectionElements(ec);
        }

        /// <summary>
        /// Adds a collection to our base class, assuming it begins with an uninitialized Entity.
        /// </summary>
        /// <param name="ec"></param>
        internal void AddEntityCollectionElements(IList ec)
        {
            //Will be no collision if EntityCollection since it is an IList anyway.
            foreach (object o in ec)
            {
                // Each record maps to one container by its runtime type. Any other type leaves
                // this null and is skipped without error, so an unknown record is dropped silently
                // instead of throwing.
                IProgressItemContainer ipic = null;
                if (o is PORep.Progress.ProcedureRecord)
                {
                    // Procedures built here always get the default claim insurance type, so
                    // callers that need a specific type must build the container themselves.
                    ipic = new ProcedureContainer((PORep.Progress.ProcedureRecord)o, default(EClaimInsType));
                }
                else if (o is PORep.Progress.ClinicalNoteRecord)
                {
                    ipic = new ClinicalNoteContainer((PORep.Progress.ClinicalNoteRecord)o);
                }
                else if (o is PORep.Progress.PerioRecord)
                {
                    ipic = new PerioExamContainer((PORep.Progress.PerioRecord)o);
                }
                else if (o is PORep.Referral.ReferralActsRecord)
                {
                    ipic = new ReferralContainer((PORep.Referral.ReferralActsRecord)o);
                }

                if (ipic != null)
                    this.Add(ipic);
            }
        }
    }
}
