// Stand-in for the maker's library Zallevia.EditorSDK: the help support, which opens the help page
// <HelpName>_<Language>.html from the help folder in the system's viewer: through the shell on
// Windows, through xdg-open elsewhere (Mono on Linux).
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Zallevia.EditorSDK.HelpSupport
{
    public class EditorHelp
    {
        public enum eTypeOfHelp
        {
            ExactHelpName
        }

        public EditorHelp(Control owner, string helpPath, string language, eTypeOfHelp typeOfHelp, string topic)
        {
            HelpPath = helpPath;
            Language = language;
        }

        public string HelpPath { get; private set; }

        public string HelpName { get; set; }

        public string Language { get; set; }

        /// <summary>
        /// Opens the help page in the system's viewer.
        /// </summary>
        /// <exception cref="FileNotFoundException">There is no help page for the language.</exception>
        public void ShowHelp()
        {
            var page = Path.Combine(HelpPath, HelpName + "_" + Language + ".html");
            if (!File.Exists(page))
            {
                throw new FileNotFoundException("The help page could not be found!", page);
            }
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Process.Start(page);
            }
            else
            {
                Process.Start("xdg-open", "\"" + page + "\"");
            }
        }
    }
}
