/*
 * Wraps the panel where conversions are defined as the second wizard step. It sets the title key
 * and gives the panel the shared service provider and converter object, which the perform step
 * later uses.
 */
using Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels;
using Zallevia.EditorSDK;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardSteps
{
    internal class DefineConversionsStep : ProjectConverterStep
    {
        public DefineConversionsStep(IEditorServiceProvider serviceProvider, FCTProjectConverter.ProjectConverter projectConverter)
        {
            TitleTranslationKey = TranslationKeys.WizardSteps.DefineConversions.Title;

            var defineConversionsControl = new DefineConversionsPanel();
            defineConversionsControl.ServiceProvider = serviceProvider;
            defineConversionsControl.ProjectConverter = projectConverter;

            WizardControl = defineConversionsControl;
        }
    }
}
