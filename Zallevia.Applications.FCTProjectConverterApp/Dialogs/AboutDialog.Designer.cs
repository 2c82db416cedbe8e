#region

using System.Windows.Forms;

#endregion

namespace Zallevia.Applications.FCTProjectConverterApp.Dialogs
{
    internal partial class AboutDialog
    {
        #region Windows designer code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelAvailableConversions = new Zallevia.EditorSDK.Forms.Label();
            this.listViewConversions = new Zallevia.EditorSDK.Forms.ListView();
            this.conversion = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new Zallevia.EditorSDK.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = global::Zallevia.Applications.FCTProjectConverterApp.Properties.Resources.Zallevia_Logo_8_25pt;
            this.pictureBoxLogo.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(80, 40);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelAvailableConversions
            // 
            this.labelAvailableConversions.Location = new System.Drawing.Point(12, 60);
            this.labelAvailableConversions.Name = "labelAvailableConversions";
            this.labelAvailableConversions.Size = new System.Drawing.Size(360, 23);
            this.labelAvailableConversions.TabIndex = 1;
            this.labelAvailableConversions.Text = "Available conversions:";
            this.labelAvailableConversions.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelAvailableConversions.TextVarLink = null;
            // 
            // listViewConversions
            // 
            this.listViewConversions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewConversions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.conversion});
            this.listViewConversions.FullRowSelect = true;
            this.listViewConversions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewConversions.Location = new System.Drawing.Point(12, 86);
            this.listViewConversions.Name = "listViewConversions";
            this.listViewConversions.Size = new System.Drawing.Size(360, 180);
            this.listViewConversions.TabIndex = 2;
            this.listViewConversions.UseCompatibleStateImageBehavior = false;
            this.listViewConversions.View = System.Windows.Forms.View.Details;
            // 
            // conversion
            // 
            this.conversion.Name = "conversion";
            this.conversion.Text = "Conversion";
            this.conversion.Width = 340;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Command = null;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(297, 276);
            this.buttonOK.MouseDownCommand = null;
            this.buttonOK.MouseUpCommand = null;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(384, 311);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listViewConversions);
            this.Controls.Add(this.labelAvailableConversions);
            this.Controls.Add(this.pictureBoxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutDialog";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PictureBox pictureBoxLogo;
        private Zallevia.EditorSDK.Forms.Label labelAvailableConversions;
        private Zallevia.EditorSDK.Forms.ListView listViewConversions;
        private System.Windows.Forms.ColumnHeader conversion;
        private Zallevia.EditorSDK.Forms.Button buttonOK;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
