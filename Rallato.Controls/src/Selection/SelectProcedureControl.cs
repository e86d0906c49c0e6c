/*
 * Wraps a drop-down tree selector and a read-only text box. A choice in the drop-down becomes
 * SelectedValue, which raises SelectedValueChanged and PropertyChanged. The control's own handler
 * then uses reflection to read the property named by DescriptionDisplayMember from the chosen
 * object. It stores the result in Description, which the text box shows through data binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Rallato.Controls.Selection
{
    public partial class SelectProcedureControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Compared by reference, so two separate boxed copies of an equal value still count as a
        /// change.
        /// </summary>
        private object selectedValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler SelectedValueChanged;

        /// <summary>
        /// An empty string when nothing is selected; throws if the selected object lacks a public
        /// ADACode property.
        /// </summary>
        public string AdaCode
        {
            get
            {
                return Convert.ToString(GetProptertyFromObject("ADACode"));
            }
        }

        public object SelectedValue
        {
            get
            {
                return selectedValue;
            }
            set
            {
                if (selectedValue != value)
                {
                    selectedValue = value;
                    // If the inner control raises its change event for this, its handler assigns
                    // the same reference back, and the inequality check stops the loop.
                    dropMenuSelectionTreeControl.SelectedValue = value;
                    var updProp = new PropertyChangedEventArgs(nameof(SelectedValue));
                    SelectedValueChanged?.Invoke(this, updProp);
                    PropertyChanged?.Invoke(this, updProp);
                }
            }
        }

        [DefaultValue("")]
        public string DescriptionDisplayMember { get; set; }

        private string description;

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (description != value)
                {
                    description = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Description)));
                }
            }
        }

        public string DropText
        {
            get
            {
                return dropMenuSelectionTreeControl.ComboText;
            }
            set
            {
                dropMenuSelectionTreeControl.ComboText = value;
            }
        }

        public SelectProcedureControl()
        {
            InitializeComponent();
            // The binding listens for PropertyChanged, so each Description change updates the text
            // box.
            textBox1.DataBindings.Add(new Binding("Text", this, "Description"));
            SelectedValueChanged += SelectProcedureControl_SelectedValueChanged;
        }

        /// <summary>
        /// With nothing selected the read returns null and Description becomes empty. A blank or
        /// unknown member name makes the reflection call throw, and the catch clears Description.
        /// </summary>
        private void SelectProcedureControl_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                var descText = GetProptertyFromObject(DescriptionDisplayMember);
                Description = Convert.ToString(descText);
            }
            catch (Exception ex)
            {
                Description = string.Empty;
                Console.WriteLine($"[E]Failed to read Description Display Member[{DescriptionDisplayMember}] from selected object: {ex.Message}");
            }
        }

        /// <summary>
        /// Reads a public instance property by name through a reflection getter call, or returns
        /// null when SelectedValue is null.
        /// </summary>
        private object GetProptertyFromObject(string propertyName)
        {
            return SelectedValue?.GetType()
                .InvokeMember(propertyName,
                              BindingFlags.Instance |
                              BindingFlags.Public |
                              BindingFlags.GetProperty,
                              null, SelectedValue, null);
        }

        private void dropMenuSelectionTreeControl1_SelectedValueChanged(object sender, EventArgs e)
        {
            SelectedValue = dropMenuSelectionTreeControl.SelectedValue;
        }

        public void SetDataSource(List<object> dataList, string comboDisplayMember, string groupDisplayMember, string entryDisplayMember, object sorter )
        {
            dropMenuSelectionTreeControl.SetDataSource(dataList, comboDisplayMember, groupDisplayMember, entryDisplayMember, sorter);
        }
    }
}
