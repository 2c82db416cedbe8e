using Zallevia.FCT.PlugInBase.Drives.UI.UserControls;
using Zallevia.Applications.FCTProjectConverter;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels {
  /// <summary>
  /// Base panel of the project converter wizard steps.
  /// </summary>
  class ProjectConverterWizardPanel : WizardStepUserControl {
    #region Attributes / Properties

    /// <summary>
    /// Must be assigned before the step is entered, since derived steps dereference it in Entering.
    /// </summary>
    public ProjectConverter ProjectConverter {
      get; set;
    }
    #endregion


    #region Initialization / Cleanup
    /// <summary>
    /// Initialisieren.
    /// </summary>
    public ProjectConverterWizardPanel() {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }
    #endregion


    #region Component Designer generated code
    /// <summary>
    /// Release all resources used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      // 
      // ProjectConverterWizardPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "ProjectConverterWizardPanel";
      this.Size = new System.Drawing.Size(600, 500);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    #endregion

  }
}
