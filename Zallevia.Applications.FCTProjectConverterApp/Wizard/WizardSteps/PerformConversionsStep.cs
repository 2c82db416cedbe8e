/*
 * Wraps the panel that carries out conversions as the third wizard step. It sets the title key and
 * passes the panel the shared service provider and the converter object that the definition step
 * has configured.
 */
using Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels;
using Zallevia.EditorSDK;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardSteps
{
    internal class PerformConversionsStep : ProjectConverterStep
    {
        public PerformConversionsStep(IEditorServiceProvider serviceProvider, FCTProjectConverter.ProjectConverter projectConverter)
        {
            TitleTranslationKey = TranslationKeys.WizardSteps.PerformConversions.Title;

            var performConversionsControl = new PerformConversionsPanel();
            performConversionsControl.ServiceProvider = serviceProvider;
            performConversionsControl.ProjectConverter = projectConverter;

            WizardControl = performConversionsControl;
        }
    }
}
