#region

using System.ComponentModel;
using System.Windows.Forms;
using Zallevia.EditorSDK.Forms;

#endregion

namespace Zallevia.Applications.FCTProjectConverterApp.Dialogs
{
    internal partial class ConversionErrorDialog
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
            // The device thumbnail is made for this dialog alone.
            if (disposing && (this.pictureBoxDevice.Image != null))
            {
                this.pictureBoxDevice.Image.Dispose();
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
            this.buttonCancel = new Zallevia.EditorSDK.Forms.Button();
            this.pictureBoxDevice = new System.Windows.Forms.PictureBox();
            this.labelComponentName = new Zallevia.EditorSDK.Forms.Label();
            this.labelDeviceFamilieName = new Zallevia.EditorSDK.Forms.Label();
            this.listViewErrors = new Zallevia.EditorSDK.Forms.ListView();
            this.nodeType = new System.Windows.Forms.ColumnHeader();
            this.errorMessage = new System.Windows.Forms.ColumnHeader();
            this.toolTipProvider = new Zallevia.EditorSDK.Forms.ToolTipProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Command = null;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(497, 331);
            this.buttonCancel.MouseDownCommand = null;
            this.buttonCancel.MouseUpCommand = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // pictureBoxDevice
            // 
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
            this.labelComponentName.TabIndex = 2;
            this.labelComponentName.Text = "<ComponentName>";
            this.labelComponentName.TextVarLink = null;
            this.labelComponentName.Translate = false;
            // 
            // labelDeviceFamilieName
            // 
            this.labelDeviceFamilieName.AutoSize = true;
            this.labelDeviceFamilieName.DisplayFormat.ReadOnly = false;
            this.labelDeviceFamilieName.ForeColor = System.Drawing.Color.DimGray;
            this.labelDeviceFamilieName.Location = new System.Drawing.Point(76, 40);
            this.labelDeviceFamilieName.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.labelDeviceFamilieName.Name = "labelDeviceFamilieName";
            this.labelDeviceFamilieName.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.labelDeviceFamilieName.Size = new System.Drawing.Size(134, 13);
            this.labelDeviceFamilieName.TabIndex = 3;
            this.labelDeviceFamilieName.Text = "<DeveiceFamilieName>";
            this.labelDeviceFamilieName.TextVarLink = null;
            this.labelDeviceFamilieName.Translate = false;
            // 
            // listViewErrors
            // 
            this.listViewErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nodeType,
            this.errorMessage});
            this.listViewErrors.FullRowSelect = true;
            this.listViewErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewErrors.Location = new System.Drawing.Point(12, 76);
            this.listViewErrors.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.listViewErrors.Name = "listViewErrors";
            this.listViewErrors.Size = new System.Drawing.Size(560, 249);
            this.listViewErrors.TabIndex = 4;
            this.listViewErrors.UseCompatibleStateImageBehavior = false;
            this.listViewErrors.View = System.Windows.Forms.View.Details;
            // 
            // nodeType
            // 
            this.nodeType.Name = "nodeType";
            this.nodeType.Text = "nodeType";
            this.nodeType.Width = 100;
            // 
            // errorMessage
            // 
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Text = "errorMessage";
            this.errorMessage.Width = 460;
            // 
            // ConversionErrorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 366);
            this.Controls.Add(this.listViewErrors);
            this.Controls.Add(this.labelDeviceFamilieName);
            this.Controls.Add(this.labelComponentName);
            this.Controls.Add(this.pictureBoxDevice);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 220);
            this.Name = "ConversionErrorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConversionErrorDialog";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
