/*
 * Holds CNTemplate wrappers for the loaded template records, sorted with CNTemplate's default
 * comparer. RegenerateTemplatePositions renumbers the templates in their current list order and
 * saves each one.
 */
using System;
using System.Collections.Generic;
using Rallato.Common;
using Rallato.PORep.CNSupport;
using Pelnero.Tracing;
using Rallato.Persist;

namespace Rallato.POAssist.CNSupport {
    internal class CNTemplateArray : List<CNTemplate> {
        /// <summary>
        /// Gap between consecutive positions handed out by RegenerateTemplatePositions.
        /// </summary>
        internal const short PLACEMENTSPACER = 10;
        

        internal CNTemplateArray(bool populateWithAllRecords): base() {
			RallatoTracer.StartTimer("CNTemplateArray-Constructor");
			if (populateWithAllRecords) {
				RallatoTracer.StartTimer("CNTemplateArray-LoadAll");
				EntityCollection<CNTemplateRecord> props = EntityCollection<CNTemplateRecord>.LoadAll();
				RallatoTracer.StopTimer("Time spent in CNTemplateArray LoadAll");
				foreach (CNTemplateRecord prop in props) {
					this.Add(new CNTemplate(prop));
				}
			}
            if (this.Count > 0) {
                 this.Sort();
            }
			RallatoTracer.StopTimer("Time spent in CNTemplateArray Constructor");
        }

        internal void Resort() {
            this.Sort();
        }

        internal void RegenerateTemplatePositions() {
			// Cache events are suspended while templates are saved, and resumed after the loop,
			// even when an exception has been caught.
			RallatoSysCache.ClinicalNoteTemplates.SuspendEvents();
			try {
				// With three templates in the list, their positions become 10, 20 and 30, in list
				// order.
				int position = PLACEMENTSPACER;
				foreach (CNTemplate template in this) {
					template.Position = (short) position;
					position += PLACEMENTSPACER;
					template.DbUpdate();
				}
			}
			catch (Exception e) {
				System.Console.WriteLine("Error in generation of template positions" + e.Message);
			}
			RallatoSysCache.ClinicalNoteTemplates.ResumeEvents();
        }
    }
}
