// Stand-in for the maker's library Zallevia.FCT.PlugInBase.Drives: the wizard step, its control and
// the arguments of leaving a step, as a wizard host uses them.
using System;
using System.Windows.Forms;
using Zallevia.EditorSDK;
using Zallevia.EditorSDK.Forms;
using Zallevia.FCT.PlugInBase.Drives.UI.Classes;
using Zallevia.FCT.PlugInBase.Drives.UI.UserControls;

namespace Zallevia.FCT.PlugInBase.Drives.UI.Interfaces
{
    public interface IWizardStep
    {
        string TitleTranslationKey { get; }

        WizardStepUserControl WizardControl { get; }

        IWizardStep Previous { get; set; }

        IWizardStep Next { get; set; }

        bool IsLastStep { get; }

        event EventHandler IsLastStepChanged;
    }
}

namespace Zallevia.FCT.PlugInBase.Drives.UI.Classes
{
    public enum StepDirections
    {
        Forward,
        Backward,
        Cancel
    }

    /// <summary>
    /// Handed to the step being left; setting Cancel keeps it.
    /// </summary>
    public class WizardStepLeavingArgs : EventArgs
    {
        public WizardStepLeavingArgs(StepDirections stepDirection)
        {
            StepDirection = stepDirection;
        }

        public StepDirections StepDirection { get; private set; }

        public bool Cancel { get; set; }
    }
}

namespace Zallevia.FCT.PlugInBase.Drives.UI.UserControls
{
    /// <summary>
    /// The control a wizard step shows. Setting ServiceProvider runs InitSP, SetupTranslations and
    /// SetupToolTips; NextEnabled tells the host when it changes.
    /// </summary>
    public class WizardStepUserControl : UserControl
    {
        private IEditorServiceProvider serviceProvider;
        private bool nextEnabled = true;

        public event EventHandler NextEnabledChanged;

        public WizardStepUserControl()
        {
            TooltipProvider = new ToolTipProvider();
        }

        public IEditorServiceProvider ServiceProvider
        {
            get { return serviceProvider; }
            set
            {
                if (serviceProvider != null)
                {
                    CleanupSP();
                }
                serviceProvider = value;
                if (serviceProvider != null)
                {
                    InitSP();
                    SetupTranslations();
                    SetupToolTips();
                }
            }
        }

        public ToolTipProvider TooltipProvider { get; private set; }

        public bool NextEnabled
        {
            get { return nextEnabled; }
            set
            {
                if (nextEnabled != value)
                {
                    nextEnabled = value;
                    if (NextEnabledChanged != null)
                    {
                        NextEnabledChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        protected virtual void InitSP()
        {
        }

        protected virtual void CleanupSP()
        {
        }

        protected virtual void SetupTranslations()
        {
            ControlTranslation.SetServiceProvider(this, serviceProvider);
        }

        protected virtual void SetupToolTips()
        {
            TooltipProvider.ServiceProvider = serviceProvider;
        }

        /// <summary>
        /// Called when the step is shown.
        /// </summary>
        public virtual void Entering()
        {
        }

        /// <summary>
        /// Called before the step is left.
        /// </summary>
        public virtual void Leaving(WizardStepLeavingArgs leavingArgs)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                TooltipProvider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
