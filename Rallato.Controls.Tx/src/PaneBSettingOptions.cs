/*
 * Keeps one user's display options for a treatment-plan pane: a set of on/off view flags plus an
 * alternate fee schedule id and name. Each value lives in a bindable element, so UI controls can
 * bind to the elements while other code reads and writes plain properties. LoadFromCustFile and
 * SaveToCustFile pass this object to Customization for the logged-in user. ApplyResourceSetting
 * and GetSaveSetting convert between the properties and a CustomizerCollection keyed by
 * descriptive strings. After a load, every element is re-notified so bound controls show the
 * restored values.
 */
using Rallato.Customizer;
using Rallato.Shared.Legacy;

namespace Rallato.Controls.Tx
{
	public class PaneBSettingOptions : ICustomizable
	{
		/// <summary>
		/// Constant key returned by LookupKey, so every instance reports the same key to the
		/// customizer.
		/// </summary>
		private const string CUST_KEY = "TPPANELB";
		
		/// <summary>
		/// The constructor argument of each flag is its default, and it stays in effect until a
		/// load assigns a stored value. Each flag has a backing element here, a bool property that
		/// reads and writes the element's Value, and an _Element property that exposes the element
		/// itself for binding.
		/// </summary>
		private BindableBoolElement m_View_UseDentalPlanMaximums = new BindableBoolElement(true);
		private BindableBoolElement m_View_ViewTreatmentPlanCaseTotals = new BindableBoolElement(true);
		private BindableBoolElement m_View_ViewTreatmentPlanCaseEstimatedTotals = new BindableBoolElement(true);

		/// <summary>
		/// Procedure-information column flags. Most default to shown, but date entered, procedure
		/// date, notes, other fee, both insurance estimates, pre-estimate and patient-friendly
		/// descriptions default to hidden.
		/// </summary>
		private BindableBoolElement m_View_ProcedureInformation_DateEntered = new BindableBoolElement(false);
		private BindableBoolElement m_View_ProcedureInformation_ProcedureDate = new BindableBoolElement(false);
		private BindableBoolElement m_View_ProcedureInformation_ProcedureCode = new BindableBoolElement(true);
		private BindableBoolElement m_View_ProcedureInformation_Tooth = new BindableBoolElement(true);
		private BindableBoolElement m_View_ProcedureInformation_Surface = new BindableBoolElement(true);
		private BindableBoolElement m_View_ProcedureInformation_Description = new BindableBoolElement(true);
		private BindableBoolElement m_View_ProcedureInformation_ProcedureNotes = new BindableBoolElement(false);
		private BindableBoolElement m_View_ProcedureInformation_ShowAppointmentInfo = new BindableBoolElement(true);		
		private BindableBoolElement m_View_ProcedureInformation_Fee = new BindableBoolElement(true);
		private BindableBoolElement m_View_ProcedureInformation_OtherFee = new BindableBoolElement(false);
		private BindableBoolElement m_View_ProcedureInformation_PatientPortion = new BindableBoolElement(true);
		private BindableBoolElement m_View_ProcedureInformation_PrimaryDentalInsuranceEstimate = new BindableBoolElement(false);
		private BindableBoolElement m_View_ProcedureInformation_SecondaryDentalInsuranceEstimate = new BindableBoolElement(false);
		private BindableBoolElement m_View_ProcedureInformation_PreEst = new BindableBoolElement(false);
		private BindableBoolElement m_View_ProcedureInformation_UsePatientFriendlyDescriptions = new BindableBoolElement(false);

		// Use Alternate fee schedule when estimating with patient friendly descriptions
		private BindableSettingElement m_FeeScheduleId = new BindableSettingElement(true);
		/// <summary>
		/// Both fee schedule elements are given typed values in the constructor, because their
		/// getters cast Value to int and string.
		/// </summary>
		private BindableSettingElement m_FeeScheduleName = new BindableSettingElement(true);

		/// <summary>
		/// Set by LoadFromCustFile and never cleared, so it reports whether a load was ever
		/// started.
		/// </summary>
		private bool m_hasLoaded = false;
		public PaneBSettingOptions() {
			// Seeding 0 and an empty string lets the FeeScheduleId getter unbox an int and the
			// FeeScheduleName getter cast a string before any load. Unboxing a null Value to int
			// would throw.
			m_FeeScheduleId.Value = 0;
			m_FeeScheduleName.Value = "";
		}

		public void LoadFromCustFile()
		{
			// The flag is set before Customization.Apply runs, so it stays true even if Apply
			// throws partway.
			m_hasLoaded = true;
			// Customization.Apply receives this object for the current user. Its
			// ApplyResourceSetting assigns each option through its property.
			Customization.Apply(Password.GetLoggedUserId(), this);
			// Runs after Apply so that bound controls are notified once, with the values that were
			// just restored.
			RetriggerNotifications();
		}
		public void SaveToCustFile()
		{
			// Saves under the same logged-in user id that LoadFromCustFile uses, so a later load
			// reads back what was saved here.
			Customization.Save(Password.GetLoggedUserId(), this);
		}
		public void RetriggerNotifications()
		{
			// Calls ManualNotifyBoundObjectItem on every element, including both fee schedule
			// elements. An option added to this class must also be added here, or this refresh
			// will not reach its bound controls.
			m_View_UseDentalPlanMaximums.ManualNotifyBoundObjectItem();
            m_View_ViewTreatmentPlanCaseTotals.ManualNotifyBoundObjectItem();
            m_View_ViewTreatmentPlanCaseEstimatedTotals.ManualNotifyBoundObjectItem();

			m_View_ProcedureInformation_DateEntered.ManualNotifyBoundObjectItem();
			m_View_ProcedureInformation_ProcedureDate.ManualNotifyBoundObjectItem();
			m_View_ProcedureInformation_ProcedureCode.ManualNotifyBoundObjectItem();
			m_View_ProcedureInformation_Tooth.ManualNotifyBoundObjectItem();
            m_View_ProcedureInformation_Surface.ManualNotifyBoundObjectItem();
            m_View_ProcedureInformation_Description.ManualNotifyBoundObjectItem();
            m_View_ProcedureInformation_ProcedureNotes.ManualNotifyBoundObjectItem();
			m_View_ProcedureInformation_ShowAppointmentInfo.ManualNotifyBoundObjectItem();
            m_View_ProcedureInformation_Fee.ManualNotifyBoundObjectItem();
            m_View_ProcedureInformation_OtherFee.ManualNotifyBoundObjectItem();
            m_View_ProcedureInformation_PatientPortion.ManualNotifyBoundObjectItem();
			m_View_ProcedureInformation_PrimaryDentalInsuranceEstimate.ManualNotifyBoundObjectItem();
			m_View_ProcedureInformation_SecondaryDentalInsuranceEstimate.ManualNotifyBoundObjectItem();
			m_View_ProcedureInformation_PreEst.ManualNotifyBoundObjectItem();
			m_View_ProcedureInformation_UsePatientFriendlyDescriptions.ManualNotifyBoundObjectItem();

			// Use Alternate fee schedule when estimating with patient friendly descriptions
			m_FeeScheduleId.ManualNotifyBoundObjectItem();
			m_FeeScheduleName.ManualNotifyBoundObjectItem();
		}
		/// <summary>
		/// If the customization file has had a first call to 'loadfromcustfile'
		/// </summary>
		public bool FileLoadHasOccurred
		{
			// Only LoadFromCustFile sets this field. Assigning options through their setters does
			// not change it.
			get { return m_hasLoaded; }
		}

		public bool View_UseDentalPlanMaximums
		{
			// Reads and writes the element's Value, so a change through this property and a change
			// through the bound element both reach the same stored value.
			get { return m_View_UseDentalPlanMaximums.Value; }
			set { m_View_UseDentalPlanMaximums.Value = value; }
		}
		public BindableSettingElement View_UseDentalPlanMaximums_Element
		{
			// The element is returned as its BindableSettingElement base type, and it is the same
			// instance the bool property reads and writes.
			get { return m_View_UseDentalPlanMaximums; }
		}

		public bool View_ViewTreatmentPlanCaseTotals
        {
			get { return m_View_ViewTreatmentPlanCaseTotals.Value; }
			set { m_View_ViewTreatmentPlanCaseTotals.Value = value; }
		}
		public BindableSettingElement View_ViewTreatmentPlanCaseTotals_Element
        {
			get { return m_View_ViewTreatmentPlanCaseTotals; }
		}

		public bool View_ViewTreatmentPlanCaseEstimatedTotals {
			get { return m_View_ViewTreatmentPlanCaseEstimatedTotals.Value; }
			set { m_View_ViewTreatmentPlanCaseEstimatedTotals.Value = value; }
		}
		public BindableSettingElement View_ViewTreatmentPlanCaseEstimatedTotals_Element {
			get { return m_View_ViewTreatmentPlanCaseEstimatedTotals; }
		}

		public bool View_ProcedureInformation_DateEntered
		{
			get { return m_View_ProcedureInformation_DateEntered.Value; }
			set { m_View_ProcedureInformation_DateEntered.Value = value; }
		}
        public BindableSettingElement View_ProcedureInformation_DateEntered_Element
		{
			get { return m_View_ProcedureInformation_DateEntered; }
		}

        public bool View_ProcedureInformation_ProcedureDate
        {
            get { return m_View_ProcedureInformation_ProcedureDate.Value; }
			set { m_View_ProcedureInformation_ProcedureDate.Value = value; }
        }
        public BindableSettingElement View_ProcedureInformation_ProcedureDate_Element
        {
			get { return m_View_ProcedureInformation_ProcedureDate; }
        }

		public bool View_ProcedureInformation_ProcedureCode
		{
			get { return m_View_ProcedureInformation_ProcedureCode.Value; }
			set { m_View_ProcedureInformation_ProcedureCode.Value = value; }
		}
        public BindableSettingElement View_ProcedureInformation_ProcedureCode_Element
		{
			get { return m_View_ProcedureInformation_ProcedureCode; }
		}

		public bool View_ProcedureInformation_Tooth
		{
			get { return m_View_ProcedureInformation_Tooth.Value; }
			set { m_View_ProcedureInformation_Tooth.Value = value; }
		}
		public BindableSettingElement View_ProcedureInformation_Tooth_Element
		{
			get { return m_View_ProcedureInformation_Tooth; }
		}

		public bool View_ProcedureInformation_Surface
		{
			get { return m_View_ProcedureInformation_Surface.Value; }
			set { m_View_ProcedureInformation_Surface.Value = value; }
		}
		public BindableSettingElement View_ProcedureInformation_Surface_Element
		{
			get { return m_View_ProcedureInformation_Surface; }
		}

		public bool View_ProcedureInformation_Description
		{
			get { return m_View_ProcedureInformation_Description.Value; }
			set { m_View_ProcedureInformation_Description.Value = value; }
		}
        public BindableSettingElement View_ProcedureInformation_Description_Element
		{
			get { return m_View_ProcedureInformation_Description; }
		}

        public bool View_ProcedureInformation_ProcedureNotes
        {
            get { return m_View_ProcedureInformation_ProcedureNotes.Value; }
			set { m_View_ProcedureInformation_ProcedureNotes.Value = value; }
        }
        public BindableSettingElement View_ProcedureInformation_ProcedureNotes_Element
        {
			get { return m_View_ProcedureInformation_ProcedureNotes; }
        }

		public bool View_ProcedureInformation_ShowAppointmentInfo
		{
			get { return false; }
			set { m_View_ProcedureInformation_ShowAppointmentInfo.Value = false; }
		}
		public BindableSettingElement View_ProcedureInformation_ShowAppointmentInfo_Element
		{
			get { return m_View_ProcedureInformation_ShowAppointmentInfo; }
		}

		public bool View_ProcedureInformation_Fee
		{
			get { return m_View_ProcedureInformation_Fee.Value; }
			set { m_View_ProcedureInformation_Fee.Value = value; }
		}
        public BindableSettingElement View_ProcedureInformation_Fee_Element
		{
			get { return m_View_ProcedureInformation_Fee; }
		}

        public bool View_ProcedureInformation_OtherFee
        {
            get { return m_View_ProcedureInformation_OtherFee.Value; }
			set { m_View_ProcedureInformation_OtherFee.Value = value; }
        }
        public BindableSettingElement View_ProcedureInformation_OtherFee_Element
        {
			get { return m_View_ProcedureInformation_OtherFee; }
        }

        public bool View_ProcedureInformation_PatientPortion
        {
            get { return m_View_ProcedureInformation_PatientPortion.Value; }
			set { m_View_ProcedureInformation_PatientPortion.Value = value; }
        }
        public BindableSettingElement View_ProcedureInformation_PatientPortion_Element
        {
			get { return m_View_ProcedureInformation_PatientPortion; }
        }

		public bool View_ProcedureInformation_PrimaryDentalInsuranceEstimate
		{
			get { return m_View_ProcedureInformation_PrimaryDentalInsuranceEstimate.Value; }
			set { m_View_ProcedureInformation_PrimaryDentalInsuranceEstimate.Value = value; }
		}
		public BindableSettingElement View_ProcedureInformation_PrimaryDentalInsuranceEstimate_Element
		{
			get { return m_View_ProcedureInformation_PrimaryDentalInsuranceEstimate; }
		}

		public bool View_ProcedureInformation_SecondaryDentalInsuranceEstimate
		{
			get { return m_View_ProcedureInformation_SecondaryDentalInsuranceEstimate.Value; }
			set { m_View_ProcedureInformation_SecondaryDentalInsuranceEstimate.Value = value; }
		}
		public BindableSettingElement View_ProcedureInformation_SecondaryDentalInsuranceEstimate_Element
		{
			get { return m_View_ProcedureInformation_SecondaryDentalInsuranceEstimate; }
		}

		public bool View_ProcedureInformation_PreEst
		{
			get { return m_View_ProcedureInformation_PreEst.Value; }
			set { m_View_ProcedureInformation_PreEst.Value = value; }
		}
		public BindableSettingElement View_ProcedureInformation_PreEst_Element
		{
			get { return m_View_ProcedureInformation_PreEst; }
		}


		public bool View_ProcedureInformation_UsePatientFriendlyDescriptions
		{
			get { return m_View_ProcedureInformation_UsePatientFriendlyDescriptions.Value; }
			set { m_View_ProcedureInformation_UsePatientFriendlyDescriptions.Value = value; }
		}
		public BindableSettingElement View_ProcedureInformation_UsePatientFriendlyDescriptions_Element
		{
			get { return m_View_ProcedureInformation_UsePatientFriendlyDescriptions; }
		}

		// Use Alternate fee schedule when estimating with patient friendly descriptions
		//Fee Schedule Id
		public int FeeScheduleId
		{
			// Unboxes Value directly, so Value must hold a boxed int. The constructor seeds 0, and
			// ApplyResourceSetting assigns an unboxed OFSID.
			get { return (int)m_FeeScheduleId.Value; }
			set { m_FeeScheduleId.Value = value; }
		}
		public BindableSettingElement FeeScheduleId_Element
		{
			get { return m_FeeScheduleId; }
		}
		//Fee Schedule Name - Only used for UI element display
		public string FeeScheduleName
		{
			// A direct cast, so a null Value returns null. GetSaveSetting then leaves out the
			// OFSName entry.
			get { return (string)m_FeeScheduleName.Value; }
			set { m_FeeScheduleName.Value = value; }
		}
		public BindableSettingElement FeeScheduleName_Element
		{
			get { return m_FeeScheduleName; }
		}


		/// <summary>
		/// Always returns false, so this object never asks the customizer to skip its save.
		/// </summary>
		public bool SkipSave(CustomizationInfo CustInfo) {
			return false;
		}
		public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings) {
			// A direct cast: anything other than a CustomizerCollection throws
			// InvalidCastException, while null passes through and is handled by the check below.
			CustomizerCollection cSettings = (CustomizerCollection)savedSettings;
			// With null settings nothing is assigned, so every option keeps its current value,
			// which is the field default on a first load.
			if (cSettings != null) {
				// Each key must exactly match the string GetSaveSetting uses for the same option.
				// A boolean key must hold a boxed bool, because unboxing null or another type
				// throws and stops the remaining assignments.
				this.View_UseDentalPlanMaximums = (bool)cSettings.GetItem("View_Use Dental Plan Maximums");
                this.View_ViewTreatmentPlanCaseTotals = (bool)cSettings.GetItem("View_View Treatment Plan Case Totals");
                this.View_ViewTreatmentPlanCaseEstimatedTotals = (bool)cSettings.GetItem("View_View Treatment Plan Case Estimated Totals");

				this.View_ProcedureInformation_DateEntered = (bool)cSettings.GetItem("View_Procedure Information_Date Entered");
				this.View_ProcedureInformation_ProcedureDate = (bool)cSettings.GetItem("View_Procedure Information_Procedure Date");
				this.View_ProcedureInformation_ProcedureCode = (bool)cSettings.GetItem("View_Procedure Information_Procedure Code");
				this.View_ProcedureInformation_Tooth = (bool)cSettings.GetItem("View_Procedure Information_Tooth");
                this.View_ProcedureInformation_Surface = (bool)cSettings.GetItem("View_Procedure Information_Surface");
                this.View_ProcedureInformation_Description = (bool)cSettings.GetItem("View_Procedure Information_Description");
                this.View_ProcedureInformation_ProcedureNotes = (bool)cSettings.GetItem("View_Procedure Information_Procedure Notes");
				// The stored value is read and unboxed like the other flags, then passed to the
				// ShowAppointmentInfo setter.
				this.View_ProcedureInformation_ShowAppointmentInfo = (bool)cSettings.GetItem("View_Procedure Information_Show Appointment Info");
                this.View_ProcedureInformation_Fee = (bool)cSettings.GetItem("View_Procedure Information_Fee");
                this.View_ProcedureInformation_OtherFee = (bool)cSettings.GetItem("View_Procedure Information_Other Fee");
                this.View_ProcedureInformation_PatientPortion = (bool)cSettings.GetItem("View_Procedure Information_Patient Portion");
				this.View_ProcedureInformation_PrimaryDentalInsuranceEstimate = (bool)cSettings.GetItem("View_Procedure Information_Primary Dental Insurance Estimate");
				this.View_ProcedureInformation_SecondaryDentalInsuranceEstimate = (bool)cSettings.GetItem("View_Procedure Information_Secondary Dental Insurance Estimate");
				this.View_ProcedureInformation_PreEst = (bool)cSettings.GetItem("View_Procedure Information_Pre-Est");
				// Patient-friendly descriptions are read just before the fee schedule entries that
				// the class's own comments tie to them.
				this.View_ProcedureInformation_UsePatientFriendlyDescriptions = (bool)cSettings.GetItem("View_Procedure Information_Use Patient-Friendly Descriptions");

				// Use Alternate fee schedule when estimating with patient friendly descriptions
				this.FeeScheduleId = (int)cSettings.GetItem("OFSID");
				// OFSName is the one entry allowed to be missing. When it is absent,
				// FeeScheduleName keeps its current value, which is the empty string on a first
				// load.
				object objOFSName = cSettings.GetItem("OFSName");
				if (objOFSName != null)
					//doing this check for backward compatability - because this is the name on the UI element	
					this.FeeScheduleName = (string)objOFSName;
			}
		}
		public object GetSaveSetting(CustomizationInfo CustInfo) {
			// Builds a new collection on every call, so the saved settings never share state with
			// an earlier save.
			CustomizerCollection cSettings = new CustomizerCollection();
			// Keys use the same spelled-out strings that ApplyResourceSetting reads. Renaming one
			// here without renaming it there makes the next load fail on that key.
			cSettings.AddItem("View_Use Dental Plan Maximums", this.View_UseDentalPlanMaximums);
            cSettings.AddItem("View_View Treatment Plan Case Totals", this.View_ViewTreatmentPlanCaseTotals);
            cSettings.AddItem("View_View Treatment Plan Case Estimated Totals", this.View_ViewTreatmentPlanCaseEstimatedTotals);

            cSettings.AddItem("View_Procedure Information_Date Entered", this.View_ProcedureInformation_DateEntered);
			cSettings.AddItem("View_Procedure Information_Procedure Date", this.View_ProcedureInformation_ProcedureDate);
            cSettings.AddItem("View_Procedure Information_Procedure Code", this.View_ProcedureInformation_ProcedureCode);
            cSettings.AddItem("View_Procedure Information_Tooth", this.View_ProcedureInformation_Tooth);
            cSettings.AddItem("View_Procedure Information_Surface", this.View_ProcedureInformation_Surface);
            cSettings.AddItem("View_Procedure Information_Description", this.View_ProcedureInformation_Description);
            cSettings.AddItem("View_Procedure Information_Procedure Notes", this.View_ProcedureInformation_ProcedureNotes);
			// Stores whatever the ShowAppointmentInfo getter returns, under the same key that
			// ApplyResourceSetting reads.
			cSettings.AddItem("View_Procedure Information_Show Appointment Info", this.View_ProcedureInformation_ShowAppointmentInfo);
            cSettings.AddItem("View_Procedure Information_Fee", this.View_ProcedureInformation_Fee);
            cSettings.AddItem("View_Procedure Information_Other Fee", this.View_ProcedureInformation_OtherFee);
            cSettings.AddItem("View_Procedure Information_Patient Portion", this.View_ProcedureInformation_PatientPortion);
            cSettings.AddItem("View_Procedure Information_Primary Dental Insurance Estimate", this.View_ProcedureInformation_PrimaryDentalInsuranceEstimate);
			cSettings.AddItem("View_Procedure Information_Secondary Dental Insurance Estimate", this.View_ProcedureInformation_SecondaryDentalInsuranceEstimate);
            cSettings.AddItem("View_Procedure Information_Pre-Est", this.View_ProcedureInformation_PreEst);
			cSettings.AddItem("View_Procedure Information_Use Patient-Friendly Descriptions", this.View_ProcedureInformation_UsePatientFriendlyDescriptions);

			// Use Alternate fee schedule when estimating with patient friendly descriptions
			cSettings.AddItem("OFSID", this.FeeScheduleId);
			//doing this check for backward compatability - because this is the name on the UI element
			if (FeeScheduleName != null)
				cSettings.AddItem("OFSName", this.FeeScheduleName);
			// Returns the collection as object, and ApplyResourceSetting casts it back to
			// CustomizerCollection on load.
			return cSettings;
		}

		public string LookupKey {
			// Returns the constant CUST_KEY rather than anything per instance or per user. The
			// user is chosen separately through the id passed to Customization.
			get { return CUST_KEY; }
		}
	}
}
