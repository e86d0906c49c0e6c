using Rallato.Controls;
using System;

namespace Rallato.Shared.Forms.SearchableComboBoxHelpers
{
    /// <summary>
    /// Helper class used to filter items in the staff combo box.
    /// </summary>
    public class StaffComboBoxItemFilter
    {
        private SearchableComboBox _comboBox;

        /// <summary>
        /// Attaches to given combo box.
        /// </summary>
        /// <param name="comboBox">A combo box to attach to.</param>
        /// <returns></returns>
        public static StaffComboBoxItemFilter Attach(SearchableComboBox comboBox)
        {
            var f = new StaffComboBoxItemFilter
            {
                _comboBox = comboBox ?? throw new ArgumentNullException(nameof(comboBox))
            };

            f._comboBox.Filter += f.OnFilter;

            return f;
        }

        /// <summary>
        /// Matches the search text against both the provider name and the status, lowercased; the
        /// text itself is not lowercased here. Items of other types are left to the combo box's
        /// default filtering.
        /// </summary>
        private void OnFilter(object sender, FilterEventArgs e)
        {
            if (e.Item is IStaffComboBoxItemInfo item)
            {
                e.IsAccepted = item.GetProviderDisplayString().ToLowerInvariant().Contains(e.Text)
                            || item.GetProviderStatusString().ToLowerInvariant().Contains(e.Text);

                // Marks the item as decided so no further filtering applies to it.
                e.IsHandled = true;
            }
        }

        /// <summary>
        /// Detaches from <see cref="_comboBox"/>.
        /// </summary>
        public void Detach()
        {
            if (_comboBox != null)
            {
                _comboBox.Filter -= OnFilter;
                _comboBox = null;
            }
        }
    }
}
