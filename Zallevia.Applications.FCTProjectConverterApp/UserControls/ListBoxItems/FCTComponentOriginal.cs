using System.Windows.Forms;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverterApp.UserControls.ListBoxItems
{
    /// <summary>
    /// Provides a user control displaying the original version of a fct component.
    /// </summary>
    internal partial class FCTComponentOriginal : FCTComponentUserControl
    {
        #region constructors

        /// <summary>
        /// Creates a new instance of <see cref="FCTComponentOriginal"/>.
        /// </summary>
        public FCTComponentOriginal()
        {
            InitializeComponent();
        }

        #endregion

        #region protected methods

        /// <inheritdoc />
        protected override void SetupTranslations()
        {
            base.SetupTranslations();

            labelCreatedWith.TranslationKey = TranslationKeys.FCTComponentUserControls.Original.CreatedWithPluginVersion;
        }

        /// <inheritdoc />
        protected override void SetupToolTips()
        {
            base.SetupToolTips();

            TooltipProvider.SetToolTip(this.labelPluginVersion, TranslationKeys.FCTComponentUserControls.Tooltip.BaseVersion);
        }

        /// <inheritdoc />
        protected override void UpdateControls()
        {
            // The base call fills the name, family and picture before the version is added.
            base.UpdateControls();

            // Shown as the raw text; unlike the conversion variant, it is not parsed into a
            // Version. Without a component the placeholder stays, as in the base class.
            if (FCTComponent != null)
            {
                labelPluginVersion.Text = FCTComponent.PluginVersion;
            }
        }

        #endregion
    }
}
