using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverter.FCT;
using Zallevia.Applications.FCTProjectConverterApp.Properties;
using Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems;
using Zallevia.FCT.PlugInBase.Drives.UI.Classes;
using Label = Zallevia.EditorSDK.Forms.Label;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels {
  /// <summary>
  /// User Control that performs the defined conversions.
  /// </summary>
  class PerformConversionsPanel : ProjectConverterWizardPanel {
    #region Attributes / Properties
    /// <summary>
    /// The items of the components to convert, by component name.
    /// </summary>
    private readonly Dictionary<string, FCTComponentOriginal> items = new Dictionary<string, FCTComponentOriginal>();

    /// <summary>
    /// The item of the component being converted; null while none is.
    /// </summary>
    private FCTComponentOriginal markedItem;

    /// <summary>
    /// True from Perform until the conversion finished.
    /// </summary>
    private bool converting;
    #endregion


    #region Initialization / Cleanup
    /// <summary>
    /// Initialisieren.
    /// </summary>
    public PerformConversionsPanel() {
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
      buttonPerform.TranslationKey = TranslationKeys.WizardSteps.PerformConversions.Perform;
    }
    #endregion


    #region Proceedings
    /// <summary>
    /// Preparation for display: lists the components that have a conversion.
    /// </summary>
    public override void Entering() {
      base.Entering();
      ProjectConverter.Progress += ProjectConverter_Progress;
      ProjectConverter.Finished += ProjectConverter_Finished;
      NextEnabled = false;
      buttonPerform.Enabled = true;
      progressBar.Value = 0;
      pictureBoxStatus.Image = Resources.IconWait;

      listBoxFCTComponents.Clear();
      items.Clear();
      markedItem = null;
      foreach (FCTComponent component in ProjectConverter.Project.Components) {
        if (ProjectConverter.ContainsConversion(component)) {
          FCTComponentOriginal item = new FCTComponentOriginal { ServiceProvider = ServiceProvider, FCTComponent = component };
          listBoxFCTComponents.Add(item);
          items.Add(component.Name, item);
        }
      }
    }

    /// <summary>
    /// Leaving action: a conversion still running is aborted.
    /// </summary>
    public override void Leaving(WizardStepLeavingArgs leavingArgs) {
      base.Leaving(leavingArgs);
      if (converting) {
        ProjectConverter.AbortConversion();
        converting = false;
      }
      ProjectConverter.Progress -= ProjectConverter_Progress;
      ProjectConverter.Finished -= ProjectConverter_Finished;
    }

    #region Event Handlers
    /// <summary>
    /// Handle click on the perform button: starts the conversion on its own thread.
    /// </summary>
    /// <param name="sender"> Sender of the event. </param>
    /// <param name="e"> Arguments of the event. </param>
    private void buttonPerform_Click(object sender, EventArgs e) {
      buttonPerform.Enabled = false;
      pictureBoxStatus.Image = Resources.IconLoading;
      converting = true;
      ProjectConverter.StartConversion();
    }

    /// <summary>
    /// Handle progress of the conversion, raised on the converter's thread.
    /// </summary>
    /// <param name="sender"> Sender of the event. </param>
    /// <param name="e"> Arguments of the event. </param>
    private void ProjectConverter_Progress(object sender, ProgressEventArgs e) {
      BeginInvoke((MethodInvoker)delegate {
        progressBar.Value = Math.Max(0, Math.Min(100, (int)e.Progress));
        FCTComponentOriginal item;
        if (e.Component != null && items.TryGetValue(e.Component.Name, out item) && item != markedItem) {
          MarkItem(item);
        }
      });
    }

    /// <summary>
    /// Handle the end of the conversion, raised on the converter's thread.
    /// </summary>
    /// <param name="sender"> Sender of the event. </param>
    /// <param name="e"> Arguments of the event. </param>
    private void ProjectConverter_Finished(object sender, EventArgs e) {
      BeginInvoke((MethodInvoker)delegate {
        converting = false;
        progressBar.Value = 100;
        MarkItem(null);
        pictureBoxStatus.Image = ProjectConverter.HasErrors ? Resources.IconFailed : Resources.IconFinished;
        NextEnabled = true;
      });
    }
    #endregion


    /// <summary>
    /// Highlights the item of the component being converted.
    /// </summary>
    /// <param name="item"> The item to mark; null marks none. </param>
    private void MarkItem(FCTComponentOriginal item) {
      if (markedItem != null) {
        markedItem.BackColor = listBoxFCTComponents.BackColor;
      }
      markedItem = item;
      if (markedItem != null) {
        markedItem.BackColor = Color.FromArgb(204, 233, 248);
      }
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
      this.components = new System.ComponentModel.Container();
      this.labelComponents = new Zallevia.EditorSDK.Forms.Label();
      this.listBoxFCTComponents = new Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxUserControl();
      this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
      this.progressBar = new System.Windows.Forms.ProgressBar();
      this.buttonPerform = new Zallevia.EditorSDK.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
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
      // pictureBoxStatus
      // 
      this.pictureBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pictureBoxStatus.Location = new System.Drawing.Point(15, 449);
      this.pictureBoxStatus.Name = "pictureBoxStatus";
      this.pictureBoxStatus.Size = new System.Drawing.Size(32, 32);
      this.pictureBoxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pictureBoxStatus.TabIndex = 2;
      this.pictureBoxStatus.TabStop = false;
      // 
      // progressBar
      // 
      this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar.Location = new System.Drawing.Point(55, 454);
      this.progressBar.Name = "progressBar";
      this.progressBar.Size = new System.Drawing.Size(435, 23);
      this.progressBar.TabIndex = 3;
      // 
      // buttonPerform
      // 
      this.buttonPerform.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonPerform.Command = null;
      this.buttonPerform.Location = new System.Drawing.Point(500, 454);
      this.buttonPerform.MouseDownCommand = null;
      this.buttonPerform.MouseUpCommand = null;
      this.buttonPerform.Name = "buttonPerform";
      this.buttonPerform.Size = new System.Drawing.Size(85, 23);
      this.buttonPerform.TabIndex = 4;
      this.buttonPerform.Text = "Ausführen";
      this.buttonPerform.UseVisualStyleBackColor = true;
      this.buttonPerform.Click += new System.EventHandler(this.buttonPerform_Click);
      // 
      // PerformConversionsPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.buttonPerform);
      this.Controls.Add(this.progressBar);
      this.Controls.Add(this.pictureBoxStatus);
      this.Controls.Add(this.listBoxFCTComponents);
      this.Controls.Add(this.labelComponents);
      this.Name = "PerformConversionsPanel";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Label labelComponents;
    private UserControls.ListBoxUserControl listBoxFCTComponents;
    private PictureBox pictureBoxStatus;
    private ProgressBar progressBar;
    private Zallevia.EditorSDK.Forms.Button buttonPerform;
    #endregion
  }
}
