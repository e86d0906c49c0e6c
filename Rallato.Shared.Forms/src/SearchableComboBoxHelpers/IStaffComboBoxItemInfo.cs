/*
 * Supplies display and status text for a staff combo box item.
 */
namespace Rallato.Shared.Forms.SearchableComboBoxHelpers
{
	public interface IStaffComboBoxItemInfo
	{
		string GetProviderDisplayString();

		string GetProviderStatusString();
	}
}
