using System.Collections.Generic;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverterApp.Properties;
using Zallevia.Applications.FCTProjectConverter.FCT;
using Zallevia.Applications.FCTProjectConverter;
using System.Drawing;

namespace Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems
{
    /// <summary>
    ///   Provides a user control displaying a fct component,
    ///   which respects the settings of the given project converter.
    /// </summary>
    internal partial class FCTComponentUserControl : ListBoxItemControl
    {
        #region private attributes

        /// <summary>
        /// Represents the converter to get the settings from.
        /// </summary>
        private ProjectConverter fctProjectConverter;

        /// <summary>
        /// Represents the fct component that should be printed
        /// </summary>
        private FCTComponent fctComponent;

        #endregion

        #region constructors

        /// <summary>
        /// Creates a new instance of <see cref="FCTComponentUserControl"/>.
        /// </summary>
        public FCTComponentUserControl()
        {            
            InitializeComponent();

            // Keys must match FCTComponent.DeviceFamilyName exactly, using the default
            // case-sensitive string comparison. Dictionary.Add throws on a duplicate key, so each
            // family may be listed only once.
            DeviceImages = new Dictionary<string, Image>();
            DeviceImages.Add("CMAX", Resources.Zallevia_CMAX);
            DeviceImages.Add("CMMO-ST", Resources.Zallevia_CMMO_ST);
            DeviceImages.Add("CMMP-AS", Resources.Zallevia_CMMP_AS);
            DeviceImages.Add("CMMS-AS", Resources.Zallevia_CMMS_AS);
            DeviceImages.Add("CMMS-ST", Resources.Zallevia_CMMS_ST);
            DeviceImages.Add("CMXR", Resources.Zallevia_CMXR);
            DeviceImages.Add("MTR-DCI", Resources.Zallevia_MTR_DCI);
            DeviceImages.Add("SFC-DC-GRP-SA", Resources.Zallevia_SFC_DC_GRP_SA);
            DeviceImages.Add("SFC-DC", Resources.Zallevia_SFC_DC);
            DeviceImages.Add("SFC-LAC", Resources.Zallevia_SFC_LAC);
            DeviceImages.Add("CMMD-AS", Resources.Zallevia_CMMD_AS);
            DeviceImages.Add("CMXR-C2", Resources.Zallevia_CMXR_C2);
            DeviceImages.Add("CMXX", Resources.Zallevia_CMXX);
            DeviceImages.Add("GFDM", Resources.Zallevia_GFDM);
            DeviceImages.Add("MTR-DCI-HM", Resources.Zallevia_MTR_DCI_HM);
            DeviceImages.Add("SBOX_M", Resources.Zallevia_SBOX_M);
        }

        #endregion

        #region protected methods

        /// <inheritdoc />
        protected override void SetupToolTips()
        {
            base.SetupToolTips();

            TooltipProvider.SetToolTip(this.labelComponentName, TranslationKeys.FCTComponentUserControls.Tooltip.ComponentName);
            TooltipProvider.SetToolTip(this.labelComponentType, TranslationKeys.FCTComponentUserControls.Tooltip.ComponentDeviceFamily);
        }

        #endregion

        #region properties

        /// <summary>
        /// The current projectt converter
        /// </summary>
        public ProjectConverter FCTProjectConverter
        {
            get { return fctProjectConverter; }
            set 
            {
                fctProjectConverter = value;
                // Either property may be set first; each assignment redraws with whatever is set
                // so far.
                UpdateControls();
            }
        }

        /// <summary>
        /// The current fct component.
        /// </summary>
        public FCTComponent FCTComponent
        {
            get { return fctComponent; }
            set 
            { 
                fctComponent = value;
                UpdateControls();
            }
        }

        /// <summary>
        /// Gets the dictionary containing device brand names and respective device images
        /// </summary>
        protected Dictionary<string, Image> DeviceImages { get; private set; }

        #endregion

        #region private methods

        /// <summary>
        /// Updates the controls.
        /// </summary>
        protected virtual void UpdateControls()
        {
            // Without a component nothing is changed, and the designer placeholder texts stay
            // visible.
            if (FCTComponent != null)
            {
                labelComponentName.Text = FCTComponent.Name;
                labelComponentType.Text = FCTComponent.DeviceFamilyName;

                Image deviceImage;
                Image oldImage = pictureBoxDevice.Image;
                // Families without an entry fall back to the generic device picture below.
                if (DeviceImages.TryGetValue(FCTComponent.DeviceFamilyName, out deviceImage))
                {
                    // The picture is scaled to the box size, 40 x 40 as laid out in the designer.
                    // The callback is null and the data pointer is zero, as GetThumbnailImage
                    // requires.
                    pictureBoxDevice.Image = deviceImage.GetThumbnailImage(pictureBoxDevice.Width, pictureBoxDevice.Height, null, new System.IntPtr());
                }
                else
                {
                    deviceImage = Resources.Zallevia_Device;
                    pictureBoxDevice.Image = deviceImage.GetThumbnailImage(pictureBoxDevice.Width, pictureBoxDevice.Height, null, new System.IntPtr());
                }

                // The replaced thumbnail was made here and is used nowhere else.
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
            }
        }

        #endregion
    }
}
