namespace _2008_10_01_Transparent_Gif_Convertor {
    partial class frmMain {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.PrincipalSplitContainer = new System.Windows.Forms.SplitContainer();
            this.gbInput = new System.Windows.Forms.GroupBox();
            this.gbShowInputColor = new System.Windows.Forms.GroupBox();
            this.pnlShowInputColor = new System.Windows.Forms.Panel();
            this.btLoadInput = new System.Windows.Forms.Button();
            this.pzvInput = new Jallerix.GUI.Controls.PictureZoomView();
            this.gbOutput = new System.Windows.Forms.GroupBox();
            this.nudTolerance = new System.Windows.Forms.NumericUpDown();
            this.lTolerance = new System.Windows.Forms.Label();
            this.gbBackground = new System.Windows.Forms.GroupBox();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.btChooseBgColor = new System.Windows.Forms.Button();
            this.pzvPreview = new Jallerix.GUI.Controls.PictureZoomView();
            this.btSave = new System.Windows.Forms.Button();
            this.rbPng = new System.Windows.Forms.RadioButton();
            this.rbGif = new System.Windows.Forms.RadioButton();
            this.lOutput = new System.Windows.Forms.Label();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.PrincipalSplitContainer.Panel1.SuspendLayout();
            this.PrincipalSplitContainer.Panel2.SuspendLayout();
            this.PrincipalSplitContainer.SuspendLayout();
            this.gbInput.SuspendLayout();
            this.gbShowInputColor.SuspendLayout();
            this.gbOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTolerance)).BeginInit();
            this.gbBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // PrincipalSplitContainer
            // 
            this.PrincipalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PrincipalSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.PrincipalSplitContainer.Name = "PrincipalSplitContainer";
            // 
            // PrincipalSplitContainer.Panel1
            // 
            this.PrincipalSplitContainer.Panel1.Controls.Add(this.gbInput);
            // 
            // PrincipalSplitContainer.Panel2
            // 
            this.PrincipalSplitContainer.Panel2.Controls.Add(this.gbOutput);
            this.PrincipalSplitContainer.Size = new System.Drawing.Size(825, 564);
            this.PrincipalSplitContainer.SplitterDistance = 410;
            this.PrincipalSplitContainer.TabIndex = 0;
            // 
            // gbInput
            // 
            this.gbInput.Controls.Add(this.gbShowInputColor);
            this.gbInput.Controls.Add(this.btLoadInput);
            this.gbInput.Controls.Add(this.pzvInput);
            this.gbInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbInput.Location = new System.Drawing.Point(0, 0);
            this.gbInput.Name = "gbInput";
            this.gbInput.Size = new System.Drawing.Size(410, 564);
            this.gbInput.TabIndex = 0;
            this.gbInput.TabStop = false;
            this.gbInput.Text = "Input";
            // 
            // gbShowInputColor
            // 
            this.gbShowInputColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbShowInputColor.Controls.Add(this.pnlShowInputColor);
            this.gbShowInputColor.Location = new System.Drawing.Point(12, 445);
            this.gbShowInputColor.Name = "gbShowInputColor";
            this.gbShowInputColor.Size = new System.Drawing.Size(392, 84);
            this.gbShowInputColor.TabIndex = 2;
            this.gbShowInputColor.TabStop = false;
            this.gbShowInputColor.Text = "Selected Color";
            // 
            // pnlShowInputColor
            // 
            this.pnlShowInputColor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlShowInputColor.Location = new System.Drawing.Point(6, 19);
            this.pnlShowInputColor.Name = "pnlShowInputColor";
            this.pnlShowInputColor.Size = new System.Drawing.Size(380, 59);
            this.pnlShowInputColor.TabIndex = 0;
            // 
            // btLoadInput
            // 
            this.btLoadInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btLoadInput.Location = new System.Drawing.Point(18, 535);
            this.btLoadInput.Name = "btLoadInput";
            this.btLoadInput.Size = new System.Drawing.Size(63, 23);
            this.btLoadInput.TabIndex = 1;
            this.btLoadInput.Text = "Load...";
            this.btLoadInput.UseVisualStyleBackColor = true;
            this.btLoadInput.Click += new System.EventHandler(this.btLoadInput_Click);
            // 
            // pzvInput
            // 
            this.pzvInput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pzvInput.Image = null;
            this.pzvInput.ImageLocation = new System.Drawing.Point(0, 0);
            this.pzvInput.Location = new System.Drawing.Point(6, 68);
            this.pzvInput.Name = "pzvInput";
            this.pzvInput.ResetLocationOnLoad = true;
            this.pzvInput.Size = new System.Drawing.Size(398, 371);
            this.pzvInput.TabIndex = 0;
            this.pzvInput.ZoomLevel = 1F;
            this.pzvInput.MouseDownPicture += new System.Windows.Forms.MouseEventHandler(this.pzvInput_MouseDownPicture);
            // 
            // gbOutput
            // 
            this.gbOutput.Controls.Add(this.nudTolerance);
            this.gbOutput.Controls.Add(this.lTolerance);
            this.gbOutput.Controls.Add(this.gbBackground);
            this.gbOutput.Controls.Add(this.pzvPreview);
            this.gbOutput.Controls.Add(this.btSave);
            this.gbOutput.Controls.Add(this.rbPng);
            this.gbOutput.Controls.Add(this.rbGif);
            this.gbOutput.Controls.Add(this.lOutput);
            this.gbOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOutput.Location = new System.Drawing.Point(0, 0);
            this.gbOutput.Name = "gbOutput";
            this.gbOutput.Size = new System.Drawing.Size(411, 564);
            this.gbOutput.TabIndex = 0;
            this.gbOutput.TabStop = false;
            this.gbOutput.Text = "Output";
            // 
            // nudTolerance
            // 
            this.nudTolerance.Location = new System.Drawing.Point(106, 42);
            this.nudTolerance.Maximum = new decimal(new int[] {
            650000,
            0,
            0,
            0});
            this.nudTolerance.Name = "nudTolerance";
            this.nudTolerance.Size = new System.Drawing.Size(88, 20);
            this.nudTolerance.TabIndex = 9;
            this.nudTolerance.ValueChanged += new System.EventHandler(this.nudTolerance_ValueChanged);
            // 
            // lTolerance
            // 
            this.lTolerance.AutoSize = true;
            this.lTolerance.Location = new System.Drawing.Point(6, 44);
            this.lTolerance.Name = "lTolerance";
            this.lTolerance.Size = new System.Drawing.Size(58, 13);
            this.lTolerance.TabIndex = 8;
            this.lTolerance.Text = "Tolerance:";
            // 
            // gbBackground
            // 
            this.gbBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbBackground.Controls.Add(this.pnlBackground);
            this.gbBackground.Controls.Add(this.btChooseBgColor);
            this.gbBackground.Location = new System.Drawing.Point(6, 445);
            this.gbBackground.Name = "gbBackground";
            this.gbBackground.Size = new System.Drawing.Size(399, 84);
            this.gbBackground.TabIndex = 7;
            this.gbBackground.TabStop = false;
            this.gbBackground.Text = "Testing Background";
            // 
            // pnlBackground
            // 
            this.pnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBackground.Location = new System.Drawing.Point(6, 19);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(312, 59);
            this.pnlBackground.TabIndex = 1;
            // 
            // btChooseBgColor
            // 
            this.btChooseBgColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btChooseBgColor.Location = new System.Drawing.Point(324, 19);
            this.btChooseBgColor.Name = "btChooseBgColor";
            this.btChooseBgColor.Size = new System.Drawing.Size(69, 59);
            this.btChooseBgColor.TabIndex = 0;
            this.btChooseBgColor.Text = "Set Color";
            this.btChooseBgColor.UseVisualStyleBackColor = true;
            this.btChooseBgColor.Click += new System.EventHandler(this.btChooseBgColor_Click);
            // 
            // pzvPreview
            // 
            this.pzvPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pzvPreview.Image = null;
            this.pzvPreview.ImageLocation = new System.Drawing.Point(0, 0);
            this.pzvPreview.Location = new System.Drawing.Point(6, 68);
            this.pzvPreview.Name = "pzvPreview";
            this.pzvPreview.ResetLocationOnLoad = false;
            this.pzvPreview.Size = new System.Drawing.Size(399, 371);
            this.pzvPreview.TabIndex = 6;
            this.pzvPreview.ZoomLevel = 1F;
            // 
            // btSave
            // 
            this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSave.Location = new System.Drawing.Point(330, 535);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(69, 23);
            this.btSave.TabIndex = 5;
            this.btSave.Text = "Save...";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // rbPng
            // 
            this.rbPng.AutoSize = true;
            this.rbPng.Checked = true;
            this.rbPng.Location = new System.Drawing.Point(150, 19);
            this.rbPng.Name = "rbPng";
            this.rbPng.Size = new System.Drawing.Size(44, 17);
            this.rbPng.TabIndex = 2;
            this.rbPng.TabStop = true;
            this.rbPng.Text = "Png";
            this.rbPng.UseVisualStyleBackColor = true;
            this.rbPng.CheckedChanged += new System.EventHandler(this.rbPng_CheckedChanged);
            // 
            // rbGif
            // 
            this.rbGif.AutoSize = true;
            this.rbGif.Location = new System.Drawing.Point(106, 19);
            this.rbGif.Name = "rbGif";
            this.rbGif.Size = new System.Drawing.Size(38, 17);
            this.rbGif.TabIndex = 1;
            this.rbGif.Text = "Gif";
            this.rbGif.UseVisualStyleBackColor = true;
            this.rbGif.CheckedChanged += new System.EventHandler(this.rbGif_CheckedChanged);
            // 
            // lOutput
            // 
            this.lOutput.AutoSize = true;
            this.lOutput.Location = new System.Drawing.Point(6, 21);
            this.lOutput.Name = "lOutput";
            this.lOutput.Size = new System.Drawing.Size(69, 13);
            this.lOutput.TabIndex = 0;
            this.lOutput.Text = "Output Type:";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 564);
            this.Controls.Add(this.PrincipalSplitContainer);
            this.Name = "frmMain";
            this.Text = "Transparent Gif Convertor";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.PrincipalSplitContainer.Panel1.ResumeLayout(false);
            this.PrincipalSplitContainer.Panel2.ResumeLayout(false);
            this.PrincipalSplitContainer.ResumeLayout(false);
            this.gbInput.ResumeLayout(false);
            this.gbShowInputColor.ResumeLayout(false);
            this.gbOutput.ResumeLayout(false);
            this.gbOutput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTolerance)).EndInit();
            this.gbBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer PrincipalSplitContainer;
        private System.Windows.Forms.GroupBox gbInput;
        private System.Windows.Forms.Button btLoadInput;
        private Jallerix.GUI.Controls.PictureZoomView pzvInput;
        private System.Windows.Forms.GroupBox gbOutput;
        private System.Windows.Forms.GroupBox gbShowInputColor;
        private System.Windows.Forms.Panel pnlShowInputColor;
        private System.Windows.Forms.GroupBox gbBackground;
        private System.Windows.Forms.Panel pnlBackground;
        private System.Windows.Forms.Button btChooseBgColor;
        private Jallerix.GUI.Controls.PictureZoomView pzvPreview;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.RadioButton rbPng;
        private System.Windows.Forms.RadioButton rbGif;
        private System.Windows.Forms.Label lOutput;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.ColorDialog dlgColor;
		private System.Windows.Forms.NumericUpDown nudTolerance;
        private System.Windows.Forms.Label lTolerance;
    }
}
