/*
 * Base class for the converter's wizard steps: derived constructors set the title key and panel,
 * while Program links instances through Previous and Next. IsLastStep is derived rather than
 * stored and is true exactly when Next is null.
 */
using Zallevia.FCT.PlugInBase.Drives.UI.Interfaces;
using Zallevia.FCT.PlugInBase.Drives.UI.UserControls;

using System;
namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardSteps
{
    internal class ProjectConverterStep : IWizardStep, IDisposable
    {
        #region IWizardStep

        public string TitleTranslationKey { get; protected set; }

        public WizardStepUserControl WizardControl { get; protected set; }

        public IWizardStep Previous { get; set; }

        public IWizardStep Next { get; set; }

        public bool IsLastStep
        {
            get { return Next == null; }
        }

        public event EventHandler IsLastStepChanged;
        

        public void Dispose()
        {
            // Disposing a step also disposes the panel that its derived constructor assigned.
            WizardControl.Dispose();

            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
