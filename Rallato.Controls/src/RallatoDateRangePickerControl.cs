/*
 * Pairs two SelectDateAll pickers into a from/to range. A change in either picker rechecks their
 * order, shows or clears an error icon on this control, and then re-raises ValueChanged. Layout
 * reruns on every layout pass and resize: the pickers are stacked when the control is tall enough
 * and placed side by side otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Controls.Core.Misc;
using Rallato.Controls.Properties;

namespace Rallato.Controls
{
    public class RallatoDateRangePickerControl : UserControl
    {
        private IContainer components;
        private RallatoErrorProvider rallatoErrorProvider1;
        public SelectDateAll formDatePicker;
        public SelectDateAll toDatePicker;

        public event EventHandler ValueChanged;
        public RallatoDateRangePickerControl()
        {
            InitializeComponent();
        }

        private void SelectDateAll_ValueChanged(object sender, EventArgs e)
        {
            // Both pickers feed this handler, so the error clears as soon as either end is moved
            // back into order. Equal dates count as valid.
            if (FromDate > ToDate)
            {
                string text = Resources.InvalidDateRange;
                rallatoErrorProvider1.SetIconPadding(this, 2);
                rallatoErrorProvider1.SetError(this, text);
            }
            else
                rallatoErrorProvider1.SetError(this, null);

            // The picker that changed is passed on as sender, not this control.
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutSetupStuff();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutSetupStuff();
        }

        private void LayoutSetupStuff()
        {
            // Stacking needs two minimum heights plus 4 pixels. At the designer size of 313 by 52,
            // 52 is below 50 * 2 + 4 = 104, so the pickers go side by side. newWidth = (313 - 4) /
            // 2 = 154, which meets the 152 minimum, so the to picker moves to X 154 and both
            // pickers get width 154.
            int newWidth = (Width - 4);
            if(Height >= (toDatePicker.MinimumSize.Height * 2 + 4))
            {
                // When stacked, the to picker keeps the full width minus 4 and goes to Y equal to
                // the from picker's height plus 2, but only while its X still differs.
                if(toDatePicker.Location.X != formDatePicker.Location.X)
                    toDatePicker.Location = new Point(formDatePicker.Location.X, (formDatePicker.Height + 2));
            }
            else
            {
                newWidth /= 2;
                if (newWidth >= formDatePicker.MinimumSize.Width)
                    toDatePicker.Location = new Point(newWidth + formDatePicker.Margin.Right + formDatePicker.Margin.Left, formDatePicker.Location.Y);
                else
                    toDatePicker.Location = new Point(formDatePicker.MinimumSize.Width, formDatePicker.Location.Y);
            }

            if (newWidth >= toDatePicker.MinimumSize.Width)
                toDatePicker.Width = newWidth;
            if (newWidth >= toDatePicker.MinimumSize.Width)
                formDatePicker.Width = newWidth;
        }

        public bool IsValidRange { get { return FromDate <= ToDate; } }

        [Category("Data")]
        public DateTime FromDate
        {
            get
            { return formDatePicker.Date; }
            set
            {
                formDatePicker.Date = value;
                // Only the date part is compared, so any time of day on the minimum day still
                // turns AllDates on.
                formDatePicker.AllDates = (value.Date == DateTime.MinValue.Date);
            }
        }

        [Category("Data")]
        public DateTime ToDate
        {
            get
            { return toDatePicker.Date; }
            set
            {
                toDatePicker.Date = value;
                toDatePicker.AllDates = (value.Date == DateTime.MaxValue.Date);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RallatoDateRangePickerControl));
            toDatePicker = new SelectDateAll();
            formDatePicker = new SelectDateAll();
            rallatoErrorProvider1 = new RallatoErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(rallatoErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // toDatePicker
            // 
            toDatePicker.AllDates = true;
            toDatePicker.Date = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            toDatePicker.Location = new System.Drawing.Point(157, 3);
            toDatePicker.Margin = new System.Windows.Forms.Padding(0);
            toDatePicker.MinimumSize = new System.Drawing.Size(152, 50);
            toDatePicker.Name = "toDatePicker";
            toDatePicker.Size = new System.Drawing.Size(152, 50);
            toDatePicker.TabIndex = 1;
            toDatePicker.ToFromLabel = "&To:";
            toDatePicker.UseMaxDate = true;
            toDatePicker.ValueChanged += new System.EventHandler(SelectDateAll_ValueChanged);
            // 
            // formDatePicker
            // 
            formDatePicker.AllDates = true;
            formDatePicker.Date = new System.DateTime(0L);
            formDatePicker.Location = new System.Drawing.Point(0, 2);
            formDatePicker.Margin = new System.Windows.Forms.Padding(0);
            formDatePicker.MinimumSize = new System.Drawing.Size(152, 50);
            formDatePicker.Name = "formDatePicker";
            formDatePicker.Size = new System.Drawing.Size(152, 50);
            formDatePicker.TabIndex = 0;
            formDatePicker.ToFromLabel = "&From:";
            formDatePicker.UseMaxDate = false;
            formDatePicker.ValueChanged += new System.EventHandler(SelectDateAll_ValueChanged);
            // 
            // rallatoErrorProvider1
            // 
            rallatoErrorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            rallatoErrorProvider1.ContainerControl = this;
            rallatoErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("rallatoErrorProvider1.Icon")));
            // 
            // RallatoDateRangePickerControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(toDatePicker);
            Controls.Add(formDatePicker);
            Name = "RallatoDateRangePickerControl";
            Size = new System.Drawing.Size(313, 52);
            ((System.ComponentModel.ISupportInitialize)(rallatoErrorProvider1)).EndInit();
            ResumeLayout(false);

        }
    }
}
