/*
 * Builds a list of CNPrompt wrappers, one for each CNPromptRecord loaded from storage, but only
 * when the constructor is asked to populate it. Tracer timers time the load and the whole
 * constructor.
 */
using System.Collections.Generic;
using Rallato.PORep.CNSupport;
using Pelnero.Tracing;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.POAssist.CNSupport
{
    internal class CNPromptArray : List<CNPrompt> {

        internal CNPromptArray(bool populateWithAllRecords): base() {
			RallatoTracer.StartTimer("CNPromptArray-Constructor");
			// With false, the list starts empty.
			if (populateWithAllRecords) {
				RallatoTracer.StartTimer("CNPromptArray-LoadAll");
				EntityCollection<CNPromptRecord> prompts = EntityCollection<CNPromptRecord>.LoadAll();
				RallatoTracer.StopTimer("Time spent in CNPromptArray LoadAll");
				foreach (CNPromptRecord prompt in prompts) {
					this.Add(new CNPrompt(prompt));
				}
            }
			RallatoTracer.StopTimer("Time spent in CNPromptArray Constructor");
        }
    }
}
