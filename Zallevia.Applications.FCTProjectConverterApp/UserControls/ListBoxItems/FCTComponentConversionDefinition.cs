/*
 * Shows a component's plugin version next to a drop-down of target versions and records the user's
 * choice on the project converter. Setting the converter or component in the base class calls
 * UpdateControls, which rebuilds the list from what the converter reports for the component's
 * device family and version. The combo box and convert icon start disabled and are enabled only if
 * at least one target is added. Picking a version adds a conversion for the component; picking the
 * "-" entry removes it.
 */
using System.Drawing;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverterApp.Properties;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems
{
    /// <summary>
    /// Represetns a control which displays a fct component
    /// and a list of target plugin version for a user to choose from.
    /// </summary>
    internal partial class FCTComponentConversionDefinition : FCTComponentUserControl
    {
        #region private fields

        /// <summary>
        /// Represents the label for string "-"
        /// </summary>
        private const string NoneConversionLabel = "-";

        private readonly Image imageConvertEnabled = Resources.IconConvert;

        /// <summary>
        /// Shown while no target version is offered.
        /// </summary>
        private readonly Image imageConvertDisabled = Resources.IconConvertDisable;

        #endregion

        #region constructors

        /// <summary>
        /// Creates a new instance of <see cref="FCTComponentConversionDefinition"/>.
        /// </summary>
        public FCTComponentConversionDefinition()
        {
            InitializeComponent();
        }

        #endregion

        #region protected methods
        
        /// <inheritdoc />
        protected override void SetupToolTips()
        {
            base.SetupToolTips();

            TooltipProvider.SetToolTip(this.labelPluginVersion, TranslationKeys.FCTComponentUserControls.Tooltip.BaseVersion);
            TooltipProvider.SetToolTip(this.comboBoxTargetVersion, TranslationKeys.FCTComponentUserControls.Tooltip.DefineTargetVersion);
        }
        
        /// <inheritdoc />
        protected override void UpdateControls()
        {
            base.UpdateControls();

            // Disabled first so that a component with no supported targets leaves the combo box
            // unusable.
            comboBoxTargetVersion.Enabled = false;
            pictureBoxConvertSymbol.Image = imageConvertDisabled;

            if (FCTProjectConverter != null)
            {
                comboBoxTargetVersion.Items.Clear();
                comboBoxTargetVersion.Items.Add(NoneConversionLabel);
                // Setting the index raises SelectedIndexChanged, so rebuilding the list removes
                // any conversion already recorded for the component.
                comboBoxTargetVersion.SelectedIndex = 0;

                if (FCTComponent != null)
                {
                    labelPluginVersion.Text = FCTComponent.PluginVersion;

                    // The version text is turned into a Version because the converter's lookup
                    // takes one.
                    var version = new Version(FCTComponent.PluginVersion);

                    var supportedTargets = FCTProjectConverter.GetSupportedTargetVersions(FCTComponent.DeviceFamilyName, version);
                    
                    foreach (var supportedTarget in supportedTargets)
                    {
                        comboBoxTargetVersion.Items.Add(supportedTarget);
                        // Set on each pass, but only reached when the sequence yields at least one
                        // target.
                        comboBoxTargetVersion.Enabled = true;
                        pictureBoxConvertSymbol.Image = imageConvertEnabled;
                    }
                }
            }
        }

        #endregion

        private void comboBoxTargetVersion_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(FCTProjectConverter != null && FCTComponent != null)
            {
                // The "-" item is a string, so it gives null here and leads to RemoveConversion.
                var selectedVersion = (sender as ComboBox).SelectedItem as Version;
                if (selectedVersion != null)
                {
                    FCTProjectConverter.AddConversion(FCTComponent, selectedVersion);
                }
                else
                {
                    FCTProjectConverter.RemoveConversion(FCTComponent);
                }
            }
        }
    }
}
