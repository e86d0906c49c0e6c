namespace Rallato.Shared.Forms.Pacifiers
{
    partial class PacifierForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            _progressBar = new System.Windows.Forms.ProgressBar();
            label1 = new System.Windows.Forms.Label();
            _abortButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // _progressBar
            // 
            _progressBar.Location = new System.Drawing.Point(13, 28);
            _progressBar.MarqueeAnimationSpeed = 30;
            _progressBar.Name = "_progressBar";
            _progressBar.Size = new System.Drawing.Size(262, 23);
            _progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            _progressBar.TabIndex = 0;

            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(248, 13);
            label1.TabIndex = 1;
            label1.Text = "Please wait, this process may take several minutes.";
            
            _abortButton.Location = new System.Drawing.Point(100, 51);
            _abortButton.Name = "_abortButton";
            _abortButton.Size = new System.Drawing.Size(75, 23);
            _abortButton.TabIndex = 2;
            _abortButton.Text = "Abort";
            _abortButton.UseVisualStyleBackColor = true;
            _abortButton.Click += new System.EventHandler(AbortButton_Click);
            
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(285, 75);
            ControlBox = false;
            Controls.Add(_abortButton);
            Controls.Add(label1);
            Controls.Add(_progressBar);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "PacifierForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Purging Insurance Benefits";
            Load += PacifierForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _abortButton;
    }
}
