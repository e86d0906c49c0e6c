namespace Rallato.Perio.DataEntryPane
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Rallato.Perio.Common;
    using Rallato.PerioResources;

    /// <summary>
    /// Numeric keypad control used to enter chart values.
    /// </summary>
    public class NumericPad : UserControl, INumericPad
    {
        #region Private and public class variables

        /// <summary>
        /// Instance flag, indicates that the next number generated is in the tens range (one dash).
        /// </summary>
        private bool oneMinus = false;

        /// <summary>
        /// Instance flag, indicates that the next number generated is negative.
        /// </summary>
        private bool plus = false;

        /// <summary>
        /// The last computed number.
        /// </summary>
        public int lastNumberComputed;

        /// <summary>
        /// An image indexes enumeration for the numeric pad.
        /// </summary>
        public enum ImageIndexes
        {
#pragma warning disable 1591
            /// <summary>
            /// B0 grey.
            /// </summary>
            B0Grey,

            /// <summary>
            /// B0 down.
            /// </summary>
            B0Down,

            /// <summary>
            /// B0 up.
            /// </summary>
            B0Up,

            /// <summary>
            /// B1 grey.
            /// </summary>
            B1Grey,

            /// <summary>
            /// B1 down.
            /// </summary>
            B1Down,

            /// <summary>
            /// B1 up.
            /// </summary>
            B1Up,

            /// <summary>
            /// B2 grey.
            /// </summary>
            B2Grey,

            /// <summary>
            /// B2 down.
            /// </summary>
            B2Down,

            /// <summary>
            /// B2 up.
            /// </summary>
            B2Up,

            /// <summary>
            /// B3 grey.
            /// </summary>
            B3Grey,

            /// <summary>
            /// B3 down.
            /// </summary>
            B3Down,

            /// <summary>
            /// B3 up.
            /// </summary>
            B3Up,

            /// <summary>
            /// B4 grey.
            /// </summary>
            B4Grey,

            /// <summary>
            /// B4 down.
            /// </summary>
            B4Down,

            /// <summary>
            /// B4 up.
            /// </summary>
            B4Up,

            /// <summary>
            /// B5 grey.
            /// </summary>
            B5Grey,

            /// <summary>
            /// B5 down.
            /// </summary>
            B5Down,

            /// <summary>
            /// B5 up.
            /// </summary>
            B5Up,

            /// <summary>
            /// B6 grey.
            /// </summary>
            B6Grey,

            /// <summary>
            /// B6 down.
            /// </summary>
            B6Down,

            /// <summary>
            /// B6 up.
            /// </summary>
            B6Up,

            /// <summary>
            /// B7 grey.
            /// </summary>
            B7Grey,

            /// <summary>
            /// B7 down.
            /// </summary>
            B7Down,

            /// <summary>
            /// B7 up.
            /// </summary>
            B7Up,

            /// <summary>
            /// B8 grey.
            /// </summary>
            B8Grey,

            /// <summary>
            /// B8 down.
            /// </summary>
            B8Down,

            /// <summary>
            /// B8 up.
            /// </summary>
            B8Up,

            /// <summary>
            /// B9 grey.
            /// </summary>
            B9Grey,

            /// <summary>
            /// B9 down.
            /// </summary>
            B9Down,

            /// <summary>
            /// B9 up.
            /// </summary>
            B9Up,

            /// <summary>
            /// B1 minus grey.
            /// </summary>
            B1MinusGrey,
            
            /// <summary>
            /// B1 minus down.
            /// </summary>
            B1MinusDown,
            
            /// <summary>
            /// B1 minus up.
            /// </summary>
            B1MinusUp,

            /// <summary>
            /// B plus grey.
            /// </summary>
            BPlusGrey,
            
            /// <summary>
            /// B plus down.
            /// </summary>
            BPlusDown,

            /// <summary>
            /// B plus up.
            /// </summary>
            BPlusUp
#pragma warning restore 1591
        }
        #endregion

        #region Public Designer Controls
       
        /// <summary>
        /// The designer's plus button.
        /// </summary>
        public Button PadPlus;

        /// <summary>
        /// The designer's one minus button.
        /// </summary>
        public Button PadOneMinus;

        /// <summary>
        /// The designer's zero button.
        /// </summary>
        public Button Pad0;

        /// <summary>
        /// The designer's one button.
        /// </summary>
        public Button Pad1;

        /// <summary>
        /// The designer's two button.
        /// </summary>        
        public Button Pad2;

        /// <summary>
        /// The designer's three button.
        /// </summary>
        public Button Pad3;

        /// <summary>
        /// The designer's four button.
        /// </summary>
        public Button Pad4;

        /// <summary>
        /// The designer's five button.
        /// </summary>
        public Button Pad5;

        /// <summary>
        /// The designer's six button.
        /// </summary>
        public Button Pad6;
        
        /// <summary>
        /// The designer's seven button.
        /// </summary>
        public Button Pad7;
        
        /// <summary>
        /// The designer's eight button.
        /// </summary>            
        public Button Pad8;

        /// <summary>
        /// The designer's nine button.
        /// </summary>
        public Button Pad9;

        #endregion
                
        /// <summary>
        /// Event declaration. Fires whenever number is generated.
        /// </summary>
        public event SomethingChanged NumberGenerated;


        /// <summary>
        /// Initializes a new instance of the <see cref="NumericPad"/> class.
        /// </summary>
        public NumericPad()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // These assignments replace the images the designer loaded from the form's resources
            // with the shared plain images. They must stay after InitializeComponent, or the
            // designer values would overwrite them. The same shared images are restored on
            // MouseLeave, so the resting look always comes from one source.
            Pad0.Image = Rallato.PerioResources.SharedResources.Btn00();
            Pad1.Image = Rallato.PerioResources.SharedResources.Btn01();
            Pad2.Image = Rallato.PerioResources.SharedResources.Btn02();
            Pad3.Image = Rallato.PerioResources.SharedResources.Btn03();
            Pad4.Image = Rallato.PerioResources.SharedResources.Btn04();
            Pad5.Image = Rallato.PerioResources.SharedResources.Btn05();
            Pad6.Image = Rallato.PerioResources.SharedResources.Btn06();
            Pad7.Image = Rallato.PerioResources.SharedResources.Btn07();
            Pad8.Image = Rallato.PerioResources.SharedResources.Btn08();
            Pad9.Image = Rallato.PerioResources.SharedResources.Btn09();
            // The "1-" and "+" keys get their resting images from the same shared set as the
            // digits, matching the images restored in their MouseLeave handlers.
            PadOneMinus.Image = Rallato.PerioResources.SharedResources.BtnoneDash();
            PadPlus.Image = Rallato.PerioResources.SharedResources.Btnplus();
        }

        /// <summary>
        /// Gets or sets last generated number.
        /// </summary>
        public int LastNumberGenerated
        {
            // The property and the public field are the same storage, so writing either one
            // changes what the other returns.
            get { return this.lastNumberComputed; }
            // A value set from outside is kept until the next digit press overwrites it. Setting
            // it does not raise NumberGenerated.
            set { this.lastNumberComputed = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // No fields of this class are released here. The buttons were added to Controls, and
            // the base Dispose disposes child controls.
            base.Dispose (disposing);
        }
    
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumericPad));
            this.Pad8 = new System.Windows.Forms.Button();
            this.PadPlus = new System.Windows.Forms.Button();
            this.Pad0 = new System.Windows.Forms.Button();
            this.PadOneMinus = new System.Windows.Forms.Button();
            this.Pad3 = new System.Windows.Forms.Button();
            this.Pad2 = new System.Windows.Forms.Button();
            this.Pad6 = new System.Windows.Forms.Button();
            this.Pad9 = new System.Windows.Forms.Button();
            this.Pad5 = new System.Windows.Forms.Button();
            this.Pad1 = new System.Windows.Forms.Button();
            this.Pad4 = new System.Windows.Forms.Button();
            this.Pad7 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Pad8
            // 
            this.Pad8.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad8.FlatAppearance.BorderSize = 0;
            this.Pad8.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad8.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad8.Image = ((System.Drawing.Image)(resources.GetObject("Pad8.Image")));
            this.Pad8.Location = new System.Drawing.Point(36, 0);
            this.Pad8.Name = "Pad8";
            this.Pad8.Size = new System.Drawing.Size(32, 32);
            this.Pad8.TabIndex = 71;
            this.Pad8.TabStop = false;
            this.Pad8.MouseLeave += new System.EventHandler(this.Pad8_MouseLeave);
            this.Pad8.Click += new System.EventHandler(this.ultra8_Click);
            this.Pad8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad8_MouseDown);
            this.Pad8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad8_MouseUp);
            this.Pad8.MouseEnter += new System.EventHandler(this.Pad8_MouseEnter); 
            // 
            // PadPlus
            // 
            this.PadPlus.Image = ((System.Drawing.Image)(resources.GetObject("PadPlus.Image")));
            this.PadPlus.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.PadPlus.FlatAppearance.BorderSize = 0;
            this.PadPlus.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.PadPlus.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.PadPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PadPlus.Location = new System.Drawing.Point(72, 108);
            this.PadPlus.Name = "PadPlus";
            this.PadPlus.Size = new System.Drawing.Size(32, 32);
            this.PadPlus.TabIndex = 72;
            this.PadPlus.TabStop = false;
            this.PadPlus.MouseLeave += new System.EventHandler(this.PadPlus_MouseLeave);
            this.PadPlus.Click += new System.EventHandler(this.ultraPlus_Click);
            this.PadPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PadPlus_MouseDown);
            this.PadPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PadPlus_MouseUp);
            this.PadPlus.MouseEnter += new System.EventHandler(this.PadPlus_MouseEnter);
            // 
            // Pad0
            // 
            this.Pad0.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad0.FlatAppearance.BorderSize = 0;
            this.Pad0.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad0.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad0.Image = ((System.Drawing.Image)(resources.GetObject("Pad0.Image")));
            this.Pad0.Location = new System.Drawing.Point(36, 108);
            this.Pad0.Name = "Pad0";
            this.Pad0.Size = new System.Drawing.Size(32, 32);
            this.Pad0.TabIndex = 73;
            this.Pad0.TabStop = false;
            this.Pad0.MouseLeave += new System.EventHandler(this.Pad0_MouseLeave);
            this.Pad0.Click += new System.EventHandler(this.ultra0_Click);
            this.Pad0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad0_MouseDown);
            this.Pad0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad0_MouseUp);
            this.Pad0.MouseEnter += new System.EventHandler(this.Pad0_MouseEnter);
            // 
            // PadOneMinus
            // 
            this.PadOneMinus.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.PadOneMinus.FlatAppearance.BorderSize = 0;
            this.PadOneMinus.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.PadOneMinus.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.PadOneMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PadOneMinus.Image = ((System.Drawing.Image)(resources.GetObject("PadOneMinus.Image")));
            this.PadOneMinus.Location = new System.Drawing.Point(0, 108);
            this.PadOneMinus.Name = "PadOneMinus";
            this.PadOneMinus.Size = new System.Drawing.Size(32, 32);
            this.PadOneMinus.TabIndex = 74;
            this.PadOneMinus.TabStop = false;
            this.PadOneMinus.MouseLeave += new System.EventHandler(this.PadOneMinus_MouseLeave);
            this.PadOneMinus.Click += new System.EventHandler(this.ultra1Dash_Click);
            this.PadOneMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PadOneMinus_MouseDown);
            this.PadOneMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PadOneMinus_MouseUp);
            this.PadOneMinus.MouseEnter += new System.EventHandler(this.PadOneMinus_MouseEnter);
            // 
            // Pad3
            // 
            this.Pad3.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad3.FlatAppearance.BorderSize = 0;
            this.Pad3.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad3.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad3.Image = ((System.Drawing.Image)(resources.GetObject("Pad3.Image")));
            this.Pad3.Location = new System.Drawing.Point(72, 72);
            this.Pad3.Name = "Pad3";
            this.Pad3.Size = new System.Drawing.Size(32, 32);
            this.Pad3.TabIndex = 75;
            this.Pad3.TabStop = false;
            this.Pad3.MouseLeave += new System.EventHandler(this.Pad3_MouseLeave);
            this.Pad3.Click += new System.EventHandler(this.ultra3_Click);
            this.Pad3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad3_MouseDown);
            this.Pad3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad3_MouseUp);
            this.Pad3.MouseEnter += new System.EventHandler(this.Pad3_MouseEnter);
            // 
            // Pad2
            // 
            this.Pad2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad2.FlatAppearance.BorderSize = 0;
            this.Pad2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad2.Image = ((System.Drawing.Image)(resources.GetObject("Pad2.Image")));
            this.Pad2.Location = new System.Drawing.Point(36, 72);
            this.Pad2.Name = "Pad2";
            this.Pad2.Size = new System.Drawing.Size(32, 32);
            this.Pad2.TabIndex = 76;
            this.Pad2.TabStop = false;
            this.Pad2.MouseLeave += new System.EventHandler(this.Pad2_MouseLeave);
            this.Pad2.Click += new System.EventHandler(this.ultra2_Click);
            this.Pad2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad2_MouseDown);
            this.Pad2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad2_MouseUp);
            this.Pad2.MouseEnter += new System.EventHandler(this.Pad2_MouseEnter);
            // 
            // Pad6
            // 
            this.Pad6.Image = ((System.Drawing.Image)(resources.GetObject("Pad6.Image")));
            this.Pad6.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad6.FlatAppearance.BorderSize = 0;
            this.Pad6.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad6.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad6.Location = new System.Drawing.Point(72, 36);
            this.Pad6.Name = "Pad6";
            this.Pad6.Size = new System.Drawing.Size(32, 32);
            this.Pad6.TabIndex = 77;
            this.Pad6.TabStop = false;
            this.Pad6.MouseLeave += new System.EventHandler(this.Pad6_MouseLeave);
            this.Pad6.Click += new System.EventHandler(this.ultra6_Click);
            this.Pad6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad6_MouseDown);
            this.Pad6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad6_MouseUp);
            this.Pad6.MouseEnter += new System.EventHandler(this.Pad6_MouseEnter);
            // 
            // Pad9
            // 
            this.Pad9.Image = ((System.Drawing.Image)(resources.GetObject("Pad9.Image")));
            this.Pad9.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad9.FlatAppearance.BorderSize = 0;
            this.Pad9.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad9.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad9.Location = new System.Drawing.Point(72, 0);
            this.Pad9.Name = "Pad9";
            this.Pad9.Size = new System.Drawing.Size(32, 32);
            this.Pad9.TabIndex = 78;
            this.Pad9.TabStop = false;
            this.Pad9.MouseLeave += new System.EventHandler(this.Pad9_MouseLeave);
            this.Pad9.Click += new System.EventHandler(this.ultra9_Click);
            this.Pad9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad9_MouseDown);
            this.Pad9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad9_MouseUp);
            this.Pad9.MouseEnter += new System.EventHandler(this.Pad9_MouseEnter);
            // 
            // Pad5
            // 
            this.Pad5.Image = ((System.Drawing.Image)(resources.GetObject("Pad5.Image")));
            this.Pad5.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad5.FlatAppearance.BorderSize = 0;
            this.Pad5.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad5.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad5.Location = new System.Drawing.Point(36, 36);
            this.Pad5.Name = "Pad5";
            this.Pad5.Size = new System.Drawing.Size(32, 32);
            this.Pad5.TabIndex = 79;
            this.Pad5.TabStop = false;
            this.Pad5.MouseLeave += new System.EventHandler(this.Pad5_MouseLeave);
            this.Pad5.Click += new System.EventHandler(this.ultra5_Click);
            this.Pad5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad5_MouseDown);
            this.Pad5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad5_MouseUp);
            this.Pad5.MouseEnter += new System.EventHandler(this.Pad5_MouseEnter);
            // 
            // Pad1
            // 
            this.Pad1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad1.FlatAppearance.BorderSize = 0;
            this.Pad1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad1.Image = ((System.Drawing.Image)(resources.GetObject("Pad1.Image")));
            this.Pad1.Location = new System.Drawing.Point(0, 72);
            this.Pad1.Name = "Pad1";
            this.Pad1.Size = new System.Drawing.Size(32, 32);
            this.Pad1.TabIndex = 80;
            this.Pad1.TabStop = false;
            this.Pad1.MouseLeave += new System.EventHandler(this.Pad1_MouseLeave);
            this.Pad1.Click += new System.EventHandler(this.ultra1Click);
            this.Pad1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad1_MouseDown);
            this.Pad1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad1_MouseUp);
            this.Pad1.MouseEnter += new System.EventHandler(this.Pad1_MouseEnter);
            // 
            // Pad4
            // 
            this.Pad4.Image = ((System.Drawing.Image)(resources.GetObject("Pad4.Image")));
            this.Pad4.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad4.FlatAppearance.BorderSize = 0;
            this.Pad4.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad4.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad4.Location = new System.Drawing.Point(0, 36);
            this.Pad4.Name = "Pad4";
            this.Pad4.Size = new System.Drawing.Size(32, 32);
            this.Pad4.TabIndex = 81;
            this.Pad4.TabStop = false;
            this.Pad4.MouseLeave += new System.EventHandler(this.Pad4_MouseLeave);
            this.Pad4.Click += new System.EventHandler(this.ultra4_Click);
            this.Pad4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad4_MouseDown);
            this.Pad4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad4_MouseUp);
            this.Pad4.MouseEnter += new System.EventHandler(this.Pad4_MouseEnter);
            // 
            // Pad7
            // 
            this.Pad7.Image = ((System.Drawing.Image)(resources.GetObject("Pad7.Image")));
            this.Pad7.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.Pad7.FlatAppearance.BorderSize = 0;
            this.Pad7.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.Pad7.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.Pad7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pad7.Location = new System.Drawing.Point(0, 0);
            this.Pad7.Name = "Pad7";
            this.Pad7.Size = new System.Drawing.Size(32, 32);
            this.Pad7.TabIndex = 82;
            this.Pad7.TabStop = false;
            this.Pad7.MouseLeave += new System.EventHandler(this.Pad7_MouseLeave);
            this.Pad7.Click += new System.EventHandler(this.ultra7_Click);
            this.Pad7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pad7_MouseDown);
            this.Pad7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pad7_MouseUp);
            this.Pad7.MouseEnter += new System.EventHandler(this.Pad7_MouseEnter);
            // 
            // NumericPad
            // 
            this.Controls.Add(this.Pad7);
            this.Controls.Add(this.Pad4);
            this.Controls.Add(this.Pad1);
            this.Controls.Add(this.Pad5);
            this.Controls.Add(this.Pad9);
            this.Controls.Add(this.Pad6);
            this.Controls.Add(this.Pad2);
            this.Controls.Add(this.Pad3);
            this.Controls.Add(this.PadOneMinus);
            this.Controls.Add(this.Pad0);
            this.Controls.Add(this.PadPlus);
            this.Controls.Add(this.Pad8);
            this.Name = "NumericPad";
            this.Size = new System.Drawing.Size(104, 140);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This method computes the number generated.
        /// </summary>
        /// <param name="number">Raw value.</param>
        /// <param name="oneMinusMode">Minus one flag.</param>
        /// <param name="plusMode">Plus one flag.</param>
        /// <returns>Returns the computed number.</returns>
        public int ComputeNumber (int number, bool oneMinusMode, bool plusMode)
        {
            // Both modifiers can be pending at once. The ten is added first and the sign applied
            // last, so 7 becomes -17 rather than -3. Inputs from the digit keys are 0 to 9, so
            // results run from -19 to 19.
            if (oneMinusMode && plusMode)
            {
                // The parentheses matter: the sign applies to the sum. With number 4 this gives
                // -(4+10) = -14, whereas -4+10 would give 6.
                return -(number+10);
            }
            else if (oneMinusMode)
            {
                // The "1-" key alone adds ten, so 0 through 9 become 10 through 19. For example, 3
                // becomes 13.
                return number+10;
            }
            else if (plusMode)
            {
                // Plus alone negates the digit. Zero stays 0, because an int has no negative zero,
                // so "+" followed by "0" still reports 0.
                return -number;
            }
            // With no modifier pending, the digit is returned unchanged. The method reads no
            // instance state, so callers may pass any flags and any int, not only the pad's own.
            return number;
        }

        /// <summary>
        /// Called by the number click handlers when a number is clicked.
        /// </summary>
        /// <param name="number">The number being clicked.</param>
        private void NumberClicked (int number)
        {
            // The value is stored before the event fires. Listeners take no arguments and are
            // expected to read LastNumberGenerated from inside their handler, so this assignment
            // must stay ahead of the event.
            lastNumberComputed = ComputeNumber(number, oneMinus, plus);
            // The event is raised directly on the field. With no subscribers it is null, and the
            // check skips the call, so the number is still stored.
            if (NumberGenerated != null)
                NumberGenerated();

            // The modifiers are cleared only after listeners have run and only when a digit is
            // pressed. A "1-" or "+" press therefore stays pending across any number of clicks
            // until the next digit. A repeated modifier press does not stack: two "1-" presses
            // still add ten once.
            oneMinus = false;
            // This reset pairs with the one above. Moving either before the event would not change
            // the value listeners see, because it was already computed, but removing either would
            // carry the modifier into every later digit.
            plus = false;
        }
        
        #region Number Clicked event handlers
        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>
        public void ultra0_Click(object sender, EventArgs e)
        {
            // Zero goes through the same path as the other digits, so a pending "1-" turns it into
            // 10.
            NumberClicked(0);
        }
            
        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>        
        public void ultra1Click(object sender, EventArgs e)
        {
            // With "1-" pending this reports 11, and with both modifiers pending it reports -11.
            NumberClicked(1);
        }

        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>        
        public void ultra2_Click(object sender, EventArgs e)
        {
            NumberClicked(2);
        }

        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>
        public void ultra3_Click(object sender, EventArgs e)
        {
            NumberClicked(3);
        }

        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>
        public void ultra4_Click(object sender, EventArgs e)
        {
            NumberClicked(4);
        }

        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>
        public void ultra5_Click(object sender, EventArgs e)
        {
            NumberClicked(5);
        }

        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>
        public void ultra6_Click(object sender, EventArgs e)
        {
            NumberClicked(6);        
        }

        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>
        public void ultra7_Click(object sender, EventArgs e)
        {
            NumberClicked(7);
        }

        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>
        public void ultra8_Click(object sender, EventArgs e)
        {
            NumberClicked(8);        
        }

        /// <summary>
        /// Event handler. Generates a number indicator when the user clicks this number.
        /// </summary>
        public void ultra9_Click(object sender, EventArgs e)
        {
            // Nine is the largest digit, so 19 and -19 are the largest values the pad can produce.
            NumberClicked(9);
        }

        #endregion

        #region General NumericPad INumericPad interface

        /// <summary>
        /// Sets or clears the feature for plus or minus buttons.
        /// This is obsolete as buttons are always enabled.
        /// </summary>
        /// <param name="canAcceptNegative">Plus or minus button true/false.</param>
        public void CanAcceptNegativeNumbers (bool canAcceptNegative)
        {
        }

        /// <summary>
        /// Event handler for the minus one numerical entry button.
        /// </summary>
        public void ultra1Dash_Click(object sender, EventArgs e)
        {
            // Only the flag is set here. Nothing is generated or announced until a digit follows,
            // so the key shows no visible change beyond its images. Setting it again while already
            // true has no further effect.
            oneMinus = true;
        }

        /// <summary>
        /// Event handler for the plus numerical entry button.
        /// </summary>
        public void ultraPlus_Click(object sender, EventArgs e)
        {
            // This arms negation for the next digit only. It combines with a pending "1-"
            // regardless of which of the two keys was pressed first, since ComputeNumber checks
            // both flags together.
            plus = true;
        }
        #endregion

        #region Images Manipulation
        /// <summary>
        /// This methods gets an image from the resources index list.
        /// </summary>
        /// <param name="toSet">The index for the requested image.</param>
        /// <returns>A valid indexed image.</returns>
        public Image GetImage (ImageIndexes toSet)
        {
            // Each digit key has three images: the plain one (named Grey), the pressed one (_DWN)
            // and the hover one (_RO). The enum lists them in that order per key, and the cases
            // here must stay aligned with those names.
            switch (toSet)
            {
                case ImageIndexes.B0Grey:
                    return Rallato.PerioResources.SharedResources.Btn00();
                case ImageIndexes.B0Down:
                    return Rallato.PerioResources.SharedResources.Btn00_DWN();
                case ImageIndexes.B0Up:
                    return Rallato.PerioResources.SharedResources.Btn00_RO();
                case ImageIndexes.B1Grey:
                    return Rallato.PerioResources.SharedResources.Btn01();
                case ImageIndexes.B1Down:
                    return Rallato.PerioResources.SharedResources.Btn01_DWN();
                case ImageIndexes.B1Up:
                    return Rallato.PerioResources.SharedResources.Btn01_RO();
                case ImageIndexes.B2Grey:
                    return Rallato.PerioResources.SharedResources.Btn02();
                case ImageIndexes.B2Down:
                    return Rallato.PerioResources.SharedResources.Btn02_DWN();
                case ImageIndexes.B2Up:
                    return Rallato.PerioResources.SharedResources.Btn02_RO();
                case ImageIndexes.B3Grey:
                    return Rallato.PerioResources.SharedResources.Btn03();
                case ImageIndexes.B3Down:
                    return Rallato.PerioResources.SharedResources.Btn03_DWN();
                case ImageIndexes.B3Up:
                    return Rallato.PerioResources.SharedResources.Btn03_RO();
                case ImageIndexes.B4Grey:
                    return Rallato.PerioResources.SharedResources.Btn04();
                case ImageIndexes.B4Down:
                    return Rallato.PerioResources.SharedResources.Btn04_DWN();
                case ImageIndexes.B4Up:
                    return Rallato.PerioResources.SharedResources.Btn04_RO();
                case ImageIndexes.B5Grey:
                    return Rallato.PerioResources.SharedResources.Btn05();
                case ImageIndexes.B5Down:
                    return Rallato.PerioResources.SharedResources.Btn05_DWN();
                case ImageIndexes.B5Up:
                    return Rallato.PerioResources.SharedResources.Btn05_RO();
                case ImageIndexes.B6Grey:
                    return Rallato.PerioResources.SharedResources.Btn06();
                case ImageIndexes.B6Down:
                    return Rallato.PerioResources.SharedResources.Btn06_DWN();
                case ImageIndexes.B6Up:
                    return Rallato.PerioResources.SharedResources.Btn06_RO();
                case ImageIndexes.B7Grey:
                    return Rallato.PerioResources.SharedResources.Btn07();
                case ImageIndexes.B7Down:
                    return Rallato.PerioResources.SharedResources.Btn07_DWN();
                case ImageIndexes.B7Up:
                    return Rallato.PerioResources.SharedResources.Btn07_RO();
                case ImageIndexes.B8Grey:
                    return Rallato.PerioResources.SharedResources.Btn08();
                case ImageIndexes.B8Down:
                    return Rallato.PerioResources.SharedResources.Btn08_DWN();
                case ImageIndexes.B8Up:
                    return Rallato.PerioResources.SharedResources.Btn08_RO();
                case ImageIndexes.B9Grey:
                    return Rallato.PerioResources.SharedResources.Btn09();
                case ImageIndexes.B9Down:
                    return Rallato.PerioResources.SharedResources.Btn09_DWN();
                case ImageIndexes.B9Up:
                    return Rallato.PerioResources.SharedResources.Btn09_RO();
                case ImageIndexes.B1MinusGrey:
                    return Rallato.PerioResources.SharedResources.BtnoneDash();
                case ImageIndexes.B1MinusDown:
                    return Rallato.PerioResources.SharedResources.BtnoneDash_DWN();
                case ImageIndexes.B1MinusUp:
                    return Rallato.PerioResources.SharedResources.BtnoneDash_RO();
                case ImageIndexes.BPlusGrey:
                    return Rallato.PerioResources.SharedResources.Btnplus();
                case ImageIndexes.BPlusDown:
                    return Rallato.PerioResources.SharedResources.Btnplus_DWN();
                case ImageIndexes.BPlusUp:
                    return Rallato.PerioResources.SharedResources.Btnplus_RO();
            }
            // This line is reached only for a value outside the declared enum members, such as a
            // cast integer. In that case the method returns null, and assigning that to a button's
            // Image leaves the button with no picture.
            return null;
        }
        #endregion
        
        #region Mouse Enter and Leave event handlers
        /// <summary>
        /// Event handler. Called when the mouse enters PadPlus.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void PadPlus_MouseEnter(object sender, EventArgs e)
        {
            // The hover image is shown on entry. MouseDown switches to the pressed image, and
            // MouseUp switches back to this hover image, because the pointer is still over the
            // key.
            this.PadPlus.Image = GetImage(ImageIndexes.BPlusUp);
        }
        
        /// <summary>
        /// Event handler. Called when the mouse enters PadOneMinus.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void PadOneMinus_MouseEnter(object sender, EventArgs e)
        {
            this.PadOneMinus.Image = GetImage(ImageIndexes.B1MinusUp);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad0.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad0_MouseEnter(object sender, EventArgs e)
        {
            this.Pad0.Image = GetImage(ImageIndexes.B0Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad1.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad1_MouseEnter(object sender, EventArgs e)
        {
            this.Pad1.Image = GetImage(ImageIndexes.B1Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad2.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad2_MouseEnter(object sender, EventArgs e)
        {
            this.Pad2.Image = GetImage(ImageIndexes.B2Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad3.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad3_MouseEnter(object sender, EventArgs e)
        {
            this.Pad3.Image = GetImage(ImageIndexes.B3Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad4.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad4_MouseEnter(object sender, EventArgs e)
        {
            this.Pad4.Image = GetImage(ImageIndexes.B4Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad5.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad5_MouseEnter(object sender, EventArgs e)
        {
            this.Pad5.Image = GetImage(ImageIndexes.B5Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad6.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad6_MouseEnter(object sender, EventArgs e)
        {
            this.Pad6.Image = GetImage(ImageIndexes.B6Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad7.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad7_MouseEnter(object sender, EventArgs e)
        {
            this.Pad7.Image = GetImage(ImageIndexes.B7Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad8.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad8_MouseEnter(object sender, EventArgs e)
        {            
            this.Pad8.Image = GetImage(ImageIndexes.B8Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse enters Pad9.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad9_MouseEnter(object sender, EventArgs e)
        {            
            this.Pad9.Image = GetImage(ImageIndexes.B9Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves PadPlus.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        private void PadPlus_MouseLeave(object sender, EventArgs e)
        {
            // Leaving restores the plain image directly from the shared resources rather than
            // through GetImage. The result is the same image GetImage would return for the Grey
            // entry.
            this.PadPlus.Image = Rallato.PerioResources.SharedResources.Btnplus();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves PadOneMinus.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        private void PadOneMinus_MouseLeave(object sender, EventArgs e)
        {
            // This pairs with PadOneMinus_MouseEnter. A pending "1-" flag is not shown in the
            // image, so after the pointer leaves, the key looks the same whether or not a modifier
            // is armed.
            this.PadOneMinus.Image = Rallato.PerioResources.SharedResources.BtnoneDash();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad0.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad0_MouseLeave(object sender, EventArgs e)
        {
            // This restores the plain image that the constructor set, undoing the hover or pressed
            // image.
            this.Pad0.Image = Rallato.PerioResources.SharedResources.Btn00();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad1.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad1_MouseLeave(object sender, EventArgs e)
        {
            this.Pad1.Image = Rallato.PerioResources.SharedResources.Btn01();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad2.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad2_MouseLeave(object sender, EventArgs e)
        {
            this.Pad2.Image = Rallato.PerioResources.SharedResources.Btn02();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad3.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad3_MouseLeave(object sender, EventArgs e)
        {
            this.Pad3.Image = Rallato.PerioResources.SharedResources.Btn03();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad4.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad4_MouseLeave(object sender, EventArgs e)
        {
            this.Pad4.Image = Rallato.PerioResources.SharedResources.Btn04();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad5.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad5_MouseLeave(object sender, EventArgs e)
        {
            this.Pad5.Image = Rallato.PerioResources.SharedResources.Btn05();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad6.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad6_MouseLeave(object sender, EventArgs e)
        {
            this.Pad6.Image = Rallato.PerioResources.SharedResources.Btn06();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad7.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad7_MouseLeave(object sender, EventArgs e)
        {
            this.Pad7.Image = Rallato.PerioResources.SharedResources.Btn07();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad8.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad8_MouseLeave(object sender, EventArgs e)
        {
            this.Pad8.Image = Rallato.PerioResources.SharedResources.Btn08();
        }

        /// <summary>
        /// Event handler. Called when the mouse leaves Pad9.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad9_MouseLeave(object sender, EventArgs e)
        {
            this.Pad9.Image = Rallato.PerioResources.SharedResources.Btn09();
        }
        #endregion

        #region Mouse Down and Up event handlers
        /// <summary>
        /// Event handler. Called when the mouse is down on PadOneMinus.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        private void PadOneMinus_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The pressed image is shown on mouse down. The Click handler that sets the flag runs
            // after mouse up, so the flag is not yet set while this image is showing.
            this.PadOneMinus.Image = GetImage(ImageIndexes.B1MinusDown);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on PadPlus.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        private void PadPlus_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This is the pressed image for "+". As with the other keys, the value changes only
            // through Click, not through this handler.
            this.PadPlus.Image = GetImage(ImageIndexes.BPlusDown);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad0.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad0_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This is the pressed image only. The digit is generated by ultra0_Click after the
            // button is released.
            this.Pad0.Image = GetImage(ImageIndexes.B0Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad1.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad1.Image = GetImage(ImageIndexes.B1Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad2.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad2.Image = GetImage(ImageIndexes.B2Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad3.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad3.Image = GetImage(ImageIndexes.B3Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad4.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad4_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad4.Image = GetImage(ImageIndexes.B4Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad5.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad5_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad5.Image = GetImage(ImageIndexes.B5Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad6.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad6_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad6.Image = GetImage(ImageIndexes.B6Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad7.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad7_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad7.Image = GetImage(ImageIndexes.B7Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad8.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad8_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad8.Image = GetImage(ImageIndexes.B8Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is down on Pad9.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad9_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad9.Image = GetImage(ImageIndexes.B9Down);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad9.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad9_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // On release the pointer is still over the key, so the hover image is shown rather
            // than the plain one. If the pointer leaves while the button is held, MouseLeave
            // restores the plain image first.
            this.Pad9.Image = GetImage(ImageIndexes.B9Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad8.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad8_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad8.Image = GetImage(ImageIndexes.B8Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad7.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad7_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad7.Image = GetImage(ImageIndexes.B7Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad6.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad6_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad6.Image = GetImage(ImageIndexes.B6Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad5.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad5_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad5.Image = GetImage(ImageIndexes.B5Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad4.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad4_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad4.Image = GetImage(ImageIndexes.B4Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad3.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad3_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad3.Image = GetImage(ImageIndexes.B3Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad2.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad2.Image = GetImage(ImageIndexes.B2Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad1.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Pad1.Image = GetImage(ImageIndexes.B1Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on Pad0.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        public void Pad0_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This returns the key to its hover image after a press. The image changes back to
            // plain only when MouseLeave fires.
            this.Pad0.Image = GetImage(ImageIndexes.B0Up);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on PadPlus.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        private void PadPlus_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This returns "+" to its hover image. The flag set by the click stays true until a
            // digit is pressed, even though the image no longer shows it.
            this.PadPlus.Image = GetImage(ImageIndexes.BPlusUp);
        }

        /// <summary>
        /// Event handler. Called when the mouse is up on PadOneMinus.
        /// </summary>
        /// <param name="sender">Source "placeholder"</param>
        /// <param name="e">Event "placeholder"</param>
        private void PadOneMinus_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This returns "1-" to its hover image after the press. The pending flag is cleared
            // only by the next digit.
            this.PadOneMinus.Image = GetImage(ImageIndexes.B1MinusUp);
        }
        #endregion
    }
}
