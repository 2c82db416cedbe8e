namespace Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems
{
    partial class FCTComponentConversionDefinition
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
            this.labelPluginVersion = new System.Windows.Forms.Label();
            this.comboBoxTargetVersion = new System.Windows.Forms.ComboBox();
            this.pictureBoxConvertSymbol = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConvertSymbol)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPluginVersion
            // 
            this.labelPluginVersion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.labelPluginVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPluginVersion.Location = new System.Drawing.Point(269, 18);
            this.labelPluginVersion.Margin = new System.Windows.Forms.Padding(3);
            this.labelPluginVersion.Name = "labelPluginVersion";
            this.labelPluginVersion.Size = new System.Drawing.Size(54, 40);
            this.labelPluginVersion.TabIndex = 4;
            this.labelPluginVersion.Text = "labelPluginVersion";
            this.labelPluginVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxTargetVersion
            // 
            this.comboBoxTargetVersion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxTargetVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTargetVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxTargetVersion.FormattingEnabled = true;
            this.comboBoxTargetVersion.Location = new System.Drawing.Point(367, 27);
            this.comboBoxTargetVersion.Name = "comboBoxTargetVersion";
            this.comboBoxTargetVersion.Size = new System.Drawing.Size(75, 24);
            this.comboBoxTargetVersion.TabIndex = 5;
            this.comboBoxTargetVersion.SelectedIndexChanged += new System.EventHandler(this.comboBoxTargetVersion_SelectedIndexChanged);
            // 
            // pictureBoxConvertSymbol
            // 
            this.pictureBoxConvertSymbol.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxConvertSymbol.Image = global::Zallevia.Applications.FCTProjectConverterApp.Properties.Resources.IconConvert;
            this.pictureBoxConvertSymbol.Location = new System.Drawing.Point(329, 18);
            this.pictureBoxConvertSymbol.Name = "pictureBoxConvertSymbol";
            this.pictureBoxConvertSymbol.Size = new System.Drawing.Size(32, 40);
            this.pictureBoxConvertSymbol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxConvertSymbol.TabIndex = 6;
            this.pictureBoxConvertSymbol.TabStop = false;
            // 
            // FCTComponentConversionDefinition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxTargetVersion);
            this.Controls.Add(this.pictureBoxConvertSymbol);
            this.Controls.Add(this.labelPluginVersion);
            this.Name = "FCTComponentConversionDefinition";
            this.Controls.SetChildIndex(this.labelPluginVersion, 0);
            this.Controls.SetChildIndex(this.pictureBoxConvertSymbol, 0);
            this.Controls.SetChildIndex(this.comboBoxTargetVersion, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConvertSymbol)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelPluginVersion;
        private System.Windows.Forms.ComboBox comboBoxTargetVersion;
        private System.Windows.Forms.PictureBox pictureBoxConvertSymbol;
    }
}
