/*
 * Tests the converter wizard through its buttons and panels, reaching private members of Program
 * by reflection. Each test gets a fresh instance: the constructor sets English culture, creates
 * and shows the wizard and pumps messages, and Dispose closes it. Clicks go through PerformClick
 * and Application.DoEvents. A modal box would block the click, so WhenModal arms a timer first
 * whose tick hands the open modal form to a handler.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zallevia.Applications.FCTProjectConverterApp;
using Zallevia.Applications.FCTProjectConverterApp.Dialogs;
using Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems;
using Zallevia.Applications.FCTProjectConverterApp.Wizard.WizardPanels;

namespace Zallevia.Applications.FCTProjectConverter.Tests
{
    /// <summary>
    /// Drives the wizard window as Program.cs builds it, under Xvfb; modal boxes are answered by a timer.
    /// </summary>
    public class WizardTests : IDisposable
    {
        private const string Modern = "CMMP-AS-C2-3A-M3";
        private const string Classic = "CMMP-AS-C2-3A";

        private readonly ProjectConverterWizardDialog wizard;
        /// <summary>
        /// Checks every 50 ms for a modal form; ticks arrive only while a message loop runs, which
        /// the modal box's own loop provides once a click opens it.
        /// </summary>
        private readonly System.Windows.Forms.Timer modalTimer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Handler for the next modal form, replaced by each WhenModal call.
        /// </summary>
        private Action<Form> modalHandler;

        public WizardTests()
        {
            // Set before the wizard is created, since the wizard's language follows the culture,
            // as the first test shows; the English texts the tests compare rely on it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            modalTimer.Tick += ModalTimer_Tick;
            wizard = CreateWizard();
            wizard.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Closing may ask for confirmation, so a Yes answer is armed first.
            WhenModal(box => Click(box, "Yes"));
            wizard.Close();
            wizard.Dispose();
            modalTimer.Dispose();
        }

        [Fact]
        public void TheWizardStartsOnSelectArchiveInTheSystemLanguage()
        {
            Assert.Equal("Select archive", Find("labelTitle").Text);
            Assert.Equal("FCT Project Converter", wizard.Text);
            Assert.False(Find("buttonBack").Enabled);
            Assert.False(Find("buttonNext").Enabled);

            // German culture gives German texts, while French is expected to fall back to English.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            using (var german = CreateWizard())
            {
                Assert.Equal("Archiv auswählen", german.Controls.Find("labelTitle", true)[0].Text);
            }
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            using (var french = CreateWizard())
            {
                Assert.Equal("Next >", french.Controls.Find("buttonNext", true)[0].Text);
            }
        }

        [Fact]
        public void ASecondStartExitsAtOnce()
        {
            // Holds the named mutex, so Main, invoked on another thread through reflection, is
            // expected to return within five seconds instead of showing a window.
            using (var mutex = new Mutex(false, "{76833286-E220-41bc-8E81-72926F43C8AF}"))
            {
                Assert.True(mutex.WaitOne(0, false));
                var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                var start = new Thread(() => main.Invoke(null, null));
                start.Start();
                Assert.True(start.Join(5000));
                mutex.ReleaseMutex();
            }
        }

        [Fact]
        public void OpeningAnArchiveShowsItsProjectAndEnablesNext()
        {
            var noArchive = Path.Combine(TestArchive.Folder, "NoArchive.fct");
            File.WriteAllText(noArchive, "no zip");
            var panel = (SelectArchivePanel)wizard.WizardModel.CurrentStep.WizardControl;

            // A file that is no zip leaves Next disabled and shows a hint instead of throwing.
            panel.OpenArchive(noArchive);
            Assert.Equal("The chosen file is no FCT archive. Choose another file.", Find("labelHint").Text);
            Assert.False(Find("buttonNext").Enabled);

            panel.OpenArchive(TestArchive.Create("Wizard", Modern, Classic));
            Assert.True(Find("buttonNext").Enabled);
            Assert.Equal("Wizard", Find("labelProjectName").Text);
            Assert.Equal("created by jdoe on " + new DateTime(2015, 3, 27).ToShortDateString(), Find("labelCreation").Text);
            // The order of Controls.Find need not match the screen, so rows are sorted by their
            // parent's Top.
            Assert.Equal(new[] { "Axis1", "Axis2" }, wizard.Controls.Find("labelComponentName", true).OrderBy(c => c.Parent.Top).Select(c => c.Text));
            // A list item built on its own, bound to the panel's services and the first component,
            // shows that component's plug-in version.
            using (var item = new FCTComponentOriginal { ServiceProvider = panel.ServiceProvider, FCTProjectConverter = panel.ProjectConverter, FCTComponent = panel.ProjectConverter.Project.Components[0] })
            {
                Assert.Equal("V2.0.0", item.Controls.Find("labelPluginVersion", true)[0].Text);
            }
        }

        [Fact]
        public void MovingHonoursTheStepsAnswerAndItsNextEnabled()
        {
            OpenArchive(Modern);
            Click("buttonNext");
            Assert.Equal("Define conversions", Find("labelTitle").Text);
            Assert.True(Find("buttonBack").Enabled);
            Assert.False(Find("buttonNext").Enabled);

            ((ComboBox)wizard.Controls.Find("comboBoxTargetVersion", true)[0]).SelectedIndex = 2;
            Assert.True(Find("buttonNext").Enabled);

            // Back asks first on this step; No keeps the step, and the Yes below returns to the
            // first step.
            string caption = null;
            WhenModal(box => { caption = box.Text; Click(box, "No"); });
            Click("buttonBack");
            Assert.Equal("Back", caption);
            Assert.Equal("Define conversions", Find("labelTitle").Text);

            WhenModal(box => Click(box, "No"));
            Click("buttonCancel");
            Assert.False(wizard.IsDisposed);

            WhenModal(box => Click(box, "Yes"));
            Click("buttonBack");
            Assert.Equal("Select archive", Find("labelTitle").Text);
            // On the first step Cancel closes the wizard without a box, as no answer is armed
            // here.
            Click("buttonCancel");
            Assert.True(wizard.IsDisposed);
        }

        [Fact]
        public void ChoosingALanguageTranslatesTheWholeWindow()
        {
            OpenArchive(Modern);
            Click("buttonNext");

            ((ComboBox)Find("comboBoxLanguage")).SelectedItem = "DE";

            Assert.Equal("Konvertierungen festlegen", Find("labelTitle").Text);
            Assert.Equal("< Zurück", Find("buttonBack").Text);
            Assert.Equal("Komponenten:", Find("labelComponents").Text);
            Assert.Equal("erstellt von jdoe am " + new DateTime(2015, 3, 27).ToShortDateString(), Find("labelCreation").Text);
            ((ComboBox)Find("comboBoxLanguage")).SelectedItem = "EN";
            Assert.Equal("Define conversions", Find("labelTitle").Text);
        }

        [Fact]
        public void AboutListsTheEmbeddedConverters()
        {
            string[] rows = null;
            // The About window is modal, so its converter rows are read inside the handler, which
            // then closes it.
            WhenModal(about =>
            {
                rows = about.Controls.Find("listViewConversions", true).Cast<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                about.Close();
            });
            Click("buttonAbout");

            Assert.Contains("CMMP-AS: V2.0 -> V2.1", rows);
            Assert.Contains("CMMP-AS: V2.1 -> V3.0", rows);
        }

        [Fact]
        public void AHelpPageThatCanNotBeOpenedIsReported()
        {
            string caption = null;
            WhenModal(box => { caption = box.Text; Click(box, "OK"); });
            Click("buttonHelp");

            Assert.Equal("Help", caption);
            Assert.False(wizard.IsDisposed);
        }

        [Fact]
        public void PerformConvertsAndTheSummaryShowsEachResult()
        {
            // The modern component goes to target index 2 and the classic one to index 1. The
            // summary then shows success for the first at V3.0 and failure for the second, still
            // at V2.0.
            ConvertToSummary(2, 1);

            Assert.Equal("Conversion summary", Find("labelTitle").Text);
            Assert.True(Find("buttonFinish").Visible);
            var items = wizard.Controls.Find("panelConversionSuccessful", true).OrderBy(c => c.Parent.Top).ToArray();
            Assert.Equal(new[] { true, false }, items.Select(c => c.Visible));
            Assert.Equal(new[] { "V3.0", "V2.0" }, wizard.Controls.Find("labelPluginVersion", true).OrderBy(c => c.Parent.Top).Select(c => c.Text));
            var failed = wizard.Controls.Find("panelConversionFailed", true).Single(c => c.Visible);

            string[] errors = null;
            WhenModal(dialog =>
            {
                errors = dialog.Controls.Find("listViewErrors", true).Cast<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                dialog.Close();
            });
            var link = failed.Controls.Find("linklabelShowErrorDetails", true)[0];
            // LinkLabel has no PerformClick, so its protected OnClick is invoked through
            // reflection to open the error details.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "Classic controllers can't be converted." }, errors);

            var summary = (FCTComponentConversionSummary)failed.Parent;
            // Rebinding the failed summary item to the successful component is expected to hide
            // its failure panel, so the item follows whichever component it is given.
            summary.FCTComponent = ((FCTComponentConversionSummary)items[0].Parent).FCTComponent;
            Assert.False(failed.Visible);
        }

        [Fact]
        public void FinishSavesTheConvertedArchiveAndAsksFirstWhereConversionsFailed()
        {
            var saved = Path.Combine(TestArchive.Folder, "Saved.fct");
            File.Delete(saved);
            ConvertToSummary(2, 2);
            Assert.EndsWith("Wizard.fct", Find("textBoxSaveAs").Text);

            // A folder that does not exist: first the box about failed conversions appears, and No
            // keeps the wizard open without saving.
            Find("textBoxSaveAs").Text = Path.Combine(TestArchive.Folder, "NoFolder", "Saved.fct");
            string caption = null;
            WhenModal(box => { caption = box.Text; Click(box, "No"); });
            Click("buttonFinish");
            Assert.Equal("Conversion errors", caption);
            Assert.False(wizard.IsDisposed);

            // The handler answers Yes and re-arms the timer from within, since the tick stopped
            // it, so the save error box that follows is answered too.
            WhenModal(box => { Click(box, "Yes"); WhenModal(error => { caption = error.Text; Click(error, "OK"); }); });
            Click("buttonFinish");
            Assert.Equal("Save", caption);
            Assert.False(wizard.IsDisposed);

            // With a writable path, Yes saves and the wizard closes; the reopened archive holds
            // the successful V3.0.0 and the unchanged V2.0.0.
            Find("textBoxSaveAs").Text = saved;
            WhenModal(box => Click(box, "Yes"));
            Click("buttonFinish");
            Assert.True(wizard.IsDisposed);
            using (var converter = new ProjectConverter())
            {
                converter.OpenArchive(saved);
                Assert.Equal(new[] { "V3.0.0", "V2.0.0" }, converter.Project.Components.Select(c => c.PluginVersion));
            }
        }

        /// <summary>
        /// Opens an archive of a modern and a classic controller, chooses the targets by their index in
        /// the target boxes, performs the conversions until Finished and moves on to the summary.
        /// </summary>
        private void ConvertToSummary(int firstTarget, int secondTarget)
        {
            OpenArchive(Modern, Classic);
            Click("buttonNext");
            // Target boxes are sorted by their rows' Top so the indexes apply first to the modern
            // and then to the classic component.
            var targets = wizard.Controls.Find("comboBoxTargetVersion", true).Cast<ComboBox>().OrderBy(c => c.Parent.Top).ToArray();
            targets[0].SelectedIndex = firstTarget;
            targets[1].SelectedIndex = secondTarget;
            Click("buttonNext");
            Assert.Equal("Perform conversions", Find("labelTitle").Text);
            Assert.False(Find("buttonNext").Enabled);

            // Perform disables itself while converting. The loop pumps messages for up to 20
            // seconds until Next is enabled, which marks the end of the run, and the progress bar
            // must then stand at 100.
            Click("buttonPerform");
            Assert.False(Find("buttonPerform").Enabled);
            var timeout = DateTime.Now.AddSeconds(20);
            while (!Find("buttonNext").Enabled && DateTime.Now < timeout)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Equal(100, ((ProgressBar)Find("progressBar")).Value);
            Click("buttonNext");
        }

        private void OpenArchive(params string[] controllers)
        {
            ((SelectArchivePanel)wizard.WizardModel.CurrentStep.WizardControl).OpenArchive(TestArchive.Create("Wizard", controllers));
        }

        private Control Find(string name)
        {
            // Single throws when the name is missing or occurs more than once among all nested
            // controls.
            return wizard.Controls.Find(name, true).Single();
        }

        private void Click(string name)
        {
            ((Button)Find(name)).PerformClick();
            Application.DoEvents();
        }

        private static void Click(Form box, string text)
        {
            box.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// Hands the next modal box that opens to the handler, which closes it.
        /// </summary>
        private void WhenModal(Action<Form> handler)
        {
            modalHandler = handler;
            modalTimer.Start();
        }

        private void ModalTimer_Tick(object sender, EventArgs e)
        {
            // Snapshots the open forms and takes the first modal one; until such a form exists the
            // timer keeps ticking.
            var box = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.Modal);
            if (box != null)
            {
                // The timer stops before the handler runs, so a handler may arm the next answer
                // with WhenModal, as the Finish test does.
                modalTimer.Stop();
                modalHandler(box);
            }
        }

        private static ProjectConverterWizardDialog CreateWizard()
        {
            var create = typeof(Program).GetMethod("CreateProjectConverterWizard", BindingFlags.NonPublic | BindingFlags.Static);
            return (ProjectConverterWizardDialog)create.Invoke(null, null);
        }
    }
}
