/*
 * A wizard step where the user picks the archive to convert and sees the project it holds. The
 * browse button and outside callers both go through OpenArchive. OpenArchive opens the file with
 * the converter, switches the hint text, and on success shows the project's name, version, author,
 * date and all of its components. Whether the project details and Next are shown then depends only
 * on whether the converter holds a project afterwards. While the service provider is set, the
 * panel listens for language changes and re-formats the creation line, because that line is built
 * from a translated format string rather than set by a translation key.
 */
using System;
using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverter.Exceptions;
using Zallevia.Applications.FCTProjectConverter.FCT;
using Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems;
using Label = Zallevia.EditorSDK.Forms.Label;

namespace Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels {
  /// <summary>
  /// User Control for the choice of the FCT archive to convert.
  /// </summary>
  class SelectArchivePanel : ProjectConverterWizardPanel {
    #region Initialization / Cleanup
    /// <summary>
    /// Initialisieren.
    /// </summary>
    public SelectArchivePanel() {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
      // Next stays disabled until an archive is open.
      NextEnabled = false;
    }

    /// <summary>
    /// Service Provider wird gesetzt:
    /// - Events hochziehen
    /// </summary>
    protected override void InitSP() {
      // The handler is added after the base setup. CleanupSP removes it before the base cleanup,
      // so each subscription has exactly one matching removal.
      base.InitSP();
      ServiceProvider.TransTable.LanguageChanged += TransTable_LanguageChanged; // Listen to language changes in the translation table
    }

    /// <summary>
    /// Service Provider wird geloescht:
    /// - Events unterdruecken
    /// </summary>
    protected override void CleanupSP() {
      ServiceProvider.TransTable.LanguageChanged -= TransTable_LanguageChanged; // Stop listening to language changes in the translation table
      base.CleanupSP();
    }
    #endregion


    #region Translation / Tool Tips
    /// <summary>
    /// Set up of translations (DDLs).
    /// </summary>
    protected override void SetupTranslations() {
      base.SetupTranslations();
      // Set Translationkeys
      labelHint.TranslationKey = TranslationKeys.WizardSteps.SelectArchive.OpenArchiveHint;
      labelFirstBrowse.TranslationKey = TranslationKeys.WizardSteps.SelectArchive.FirstBrowse;
      labelArchiveFile.TranslationKey = TranslationKeys.WizardSteps.SelectArchive.ArchiveFile;
      buttonBrowse.TranslationKey = TranslationKeys.WizardSteps.SelectArchive.Browse;
      labelComponents.TranslationKey = TranslationKeys.WizardStep.Components;
    }

    /// <summary>
    /// Set up of tooltips.
    /// </summary>
    protected override void SetupToolTips() {
      base.SetupToolTips();
      // The three project labels get tooltips from translation keys, while their own text is
      // project data.
      TooltipProvider.SetToolTip(labelProjectName, TranslationKeys.WizardStep.Tooltip.ProjectName);
      TooltipProvider.SetToolTip(labelCreation, TranslationKeys.WizardStep.Tooltip.AutorCreationDate);
      TooltipProvider.SetToolTip(labelVersion, TranslationKeys.WizardStep.Tooltip.ProjectVersion);
    }
    #endregion


    #region Proceedings
    /// <summary>
    /// Opens the archive and shows its project. A file that is no FCT archive is named so, and
    /// Next stays disabled.
    /// </summary>
    /// <param name="fileName"> The archive file. </param>
    internal void OpenArchive(string fileName) {
      // The path is shown even if opening fails, so the user can see which file was rejected.
      textBoxArchiveFile.Text = fileName;
      try {
        // Only InvalidFCTArchiveException is caught here. Any other exception from opening goes up
        // to the caller, such as the browse click handler.
        ProjectConverter.OpenArchive(fileName);
        // Resetting the hint removes an earlier not-an-archive message once a file opens.
        labelHint.TranslationKey = TranslationKeys.WizardSteps.SelectArchive.OpenArchiveHint;
        UpdateProjectInfo();
      } catch (InvalidFCTArchiveException) {
        // On this path the project details are not refreshed.
        labelHint.TranslationKey = TranslationKeys.WizardSteps.SelectArchive.NotAFCTArchive;
      }
      // This checks the converter's state after the call, not whether this particular call
      // succeeded.
      bool opened = ProjectConverter.Project != null;
      // The chained assignment gives all three labels the same visibility.
      labelProjectName.Visible = labelVersion.Visible = labelCreation.Visible = opened;
      labelComponents.Visible = listBoxFCTComponents.Visible = opened;
      NextEnabled = opened;
    }

    #region Event Handlers
    /// <summary>
    /// Handle click on the browse button: choose the archive to open.
    /// </summary>
    /// <param name="sender"> Sender of the event. </param>
    /// <param name="e"> Arguments of the event. </param>
    private void buttonBrowse_Click(object sender, EventArgs e) {
      using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
        openFileDialog.Filter = ServiceProvider.TransTable.Translate(TranslationKeys.WizardSteps.SelectArchive.OpenArchiveFileDialog.Filter);
        openFileDialog.Title = ServiceProvider.TransTable.Translate(TranslationKeys.WizardSteps.SelectArchive.OpenArchiveFileDialog.Title);
        // Cancelling the dialog leaves the current archive and display unchanged.
        if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
          OpenArchive(openFileDialog.FileName);
        }
      }
    }

    /// <summary>
    /// Handle language change event of Translation.
    /// </summary>
    /// <param name="sender"> Sender of the event. </param>
    /// <param name="e"> Arguments of the event. </param>
    private void TransTable_LanguageChanged(object sender, EventArgs e) {
      // Without this guard, a language change before any archive is open would format data from a
      // null Project.
      if (ProjectConverter.Project != null) {
        UpdateCreationText();
      }
    }
    #endregion


    /// <summary>
    /// Shows name, version, author, date and components of the open project.
    /// </summary>
    private void UpdateProjectInfo() {
      // This assumes a project is loaded; it is only called after ProjectConverter.OpenArchive
      // returns without throwing.
      labelProjectName.Text = ProjectConverter.Project.Name;
      labelVersion.Text = ProjectConverter.Project.Version;
      UpdateCreationText();

      // Clearing first means reopening shows only the new archive's components. This list shows
      // every component, not only those with conversions.
      listBoxFCTComponents.Clear();
      foreach (FCTComponent component in ProjectConverter.Project.Components) {
        listBoxFCTComponents.Add(new FCTComponentOriginal { ServiceProvider = ServiceProvider, FCTComponent = component });
      }
    }

    /// <summary>
    /// Update the label according to the Culture.
    /// </summary>
    private void UpdateCreationText() {
      // The translated message is used as a format string: {0} receives the author and {1}
      // receives the short date.
      string creationText = ServiceProvider.TransTable[TranslationKeys.WizardStep.Creation].TranslatedMsg;
      // InvariantCulture governs only the composite formatting. The date has already been turned
      // into text by ToShortDateString, which uses the thread's current culture.
      labelCreation.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, creationText, ProjectConverter.Project.Author, ProjectConverter.Project.CreationDate.ToShortDateString());
    }
    #endregion


    #region Component Designer generated code
    /// <summary>
    /// Release all resources used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // The designer-owned components are disposed only when disposing is true.
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The project labels and the component list start hidden until an archive opens. Name, version
    /// and creation have Translate set to false because they show project data.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.labelHint = new Zallevia.EditorSDK.Forms.Label();
      this.labelFirstBrowse = new Zallevia.EditorSDK.Forms.Label();
      this.labelArchiveFile = new Zallevia.EditorSDK.Forms.Label();
      this.textBoxArchiveFile = new System.Windows.Forms.TextBox();
      this.buttonBrowse = new Zallevia.EditorSDK.Forms.Button();
      this.labelProjectName = new Zallevia.EditorSDK.Forms.Label();
      this.labelVersion = new Zallevia.EditorSDK.Forms.Label();
      this.labelCreation = new Zallevia.EditorSDK.Forms.Label();
      this.labelComponents = new Zallevia.EditorSDK.Forms.Label();
      this.listBoxFCTComponents = new Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxUserControl();
      this.SuspendLayout();
      // 
      // labelHint
      // 
      this.labelHint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelHint.DisplayFormat.ReadOnly = false;
      this.labelHint.Location = new System.Drawing.Point(15, 15);
      this.labelHint.Margin = new System.Windows.Forms.Padding(15, 15, 15, 5);
      this.labelHint.Name = "labelHint";
      this.labelHint.Size = new System.Drawing.Size(570, 36);
      this.labelHint.TabIndex = 0;
      this.labelHint.Text = "Hinweis";
      this.labelHint.TextVarLink = null;
      // 
      // labelFirstBrowse
      // 
      this.labelFirstBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelFirstBrowse.DisplayFormat.ReadOnly = false;
      this.labelFirstBrowse.Location = new System.Drawing.Point(15, 56);
      this.labelFirstBrowse.Margin = new System.Windows.Forms.Padding(15, 0, 15, 5);
      this.labelFirstBrowse.Name = "labelFirstBrowse";
      this.labelFirstBrowse.Size = new System.Drawing.Size(570, 23);
      this.labelFirstBrowse.TabIndex = 1;
      this.labelFirstBrowse.Text = "Durchsuchen";
      this.labelFirstBrowse.TextVarLink = null;
      // 
      // labelArchiveFile
      // 
      this.labelArchiveFile.DisplayFormat.ReadOnly = false;
      this.labelArchiveFile.Location = new System.Drawing.Point(15, 84);
      this.labelArchiveFile.Margin = new System.Windows.Forms.Padding(15, 0, 3, 5);
      this.labelArchiveFile.Name = "labelArchiveFile";
      this.labelArchiveFile.Size = new System.Drawing.Size(100, 23);
      this.labelArchiveFile.TabIndex = 2;
      this.labelArchiveFile.Text = "Archivdatei:";
      this.labelArchiveFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelArchiveFile.TextVarLink = null;
      // 
      // textBoxArchiveFile
      // 
      this.textBoxArchiveFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxArchiveFile.Location = new System.Drawing.Point(118, 86);
      this.textBoxArchiveFile.Name = "textBoxArchiveFile";
      this.textBoxArchiveFile.ReadOnly = true;
      this.textBoxArchiveFile.Size = new System.Drawing.Size(377, 20);
      this.textBoxArchiveFile.TabIndex = 3;
      // 
      // buttonBrowse
      // 
      this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonBrowse.Command = null;
      this.buttonBrowse.Location = new System.Drawing.Point(500, 84);
      this.buttonBrowse.MouseDownCommand = null;
      this.buttonBrowse.MouseUpCommand = null;
      this.buttonBrowse.Name = "buttonBrowse";
      this.buttonBrowse.Size = new System.Drawing.Size(85, 23);
      this.buttonBrowse.TabIndex = 4;
      this.buttonBrowse.Text = "Durchsuchen...";
      this.buttonBrowse.UseVisualStyleBackColor = true;
      this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
      // 
      // labelProjectName
      // 
      this.labelProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelProjectName.DisplayFormat.ReadOnly = false;
      this.labelProjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelProjectName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(145)))), ((int)(((byte)(220)))));
      this.labelProjectName.Location = new System.Drawing.Point(15, 122);
      this.labelProjectName.Margin = new System.Windows.Forms.Padding(15, 15, 15, 5);
      this.labelProjectName.Name = "labelProjectName";
      this.labelProjectName.Size = new System.Drawing.Size(570, 23);
      this.labelProjectName.TabIndex = 5;
      this.labelProjectName.Text = "Projektname";
      this.labelProjectName.TextVarLink = null;
      this.labelProjectName.Translate = false;
      this.labelProjectName.Visible = false;
      // 
      // labelVersion
      // 
      this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.labelVersion.DisplayFormat.ReadOnly = false;
      this.labelVersion.Location = new System.Drawing.Point(500, 150);
      this.labelVersion.Margin = new System.Windows.Forms.Padding(15, 0, 15, 5);
      this.labelVersion.Name = "labelVersion";
      this.labelVersion.Size = new System.Drawing.Size(85, 23);
      this.labelVersion.TabIndex = 6;
      this.labelVersion.Text = "V1.0.0";
      this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.labelVersion.TextVarLink = null;
      this.labelVersion.Translate = false;
      this.labelVersion.Visible = false;
      // 
      // labelCreation
      // 
      this.labelCreation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelCreation.DisplayFormat.ReadOnly = false;
      this.labelCreation.Location = new System.Drawing.Point(15, 150);
      this.labelCreation.Margin = new System.Windows.Forms.Padding(15, 0, 15, 5);
      this.labelCreation.Name = "labelCreation";
      this.labelCreation.Size = new System.Drawing.Size(479, 23);
      this.labelCreation.TabIndex = 7;
      this.labelCreation.Text = "erstellt von <user> am <date>";
      this.labelCreation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelCreation.TextVarLink = null;
      this.labelCreation.Translate = false;
      this.labelCreation.Visible = false;
      // 
      // labelComponents
      // 
      this.labelComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelComponents.DisplayFormat.ReadOnly = false;
      this.labelComponents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelComponents.Location = new System.Drawing.Point(15, 178);
      this.labelComponents.Margin = new System.Windows.Forms.Padding(15, 0, 15, 5);
      this.labelComponents.Name = "labelComponents";
      this.labelComponents.Size = new System.Drawing.Size(570, 23);
      this.labelComponents.TabIndex = 8;
      this.labelComponents.Text = "Komponenten:";
      this.labelComponents.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.labelComponents.TextVarLink = null;
      this.labelComponents.Visible = false;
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
      this.listBoxFCTComponents.Location = new System.Drawing.Point(15, 209);
      this.listBoxFCTComponents.Margin = new System.Windows.Forms.Padding(15, 3, 15, 15);
      this.listBoxFCTComponents.Name = "listBoxFCTComponents";
      this.listBoxFCTComponents.Padding = new System.Windows.Forms.Padding(1);
      this.listBoxFCTComponents.Size = new System.Drawing.Size(570, 276);
      this.listBoxFCTComponents.TabIndex = 9;
      this.listBoxFCTComponents.Visible = false;
      // 
      // SelectArchivePanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.listBoxFCTComponents);
      this.Controls.Add(this.labelComponents);
      this.Controls.Add(this.labelCreation);
      this.Controls.Add(this.labelVersion);
      this.Controls.Add(this.labelProjectName);
      this.Controls.Add(this.buttonBrowse);
      this.Controls.Add(this.textBoxArchiveFile);
      this.Controls.Add(this.labelArchiveFile);
      this.Controls.Add(this.labelFirstBrowse);
      this.Controls.Add(this.labelHint);
      this.Name = "SelectArchivePanel";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Label labelHint;
    private Label labelFirstBrowse;
    private Label labelArchiveFile;
    /// <summary>
    /// This text box is read-only for the user; only OpenArchive writes to it.
    /// </summary>
    private TextBox textBoxArchiveFile;
    private Zallevia.EditorSDK.Forms.Button buttonBrowse;
    private Label labelProjectName;
    private Label labelVersion;
    private Label labelCreation;
    private Label labelComponents;
    private UserControls.ListBoxUserControl listBoxFCTComponents;
    #endregion
  }
}
