/*
 * Wraps the archive selection panel as the first wizard step, the one the wizard starts on. It
 * sets the title key and gives the panel the shared service provider and converter object that the
 * later steps use.
 */
using Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels;
using Zallevia.EditorSDK;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardSteps
{
    internal class SelectArchiveStep : ProjectConverterStep
    {
        public SelectArchiveStep(IEditorServiceProvider serviceProvider, FCTProjectConverter.ProjectConverter projectConverter)
        {
            TitleTranslationKey = TranslationKeys.WizardSteps.SelectArchive.Title;

            var selectArchiveControl = new SelectArchivePanel();
            selectArchiveControl.ServiceProvider = serviceProvider;
            selectArchiveControl.ProjectConverter = projectConverter;

            WizardControl = selectArchiveControl;
        }
    }
}
