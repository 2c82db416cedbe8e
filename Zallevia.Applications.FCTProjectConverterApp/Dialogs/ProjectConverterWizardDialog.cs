/*
 * Runs a step-by-step wizard: a ProjectConverterWizardModel supplies the current step, whose
 * control fills the middle panel and whose title key goes to the header. Back, Next and Finish
 * only ask the model to move, and the model's CurrentStepChanged event then makes ShowCurrentStep
 * swap in the new step's control and reset the buttons. The model must be assigned before the
 * window loads, because OnLoad starts it and closing asks it to cancel. A language combo sets the
 * translation table's language and follows changes made elsewhere.
 */
#region

using System;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardModel;
using Zallevia.EditorSDK.HelpSupport;
using Zallevia.FCT.PlugInBase.Drives.Dialog;
using Zallevia.FCT.PlugInBase.Drives.UI.Classes;
using Zallevia.FCT.PlugInBase.Drives.UI.UserControls;
using MessageBox = Zallevia.FCT.PlugInBase.Drives.Dialog.MessageBox;

#endregion

namespace Zallevia.Applications.FCTProjectConverterApp.Dialogs
{
    /// <summary>
    /// The wizard window: shows the current step of its model with its title, and moves between the
    /// steps with the Back, Next, Finish and Cancel buttons.
    /// </summary>
    internal partial class ProjectConverterWizardDialog : BaseDialog
    {
        #region Private member variables

        /// <summary>
        /// The model whose CurrentStepChanged event this window follows; it stays null until
        /// WizardModel is set.
        /// </summary>
        private ProjectConverterWizardModel wizardModel;

        /// <summary>
        /// The control of the step shown, whose NextEnabled changes are followed.
        /// </summary>
        private WizardStepUserControl shownControl;

        /// <summary>
        /// Set when the last step was left by Finish, so closing asks no step to cancel.
        /// </summary>
        private bool finished;

        #endregion

        #region Constructors

        public ProjectConverterWizardDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The steps of the wizard; the current step is shown at once.
        /// </summary>
        public ProjectConverterWizardModel WizardModel
        {
            get { return this.wizardModel; }
            set
            {
                if (this.wizardModel != null)
                {
                    this.wizardModel.CurrentStepChanged -= WizardModel_CurrentStepChanged;
                }
                this.wizardModel = value;
                // The value must not be null and must already have a CurrentStep, because that
                // step is shown at once, before OnLoad calls Start.
                this.wizardModel.CurrentStepChanged += WizardModel_CurrentStepChanged;
                ShowCurrentStep();
            }
        }

        #endregion

        #region Dialog handling

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Start runs only here, so the model has to be assigned before the window is shown.
            this.wizardModel.Start();
        }

        /// <summary>
        /// Closing without Finish cancels the current step, which may refuse it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // When finished is set, Move is never called, so a completed wizard closes without a
            // Cancel move. Otherwise a false result keeps the window open, whether the close came
            // from Cancel, Esc or the title bar.
            if (!this.finished && !this.wizardModel.Move(StepDirections.Cancel))
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override void InitSP()
        {
            base.InitSP();

            this.comboBoxLanguage.Items.Clear();
            foreach (string language in ServiceProvider.TransTable.Languages)
            {
                this.comboBoxLanguage.Items.Add(language);
            }
            this.comboBoxLanguage.SelectedItem = ServiceProvider.TransTable.CurrentLanguageName;
            // This is subscribed after the selection is set, so choosing the starting language
            // above does not yet run TransTable_LanguageChanged.
            ServiceProvider.TransTable.LanguageChanged += TransTable_LanguageChanged;
            // The form title is plain translated text, so TransTable_LanguageChanged has to
            // refresh it by hand.
            this.Text = ServiceProvider.TransTable.Translate(TranslationKeys.WizardDialog.Title);
        }

        protected override void SetupTranslations()
        {
            base.SetupTranslations();

            this.labelLanguage.TranslationKey = TranslationKeys.WizardDialog.Language;
            this.buttonHelp.TranslationKey = TranslationKeys.WizardDialog.Help;
            this.buttonAbout.TranslationKey = TranslationKeys.WizardDialog.About;
            this.buttonBack.TranslationKey = TranslationKeys.WizardDialog.Back;
            this.buttonNext.TranslationKey = TranslationKeys.WizardDialog.Next;
            this.buttonFinish.TranslationKey = TranslationKeys.WizardDialog.Finish;
            this.buttonCancel.TranslationKey = TranslationKeys.WizardDialog.Cancel;
        }

        protected override void SetupToolTips()
        {
            base.SetupToolTips();

            this.toolTipProvider.ServiceProvider = ServiceProvider;
            this.toolTipProvider.SetToolTip(this.comboBoxLanguage, TranslationKeys.WizardDialog.Tooltip.Language);
        }

        /// <summary>
        /// Shows the current step's control and title, and sets the buttons for it.
        /// </summary>
        private void ShowCurrentStep()
        {
            // The old control is unhooked so a step no longer shown cannot change the Next and
            // Finish buttons; it is removed from the panel but not disposed.
            if (this.shownControl != null)
            {
                this.shownControl.NextEnabledChanged -= ShownControl_NextEnabledChanged;
                this.panelStep.Controls.Remove(this.shownControl);
            }

            this.shownControl = this.wizardModel.CurrentStep.WizardControl;
            this.shownControl.Dock = DockStyle.Fill;
            this.shownControl.NextEnabledChanged += ShownControl_NextEnabledChanged;
            this.panelStep.Controls.Add(this.shownControl);
            this.labelTitle.TranslationKey = this.wizardModel.CurrentStep.TitleTranslationKey;

            // Next and Finish share one position, so exactly one of them is visible: Finish on the
            // last step, Next on every other. Back is off when there is no previous step.
            this.buttonBack.Enabled = this.wizardModel.CurrentStep.Previous != null;
            this.buttonNext.Visible = !this.wizardModel.CurrentStep.IsLastStep;
            this.buttonFinish.Visible = this.wizardModel.CurrentStep.IsLastStep;
            // NextEnabledChanged fires only on changes, so this direct call takes over the new
            // control's current NextEnabled at once.
            ShownControl_NextEnabledChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Event handlers

        private void WizardModel_CurrentStepChanged(object sender, EventArgs e)
        {
            ShowCurrentStep();
        }

        private void ShownControl_NextEnabledChanged(object sender, EventArgs e)
        {
            this.buttonNext.Enabled = this.shownControl.NextEnabled;
            this.buttonFinish.Enabled = this.shownControl.NextEnabled;
        }

        private void TransTable_LanguageChanged(object sender, EventArgs e)
        {
            this.Text = ServiceProvider.TransTable.Translate(TranslationKeys.WizardDialog.Title);
            // Keeps the combo matching a language set elsewhere; if the index is already right, no
            // SelectedIndexChanged follows.
            this.comboBoxLanguage.SelectedItem = ServiceProvider.TransTable.CurrentLanguageName;
        }

        private void ComboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxLanguage.SelectedItem != null)
            {
                ServiceProvider.TransTable.SetLanguage((string)this.comboBoxLanguage.SelectedItem);
            }
        }

        private void ButtonBack_Click(object sender, EventArgs e)
        {
            // The result is ignored; the window changes only through the model's
            // CurrentStepChanged event.
            this.wizardModel.Move(StepDirections.Backward);
        }

        private void ButtonNext_Click(object sender, EventArgs e)
        {
            this.wizardModel.Move(StepDirections.Forward);
        }

        private void ButtonFinish_Click(object sender, EventArgs e)
        {
            if (this.wizardModel.Move(StepDirections.Forward))
            {
                // finished is set before Close so OnFormClosing does not ask the model to cancel
                // after a completed Finish. If the move fails, the wizard stays open on the last
                // step.
                this.finished = true;
                Close();
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Close goes through OnFormClosing, where the current step may refuse to cancel.
            Close();
        }

        private void ButtonAbout_Click(object sender, EventArgs e)
        {
            using (AboutDialog dialog = new AboutDialog())
            {
                // AboutDialog's SetupTranslations reads ServiceProvider, so the dialog is given
                // this window's provider before it is shown.
                dialog.ServiceProvider = ServiceProvider;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the help page of the current language; where that fails, says so.
        /// </summary>
        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing EditorHelp service gives null here and fails on the next line; that
                // failure and any from ShowHelp end in the error message below.
                EditorHelp help = (EditorHelp)ServiceProvider.GetService(typeof(EditorHelp));
                help.Language = ServiceProvider.TransTable.CurrentLanguageName;
                help.ShowHelp();
            }
            catch (Exception)
            {
                MessageBox.Show(this, ServiceProvider, TranslationKeys.WizardDialog.ShowHelpFailedMsgbox.Message, TranslationKeys.WizardDialog.ShowHelpFailedMsgbox.Caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
