using System;
using System.Collections.Generic;
using Rallato.PORep.CNSupport;
using Pelnero.Tracing;
using Rallato.Persist;


namespace Rallato.POAssist.CNSupport {
    
    
    
    
    /// <summary>
    /// A list of note categories kept sorted by Position.
    /// </summary>
    internal class CNCategoryArray : List<CNCategory>, IComparer<CNCategory> {
        
        
        
        internal CNCategoryArray(CNTemplate[] existingTemplates): base() {
			RallatoTracer.StartTimer("CNCategoryArray-Constructor");
			RallatoTracer.StartTimer("CNCategoryArray-LoadAll");
			EntityCollection<CNCategoryRecord> cats = CNCategoryRecord.LoadAllTemplateCategories();
			RallatoTracer.StopTimer("Time spent in CNCategoryArray LoadAll");
			foreach (CNCategoryRecord cat in cats) {
                // Each category is built with the existing templates passed in.
                this.Add(new CNCategory(cat, existingTemplates));
            }
            this.Sort(this);    // Sort by whatever Compare says to sort by
			RallatoTracer.StopTimer("Time spent in CNCategoryArray Constructor");
        }
        #region IComparer Members
        /// <summary>
        /// Function to compare the positions of two categories
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>0 if they have the same position, -1 if x comes first, 1 if y comes first</returns>
        public int Compare(CNCategory x, CNCategory y) {
            // Categories with equal positions compare as 0, and List.Sort is not stable, so their
            // relative order can change between sorts.
            if (x.Position == y.Position) {
                return 0;
            }
            if (x.Position < y.Position) {
                return -1;
            }
            return 1;
        }
        #endregion

        public void Resort() {
            this.Sort(this);
        }

        public short GetLastCategoryPosition() {
            if (this.Count > 0) {
                // Re-sorting first makes sure the last item holds the highest position, even if
                // positions changed since loading.
                this.Resort();
                return this[this.Count - 1].Position;
            }
            return 0;
        }
    }
}
