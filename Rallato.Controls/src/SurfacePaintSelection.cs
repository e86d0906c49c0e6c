/*
 * A user control of ten check boxes, six for pits and four for cusps, lets a caller pick which
 * parts of a tooth to paint. A caller passes the tooth's selected surfaces to EnableCheckBoxes,
 * which turns each box on or off. SurfacePaintFlags then packs the boxes that are both enabled and
 * checked into restoration flags, or sets check marks from such flags. isPaintSurfaceEnabled
 * answers, for one paint mask flag, whether its box is enabled. The pits switch is stored by
 * PitsSelectionEnabled but only read inside EnableCheckBoxes, so it must be set before that call
 * to have any effect.
 */
namespace Rallato.Controls
{
    //******************************************************************************
    //                           Class SurfacePaintSelection
    //
    // This is a UserControl class to select which surfaces of a given tooth to paint.
    //
    //*****************************************************************************/

    using System;
    using System.ComponentModel;

    using System.Windows.Forms;
    using Rallato.Common;
    using Rallato.Common.Mouth;
    using Rallato.Common.Progress;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.Misc;
    using ESurfaceRestorationFlags = Rallato.PORep.Progress.SurfaceRestorationFlags;

    /// <summary>
    /// Laid out as the pits group on top (0,0, 104 high) and the cusps group under it (0,112, 72
    /// high), both 232 wide, filling the 232x184 control.
    /// </summary>
    public class SurfacePaintSelection : System.Windows.Forms.UserControl
    {
        private UltraGroupBox       CuspsGroupBox;
        private UltraCheckEditor    SR_DistobuccalCusp_CheckEditor;
        private UltraCheckEditor    SR_MesiolingualCusp_CheckEditor;
        private UltraCheckEditor    SR_MesiobuccalCusp_CheckEditor;
        private UltraGroupBox       PitsGroupBox;
        private UltraCheckEditor    SR_DistolingualPit_CheckEditor;
        private UltraCheckEditor    SR_DistobuccalPit_CheckEditor;
        private UltraCheckEditor    SR_DistalPit_CheckEditor;
        private UltraCheckEditor    SR_MesiolingualPit_CheckEditor;
        private UltraCheckEditor    SR_MesiobuccalPit_CheckEditor;
        private UltraCheckEditor    SR_MesialPit_CheckEditor;
        /// <summary>
        /// Upper limit for every pit box: when false, EnableCheckBoxes leaves all six pit boxes
        /// disabled whatever surfaces are passed; cusp boxes never look at it.
        /// </summary>
        private bool                m_PitsAvailable = true;
        private UltraCheckEditor SR_DistolingualCusp_CheckEditor;
            /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// No box is disabled here, so every box starts enabled, which is the state
        /// m_currentSurfaces = All describes.
        /// </summary>
        public SurfacePaintSelection()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only when called through Dispose() are the designer components released; the base
            // call runs in both cases.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CuspsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.SR_DistolingualCusp_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SR_DistobuccalCusp_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SR_MesiolingualCusp_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SR_MesiobuccalCusp_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.PitsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.SR_DistolingualPit_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SR_DistobuccalPit_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SR_DistalPit_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SR_MesiolingualPit_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SR_MesiobuccalPit_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SR_MesialPit_CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.CuspsGroupBox)).BeginInit();
            this.CuspsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PitsGroupBox)).BeginInit();
            this.PitsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CuspsGroupBox
            // 
            this.CuspsGroupBox.Controls.Add(this.SR_DistolingualCusp_CheckEditor);
            this.CuspsGroupBox.Controls.Add(this.SR_DistobuccalCusp_CheckEditor);
            this.CuspsGroupBox.Controls.Add(this.SR_MesiolingualCusp_CheckEditor);
            this.CuspsGroupBox.Controls.Add(this.SR_MesiobuccalCusp_CheckEditor);
            this.CuspsGroupBox.Location = new System.Drawing.Point(0, 112);
            this.CuspsGroupBox.Name = "CuspsGroupBox";
            this.CuspsGroupBox.Size = new System.Drawing.Size(232, 72);
            this.CuspsGroupBox.SupportThemes = false;
            this.CuspsGroupBox.TabIndex = 5;
            this.CuspsGroupBox.Text = "Select C&usp(s)";
            // 
            // SR_DistolingualCusp_CheckEditor
            // 
            this.SR_DistolingualCusp_CheckEditor.Location = new System.Drawing.Point(128, 40);
            this.SR_DistolingualCusp_CheckEditor.Name = "SR_DistolingualCusp_CheckEditor";
            this.SR_DistolingualCusp_CheckEditor.Size = new System.Drawing.Size(96, 20);
            this.SR_DistolingualCusp_CheckEditor.TabIndex = 3;
            this.SR_DistolingualCusp_CheckEditor.Text = "Distolingual";
            this.SR_DistolingualCusp_CheckEditor.UseMnemonics = true;
            // 
            // SR_DistobuccalCusp_CheckEditor
            // 
            this.SR_DistobuccalCusp_CheckEditor.Location = new System.Drawing.Point(128, 16);
            this.SR_DistobuccalCusp_CheckEditor.Name = "SR_DistobuccalCusp_CheckEditor";
            this.SR_DistobuccalCusp_CheckEditor.Size = new System.Drawing.Size(80, 20);
            this.SR_DistobuccalCusp_CheckEditor.TabIndex = 2;
            this.SR_DistobuccalCusp_CheckEditor.Text = "Distobuccal";
            this.SR_DistobuccalCusp_CheckEditor.UseMnemonics = true;
            // 
            // SR_MesiolingualCusp_CheckEditor
            // 
            this.SR_MesiolingualCusp_CheckEditor.Location = new System.Drawing.Point(16, 40);
            this.SR_MesiolingualCusp_CheckEditor.Name = "SR_MesiolingualCusp_CheckEditor";
            this.SR_MesiolingualCusp_CheckEditor.Size = new System.Drawing.Size(88, 20);
            this.SR_MesiolingualCusp_CheckEditor.TabIndex = 1;
            this.SR_MesiolingualCusp_CheckEditor.Text = "Mesiolingual";
            this.SR_MesiolingualCusp_CheckEditor.UseMnemonics = true;
            // 
            // SR_MesiobuccalCusp_CheckEditor
            // 
            this.SR_MesiobuccalCusp_CheckEditor.Location = new System.Drawing.Point(16, 16);
            this.SR_MesiobuccalCusp_CheckEditor.Name = "SR_MesiobuccalCusp_CheckEditor";
            this.SR_MesiobuccalCusp_CheckEditor.Size = new System.Drawing.Size(88, 20);
            this.SR_MesiobuccalCusp_CheckEditor.TabIndex = 0;
            this.SR_MesiobuccalCusp_CheckEditor.Text = "Mesiobuccal";
            this.SR_MesiobuccalCusp_CheckEditor.UseMnemonics = true;
            // 
            // PitsGroupBox
            // 
            this.PitsGroupBox.Controls.Add(this.SR_DistolingualPit_CheckEditor);
            this.PitsGroupBox.Controls.Add(this.SR_DistobuccalPit_CheckEditor);
            this.PitsGroupBox.Controls.Add(this.SR_DistalPit_CheckEditor);
            this.PitsGroupBox.Controls.Add(this.SR_MesiolingualPit_CheckEditor);
            this.PitsGroupBox.Controls.Add(this.SR_MesiobuccalPit_CheckEditor);
            this.PitsGroupBox.Controls.Add(this.SR_MesialPit_CheckEditor);
            this.PitsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.PitsGroupBox.Name = "PitsGroupBox";
            this.PitsGroupBox.Size = new System.Drawing.Size(232, 104);
            this.PitsGroupBox.SupportThemes = false;
            this.PitsGroupBox.TabIndex = 4;
            this.PitsGroupBox.Text = "Select &Pit(s)";
            // 
            // SR_DistolingualPit_CheckEditor
            // 
            this.SR_DistolingualPit_CheckEditor.Location = new System.Drawing.Point(128, 72);
            this.SR_DistolingualPit_CheckEditor.Name = "SR_DistolingualPit_CheckEditor";
            this.SR_DistolingualPit_CheckEditor.Size = new System.Drawing.Size(96, 20);
            this.SR_DistolingualPit_CheckEditor.TabIndex = 5;
            this.SR_DistolingualPit_CheckEditor.Text = "Distolingual";
            this.SR_DistolingualPit_CheckEditor.UseMnemonics = true;
            // 
            // SR_DistobuccalPit_CheckEditor
            // 
            this.SR_DistobuccalPit_CheckEditor.Location = new System.Drawing.Point(128, 48);
            this.SR_DistobuccalPit_CheckEditor.Name = "SR_DistobuccalPit_CheckEditor";
            this.SR_DistobuccalPit_CheckEditor.Size = new System.Drawing.Size(96, 20);
            this.SR_DistobuccalPit_CheckEditor.TabIndex = 4;
            this.SR_DistobuccalPit_CheckEditor.Text = "Distobuccal";
            this.SR_DistobuccalPit_CheckEditor.UseMnemonics = true;
            // 
            // SR_DistalPit_CheckEditor
            // 
            this.SR_DistalPit_CheckEditor.Location = new System.Drawing.Point(128, 24);
            this.SR_DistalPit_CheckEditor.Name = "SR_DistalPit_CheckEditor";
            this.SR_DistalPit_CheckEditor.Size = new System.Drawing.Size(96, 20);
            this.SR_DistalPit_CheckEditor.TabIndex = 3;
            this.SR_DistalPit_CheckEditor.Text = "Distal";
            this.SR_DistalPit_CheckEditor.UseMnemonics = true;
            // 
            // SR_MesiolingualPit_CheckEditor
            // 
            this.SR_MesiolingualPit_CheckEditor.Location = new System.Drawing.Point(16, 72);
            this.SR_MesiolingualPit_CheckEditor.Name = "SR_MesiolingualPit_CheckEditor";
            this.SR_MesiolingualPit_CheckEditor.Size = new System.Drawing.Size(96, 20);
            this.SR_MesiolingualPit_CheckEditor.TabIndex = 2;
            this.SR_MesiolingualPit_CheckEditor.Text = "Mesiolingual";
            this.SR_MesiolingualPit_CheckEditor.UseMnemonics = true;
            // 
            // SR_MesiobuccalPit_CheckEditor
            // 
            this.SR_MesiobuccalPit_CheckEditor.Location = new System.Drawing.Point(16, 48);
            this.SR_MesiobuccalPit_CheckEditor.Name = "SR_MesiobuccalPit_CheckEditor";
            this.SR_MesiobuccalPit_CheckEditor.Size = new System.Drawing.Size(96, 20);
            this.SR_MesiobuccalPit_CheckEditor.TabIndex = 1;
            this.SR_MesiobuccalPit_CheckEditor.Text = "Mesiobuccal";
            this.SR_MesiobuccalPit_CheckEditor.UseMnemonics = true;
            // 
            // SR_MesialPit_CheckEditor
            // 
            this.SR_MesialPit_CheckEditor.Location = new System.Drawing.Point(16, 24);
            this.SR_MesialPit_CheckEditor.Name = "SR_MesialPit_CheckEditor";
            this.SR_MesialPit_CheckEditor.Size = new System.Drawing.Size(96, 20);
            this.SR_MesialPit_CheckEditor.TabIndex = 0;
            this.SR_MesialPit_CheckEditor.Text = "Mesial";
            this.SR_MesialPit_CheckEditor.UseMnemonics = true;
            // 
            // SurfacePaintSelection
            // 
            this.Controls.Add(this.CuspsGroupBox);
            this.Controls.Add(this.PitsGroupBox);
            this.Name = "SurfacePaintSelection";
            this.Size = new System.Drawing.Size(232, 184);
            ((System.ComponentModel.ISupportInitialize)(this.CuspsGroupBox)).EndInit();
            this.CuspsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PitsGroupBox)).EndInit();
            this.PitsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Changing this value alters no box at once; the new value is applied on the next
        /// EnableCheckBoxes call whose surfaces differ from the last ones.
        /// </summary>
        public bool PitsSelectionEnabled
        {
            set
            {
                if (value != m_PitsAvailable)
                {
                    m_PitsAvailable = value;
                }
            }
            get { return m_PitsAvailable; }
        }

        public ESurfaceRestorationFlags SurfacePaintFlags
        {
            get
            {
                // Starts from no bits; a box adds its bit only when enabled and checked, so a box
                // that EnableCheckBoxes later disables drops out of the result while keeping its
                // check mark.
                var flags = (ESurfaceRestorationFlags)0;
                if ( SR_MesialPit_CheckEditor.Enabled && SR_MesialPit_CheckEditor.Checked )
                    flags |= ESurfaceRestorationFlags.Mesial;
                if (SR_DistalPit_CheckEditor.Enabled && SR_DistalPit_CheckEditor.Checked)
                    flags |= ESurfaceRestorationFlags.Distal;
                if (SR_MesiobuccalPit_CheckEditor.Enabled && SR_MesiobuccalPit_CheckEditor.Checked)
                    flags |= ESurfaceRestorationFlags.MesiobuccalPit;
                if (SR_MesiolingualPit_CheckEditor.Enabled && SR_MesiolingualPit_CheckEditor.Checked)
                    flags |= ESurfaceRestorationFlags.MesiolingualPit;
                if (SR_DistobuccalPit_CheckEditor.Enabled && SR_DistobuccalPit_CheckEditor.Checked)
                    flags |= ESurfaceRestorationFlags.DistobuccalPit;
                if (SR_DistolingualPit_CheckEditor.Enabled && SR_DistolingualPit_CheckEditor.Checked)
                    flags |= ESurfaceRestorationFlags.DistolingualPit;
                if (SR_MesiobuccalCusp_CheckEditor.Enabled && SR_MesiobuccalCusp_CheckEditor.Checked)
                    flags |= ESurfaceRestorationFlags.MesiobuccalCusp;
                if (SR_MesiolingualCusp_CheckEditor.Enabled && SR_MesiolingualCusp_CheckEditor.Checked)
                    flags |= ESurfaceRestorationFlags.MesiolingualCusp;
                if (SR_DistobuccalCusp_CheckEditor.Enabled && SR_DistobuccalCusp_CheckEditor.Checked)
                    flags |= ESurfaceRestorationFlags.DistobuccalCusp;
                if (SR_DistolingualCusp_CheckEditor.Enabled && SR_DistolingualCusp_CheckEditor.Checked)
                    flags |= ESurfaceRestorationFlags.DistolingualCusp;
                return flags;
            }
            // Writes the Checked state of all ten boxes, ignoring Enabled, so a bit for a disabled
            // box is kept as a check mark but is not returned by the getter until that box is
            // enabled again; bits outside these ten are ignored.
            set
            {  
                this.SR_MesialPit_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.Mesial) > 0);
                this.SR_DistalPit_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.Distal) > 0);
                this.SR_DistobuccalCusp_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.DistobuccalCusp) > 0);
                this.SR_DistolingualCusp_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.DistolingualCusp) > 0);
                this.SR_MesiobuccalCusp_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.MesiobuccalCusp) > 0);
                this.SR_MesiolingualCusp_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.MesiolingualCusp) > 0);
                this.SR_DistobuccalPit_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.DistobuccalPit) > 0);
                this.SR_DistolingualPit_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.DistolingualPit) > 0);
                this.SR_MesiobuccalPit_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.MesiobuccalPit) > 0);
                this.SR_MesiolingualPit_CheckEditor.Checked = ((value & ESurfaceRestorationFlags.MesiolingualPit) > 0);
            }
        }

        /// <summary>
        /// One bit per tooth surface; All sets the eight low bits and so includes Occlusal, which
        /// makes EnableCheckBoxes enable every box.
        /// </summary>
        [Flags]
        public enum SelectedSurfacesFlags
        {
            None =      0x00,
            Mesial =    0x01,
            Occlusal =  0x02,   
            Distal =    0x04,
            Lingual =   0x08,
            Facial =    0x10,
            ClassFive = 0x20,
            All =       0xFF,
            // Other names callers use; the occlusal bit also stands for the incisal surface.
            MESIAL =    Mesial,
            INCISAL =   Occlusal,
            /// <summary>
            /// Entire is the same value as Occlusal, so passing it alone enables every cusp box
            /// and, if pits are available, every pit box.
            /// </summary>
            Entire =    Occlusal,
            DISTAL =    Distal,
            LINGUAL =   Lingual,
            FACIAL =    Facial
        };

        /// <summary>
        /// Starts as All to match the constructed state, in which every box is enabled.
        /// </summary>
        private SelectedSurfacesFlags m_currentSurfaces = SelectedSurfacesFlags.All;

        public void EnableCheckBoxes(SelectedSurfacesFlags surfaces)
        {
            // Same surfaces as the last call means the boxes are already set; this also means a
            // changed pits switch is not applied until the surfaces differ.
            if (surfaces == m_currentSurfaces)
                return;

            // Every box defaults to disabled, so None or ClassFive alone (0x20) matches no branch
            // below and leaves all ten boxes off.
            bool bMesialCheckStatus = false;
            bool bMesiobuccalCheckStatus = false;
            bool bMesiolingualCheckStatus = false;
            bool bDistalCheckStatus = false;
            bool bDistobuccalCheckStatus = false;
            bool bDistolingualCheckStatus = false;
            bool bMesiobuccalCuspCheckStatus = false;
            bool bMesiolingualCuspCheckStatus = false;
            bool bDistobuccalCuspCheckStatus = false;
            bool bDistolingualCuspCheckStatus = false;

            // An occlusal bit overrides the rest: all four cusps turn on and all six pits follow
            // the pits switch, whatever other bits are set.
            if ((surfaces & SelectedSurfacesFlags.Occlusal) > 0)
            {
                bDistolingualCheckStatus = bDistobuccalCheckStatus = bMesiolingualCheckStatus = bMesiobuccalCheckStatus = bDistalCheckStatus = bMesialCheckStatus = m_PitsAvailable;
                bDistobuccalCuspCheckStatus = bDistolingualCuspCheckStatus = bMesiobuccalCuspCheckStatus = bMesiolingualCuspCheckStatus = true;
            }
            else
            {
                // Each corner box turns on when either of its two neighbouring surfaces is set.
                // Example: Mesial|Facial (0x11) enables the mesial, mesiobuccal, mesiolingual and
                // distobuccal pits and their cusps, leaving the distal pit and the distolingual
                // pit and cusp disabled.
                bMesialCheckStatus = (surfaces & SelectedSurfacesFlags.Mesial) > 0 && m_PitsAvailable;
                if ((surfaces & (SelectedSurfacesFlags.Mesial | SelectedSurfacesFlags.Facial)) > 0)
                {
                    bMesiobuccalCheckStatus = m_PitsAvailable;
                    bMesiobuccalCuspCheckStatus = true;
                }
                if ((surfaces & (SelectedSurfacesFlags.Mesial | SelectedSurfacesFlags.Lingual)) > 0)
                {
                    bMesiolingualCheckStatus = m_PitsAvailable;
                    bMesiolingualCuspCheckStatus = true;
                }
                // Distal side mirrors the mesial side: the plain distal pit needs the Distal bit
                // itself, while the corner boxes also accept Facial or Lingual.
                bDistalCheckStatus = (surfaces & SelectedSurfacesFlags.Distal) > 0 && m_PitsAvailable;
                if ((surfaces & (SelectedSurfacesFlags.Distal | SelectedSurfacesFlags.Facial)) > 0)
                {
                    bDistobuccalCheckStatus = m_PitsAvailable;
                    bDistobuccalCuspCheckStatus = true;
                }
                if ((surfaces & (SelectedSurfacesFlags.Distal | SelectedSurfacesFlags.Lingual)) > 0)
                {
                    bDistolingualCheckStatus = m_PitsAvailable;
                    bDistolingualCuspCheckStatus = true;
                }
            }

            // Pit boxes get the results that already include the pits switch; cusp boxes below get
            // theirs unchanged.
            SR_MesialPit_CheckEditor.Enabled = bMesialCheckStatus;
            SR_MesiobuccalPit_CheckEditor.Enabled = bMesiobuccalCheckStatus;
            SR_MesiolingualPit_CheckEditor.Enabled = bMesiolingualCheckStatus;
            SR_DistalPit_CheckEditor.Enabled = bDistalCheckStatus;
            SR_DistobuccalPit_CheckEditor.Enabled = bDistobuccalCheckStatus;
            SR_DistolingualPit_CheckEditor.Enabled = bDistolingualCheckStatus;

            SR_DistobuccalCusp_CheckEditor.Enabled = bDistobuccalCuspCheckStatus;
            SR_DistolingualCusp_CheckEditor.Enabled = bDistolingualCuspCheckStatus;
            SR_MesiobuccalCusp_CheckEditor.Enabled = bMesiobuccalCuspCheckStatus;
            SR_MesiolingualCusp_CheckEditor.Enabled = bMesiolingualCuspCheckStatus;

            // Stored only after the boxes are updated, for the early return at the top of the next
            // call.
            m_currentSurfaces = surfaces;
        }

        /// <summary>
        /// Maps each of the ten paint mask flags to the Enabled state of its box; any value that
        /// matches no case, such as a mix of flags, returns false.
        /// </summary>
        public bool isPaintSurfaceEnabled(EPaint2DSurfMaskFlags flag)
        {
            switch (flag)
            {
                case EPaint2DSurfMaskFlags.Mesial:
                    return SR_MesialPit_CheckEditor.Enabled;
                case EPaint2DSurfMaskFlags.MesialBuccalPit:
                    return SR_MesiobuccalPit_CheckEditor.Enabled;
                case EPaint2DSurfMaskFlags.MesialLingualPit:
                    return SR_MesiolingualPit_CheckEditor.Enabled;
                case EPaint2DSurfMaskFlags.Distal:
                    return SR_DistalPit_CheckEditor.Enabled;
                case EPaint2DSurfMaskFlags.DistalBuccalPit:
                    return SR_DistobuccalPit_CheckEditor.Enabled;
                case EPaint2DSurfMaskFlags.DistalLingualPit:
                    return SR_DistolingualPit_CheckEditor.Enabled;
                case EPaint2DSurfMaskFlags.DistalBuccalCusp:
                    return SR_DistobuccalCusp_CheckEditor.Enabled;
                case EPaint2DSurfMaskFlags.DistalLingualCusp:
                    return SR_DistolingualCusp_CheckEditor.Enabled;
                case EPaint2DSurfMaskFlags.MesialBuccalCusp:
                    return SR_MesiobuccalCusp_CheckEditor.Enabled;
                case EPaint2DSurfMaskFlags.MesialLingualCusp:
                    return SR_MesiolingualCusp_CheckEditor.Enabled;
            }
            return false;
        }
    }
}
