using System.Windows.Forms;
using Zallevia.EditorSDK;
using Zallevia.EditorSDK.Forms;

namespace Zallevia.Applications.FCTProjectConverterApp.UserControls
{
    /// <summary>
    /// Base of the items shown in a <see cref="ListBoxUserControl"/>: its translated texts and
    /// tooltips follow the translation table of its service provider.
    /// </summary>
    internal class ListBoxItemControl : UserControl
    {
        #region private attributes

        /// <summary>
        /// Represents the service provider the texts are translated with.
        /// </summary>
        private IEditorServiceProvider serviceProvider;

        #endregion

        #region constructors

        /// <summary>
        /// Creates a new instance of <see cref="ListBoxItemControl"/>.
        /// </summary>
        public ListBoxItemControl()
        {
            TooltipProvider = new ToolTipProvider();
        }

        #endregion

        #region properties

        /// <summary>
        /// The service provider; setting it sets up the translations and the tooltips.
        /// </summary>
        public IEditorServiceProvider ServiceProvider
        {
            get { return serviceProvider; }
            set
            {
                serviceProvider = value;
                SetupTranslations();
                SetupToolTips();
            }
        }

        /// <summary>
        /// Shows the translated tooltips of the item.
        /// </summary>
        protected ToolTipProvider TooltipProvider { get; private set; }

        #endregion

        #region protected methods

        /// <summary>
        /// Set up of translations; derived items set their translation keys after calling it.
        /// </summary>
        protected virtual void SetupTranslations()
        {
            ControlTranslation.SetServiceProvider(this, serviceProvider);
        }

        /// <summary>
        /// Set up of tooltips; derived items set their tooltips after calling it.
        /// </summary>
        protected virtual void SetupToolTips()
        {
            TooltipProvider.ServiceProvider = serviceProvider;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                TooltipProvider.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
