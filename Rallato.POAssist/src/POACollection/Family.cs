using Rallato.Common;
using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Shared;
using System.Collections.Generic;

namespace Rallato.POAssist.POACollection
{
	/// <summary>
	/// Holds the patients that share a guarantor, loaded once when the object is built.
	/// </summary>
	public class Family : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
	{
		/// <summary>
		/// A <code>Patient</code> object to store when we are creating
		/// a <code>Family</code> using a patient file.
		/// </summary>
		private Patient _loader;
		private List<Patient> _familyArray;
		/// <summary>
		/// Constructor used to create a new <code>Family</code> by
		/// its guarantors patient id.
		/// </summary>
		/// <param name="guarantorId">Guarantors internal patient id.</param>
		public Family(int guarantorId) {
			this.LoadFamily(guarantorId);
		}

		/// <summary>
		/// Constructor used to create a new <code>Family</code> by using
		/// a <code>Patient</code> object.
		/// </summary>
		/// <param name="loader"><code>Patient</code> object that will be used by this
		/// class to obtain the guarantors internal patient id.</param>
		internal Family(Patient loader) {
			this._loader = loader;
			this.LoadFamily(loader.GuarantorId);
			// Swaps the freshly loaded copy of the loader patient for the loader itself, so the
			// family and the caller share one Patient object.
			this.UpdateMemberReference(loader);
		}

		private bool _updateFamilyMembers;
		internal Family(Patient loader, bool updateFamilyMembers)
			: this() {
				// The flag is set before the family is loaded, so it applies to that load.
				_updateFamilyMembers = updateFamilyMembers;
				this._loader = loader;
				this.LoadFamily(loader.GuarantorId);
				this.UpdateMemberReference(loader);
			}
		/// <summary>
		/// Private constructor used to create a new class without information.
		/// </summary>
		private Family() { }

		#region Properties
		/// <summary>
		/// Getter for the array of patient objects that represent
		/// the members of this family.
		/// </summary>
		public Patient[] Members {
			get {
				if (this._familyArray != null) {
					return this._familyArray.ToArray();
				} else {
					return null;
				}
			}
		}


		/// <summary>
		/// Returns an array of active patients associated with the guarantor id.
		/// </summary>
		public Patient[] ActiveMembers {
			get {
				List<Patient> activePatients = new List<Patient>();
				// Throws when the family has been cleared, because Members is then null.
				foreach (Patient p in this.Members) {
					if (p.Status != Rallato.PORep.EPatientStatus.Deleted) {
						activePatients.Add(p);
					}
				}
				return activePatients.ToArray();
			}
		}
		#endregion

		#region Internal POAssist Functions (Private for sandboxing)

		/// <summary>
		/// This function is to be used internally by the load members function in the
		/// Patient class. This idea is to keep every Patient in the application using
		/// the same memory reference. In the absence of a backwards reference this funciton
		/// is simply meant to replace the member loaded by the LoadFamilyMember Function
		/// with the reference to the Patient who started the load call.
		/// </summary>
		/// <remarks>
		/// This function is called internally by the <code>LoadFamilyMembers</code>
		/// function in the <code>Rallato.POAssist.POACollection.Patient</code> class.
		/// </remarks>
		/// <param name="replaceWithMyReference">Patient to use in place of
		/// the members identified by it's PatientId.</param>
		internal void UpdateMemberReference(Patient replaceWithMyReference) {
			// Only the first match from the end is replaced; the list is assumed to hold each
			// PatientId once.
			for (int i = this._familyArray.Count; i-- > 0; ) {
				if (this._familyArray[i].PatientId == replaceWithMyReference.PatientId) {
					this._familyArray[i] = replaceWithMyReference;
					break;
				}
			}
		}

		/// <summary>
		/// Function that will load the patients in this family.
		/// </summary>
		/// <param name="guarantorId"></param>
		private void LoadFamily(int guarantorId) {
			EntityCollection<PatientRecord> family = PatientRecord.LoadFamily(guarantorId);
			_familyArray = new List<Patient>();
			foreach (PatientRecord pr in family) {
				// When this flag is set, members are built with a reference to this family;
				// otherwise the one-argument Patient constructor is used.
				if (_updateFamilyMembers) {
					_familyArray.Add(new Patient(pr, this));
				}
				else {
					_familyArray.Add(new Patient(pr));
				}
			}
		}
		#endregion

		#region IPOAssist Members
		/// <summary>
		/// Nonstandardized implementation for POAssist events.
		/// </summary>
		/// <remarks>
		/// This event was not moved the full event realm,
		/// because of complications. It was decided that
		/// the complications outweighted the reward. -5/11/05
		/// </remarks>
		public event InfoChanged InfoChangedEvent;
		/// <summary>
		/// Function that fires the <code>InfoChanged</code> event
		/// </summary>
		/// <param name="e"><code>POAEventArgs</code> arguments to send with the
		/// event. this usually contains the <code>EInfoChangedReason</code> enum
		/// that specifies what the event is for.</param>
		public void OnInfoChanged(POAEventArgs e) {
			if (this.InfoChangedEvent != null) {
				this.InfoChangedEvent(this, e);
			}
		}

		/// <summary>
		/// Clears the members of this object and optionally fires an
		/// infochanged event with the reason of
		/// <see cref="Rallato.POAssist.EInfoChangedReason.ObjectCleared"/>.
		/// </summary>
		/// <param name="FireClearEvent">Whether or not to fire the
		/// infochanged event with the reason of
		/// <see cref="Rallato.POAssist.EInfoChangedReason.ObjectCleared"/>.</param>
		public void Clear(bool FireClearEvent) {
			this._loader = null;
			// Clearing leaves the object empty for good, since Refresh does not reload the family.
			this._familyArray = null;
			if (FireClearEvent) {
				this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
			}
		}

		/// <summary>
		/// Refreshes the data in this object as if it just loaded (lazy load).
		/// </summary>
		/// <remarks>
		/// Clears the members of this object and fires an infochanged event 
		/// with the reason of
		/// <see cref="Rallato.POAssist.EInfoChangedReason.ObjectRefreshed"/>.
		/// </remarks>
		public void Refresh() {
			this.Refresh(null);
		}

		/// <summary>
		/// Refreshes the data in this object as if it just loaded (lazy load).
		/// </summary>
		/// <remarks>
		/// Clears the members of this object and fires an infochanged event 
		/// with the reason of
		/// <see cref="Rallato.POAssist.EInfoChangedReason.ObjectRefreshed"/>.
		/// </remarks>
		/// <param name="con">This parameter is ignored.</param>
		public void Refresh(Connection con) {
			if (this._loader != null) {
				// These guarantor ids are read and dropped; Refresh reloads nothing and only
				// raises the event.
				int guarantorId = (int) this._loader.GuarantorId;
			} else if (this._familyArray != null && this._familyArray.Count > 0) {
				int guarantorId =(int) this._familyArray[0].GuarantorId;
			}
			this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}

		#endregion
		#region IPOAssistInfoChanging Members
		/// <summary>
		/// An event that is fired just before the loading or changing of POAsssit info.
		/// </summary>
		public event CancelablePOAssistEventHandler InfoChangingEvent;
		/// <summary>
		/// Fires the event to notify any subscribers that POAssist info is
		/// about to change or be lazy loaded.
		/// </summary>
		/// <param name="e">Event arguments object that can cancel firing of the event, or store the reason</param>
		public void OnInfoChanging(POAssistCancelEventArgs e) {
			if (this.InfoChangingEvent != null) {
				this.InfoChangingEvent(this, e);
			}
		}
		#endregion


	}
}
