/*
 * A wizard step that shows the conversion result and then saves the converted archive. Each time
 * the step is entered, the list is rebuilt with one summary item for each component that has a
 * conversion. The save path is also filled in again with the archive file currently held by the
 * converter. Leaving forward runs SaveArchive, which reads the target path only from
 * textBoxSaveAs; if the save is refused or fails, the leave is cancelled and the step stays shown.
 * The browse button only rewrites that text box.
 */
using System;
using System.Security;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverter.FCT;
using Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems;
using Zallevia.FCT.PlugInBase.Drives.UI.Classes;
using Label = Zallevia.EditorSDK.Forms.Label;
using MessageBox = Zallevia.FCT.PlugInBase.Drives.Dialog.MessageBox;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels {
  /// <summary>
  /// User Control showing the results of the conversions and saving the converted archive.
  /// </summary>
  class ConversionSummaryPanel : ProjectConverterWizardPanel {
    #region Initialization / Cleanup
    /// <summary>
    /// Initialisieren.
    /// </summary>
    public ConversionSummaryPanel() {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }
    #endregion


    #region Translation / Tool Tips
    /// <summary>
    /// Set up of translations (DDLs).
    /// </summary>
    protected override void SetupTranslations() {
      base.SetupTranslations();
      // Set Translationkeys
      labelComponents.TranslationKey = TranslationKeys.WizardStep.Components;
      labelSaveAs.TranslationKey = TranslationKeys.WizardSteps.ConversionSummary.SaveAs;
      buttonBrowse.TranslationKey = TranslationKeys.WizardSteps.ConversionSummary.Browse;
    }
    #endregion


    #region Proceedings
    /// <summary>
    /// Preparation for display: one summary per converted component; the archive is saved where
    /// it was opened unless another file is chosen.
    /// </summary>
    public override void Entering() {
      base.Entering();
      // The text box is refilled on every entry. A path picked earlier is lost if the user goes
      // back and then forward again.
      textBoxSaveAs.Text = ProjectConverter.CurrentArchiveFile;

      // Entering runs on each entry to the step. Clearing first stops items from an earlier visit
      // from piling up.
      listBoxFCTComponents.Clear();
      foreach (FCTComponent component in ProjectConverter.Project.Components) {
        // Components without a conversion get no summary. If there are no conversions at all, the
        // list stays empty.
        if (ProjectConverter.ContainsConversion(component)) {
          listBoxFCTComponents.Add(new FCTComponentConversionSummary {
            ServiceProvider = ServiceProvider,
            FCTProjectConverter = ProjectConverter,
            FCTComponent = component
          });
        }
      }
    }

    /// <summary>
    /// Leaving action: Finish saves the archive, and the step stays where that is refused or fails.
    /// </summary>
    public override void Leaving(WizardStepLeavingArgs leavingArgs) {
      base.Leaving(leavingArgs);
      // Only Forward saves. Backward and any other direction leave without saving and are never
      // cancelled here.
      if (leavingArgs.StepDirection == StepDirections.Forward) {
        // Setting Cancel makes the wizard model's Move return false without changing the current
        // step.
        leavingArgs.Cancel = !SaveArchive();
      }
    }

    /// <summary>
    /// Saves the converted archive; where conversions failed, the user is asked first.
    /// </summary>
    /// <returns> <c>true</c>, if the archive was saved. </returns>
    private bool SaveArchive() {
      // The question is asked only when the converter reports errors. Answering No cancels the
      // leave, and Yes goes on to save.
      if (ProjectConverter.HasErrors &&
          MessageBox.Show(this, ServiceProvider, TranslationKeys.WizardSteps.ConversionSummary.HasErrorsMsgBox.Message, TranslationKeys.WizardSteps.ConversionSummary.HasErrorsMsgBox.Caption,
                          MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
        return false;
      }
      try {
        // The path is taken exactly as it stands in the text box, including text typed by hand.
        ProjectConverter.SaveArchive(textBoxSaveAs.Text);
        return true;
      } catch (Exception ex) when (ex is SecurityException || ex is UnauthorizedAccessException) {
        MessageBox.Show(this, ServiceProvider, TranslationKeys.WizardSteps.ConversionSummary.SecurityExceptionMsgBox.Message, TranslationKeys.WizardSteps.ConversionSummary.SecurityExceptionMsgBox.Caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
      } catch (Exception) {
        MessageBox.Show(this, ServiceProvider, TranslationKeys.WizardSteps.ConversionSummary.GeneralExceptionMsgBox.Message, TranslationKeys.WizardSteps.ConversionSummary.GeneralExceptionMsgBox.Caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      // Only reached after one of the two error messages has been shown.
      return false;
    }

    #region Event Handlers
    /// <summary>
    /// Handle click on the browse button: choose the file to save to.
    /// </summary>
    /// <param name="sender"> Sender of the event. </param>
    /// <param name="e"> Arguments of the event. </param>
    private void buttonBrowse_Click(object sender, EventArgs e) {
      using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
        // Filter and title are translated on each click, so they follow the current language.
        saveFileDialog.Filter = ServiceProvider.TransTable.Translate(TranslationKeys.WizardSteps.ConversionSummary.SaveArchiveFileDialog.Filter);
        saveFileDialog.Title = ServiceProvider.TransTable.Translate(TranslationKeys.WizardSteps.ConversionSummary.SaveArchiveFileDialog.Title);
        // The dialog opens on the path currently in the text box. If the dialog is cancelled, the
        // text box keeps its value.
        saveFileDialog.FileName = textBoxSaveAs.Text;
        if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
          textBoxSaveAs.Text = saveFileDialog.FileName;
        }
      }
    }
    #endregion
    #endregion


    #region Component Designer generated code
    /// <summary>
    /// Release all resources used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // The designer-owned components are disposed only when disposing is true, not on the
      // finalizer path.
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates, places and anchors the controls, sets the tab order, and wires the browse click.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.labelComponents = new Zallevia.EditorSDK.Forms.Label();
      this.listBoxFCTComponents = new Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxUserControl();
      this.labelSaveAs = new Zallevia.EditorSDK.Forms.Label();
      this.textBoxSaveAs = new System.Windows.Forms.TextBox();
      this.buttonBrowse = new Zallevia.EditorSDK.Forms.Button();
      this.SuspendLayout();
      // 
      // labelComponents
      // 
      this.labelComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelComponents.DisplayFormat.ReadOnly = false;
      this.labelComponents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelComponents.Location = new System.Drawing.Point(15, 15);
      this.labelComponents.Margin = new System.Windows.Forms.Padding(15, 15, 15, 5);
      this.labelComponents.Name = "labelComponents";
      this.labelComponents.Size = new System.Drawing.Size(570, 23);
      this.labelComponents.TabIndex = 0;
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
      this.listBoxFCTComponents.Location = new System.Drawing.Point(15, 46);
      this.listBoxFCTComponents.Margin = new System.Windows.Forms.Padding(15, 3, 15, 15);
      this.listBoxFCTComponents.Name = "listBoxFCTComponents";
      this.listBoxFCTComponents.Padding = new System.Windows.Forms.Padding(1);
      this.listBoxFCTComponents.Size = new System.Drawing.Size(570, 391);
      this.listBoxFCTComponents.TabIndex = 1;
      // 
      // labelSaveAs
      // 
      this.labelSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelSaveAs.DisplayFormat.ReadOnly = false;
      this.labelSaveAs.Location = new System.Drawing.Point(15, 454);
      this.labelSaveAs.Margin = new System.Windows.Forms.Padding(15, 0, 3, 15);
      this.labelSaveAs.Name = "labelSaveAs";
      this.labelSaveAs.Size = new System.Drawing.Size(160, 23);
      this.labelSaveAs.TabIndex = 2;
      this.labelSaveAs.Text = "Speichern unter:";
      this.labelSaveAs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelSaveAs.TextVarLink = null;
      // 
      // textBoxSaveAs
      // 
      this.textBoxSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxSaveAs.Location = new System.Drawing.Point(178, 456);
      this.textBoxSaveAs.Name = "textBoxSaveAs";
      this.textBoxSaveAs.Size = new System.Drawing.Size(317, 20);
      this.textBoxSaveAs.TabIndex = 3;
      // 
      // buttonBrowse
      // 
      this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonBrowse.Command = null;
      this.buttonBrowse.Location = new System.Drawing.Point(500, 454);
      this.buttonBrowse.MouseDownCommand = null;
      this.buttonBrowse.MouseUpCommand = null;
      this.buttonBrowse.Name = "buttonBrowse";
      this.buttonBrowse.Size = new System.Drawing.Size(85, 23);
      this.buttonBrowse.TabIndex = 4;
      this.buttonBrowse.Text = "Durchsuchen...";
      this.buttonBrowse.UseVisualStyleBackColor = true;
      this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
      // 
      // ConversionSummaryPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.buttonBrowse);
      this.Controls.Add(this.textBoxSaveAs);
      this.Controls.Add(this.labelSaveAs);
      this.Controls.Add(this.listBoxFCTComponents);
      this.Controls.Add(this.labelComponents);
      this.Name = "ConversionSummaryPanel";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Label labelComponents;
    private UserControls.ListBoxUserControl listBoxFCTComponents;
    private Label labelSaveAs;
    /// <summary>
    /// This text box is the single source of the save path: Entering fills it, browsing replaces
    /// it, and SaveArchive reads it.
    /// </summary>
    private TextBox textBoxSaveAs;
    private Zallevia.EditorSDK.Forms.Button buttonBrowse;
    #endregion
  }
}
