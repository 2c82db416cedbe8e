/*
 * Builds an About window whose list gets one text row per conversion in
 * ProjectConverter.ConverterInfos, filled once in the constructor. Its texts are translated
 * through the service provider's translation table when SetupTranslations runs.
 */
#region

using System;
using System.Globalization;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverter;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.FCT.PlugInBase.Drives.Dialog;

#endregion

namespace Zallevia.Applications.FCTProjectConverterApp.Dialogs
{
    /// <summary>
    /// Lists the conversions the embedded converters offer.
    /// </summary>
    internal partial class AboutDialog : BaseDialog
    {
        #region Constructors

        public AboutDialog()
        {
            InitializeComponent();

            // One row per converter: its device family, base and target version.
            foreach (Converter.ConverterInfo info in ProjectConverter.ConverterInfos)
            {
                // Invariant culture keeps the row text the same in every language; for example,
                // family A, base 1.2 and target 1.3 give "A: 1.2 -> 1.3".
                this.listViewConversions.Items.Add(new ListViewItem(string.Format(CultureInfo.InvariantCulture, "{0}: {1} -> {2}",
                    info.DeviceFamilyName, info.BaseVersion.SimplifiedVersion, info.TargetVersion.SimplifiedVersion)));
            }
        }

        #endregion

        #region Dialog handling

        protected override void SetupTranslations()
        {
            base.SetupTranslations();

            // The window title and the column header get translated text directly, while the label
            // and button get keys. The OK button reuses the wizard's OK key.
            this.Text = ServiceProvider.TransTable.Translate(TranslationKeys.AboutDialog.Title);
            this.labelAvailableConversions.TranslationKey = TranslationKeys.AboutDialog.AvailableConversions;
            this.conversion.Text = ServiceProvider.TransTable.Translate(TranslationKeys.AboutDialog.Conversion);
            this.buttonOK.TranslationKey = TranslationKeys.WizardDialog.OK;
        }

        #endregion
    }
}
