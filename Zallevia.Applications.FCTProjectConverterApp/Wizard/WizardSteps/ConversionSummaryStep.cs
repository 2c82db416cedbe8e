/*
 * Wraps the summary panel as the last wizard step, since Program sets no Next for it. It sets the
 * title key and gives the panel the shared service provider and the same converter object the
 * earlier steps worked on.
 */
using Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels;
using Zallevia.EditorSDK;
using Zallevia.FCT.PlugInBase.Drives.UI.Interfaces;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardSteps
{
    internal class ConversionSummaryStep : ProjectConverterStep
    {
        public ConversionSummaryStep(IEditorServiceProvider serviceProvider, FCTProjectConverter.ProjectConverter projectConverter)
        {
            TitleTranslationKey = TranslationKeys.WizardSteps.ConversionSummary.Title;

            var conversionSummaryControl = new ConversionSummaryPanel();
            conversionSummaryControl.ServiceProvider = serviceProvider;
            conversionSummaryControl.ProjectConverter = projectConverter;

            WizardControl = conversionSummaryControl;
        }
    }
}
