using System;
using Zallevia.FCT.PlugInBase.Drives.UI.Classes;
using Zallevia.FCT.PlugInBase.Drives.UI.Interfaces;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardModel
{
    /// <summary>
    /// Holds the steps of the wizard and the one shown; moving asks the shown step first.
    /// </summary>
    internal class ProjectConverterWizardModel
    {
        private IWizardStep initialStep;

        /// <summary>
        /// Raised after another step became the current one.
        /// </summary>
        public event EventHandler CurrentStepChanged;

        /// <summary>
        /// The first step; setting it makes it the current one. The others are reached through its
        /// Previous and Next links.
        /// </summary>
        public IWizardStep InitialStep
        {
            get { return initialStep; }
            set
            {
                initialStep = value;
                CurrentStep = value;
            }
        }

        public IWizardStep CurrentStep { get; private set; }

        /// <summary>
        /// Enters the current step; called once when the wizard is shown.
        /// </summary>
        public void Start()
        {
            CurrentStep.WizardControl.Entering();
        }

        /// <summary>
        /// Leaves the current step in the given direction. Forward and Backward then enter the Next or
        /// Previous step, where there is one.
        /// </summary>
        /// <returns><c>false</c>, if the current step refused to be left.</returns>
        public bool Move(StepDirections direction)
        {
            var leavingArgs = new WizardStepLeavingArgs(direction);
            CurrentStep.WizardControl.Leaving(leavingArgs);
            if (leavingArgs.Cancel)
            {
                return false;
            }

            var step = direction == StepDirections.Forward ? CurrentStep.Next
                       : direction == StepDirections.Backward ? CurrentStep.Previous : null;
            if (step != null)
            {
                CurrentStep = step;
                if (CurrentStepChanged != null)
                {
                    CurrentStepChanged(this, EventArgs.Empty);
                }
                CurrentStep.WizardControl.Entering();
            }
            return true;
        }
    }
}
