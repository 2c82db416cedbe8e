/*
 * A wizard step that shows the loaded project's name, version and author line, and lists one
 * conversion-definition item per project component. Entering subscribes to the converter's
 * conversion-list changes and rebuilds the list, discarding conversions from earlier visits. The
 * change handler ties NextEnabled to whether any conversions exist. Leaving may ask for
 * confirmation, and refusing it cancels the step change. The language-change subscription spans
 * InitSP to CleanupSP and refreshes the translated author line.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Zallevia.EditorSDK.Forms;
using Zallevia.FCT.PlugInBase.Drives.UI.Classes;
using Zallevia.FCT.PlugInBase.Drives.UI.UserControls;
using System;
using System.Drawing;
using Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems;
using Zallevia.Applications.FCTProjectConverter.FCT;
using Zallevia.Applications.FCTProjectConverterApp.Properties;
using Zallevia.FCT.PlugInBase.Drives.Dialog;
using Label = Zallevia.EditorSDK.Forms.Label;
using MessageBox = Zallevia.FCT.PlugInBase.Drives.Dialog.MessageBox;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels {
  /// <summary>
  /// User Control for definition of the conversions.
  /// </summary>
  class DefineConversionsPanel : ProjectConverterWizardPanel {
    #region Initialization / Cleanup
    /// <summary>
    /// Initialisieren.
    /// </summary>
    public DefineConversionsPanel() {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Service Provider wird gesetzt:
    /// - Events hochziehen
    /// </summary>
    protected override void InitSP() {
      base.InitSP();
      // Setting events:
      ServiceProvider.TransTable.LanguageChanged += TransTable_LanguageChanged; // Listen to language changes in the translation table
    }

    /// <summary>
    /// Service Provider wird geloescht:
    /// - Events unterdruecken
    /// </summary>
    protected override void CleanupSP() {
      // Removing events:
      ServiceProvider.TransTable.LanguageChanged -= TransTable_LanguageChanged; // Stop listening to language changes in the translation table
      // The handler is detached before base cleanup, so ServiceProvider is still usable when the
      // subscription made in InitSP is undone.
      base.CleanupSP();
    }
    #endregion


    #region Translation / Tool Tips
    /// <summary>
    /// Set up of translations (DDLs).
    /// </summary>
    protected override void SetupTranslations() {
      // Only labelComponents gets a key, since the other labels have Translate set to false and
      // their text is written in code.
      base.SetupTranslations();
      // Set Translationkeys
      labelComponents.TranslationKey = TranslationKeys.WizardStep.Components;
    }

    /// <summary>
    /// Set up of tooltips.
    /// </summary>
    protected override void SetupToolTips() {
      base.SetupToolTips();
      // These three labels show project data, so a tooltip is the only place their meaning is
      // named.
      TooltipProvider.SetToolTip(labelProjectName, TranslationKeys.WizardStep.Tooltip.ProjectName);
      TooltipProvider.SetToolTip(labelCreation, TranslationKeys.WizardStep.Tooltip.AutorCreationDate);
      TooltipProvider.SetToolTip(labelVersion, TranslationKeys.WizardStep.Tooltip.ProjectVersion);
    }
    #endregion


    #region Proceedings
    /// <summary>
    /// Preparation for display - take the UI context into account:
    /// - Set data
    /// </summary>
    public override void Entering() {
      base.Entering();
      // The matching removal is in Leaving; it is skipped when leaving is refused, so the panel
      // keeps reacting while it stays shown.
      ProjectConverter.ConversionListChanged += ProjectConverter_ConversionListChanged;
      // Needs ProjectConverter.Project to be non-null, because UpdateProjectInfo dereferences it
      // without a check.
      UpdateProjectInfo();
    }

    /// <summary>
    /// Leaving action.
    /// </summary>
    public override void Leaving(WizardStepLeavingArgs leavingArgs) {
      // Base Class Leaving:
      base.Leaving(leavingArgs);
      
      // None remains for forward steps and for backward steps with Next disabled, so these leave
      // without a prompt.
      DialogResult openWarningDialogueResult = DialogResult.None;
      if (leavingArgs.StepDirection == StepDirections.Cancel) {
        // Show a MessageBox for back or abort.
        openWarningDialogueResult = MessageBox.Show(this, ServiceProvider, TranslationKeys.WizardDialog.AbortMsgBox.Message, TranslationKeys.WizardDialog.AbortMsgBox.Caption,
                                         MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
      } 
      else if (leavingArgs.StepDirection == StepDirections.Backward) { // Only if the next button is enabled.  
        // A backward step prompts only while NextEnabled is true, which the change handler sets
        // from HasConversions.
        if (NextEnabled) {
          openWarningDialogueResult = MessageBox.Show(this, ServiceProvider, TranslationKeys.WizardDialog.BackMsgBox.Message, TranslationKeys.WizardDialog.BackMsgBox.Caption,
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        }
      }
      // Only an explicit No blocks leaving. Yes and None both proceed, and the conversion-list
      // handler is then detached.
      if (openWarningDialogueResult == DialogResult.No) { // No user confirmation for cancel.
        leavingArgs.Cancel = true;
      } else { // Remove the events in all other cases.
        // Remove events
        ProjectConverter.ConversionListChanged -= ProjectConverter_ConversionListChanged;
      }
    }

    #region Event Handlers
    /// <summary>
    /// Handle language change event of Translation.
    /// </summary>
    /// <param name="sender"> Sender of the event. </param>
    /// <param name="e"> Arguments of the event. </param>
    private void TransTable_LanguageChanged(object sender, EventArgs e) {
      // Update the model for the language change
      if (ProjectConverter.Project != null) {
        // The guard is needed because the language can change while no project is loaded, and
        // UpdateCreationText reads Project fields.
        UpdateCreationText();
      }
    }

    /// <summary>
    /// Handle conversion changes event of ProjectConverter.
    /// </summary>
    /// <param name="sender"> Sender of the event. </param>
    /// <param name="e"> Arguments of the event. </param>
    void ProjectConverter_ConversionListChanged(object sender, EventArgs e) {
      // The Next button follows the converter state after each change, so it is disabled whenever
      // the last conversion is removed.
      NextEnabled = ProjectConverter.HasConversions;
    }
    #endregion


    public void UpdateProjectInfo() {
      // Update FCT project settings:
      labelProjectName.Text = ProjectConverter.Project.Name;
      labelVersion.Text = ProjectConverter.Project.Version;
      UpdateCreationText();

      // Initialize the conversions
      listBoxFCTComponents.Clear();
      // Conversions from an earlier visit are dropped, so the list and the converter start again
      // from the project's current components.
      ProjectConverter.ClearConversions();
      foreach (FCTComponent component in ProjectConverter.Project.Components) {
        // Each item shares this panel's service provider and converter, so conversions defined in
        // an item are held by the same ProjectConverter that HasConversions checks.
        FCTComponentConversionDefinition conversionDefinition = new FCTComponentConversionDefinition {
          ServiceProvider = ServiceProvider,
          FCTProjectConverter = ProjectConverter,
          FCTComponent = component
        };
        listBoxFCTComponents.Add(conversionDefinition);
      }
    }

    /// <summary>
    /// Update the label according to the Culture.
    /// </summary>
    private void UpdateCreationText() {
      // Generate text
      string creationText = ServiceProvider.TransTable[TranslationKeys.WizardStep.Creation].TranslatedMsg;
      // The translated text is used as a composite format string: index 0 receives the author and
      // index 1 the short date. The invariant culture applies only to the placeholders, while
      // ToShortDateString still formats the date with the current culture.
      labelCreation.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, creationText, ProjectConverter.Project.Author, ProjectConverter.Project.CreationDate.ToShortDateString());
    }
    #endregion


    #region Component Designer generated code
    /// <summary>
    /// Release all resources used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Managed components are released only on an explicit Dispose, not from a finalizer.
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the labels stack from y=15 at the top, and the list box fills the rest. The
    /// list box is anchored on all four sides, so it takes up any resizing.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.labelVersion = new Zallevia.EditorSDK.Forms.Label();
      this.labelProjectName = new Zallevia.EditorSDK.Forms.Label();
      this.labelCreation = new Zallevia.EditorSDK.Forms.Label();
      this.labelComponents = new Zallevia.EditorSDK.Forms.Label();
      this.listBoxFCTComponents = new Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxUserControl();
      this.SuspendLayout();
      // 
      // labelVersion
      // 
      this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.labelVersion.DisplayFormat.ReadOnly = false;
      this.labelVersion.Location = new System.Drawing.Point(500, 43);
      this.labelVersion.Margin = new System.Windows.Forms.Padding(15, 0, 15, 5);
      this.labelVersion.Name = "labelVersion";
      this.labelVersion.Size = new System.Drawing.Size(85, 23);
      this.labelVersion.TabIndex = 25;
      this.labelVersion.Text = "V1.0.0";
      this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.labelVersion.TextVarLink = null;
      this.labelVersion.Translate = false;
      // 
      // labelProjectName
      // 
      this.labelProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelProjectName.DisplayFormat.ReadOnly = false;
      this.labelProjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelProjectName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(145)))), ((int)(((byte)(220)))));
      this.labelProjectName.Location = new System.Drawing.Point(15, 15);
      this.labelProjectName.Margin = new System.Windows.Forms.Padding(15, 15, 15, 5);
      this.labelProjectName.Name = "labelProjectName";
      this.labelProjectName.Size = new System.Drawing.Size(570, 23);
      this.labelProjectName.TabIndex = 24;
      this.labelProjectName.Text = "Projektname";
      this.labelProjectName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelProjectName.TextVarLink = null;
      this.labelProjectName.Translate = false;
      // 
      // labelCreation
      // 
      this.labelCreation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelCreation.DisplayFormat.ReadOnly = false;
      this.labelCreation.Location = new System.Drawing.Point(15, 43);
      this.labelCreation.Margin = new System.Windows.Forms.Padding(15, 0, 15, 5);
      this.labelCreation.Name = "labelCreation";
      this.labelCreation.Size = new System.Drawing.Size(479, 23);
      this.labelCreation.TabIndex = 23;
      this.labelCreation.Text = "erstellt von <user> am <date>";
      this.labelCreation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelCreation.TextVarLink = null;
      this.labelCreation.Translate = false;
      // 
      // labelComponents
      // 
      this.labelComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelComponents.DisplayFormat.ReadOnly = false;
      this.labelComponents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelComponents.Location = new System.Drawing.Point(15, 71);
      this.labelComponents.Margin = new System.Windows.Forms.Padding(15, 0, 15, 5);
      this.labelComponents.Name = "labelComponents";
      this.labelComponents.Size = new System.Drawing.Size(570, 23);
      this.labelComponents.TabIndex = 26;
      this.labelComponents.Text = "Komponenten:";
      this.labelComponents.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.labelComponents.TextVarLink = null;
      // 
      // listBoxFCTComponents
      // 
      this.listBoxFCTComponents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.listBoxFCTComponents.BackColor = System.Drawing.Color.White;
      this.listBoxFCTComponents.BorderColor = System.Drawing.Color.White;
      this.listBoxFCTComponents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.listBoxFCTComponents.Command = null;
      this.listBoxFCTComponents.LinkedVar = null;
      this.listBoxFCTComponents.Location = new System.Drawing.Point(15, 102);
      this.listBoxFCTComponents.Margin = new System.Windows.Forms.Padding(15, 3, 15, 15);
      this.listBoxFCTComponents.Name = "listBoxFCTComponents";
      this.listBoxFCTComponents.Padding = new System.Windows.Forms.Padding(1);
      this.listBoxFCTComponents.Size = new System.Drawing.Size(570, 383);
      this.listBoxFCTComponents.TabIndex = 27;
      // 
      // DefineConversionsPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.listBoxFCTComponents);
      this.Controls.Add(this.labelComponents);
      this.Controls.Add(this.labelVersion);
      this.Controls.Add(this.labelProjectName);
      this.Controls.Add(this.labelCreation);
      this.Name = "DefineConversionsPanel";
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Label labelVersion;
    private Label labelProjectName;
    private Label labelCreation;
    private Label labelComponents;
    /// <summary>
    /// Holds one FCTComponentConversionDefinition per component, added in UpdateProjectInfo.
    /// </summary>
    private UserControls.ListBoxUserControl listBoxFCTComponents;
    #endregion
  }
}
