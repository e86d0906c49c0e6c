/*
 * Holds a set of user-specific display options (twenty on/off flags, a fee schedule id, a fee
 * schedule name and a default case presentation outline) and moves them to and from the settings
 * engine under the CUST_KEY section. Each value lives in a bindable element. The plain property
 * and the matching *_Element property therefore read and write one shared value. GetSaveSettings
 * and ApplySavedSettings map every value to a string key and back. LoadFromCustFile applies the
 * user-specific file and then calls RetriggerNotifications so each element re-announces its
 * current value. SaveToCustFile writes the file under the same key.
 */
using System.Windows.Forms;
using Rallato.SettingsEngine;

namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// Implements ISettingEngineAware, and `this` is passed to both settings engine calls under one
	/// key and file type. Loading and saving therefore address the same user-specific section.
	/// </summary>
	public class PaneBSettingOptions : ISettingEngineAware
	{
		// specify header/key to be used for the Cust.xml.  This does need to match up with
		// old settings key.
		private const string CUST_KEY = "TPPANELB";

		#region ISetting Members

		// BindableBoolElements
		private readonly BindableBoolElement m_View_UseDentalPlanMaximums = new BindableBoolElement( true );
		/// <summary>
		/// Each private element backs two public members further down: a bool property that reads
		/// and writes the element's Value, and an *_Element property that returns the element
		/// itself. Adding a flag means adding its field, both accessors, a line in
		/// RetriggerNotifications, and a key in both GetSaveSettings and ApplySavedSettings.
		/// </summary>
		private readonly BindableBoolElement m_View_ViewTreatmentPlanCaseTotals = new BindableBoolElement( true );
		private readonly BindableBoolElement m_View_ViewTreatmentPlanCaseEstimatedTotals = new BindableBoolElement( true );
		private readonly BindableBoolElement m_View_ShowTreatmentPlanInsuranceHelpText = new BindableBoolElement( false );
		private readonly BindableBoolElement m_View_ProcedureInformation_DateEntered = new BindableBoolElement( false );
		private readonly BindableBoolElement m_View_ProcedureInformation_ProcedureDate = new BindableBoolElement( false );
		private readonly BindableBoolElement m_View_ProcedureInformation_ProcedureCode = new BindableBoolElement( true );
		private readonly BindableBoolElement m_View_ProcedureInformation_Tooth = new BindableBoolElement( true );
		private readonly BindableBoolElement m_View_ProcedureInformation_Surface = new BindableBoolElement( true );
		private readonly BindableBoolElement m_View_ProcedureInformation_Description = new BindableBoolElement( true );
		private readonly BindableBoolElement m_View_ProcedureInformation_ApptDate = new BindableBoolElement( false );
		private readonly BindableBoolElement m_View_ProcedureInformation_ProcedureNotes = new BindableBoolElement( false );
		private readonly BindableBoolElement m_View_ProcedureInformation_ShowAppointmentInfo = new BindableBoolElement( true );
		private readonly BindableBoolElement m_View_ProcedureInformation_Fee = new BindableBoolElement( true );
		private readonly BindableBoolElement m_View_ProcedureInformation_OtherFee = new BindableBoolElement( false );
		private readonly BindableBoolElement m_View_ProcedureInformation_PatientPortion = new BindableBoolElement( true );
		private readonly BindableBoolElement m_View_ProcedureInformation_PrimaryDentalInsuranceEstimate = new BindableBoolElement( false );
		private readonly BindableBoolElement m_View_ProcedureInformation_SecondaryDentalInsuranceEstimate = new BindableBoolElement( false );
		private readonly BindableBoolElement m_View_ProcedureInformation_PreEst = new BindableBoolElement( false );
		private readonly BindableBoolElement m_View_ProcedureInformation_UsePatientFriendlyDescriptions = new BindableBoolElement( false );

		// simple values
		public BindableSettingElement FeeScheduleId_Element { get; } = new BindableSettingElement(true);
		/// <summary>
		/// Unlike the bool flags, these three elements are exposed directly as get-only
		/// auto-properties. Their typed wrappers (FeeScheduleId, FeeScheduleName,
		/// DefaultCasePresentationOutline) cast Value on every read.
		/// </summary>
		public BindableSettingElement FeeScheduleName_Element { get; } = new BindableSettingElement(true);
		public BindableSettingElement DefaultCasePresentationOutline_Element { get; } = new BindableSettingElement(true);



		// constructor
		public PaneBSettingOptions()
		{
			// Seeding Value with a boxed int and empty strings makes the casts in the typed
			// getters work before any file is loaded. For example, FeeScheduleId returns 0 rather
			// than failing to unbox.
			FeeScheduleId_Element.Value = 0;
			FeeScheduleName_Element.Value = string.Empty;
			DefaultCasePresentationOutline_Element.Value = string.Empty;
		}

		// custom methods
		public void LoadFromCustFile()
		{
			// The flag is set before ApplySettingFile runs, so it stays true even if applying the
			// file throws. Nothing in this class ever sets it back to false.
			this.FileLoadHasOccurred = true;   // if we are trying to load from the cust, it indicates that the settings have existed at some point down the road.  Need to take this into consideration when we have an old file we need to load from
			SettingsEngine.SettingsEngine.ApplySettingFile( this, CUST_KEY, ESettingFileType.UserSpecific );
			// Runs after the file is applied so that every element re-announces the value it now
			// holds, including values the file left unchanged.
			this.RetriggerNotifications();
		}

		/// <summary>
		/// Only writes the file and raises no notifications. Values come from the current
		/// properties, so ShowAppointmentInfo is saved as false.
		/// </summary>
		public void SaveToCustFile()
		{
			SettingsEngine.SettingsEngine.GenerateSettingFile( this, CUST_KEY, ESettingFileType.UserSpecific );
		}

		/// <summary>
		/// Calls ManualNotifyBoundObjectItem on all 23 elements: the 20 flag fields followed by the
		/// 3 simple-value elements. An element missing from this list would not re-announce its
		/// value after LoadFromCustFile.
		/// </summary>
		public void RetriggerNotifications()
		{
			this.m_View_UseDentalPlanMaximums.ManualNotifyBoundObjectItem();
			this.m_View_ViewTreatmentPlanCaseTotals.ManualNotifyBoundObjectItem();
			this.m_View_ViewTreatmentPlanCaseEstimatedTotals.ManualNotifyBoundObjectItem();
			this.m_View_ShowTreatmentPlanInsuranceHelpText.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_DateEntered.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_ProcedureDate.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_ProcedureCode.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_Tooth.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_Surface.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_Description.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_ApptDate.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_ProcedureNotes.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_ShowAppointmentInfo.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_Fee.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_OtherFee.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_PatientPortion.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_PrimaryDentalInsuranceEstimate.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_SecondaryDentalInsuranceEstimate.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_PreEst.ManualNotifyBoundObjectItem();
			this.m_View_ProcedureInformation_UsePatientFriendlyDescriptions.ManualNotifyBoundObjectItem();
			this.FeeScheduleId_Element.ManualNotifyBoundObjectItem();
			this.FeeScheduleName_Element.ManualNotifyBoundObjectItem();
			this.DefaultCasePresentationOutline_Element.ManualNotifyBoundObjectItem();
		}

		// BindableBoolElement acccessors
		public bool FileLoadHasOccurred { get; private set; } = false;

		/// <summary>
		/// Every flag property follows this pattern: the getter returns the element's Value and the
		/// setter assigns it. Writes from code and from bindings on the element are therefore seen
		/// through both accessors.
		/// </summary>
		public bool View_UseDentalPlanMaximums
		{
			get { return m_View_UseDentalPlanMaximums.Value; }
			set { m_View_UseDentalPlanMaximums.Value = value; }
		}

		/// <summary>
		/// Returns the BindableBoolElement field typed as BindableSettingElement, which compiles
		/// only because the bool element derives from that base type. Callers get the same instance
		/// every time, not a copy.
		/// </summary>
		public BindableSettingElement View_UseDentalPlanMaximums_Element
		{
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

		public bool View_ViewTreatmentPlanCaseEstimatedTotals
		{
			get { return m_View_ViewTreatmentPlanCaseEstimatedTotals.Value; }
			set { m_View_ViewTreatmentPlanCaseEstimatedTotals.Value = value; }
		}

		public BindableSettingElement View_ViewTreatmentPlanCaseEstimatedTotals_Element
		{
			get { return m_View_ViewTreatmentPlanCaseEstimatedTotals; }
		}

		public bool View_ShowTreatmentPlanInsuranceHelpText
		{
			get { return m_View_ShowTreatmentPlanInsuranceHelpText.Value; }
			set { m_View_ShowTreatmentPlanInsuranceHelpText.Value = value; }
		}

		public BindableSettingElement View_ShowTreatmentPlanInsuranceHelpText_Element
		{
			get { return m_View_ShowTreatmentPlanInsuranceHelpText; }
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

		public bool View_ProcedureInformation_ApptDate
		{
			get { return m_View_ProcedureInformation_ApptDate.Value; }
			set { m_View_ProcedureInformation_ApptDate.Value = value; }
		}

		public BindableSettingElement View_ProcedureInformation_ApptDate_Element
		{
			get { return m_View_ProcedureInformation_ApptDate; }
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
			// Switching panes with the procedure notes shown hides the screen, so appointment information is always disabled.
			get { return false; }

			// The setter ignores the incoming value and always stores false. Assigning true from
			// ApplySavedSettings or from any caller leaves the element at false.
			set { m_View_ProcedureInformation_ShowAppointmentInfo.Value = false; }
		}

		/// <summary>
		/// The bool getter above never reads this element. After its setter has run at least once,
		/// the element holds false.
		/// </summary>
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

		// Simple Setting Accessors
		public int FeeScheduleId
		{
			// Unboxes Value as an int. This succeeds for the constructor's 0 and for ints assigned
			// through this setter or ApplySavedSettings. A Value of any other boxed type set
			// directly on the element would throw InvalidCastException here.
			get { return (int)this.FeeScheduleId_Element.Value; }
			set { this.FeeScheduleId_Element.Value = value; }
		}

		public string FeeScheduleName
		{
			// A reference cast, so a null Value comes back as null rather than throwing.
			// ApplySavedSettings never stores null here because it skips null results.
			get { return (string)this.FeeScheduleName_Element.Value; }
			set { this.FeeScheduleName_Element.Value = value; }
		}

		public string DefaultCasePresentationOutline
		{
			// Same cast rules as FeeScheduleName. The constructor seeds an empty string, so the
			// value is non-null until something assigns null to the element directly.
			get { return (string)this.DefaultCasePresentationOutline_Element.Value; }
			set { this.DefaultCasePresentationOutline_Element.Value = value; }
		}

		#endregion



		#region "ISettingProvider Members"

		/// <summary>
		/// Returns a src key / obj pairing that will be used to save individual settings
		///		If returning a string, the object be serialized with ToString()
		///		If you want to save an object directly, it must currently be XMLSerializable (so that we may serialize manually to a cust.xml)
		///		Currently supporte types:
		///			-string/int/bool
		/// </summary>
		public SettingsArray GetSaveSettings()
		{
			// Builds one entry per stored value, 23 in all, each passing false as the third
			// argument. Every key here must match the key read in ApplySavedSettings exactly,
			// hyphen in "VP_Info_Pre-Est" included. Renaming a key here means existing files keep
			// the old key and the new one is not found on load.
			SettingsArray ret = new SettingsArray();
			ret.AddItem("VP_Info_DentalPlanMax", this.View_UseDentalPlanMaximums, false);
			ret.AddItem("VP_Info_TxPlanCaseTotals", this.View_ViewTreatmentPlanCaseTotals, false);
			ret.AddItem("VP_Info_TxPlanCaseEstTotals", this.View_ViewTreatmentPlanCaseEstimatedTotals, false);
			ret.AddItem("VP_Info_DateEntered", this.View_ProcedureInformation_DateEntered, false);
			ret.AddItem("VP_Info_ProcDate", this.View_ProcedureInformation_ProcedureDate, false);
			ret.AddItem("VP_Info_ADACODE", this.View_ProcedureInformation_ProcedureCode, false);
			ret.AddItem("VP_Info_Tooth", this.View_ProcedureInformation_Tooth, false);
			ret.AddItem("VP_Info_Surface", this.View_ProcedureInformation_Surface, false);
			ret.AddItem("VP_Info_Desc", this.View_ProcedureInformation_Description, false);
			ret.AddItem("VP_Info_ApptDate", this.View_ProcedureInformation_ApptDate, false);
			ret.AddItem("VP_Info_ProcNotes", this.View_ProcedureInformation_ProcedureNotes, false);
			// Saved through the property getter, which always returns false, whatever the backing
			// element holds.
			ret.AddItem("VP_Info_ShowApptInfo", this.View_ProcedureInformation_ShowAppointmentInfo, false);
			ret.AddItem("VP_Info_Fee", this.View_ProcedureInformation_Fee, false);
			ret.AddItem("VP_Info_OtherFee", this.View_ProcedureInformation_OtherFee, false);
			ret.AddItem("VP_Info_PatPortion", this.View_ProcedureInformation_PatientPortion, false);
			ret.AddItem("VP_Info_PDInsEst", this.View_ProcedureInformation_PrimaryDentalInsuranceEstimate, false);
			ret.AddItem("VP_Info_SDInsEst", this.View_ProcedureInformation_SecondaryDentalInsuranceEstimate, false);
			ret.AddItem("VP_Info_Pre-Est", this.View_ProcedureInformation_PreEst, false);
			ret.AddItem("VP_Info_PatFriendlyDesc", this.View_ProcedureInformation_UsePatientFriendlyDescriptions, false);
			// The id is saved as an int and read back with TryGetItem<int>. A stored value that
			// cannot be read as an int leaves the current id in place.
			ret.AddItem("FeeSchId", this.FeeScheduleId, false);
			ret.AddItem("FeeSchName", this.FeeScheduleName, false);
			ret.AddItem("DefCasePresOutline", this.DefaultCasePresentationOutline, false);
			// Added after the other entries. ApplySavedSettings reads it with TryGetItem, so files
			// written before this key existed still load.
			ret.AddItem("VP_Info_ShowHelpText", this.View_ShowTreatmentPlanInsuranceHelpText, false);

			return ret;
		}
		
		/// <summary>
		/// applies settings we previously saved / cached for ourselves
		/// </summary>
		/// <param name="settings">settings.TryGetItem("VAL_SRC_KEY_VALUE", out val)</param>
		public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
		{
			// Most flags are read with GetItem<bool> and assigned unconditionally, with no
			// presence check. Only ApptDate and ShowHelpText use TryGetItem, so only those two
			// keep their current value when their key is absent.
			this.View_UseDentalPlanMaximums = settings.GetItem<bool>("VP_Info_DentalPlanMax");
			this.View_ViewTreatmentPlanCaseTotals = settings.GetItem<bool>("VP_Info_TxPlanCaseTotals");
			this.View_ViewTreatmentPlanCaseEstimatedTotals = settings.GetItem<bool>("VP_Info_TxPlanCaseEstTotals");
			this.View_ProcedureInformation_DateEntered = settings.GetItem<bool>("VP_Info_DateEntered");
			this.View_ProcedureInformation_ProcedureDate = settings.GetItem<bool>("VP_Info_ProcDate");
			this.View_ProcedureInformation_ProcedureCode = settings.GetItem<bool>("VP_Info_ADACODE");
			this.View_ProcedureInformation_Tooth = settings.GetItem<bool>("VP_Info_Tooth");
			this.View_ProcedureInformation_Surface = settings.GetItem<bool>("VP_Info_Surface");
			this.View_ProcedureInformation_Description = settings.GetItem<bool>("VP_Info_Desc");
			// Holds the result of both TryGetItem<bool> reads below, for ApptDate and then
			// ShowHelpText. It is assigned to a property only when the matching call returns true.
			bool b = false;
			if (settings.TryGetItem<bool>("VP_Info_ApptDate", out b))
				this.View_ProcedureInformation_ApptDate = b;
			this.View_ProcedureInformation_ProcedureNotes = settings.GetItem<bool>("VP_Info_ProcNotes");
			// Whatever the file holds, the property setter stores false.
			this.View_ProcedureInformation_ShowAppointmentInfo = settings.GetItem<bool>("VP_Info_ShowApptInfo");
			this.View_ProcedureInformation_Fee = settings.GetItem<bool>("VP_Info_Fee");
			this.View_ProcedureInformation_OtherFee = settings.GetItem<bool>("VP_Info_OtherFee");
			this.View_ProcedureInformation_PatientPortion = settings.GetItem<bool>("VP_Info_PatPortion");
			this.View_ProcedureInformation_PrimaryDentalInsuranceEstimate = settings.GetItem<bool>("VP_Info_PDInsEst");
			this.View_ProcedureInformation_SecondaryDentalInsuranceEstimate = settings.GetItem<bool>("VP_Info_SDInsEst");
			this.View_ProcedureInformation_PreEst = settings.GetItem<bool>("VP_Info_Pre-Est");
			this.View_ProcedureInformation_UsePatientFriendlyDescriptions = settings.GetItem<bool>("VP_Info_PatFriendlyDesc");
			if (settings.TryGetItem<bool>("VP_Info_ShowHelpText", out b))
				this.View_ShowTreatmentPlanInsuranceHelpText = b;   // this is an added field that may or may not be set yet.  If not set, default to wherever it was previously set

			// The property changes only when TryGetItem<int> succeeds. Otherwise the id stays at
			// its current value, which is 0 on a fresh instance.
			int id = 0;
			if (settings.TryGetItem<int>("FeeSchId", out id))
			{
				this.FeeScheduleId = id;
			}

			// A null result leaves the current name in place, so a fresh instance keeps the empty
			// string from the constructor. Any non-null string, including an empty one, replaces
			// it.
			var fees = settings.GetItem<string>("FeeSchName");
			if (fees != null)
			{
				this.FeeScheduleName = fees;
			}

			// Handled the same way as the fee schedule name. A null result keeps the current
			// outline, and any non-null string overwrites it.
			var outline = settings.GetItem<string>("DefCasePresOutline");
			if (outline != null)
			{
				this.DefaultCasePresentationOutline = outline;
			}
		}
		#endregion
	}
}
