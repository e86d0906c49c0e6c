/*
 * Filters a combo box's list as the user types, working on a bound data source or on plain Items.
 * The full list is backed up on data source change, on focus entry and on the first edit. Each
 * text update rebuilds the list from that backup through OnFilter, where Filter handlers can
 * decide before the default substring test. The open drop-down is then shrunk to fit. Closing the
 * list restores the backup and the last chosen item, as does committing an empty selection. While
 * _isFiltering is set, the control's own changes neither overwrite the backup nor close the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Rallato.Common.WinInvoke;

namespace Rallato.Controls
{
	public sealed class SearchableComboBox : ComboBox
	{
		/// <summary>
		/// True while a subset is shown, which stops BackupItems from replacing the full backup
		/// with it.
		/// </summary>
		private bool _isFiltered;
		private bool _isFiltering;
		private bool _isDataRestoring;

		/// <summary>
		/// Null when the source is not an IEnumerable&lt;object&gt;, such as a list of a value
		/// type; Items is then filtered instead.
		/// </summary>
		private IEnumerable<object> _initialDataSource;
		private string _initialDisplayMember;
		private string _initialValueMember;
		private IEnumerable<object> _initialItems;

		[Browsable(true)]
		[Category("Filter")]
		[Description("Occurs for each item when filtering. Can be used to provide custom filtering logic.")]
		public event EventHandler<FilterEventArgs> Filter = delegate { };

		public SearchableComboBox() : base()
		{
			FilteredObjects = new List<object>();
		}

		private List<object> FilteredObjects { get; set; }
		private object LastSelectedItem { get; set; }

		private ComboboxInfo Info { get; set; }

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			RetrieveComboBoxInfo();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// With the list open and nothing selected, Down fills in the first item's text instead
			// of letting the base move the selection.
			if (e.KeyCode == Keys.Down && DroppedDown)
			{
				if (PopulateFirstItemText())
					e.Handled = true;
			}

			base.OnKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Enter takes the top match when nothing is selected.
			if (e.KeyChar == '\r')
			{
				if (SelectFirstItem())
					e.Handled = true;
			}

			base.OnKeyPress(e);
		}

		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			// A null commit restores the full list rather than leaving it filtered.
			if (!_isDataRestoring)
			{
				if (SelectedItem != null)
				{
					LastSelectedItem = SelectedItem;
				}
				else
				{
					RestoreData();
				}
			}

			base.OnSelectionChangeCommitted(e);
		}

		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged(e);
			BackupDataSource();
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);

			LastSelectedItem = SelectedItem;

			BackupItems();
		}

		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);

			Win32.SendMessage(Handle, 0x20, 0, 0);
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			RestoreData();
			base.OnDropDownClosed(e);
		}

		protected override void OnTextUpdate(EventArgs e)
		{
			base.OnTextUpdate(e);

			// Only an unfiltered list is captured, so later keystrokes filter the original list,
			// not the previous result.
			BackupItems();

			ApplyFilter(Text);
		}

		protected override void OnSelectedItemChanged(EventArgs e)
		{
			base.OnSelectedItemChanged(e);

			FinalizeFiltering();
		}

		private bool OnFilter(object item, string text)
		{
			var filterEventArgs = new FilterEventArgs(item, text);
			Filter(this, filterEventArgs);

			return filterEventArgs.IsHandled ? filterEventArgs.IsAccepted : DefaultFilter(item, text);
		}

		private bool DefaultFilter(object item, string text)
		{
			if (item == null)
				return true;

			// Callers lowercase the text, so matching ignores case: "Berlin" with typed "ER"
			// becomes "berlin".Contains("er"), true.
			return GetItemText(item).ToLowerInvariant().Contains(text);
		}

		private void RestoreData()
		{
			if (_isDataRestoring)
				return;

			try
			{
				_isDataRestoring = true;

				// If items exist but none is selected, the last selection is not reapplied after
				// refilling.
				bool resetSelectedItem = Items.Count > 0 && SelectedItem == null;
				object lastSelectedItem = LastSelectedItem;

				if (_initialDataSource != null)
				{
					DataSource = _initialDataSource;
					DisplayMember = _initialDisplayMember;
					ValueMember = _initialValueMember;

					FilteredObjects = _initialDataSource.ToList();
				}
				else if (_initialItems != null)
				{
					Items.Clear();
					Items.AddRange(_initialItems.ToArray());
				}

				if (!resetSelectedItem)
					SelectedItem = lastSelectedItem;

				_isFiltered = false;
			}
			finally
			{
				_isDataRestoring = false;
			}
		}

		private void ApplyFilter(string text)
		{
			var selectionStart = SelectionStart;

			try
			{
				_isFiltering = true;

				// turn off combo and list painting
				this.SuspendLayout();
				Win32.SendMessage(Handle, Win32.WM_SETREDRAW, 0, 0);

				// set DroppedDown to true to allow resizing of the list
				DroppedDown = true;

				int itemsCount = 0;
				if (_initialDataSource != null)
					itemsCount = ApplyDataSourceFilter(text);
				else
					itemsCount = ApplyItemsFilter(text);

				// Clearing the selection can change Text, so the typed text and saved caret are
				// written back afterwards.
				SelectedItem = null;
				Text = text;
				SelectionStart = selectionStart;
				SelectionLength = 0;

				ResizeDropDown(itemsCount);
			}
			finally
			{
				// turn on combo and list painting
				Win32.SendMessage(Handle, Win32.WM_SETREDRAW, 1, 0);
				ResumeLayout(false);

				_isFiltering = false;
			}
		}

		private int ApplyDataSourceFilter(string text)
		{
			// Assigning DataSource raises OnDataSourceChanged, but _isFiltering is set, so the
			// backup keeps the original source.
			FilteredObjects = _initialDataSource.Where(i => OnFilter(i, text?.ToLowerInvariant())).ToList();

			DataSource = FilteredObjects;

			_isFiltered = true;

			DisplayMember = _initialDisplayMember;
			ValueMember = _initialValueMember;

			return FilteredObjects.Count;
		}

		private int ApplyItemsFilter(string text)
		{
			var items = _initialItems.ToList();

			// Unlike the data source path, blank text skips the filter and shows every backed-up
			// item.
			if (String.IsNullOrWhiteSpace(text))
			{
				_isFiltered = false;
			}
			else
			{
				// Apply filter
				items = _initialItems.Where(i => OnFilter(i, text?.ToLowerInvariant())).ToList();
				_isFiltered = true;
			}

			Items.Clear();
			Items.AddRange(items.ToArray());

			return items.Count;
		}

		private void ResizeDropDown(int itemsCount)
		{
			if (!DroppedDown)
				return;

			var windowRect = User32.GetWindowRect(Info.hwndList);  // Moves dropdown window to appropriate location
			// Example: 3 matches at ItemHeight 15 give 45 pixels, capped by DropDownHeight; zero
			// matches give 1.
			var calculatedHeight = Math.Max(itemsCount * ItemHeight, 1); // 0 throws argument exception, so min is 1
			windowRect.Height = Math.Min(calculatedHeight, DropDownHeight);

			User32.MoveWindow(Info.hwndList, windowRect.Location, windowRect.Size);
		}

		private void RetrieveComboBoxInfo()
		{
			// Only retrieve info if it's empty. This first check is required to
			// support the non-visible Designer mode at design-time, because the
			// OnHandleCreated override does not get executed at design-time.
			if (Info.cbSize == 0)
				Info = User32.GetComboBoxInfo(this);
		}

		private bool SelectFirstItem()
		{
			if (SelectedItem == null && Items.Count > 0)
			{
				// Recording it lets RestoreData reselect this item when the list closes.
				LastSelectedItem = Items[0];
				SelectedIndex = 0;
				SelectedItem = LastSelectedItem;
				return true;
			}

			return false;
		}

		private bool PopulateFirstItemText()
		{
			if (SelectedItem == null && Items.Count > 0)
			{
				try
				{
					// Set so that a selection change raised by the Text change does not make
					// FinalizeFiltering close the list.
					_isFiltering = true;
					Text = GetItemText(Items[0]);
					SelectAll();
					return true;
				}
				finally
				{
					_isFiltering = false;
				}
			}

			return false;
		}

		private void FinalizeFiltering()
		{
			// A selection change not caused by filtering closes the list and moves the caret to
			// the end.
			if (!_isFiltering)
			{
				_isFiltered = false;

				DroppedDown = false;

				SelectionStart = Text.Length;
				SelectionLength = 0;
			}
		}

		private void BackupItems()
		{
			if (!_isFiltered)
				_initialItems = Items.Cast<object>().ToList();
		}

		private void BackupDataSource()
		{
			if (!_isFiltering)
			{
				_initialDataSource = DataSource as IEnumerable<object>;
				_initialDisplayMember = DisplayMember;
				_initialValueMember = ValueMember;
			}
		}
	}
}
