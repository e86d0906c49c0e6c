/*
 * Shows one of two reference chart images in its own window. The constructor builds the form, then
 * chooses a caption and a background image based on the chart type. The image is zoomed to fit the
 * window, which cannot shrink below 800 by 420 and has no maximize or minimize buttons.
 */
using Rallato.PerioResources;
using System.Windows.Forms;

namespace Rallato.Perio.SummaryPane
{
#pragma warning disable CA1416

    public enum ReferenceCharType
    {
        PerioStage,
        PerioGrade
    }
    public class ReferenceChart : Form
    {
        /// <summary>
        /// InitializeComponent must run first, because it sets the default caption that
        /// SetBackgroundImage then replaces.
        /// </summary>
        public ReferenceChart(ReferenceCharType type)
        {
            InitializeComponent();
            SetBackgroundImage(type);
        }

        private void SetBackgroundImage(ReferenceCharType type)
        {
            switch (type)
            {
                // A value outside these two cases keeps the default caption and shows no
                // background image.
                case (ReferenceCharType.PerioStage):
                    Text = "Periodontitis Stages Reference Chart";
                    BackgroundImage = SharedResources.PeriodontitisStagesChart;
                    break;
                
                case (ReferenceCharType.PerioGrade):
                    Text = "Progression Grades Reference Chart";
                    BackgroundImage = SharedResources.ProgressionGradesChart;
                    break;
            
            }
        }

        #region Generated Code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImageLayout = ImageLayout.Zoom;
            ClientSize = new System.Drawing.Size(784, 381);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(800,420);
            Name = "ReferenceChart";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ReferenceChart";
            ResumeLayout(false);

        }

        #endregion
        #endregion
    }

#pragma warning restore CA1416
}
