// Stand-in for the maker's library Zallevia.FCT.PlugInBase.Drives: the base of its dialogs and its
// translated message box.
using System.Windows.Forms;
using Zallevia.EditorSDK;
using Zallevia.EditorSDK.Forms;

namespace Zallevia.FCT.PlugInBase.Drives.Dialog
{
    /// <summary>
    /// A dialog whose translated controls follow the service provider's translation table. Setting
    /// ServiceProvider runs InitSP, SetupTranslations and SetupToolTips.
    /// </summary>
    public class BaseDialog : Form
    {
        private IEditorServiceProvider serviceProvider;

        public IEditorServiceProvider ServiceProvider
        {
            get { return serviceProvider; }
            set
            {
                serviceProvider = value;
                InitSP();
                SetupTranslations();
                SetupToolTips();
            }
        }

        protected virtual void InitSP()
        {
        }

        protected virtual void SetupTranslations()
        {
            ControlTranslation.SetServiceProvider(this, serviceProvider);
        }

        protected virtual void SetupToolTips()
        {
        }
    }

    public static class MessageBox
    {
        /// <summary>
        /// Shows the translated message and caption and returns the user's answer.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, IEditorServiceProvider serviceProvider, string messageKey, string captionKey,
                                        MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(owner, serviceProvider.TransTable.Translate(messageKey),
                                                        serviceProvider.TransTable.Translate(captionKey), buttons, icon);
        }
    }
}
