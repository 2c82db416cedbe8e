namespace Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems
{
    partial class FCTComponentOriginal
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
            this.labelCreatedWith = new Zallevia.EditorSDK.Forms.Label();
            this.labelPluginVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelCreatedWith
            // 
            this.labelCreatedWith.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCreatedWith.DisplayFormat.ReadOnly = false;
            this.labelCreatedWith.ForeColor = System.Drawing.Color.DimGray;
            this.labelCreatedWith.Location = new System.Drawing.Point(243, 18);
            this.labelCreatedWith.Margin = new System.Windows.Forms.Padding(3);
            this.labelCreatedWith.Name = "labelCreatedWith";
            this.labelCreatedWith.Size = new System.Drawing.Size(139, 40);
            this.labelCreatedWith.TabIndex = 3;
            this.labelCreatedWith.Text = "labelCreatedWith";
            this.labelCreatedWith.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelCreatedWith.TextVarLink = null;
            // 
            // labelPluginVersion
            // 
            this.labelPluginVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPluginVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPluginVersion.Location = new System.Drawing.Point(388, 18);
            this.labelPluginVersion.Margin = new System.Windows.Forms.Padding(3);
            this.labelPluginVersion.Name = "labelPluginVersion";
            this.labelPluginVersion.Size = new System.Drawing.Size(54, 40);
            this.labelPluginVersion.TabIndex = 4;
            this.labelPluginVersion.Text = "labelPluginVersion";
            this.labelPluginVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FCTComponentOriginal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPluginVersion);
            this.Controls.Add(this.labelCreatedWith);
            this.Name = "FCTComponentOriginal";
            this.Controls.SetChildIndex(this.labelCreatedWith, 0);
            this.Controls.SetChildIndex(this.labelPluginVersion, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private EditorSDK.Forms.Label labelCreatedWith;
        private System.Windows.Forms.Label labelPluginVersion;
    }
}
