/*
 * Shows, as a list item, whether a component's conversion succeeded: UpdateControls writes the
 * simplified plugin version, fetches the component's Conversion from the converter and makes the
 * success or failure panel visible. The fetched conversion is kept so that clicking the
 * error-details link can open a ConversionErrorDialog with it and the control's device images.
 * Translation keys and the version tooltip are registered through the base class's setup hooks.
 */
#region

using System;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverterApp.Dialogs;

#endregion

namespace Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems
{
	/// <summary>
    /// A UserControl for displaying detailed informations about a selected FCTComponent from the LiteView
	/// </summary>
    internal partial class FCTComponentConversionSummary : FCTComponentUserControl
	{
        #region private fields

        /// <summary>
        /// Conversion last fetched by UpdateControls; null until then or when the converter returns
        /// none for the component, and handed as is to the error dialog.
        /// </summary>
        private Conversion conversion;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public FCTComponentConversionSummary()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
		}

		#endregion

        protected override void SetupTranslations()
        {
            base.SetupTranslations();

            labelConversionSuccessful.TranslationKey = TranslationKeys.FCTComponentUserControls.ConversionSummary.ConversionSuccessful;
            labelConversionFailed.TranslationKey = TranslationKeys.FCTComponentUserControls.ConversionSummary.ConversionFailed;
            linklabelShowErrorDetails.TranslationKey = TranslationKeys.FCTComponentUserControls.ConversionSummary.ShowErrorDetails;
        }

        protected override void SetupToolTips()
        {
            base.SetupToolTips();

            TooltipProvider.SetToolTip(labelPluginVersion, TranslationKeys.FCTComponentUserControls.Tooltip.TargetVersion);
        }

        /// <summary>
        /// Updates all components inside this control with display values from the FCTComponent 
        /// </summary>
        protected override void UpdateControls()
        {
            base.UpdateControls();

            // If the converter or component is missing, nothing is touched, so labels, panels and
            // the cached conversion keep their previous state.
            if (FCTProjectConverter != null)
            {
                if (FCTComponent != null)
                {
                    Zallevia.Applications.FCTProjectConverter.Classes.Version version = new Zallevia.Applications.FCTProjectConverter.Classes.Version(FCTComponent.PluginVersion);

                    labelPluginVersion.Text = version.SimplifiedVersion;

                    this.conversion = FCTProjectConverter.GetConversion(FCTComponent);
 
                    if (this.conversion != null)
                    {
                        // Both panels sit at the same spot, so exactly one is shown: success needs
                        // both error collections empty, while even a single precondition or
                        // conversion error selects the failure panel with its details link.
                        if (this.conversion.PreconditionErrors.Count == 0 && this.conversion.ConversionErrors.Count == 0)
                        {
                            this.panelConversionSuccessful.Visible = true;
                            this.panelConversionFailed.Visible = false;
                        }
                        else
                        {
                            this.panelConversionFailed.Visible = true;
                            this.panelConversionSuccessful.Visible = false;
                        }
                    }
                    else
                    {
                        // With no conversion known, neither outcome is shown, leaving only the
                        // version.
                        this.panelConversionSuccessful.Visible = false;
                        this.panelConversionFailed.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Callback for the click event of the linklabel, shows the detailed error informations
        /// </summary>
        /// <param name="sender">Object that rose the event</param>
        /// <param name="e">Eventarguments from the click-event</param>
        private void LinklabelShowErrorDetails_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after it closes, which also frees the device
            // thumbnail it created.
            using (ConversionErrorDialog dialog = new ConversionErrorDialog(this.DeviceImages))
            {
                // Both are set before ShowDialog because the dialog reads Conversion in OnLoad and
                // uses the service provider for its translations.
                dialog.ServiceProvider = ServiceProvider;
                dialog.Conversion = this.conversion;

                dialog.ShowDialog(this);
            }
        }
	}
}
