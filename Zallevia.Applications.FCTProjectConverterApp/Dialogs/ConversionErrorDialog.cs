/*
 * Shows one component's conversion problems in a modal dialog: the caller hands over the device
 * image table at construction and sets Conversion and the service provider before showing it. On
 * load, the component name and device family fill the header labels, precondition errors and then
 * conversion errors become rows of a two-column list, and a thumbnail of the family's image is
 * drawn if one exists. Translated title and column headers are applied once the dialog is shown,
 * while InitSP wires the close button's translation key and the header tooltips.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverterApp.Properties;
using Zallevia.Common.Translation;
using Zallevia.EditorSDK.Forms;
using Zallevia.FCT.PlugInBase.Drives.Dialog;

#endregion

namespace Zallevia.Applications.FCTProjectConverterApp.Dialogs
{
    internal partial class ConversionErrorDialog : BaseDialog
    {
        #region Private member variables

        private Zallevia.EditorSDK.Forms.Button buttonCancel;

        private PictureBox pictureBoxDevice;
        private Zallevia.EditorSDK.Forms.Label labelComponentName;
        private Zallevia.EditorSDK.Forms.Label labelDeviceFamilieName;
        private Zallevia.EditorSDK.Forms.ListView listViewErrors;
        private System.Windows.Forms.ColumnHeader nodeType;
        private System.Windows.Forms.ColumnHeader errorMessage;
        private ToolTipProvider toolTipProvider;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// The table may be null; OnLoad then skips the device icon.
        /// </summary>
        public ConversionErrorDialog(Dictionary<string, Image> deviceImages)
        {
            this.DeviceImages = deviceImages;

            InitializeComponent();
        }

        #endregion

        #region Properties concerning the FCT Project Converter

        /// <summary>
        /// Returns or sets all images of all devices of the project
        /// </summary>
        public Dictionary<string, Image> DeviceImages { get; private set; }

        /// <summary>
        /// Returns or sets the display component
        /// </summary>
        public Conversion Conversion { get; set; }
        
        #endregion

        #region Dialog handling

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // With no Conversion set, the dialog opens with the designer's placeholder texts and
            // an empty list.
            if (this.Conversion != null)
            {
                this.labelComponentName.Text = this.Conversion.Component.Name;
                this.labelDeviceFamilieName.Text = this.Conversion.Component.DeviceFamilyName;
                
                // Fill the "PreconditionErrors" into the ListView
                foreach (KeyValuePair<System.Xml.XmlNode, string> error in this.Conversion.PreconditionErrors)
                {
                    // Every precondition row gets the same translated node-type caption in its
                    // first column rather than the node's own name, and its message is looked up
                    // as a translation key; reading TransTable here relies on ServiceProvider
                    // being set before the dialog is shown.
                    string firstCol = ServiceProvider.TransTable.Translate(TranslationKeys.Preconditions.NodeType);
                    string secondCol = ServiceProvider.TransTable.Translate(error.Value);

                    ListViewItem item = new ListViewItem(new string[] { firstCol, secondCol });

                    this.listViewErrors.Items.Add(item);
                }

                // Fill the "ConversionErrors" into the ListView
                foreach (KeyValuePair<System.Xml.XmlNode, string> error in this.Conversion.ConversionErrors)
                {
                    // A conversion error may carry no node, in which case the first column is
                    // empty; unlike precondition errors, the message is shown as given,
                    // untranslated.
                    string firstCol = (error.Key != null) ? error.Key.Name : string.Empty;
                    string secondCol = error.Value;
                    
                    ListViewItem item = new ListViewItem(new string[] { firstCol, secondCol });

                    this.listViewErrors.Items.Add(item);
                }
                

                // Device icon
                if (this.DeviceImages != null)
                {
                    Image image;
                    // Images are keyed by device family name, so a family with no entry leaves the
                    // picture box blank.
                    if (DeviceImages.TryGetValue(this.Conversion.Component.DeviceFamilyName, out image))
                    {
                        // The thumbnail is a new image sized to the 40×40 picture box; the
                        // designer part's Dispose releases it together with the dialog.
                        this.pictureBoxDevice.Image = image.GetThumbnailImage(
                            this.pictureBoxDevice.Width,
                            this.pictureBoxDevice.Height,
                            null,
                            System.IntPtr.Zero);
                    }
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Runs after the first display, replacing the designer's placeholder title and column
            // captions.
            UpdateTranslatedTexts();
        }

        protected override void InitSP()
        {
            base.InitSP();

            this.buttonCancel.TranslationKey = TranslationKeys.ConversionErrorDialog.Close;
            // The tooltip provider gets the service provider before the two tooltips are
            // registered with their translation keys.
            this.toolTipProvider.ServiceProvider = ServiceProvider;

            this.toolTipProvider.SetToolTip(this.labelComponentName, TranslationKeys.FCTComponentUserControls.Tooltip.ComponentName);
            this.toolTipProvider.SetToolTip(this.labelDeviceFamilieName, TranslationKeys.FCTComponentUserControls.Tooltip.ComponentDeviceFamily);
        }

        private void UpdateTranslatedTexts()
        {
            // Without a service provider the placeholder texts stay.
            if (ServiceProvider != null)
            {
                this.Text = ServiceProvider.TransTable[TranslationKeys.ConversionErrorDialog.Title].TranslatedMsg;
                // Columns 0 and 1 are the node-type and error-message headers added in
                // InitializeComponent.
                this.listViewErrors.Columns[0].Text = ServiceProvider.TransTable[TranslationKeys.ConversionErrorDialog.NodeType].TranslatedMsg;
                this.listViewErrors.Columns[1].Text = ServiceProvider.TransTable[TranslationKeys.ConversionErrorDialog.ErrorMessage].TranslatedMsg;
            }
        }
        #endregion
    }
}
