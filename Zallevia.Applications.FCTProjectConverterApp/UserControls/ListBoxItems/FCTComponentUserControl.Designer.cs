namespace Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems
{
    partial class FCTComponentUserControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxDevice = new System.Windows.Forms.PictureBox();
            this.labelComponentName = new Zallevia.EditorSDK.Forms.Label();
            this.labelComponentType = new Zallevia.EditorSDK.Forms.Label();
            this.labelSeparator = new Zallevia.EditorSDK.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxDevice
            // 
            this.pictureBoxDevice.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDevice.Location = new System.Drawing.Point(18, 18);
            this.pictureBoxDevice.Name = "pictureBoxDevice";
            this.pictureBoxDevice.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxDevice.TabIndex = 1;
            this.pictureBoxDevice.TabStop = false;
            // 
            // labelComponentName
            // 
            this.labelComponentName.AutoSize = true;
            this.labelComponentName.DisplayFormat.ReadOnly = false;
            this.labelComponentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelComponentName.Location = new System.Drawing.Point(76, 18);
            this.labelComponentName.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.labelComponentName.Name = "labelComponentName";
            this.labelComponentName.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.labelComponentName.Size = new System.Drawing.Size(143, 16);
            this.labelComponentName.TabIndex = 0;
            this.labelComponentName.Text = "<ComponentName>";
            this.labelComponentName.TextVarLink = null;
            this.labelComponentName.Translate = false;
            // 
            // labelComponentType
            // 
            this.labelComponentType.AutoSize = true;
            this.labelComponentType.DisplayFormat.ReadOnly = false;
            this.labelComponentType.ForeColor = System.Drawing.Color.DimGray;
            this.labelComponentType.Location = new System.Drawing.Point(76, 40);
            this.labelComponentType.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.labelComponentType.Name = "labelComponentType";
            this.labelComponentType.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.labelComponentType.Size = new System.Drawing.Size(134, 13);
            this.labelComponentType.TabIndex = 2;
            this.labelComponentType.Text = "<DeveiceFamilieName>";
            this.labelComponentType.TextVarLink = null;
            this.labelComponentType.Translate = false;
            // 
            // labelSeparator
            // 
            this.labelSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeparator.DisplayFormat.ReadOnly = false;
            this.labelSeparator.Location = new System.Drawing.Point(20, 76);
            this.labelSeparator.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new System.Drawing.Size(440, 2);
            this.labelSeparator.TabIndex = 4;
            this.labelSeparator.TextVarLink = null;
            // 
            // FCTComponentUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelSeparator);
            this.Controls.Add(this.labelComponentType);
            this.Controls.Add(this.pictureBoxDevice);
            this.Controls.Add(this.labelComponentName);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FCTComponentUserControl";
            this.Size = new System.Drawing.Size(460, 78);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxDevice;
        private EditorSDK.Forms.Label labelComponentName;
        private EditorSDK.Forms.Label labelComponentType;
        private EditorSDK.Forms.Label labelSeparator;
    }
}
