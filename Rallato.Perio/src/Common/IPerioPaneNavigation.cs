/*
 * Lets navigation code push values into a pane's controls. It covers the tooth-wide plaque,
 * mobility and bone loss radio buttons, and the per-laterality furcation, bleeding and suppuration
 * values, plus refresh and clear calls.
 */
namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPerioPaneNavigation.
	/// </summary>
	public interface IPerioPaneNavigation
	{
		void SetPlaqueRadioButton(PlaqueEnum plaque);
		void SetMobilityRadioButton(byte value);
		void SetBoneLossRadioButton(BoneLossEnum boneLoss);
		void SetFurcationGrade(Laterality lat, int value);
		void SetBleeding(Laterality lat, bool isBleeding);
		void SetSuppuration(Laterality lat, bool isSuppuration);
		void UpdateBleeding();
		void UpdateSuppuration();
		void ClearBleedingPanelButtons();
	}
}
