/*
 * Runs the project converter as a single-instance Windows Forms application: a named mutex stops a
 * second copy, then a wizard dialog is built and run. CreateProjectConverterWizard sets up the
 * editor services (translations, units, variables, help). It passes them, with one converter
 * object, to CreateWizardSteps, which links four steps into a chain whose first step becomes the
 * wizard's initial step.
 */
using Zallevia.Common.Xml;
using Zallevia.EditorSDK;
using Zallevia.EditorSDK.Data;
using Zallevia.EditorSDK.HelpSupport;
using Zallevia.EditorSDK.Translation;
using Zallevia.EditorSDK.Unit;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Zallevia.Applications.FCTProjectConverterApp
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var mutex = new System.Threading.Mutex(false, "{76833286-E220-41bc-8E81-72926F43C8AF}");
            // WaitOne with a zero timeout returns false at once if another process already holds
            // this fixed-name mutex, so a second launch exits without opening a window.
            if (!mutex.WaitOne(0, false))
            {
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var form = CreateProjectConverterWizard();
            if (form != null)
            {
                Application.Run(form);
            }
            // Keeping the mutex reachable until Run returns stops the garbage collector from
            // releasing it, and with it the single-instance lock, while the wizard is open.
            GC.KeepAlive(mutex);
        }

        private static Form CreateProjectConverterWizard()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var translationUri = new Zallevia.Common.Xml.Uri(assembly, "Zallevia.Applications.FCTProjectConverterApp.Resources.Translations.Translation.xml");
            var translationTable = new TranslationTable(translationUri);
            var unitTable = new UnitTypeTable();
            var variableCollection = new VariableCollection();
            var serviceProvider = new EditorServiceProvider(variableCollection, translationTable, unitTable);

            // The culture code is upper-cased to match the table's language names, e.g. "de"
            // becomes "DE"; a code the table does not contain falls back to "EN".
            var currentLanguage = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpperInvariant();
            serviceProvider.TransTable.SetLanguage(serviceProvider.TransTable.Languages.Contains(currentLanguage) ? currentLanguage : "EN");

            //help support
            var appPath = Path.GetDirectoryName(Application.ExecutablePath) ?? "./";
            // Help files are looked up in a Help folder beside the executable, or under "./" when
            // the directory name comes back null.
            var helpPath = Path.Combine(appPath, "Help");
            var helpSupport = new EditorHelp(null, helpPath, serviceProvider.TransTable.CurrentLanguageName, EditorHelp.eTypeOfHelp.ExactHelpName, null) { HelpName = "FCTProjectConverter" };
            serviceProvider.SetService(helpSupport);

            // This single converter instance is handed to every step, so all panels read and
            // change the same conversion state.
            var projectConverter = new FCTProjectConverter.ProjectConverter();

            var wizard = new Dialogs.ProjectConverterWizardDialog();

            wizard.ServiceProvider = serviceProvider;
            wizard.WizardModel = new Wizard.WizardModel.ProjectConverterWizardModel() { InitialStep = CreateWizardSteps(serviceProvider, projectConverter) };

            return wizard;
        }

        private static Wizard.WizardSteps.ProjectConverterStep CreateWizardSteps(IEditorServiceProvider serviceProvider, FCTProjectConverter.ProjectConverter projectConverter)
        {
            var step1 = new Wizard.WizardSteps.SelectArchiveStep(serviceProvider, projectConverter);
            var step2 = new Wizard.WizardSteps.DefineConversionsStep(serviceProvider, projectConverter);
            var step3 = new Wizard.WizardSteps.PerformConversionsStep(serviceProvider, projectConverter);
            var step4 = new Wizard.WizardSteps.ConversionSummaryStep(serviceProvider, projectConverter);

            step1.Next = step2;

            step2.Previous = step1;
            step2.Next = step3;

            step3.Previous = step2;
            step3.Next = step4;

            // Going back from the summary returns to the conversion definition step rather than
            // the perform step.
            step4.Previous = step2;

            return step1;
        }
    }
}
