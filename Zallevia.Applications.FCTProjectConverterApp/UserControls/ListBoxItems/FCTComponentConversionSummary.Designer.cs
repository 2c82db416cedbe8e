#region

using System.ComponentModel;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverterApp.Properties;
using Zallevia.EditorSDK.Data;
using Zallevia.EditorSDK.Forms;

#endregion

namespace Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems
{
    /// <summary>
    /// A UserControl for displaying a summary of the conversion of a FCTComponent
    /// </summary>
    internal partial class FCTComponentConversionSummary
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
            this.components = new System.ComponentModel.Container();
            this.labelPluginVersion = new System.Windows.Forms.Label();
            this.panelConversionSuccessful = new System.Windows.Forms.Panel();
            this.labelConversionSuccessful = new Zallevia.EditorSDK.Forms.Label();
            this.pictureBoxSuccess = new System.Windows.Forms.PictureBox();
            this.panelConversionFailed = new System.Windows.Forms.Panel();
            this.linklabelShowErrorDetails = new Zallevia.EditorSDK.Forms.Label();
            this.labelConversionFailed = new Zallevia.EditorSDK.Forms.Label();
            this.pictureBoxFailed = new System.Windows.Forms.PictureBox();
            this.panelConversionSuccessful.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSuccess)).BeginInit();
            this.panelConversionFailed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFailed)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPluginVersion
            // 
            this.labelPluginVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPluginVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPluginVersion.Location = new System.Drawing.Point(390, 18);
            this.labelPluginVersion.Margin = new System.Windows.Forms.Padding(3);
            this.labelPluginVersion.Name = "labelPluginVersion";
            this.labelPluginVersion.Size = new System.Drawing.Size(57, 40);
            this.labelPluginVersion.TabIndex = 4;
            this.labelPluginVersion.Text = "labelPluginVersion";
            this.labelPluginVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelConversionSuccessful
            // 
            this.panelConversionSuccessful.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelConversionSuccessful.Controls.Add(this.labelConversionSuccessful);
            this.panelConversionSuccessful.Controls.Add(this.pictureBoxSuccess);
            this.panelConversionSuccessful.Location = new System.Drawing.Point(189, 18);
            this.panelConversionSuccessful.Name = "panelConversionSuccessful";
            this.panelConversionSuccessful.Size = new System.Drawing.Size(203, 40);
            this.panelConversionSuccessful.TabIndex = 5;
            this.panelConversionSuccessful.Visible = false;
            // 
            // labelConversionSuccessful
            // 
            this.labelConversionSuccessful.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConversionSuccessful.DisplayFormat.ReadOnly = false;
            this.labelConversionSuccessful.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelConversionSuccessful.Location = new System.Drawing.Point(38, 0);
            this.labelConversionSuccessful.Name = "labelConversionSuccessful";
            this.labelConversionSuccessful.Size = new System.Drawing.Size(165, 40);
            this.labelConversionSuccessful.TabIndex = 1;
            this.labelConversionSuccessful.Text = "labelConversionSuccessful";
            this.labelConversionSuccessful.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelConversionSuccessful.TextVarLink = null;
            // 
            // pictureBoxSuccess
            // 
            this.pictureBoxSuccess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxSuccess.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxSuccess.Image = global::Zallevia.Applications.FCTProjectConverterApp.Properties.Resources.IconFinished;
            this.pictureBoxSuccess.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxSuccess.Name = "pictureBoxSuccess";
            this.pictureBoxSuccess.Size = new System.Drawing.Size(32, 40);
            this.pictureBoxSuccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxSuccess.TabIndex = 0;
            this.pictureBoxSuccess.TabStop = false;
            // 
            // panelConversionFailed
            // 
            this.panelConversionFailed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelConversionFailed.Controls.Add(this.linklabelShowErrorDetails);
            this.panelConversionFailed.Controls.Add(this.labelConversionFailed);
            this.panelConversionFailed.Controls.Add(this.pictureBoxFailed);
            this.panelConversionFailed.Location = new System.Drawing.Point(189, 18);
            this.panelConversionFailed.Name = "panelConversionFailed";
            this.panelConversionFailed.Size = new System.Drawing.Size(188, 40);
            this.panelConversionFailed.TabIndex = 6;
            this.panelConversionFailed.Visible = false;
            // 
            // linklabelShowErrorDetails
            // 
            this.linklabelShowErrorDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linklabelShowErrorDetails.AutoSize = true;
            this.linklabelShowErrorDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linklabelShowErrorDetails.DisplayFormat.ReadOnly = false;
            this.linklabelShowErrorDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linklabelShowErrorDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(145)))), ((int)(((byte)(220)))));
            this.linklabelShowErrorDetails.Location = new System.Drawing.Point(35, 19);
            this.linklabelShowErrorDetails.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.linklabelShowErrorDetails.Mode = Zallevia.EditorSDK.Forms.Label.ControlMode.LinkLabel;
            this.linklabelShowErrorDetails.Name = "linklabelShowErrorDetails";
            this.linklabelShowErrorDetails.Size = new System.Drawing.Size(121, 13);
            this.linklabelShowErrorDetails.TabIndex = 1;
            this.linklabelShowErrorDetails.TabStop = true;
            this.linklabelShowErrorDetails.Text = "linklabelShowErrorDetail";
            this.linklabelShowErrorDetails.TextVarLink = null;
            this.linklabelShowErrorDetails.TextWrap = true;
            this.linklabelShowErrorDetails.Click += new System.EventHandler(this.LinklabelShowErrorDetails_Click);
            // 
            // labelConversionFailed
            // 
            this.labelConversionFailed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConversionFailed.DisplayFormat.ReadOnly = false;
            this.labelConversionFailed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelConversionFailed.Location = new System.Drawing.Point(35, 0);
            this.labelConversionFailed.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.labelConversionFailed.Name = "labelConversionFailed";
            this.labelConversionFailed.Size = new System.Drawing.Size(148, 13);
            this.labelConversionFailed.TabIndex = 0;
            this.labelConversionFailed.Text = "labelConversionFailed";
            this.labelConversionFailed.TextVarLink = null;
            // 
            // pictureBoxFailed
            // 
            this.pictureBoxFailed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxFailed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxFailed.Image = global::Zallevia.Applications.FCTProjectConverterApp.Properties.Resources.IconFailed;
            this.pictureBoxFailed.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxFailed.Name = "pictureBoxFailed";
            this.pictureBoxFailed.Size = new System.Drawing.Size(32, 40);
            this.pictureBoxFailed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxFailed.TabIndex = 0;
            this.pictureBoxFailed.TabStop = false;
            // 
            // FCTComponentConversionSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelConversionFailed);
            this.Controls.Add(this.panelConversionSuccessful);
            this.Controls.Add(this.labelPluginVersion);
            this.Name = "FCTComponentConversionSummary";
            this.Controls.SetChildIndex(this.labelPluginVersion, 0);
            this.Controls.SetChildIndex(this.panelConversionSuccessful, 0);
            this.Controls.SetChildIndex(this.panelConversionFailed, 0);
            this.panelConversionSuccessful.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSuccess)).EndInit();
            this.panelConversionFailed.ResumeLayout(false);
            this.panelConversionFailed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFailed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelPluginVersion;
        private System.Windows.Forms.Panel panelConversionSuccessful;
        private System.Windows.Forms.PictureBox pictureBoxSuccess;
        private Zallevia.EditorSDK.Forms.Label labelConversionSuccessful;
        private System.Windows.Forms.Panel panelConversionFailed;
        private System.Windows.Forms.PictureBox pictureBoxFailed;
        private Zallevia.EditorSDK.Forms.Label labelConversionFailed;
        private Zallevia.EditorSDK.Forms.Label linklabelShowErrorDetails;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
