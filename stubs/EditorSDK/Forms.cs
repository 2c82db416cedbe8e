// Stand-in for the maker's library Zallevia.EditorSDK: the translated Windows Forms controls. A
// control with a TranslationKey (and Translate not false) shows that key's text in the table's
// current language once it has a service provider, and follows each change of language.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zallevia.EditorSDK.Forms
{
    /// <summary>
    /// Keeps a control's text translated.
    /// </summary>
    internal class TextTranslator
    {
        private readonly Control control;
        private IEditorServiceProvider serviceProvider;
        private string translationKey;
        private bool translate = true;

        public TextTranslator(Control control)
        {
            this.control = control;
        }

        public IEditorServiceProvider ServiceProvider
        {
            get { return serviceProvider; }
            set
            {
                if (serviceProvider != null)
                {
                    serviceProvider.TransTable.LanguageChanged -= TransTable_LanguageChanged;
                }
                serviceProvider = value;
                if (serviceProvider != null)
                {
                    serviceProvider.TransTable.LanguageChanged += TransTable_LanguageChanged;
                }
                Update();
            }
        }

        public string TranslationKey
        {
            get { return translationKey; }
            set { translationKey = value; Update(); }
        }

        public bool Translate
        {
            get { return translate; }
            set { translate = value; Update(); }
        }

        private void TransTable_LanguageChanged(object sender, EventArgs e)
        {
            Update();
        }

        private void Update()
        {
            if (translate && serviceProvider != null && !string.IsNullOrEmpty(translationKey))
            {
                control.Text = serviceProvider.TransTable.Translate(translationKey);
            }
        }
    }

    public static class ControlTranslation
    {
        /// <summary>
        /// Hands the service provider to every translated control in the tree below root.
        /// </summary>
        public static void SetServiceProvider(Control root, IEditorServiceProvider serviceProvider)
        {
            foreach (Control child in root.Controls)
            {
                var label = child as Label;
                var button = child as Button;
                if (label != null)
                {
                    label.ServiceProvider = serviceProvider;
                }
                else if (button != null)
                {
                    button.ServiceProvider = serviceProvider;
                }
                SetServiceProvider(child, serviceProvider);
            }
        }
    }

    /// <summary>
    /// Formatting of a displayed value.
    /// </summary>
    public class DisplayFormat
    {
        public bool ReadOnly { get; set; }
    }

    public class Label : System.Windows.Forms.Label
    {
        public enum ControlMode
        {
            Label,
            LinkLabel
        }

        private readonly TextTranslator translator;

        public Label()
        {
            translator = new TextTranslator(this);
            DisplayFormat = new DisplayFormat();
        }

        [Browsable(false)]
        public IEditorServiceProvider ServiceProvider
        {
            get { return translator.ServiceProvider; }
            set { translator.ServiceProvider = value; }
        }

        public string TranslationKey
        {
            get { return translator.TranslationKey; }
            set { translator.TranslationKey = value; }
        }

        [DefaultValue(true)]
        public bool Translate
        {
            get { return translator.Translate; }
            set { translator.Translate = value; }
        }

        public DisplayFormat DisplayFormat { get; private set; }

        /// <summary>
        /// A variable whose value the label would show; the converter links none.
        /// </summary>
        public object TextVarLink { get; set; }

        /// <summary>
        /// Whether the label is shown as a plain label or as a link.
        /// </summary>
        public ControlMode Mode { get; set; }

        public bool TextWrap { get; set; }
    }

    public class Button : System.Windows.Forms.Button
    {
        private readonly TextTranslator translator;

        public Button()
        {
            translator = new TextTranslator(this);
        }

        [Browsable(false)]
        public IEditorServiceProvider ServiceProvider
        {
            get { return translator.ServiceProvider; }
            set { translator.ServiceProvider = value; }
        }

        public string TranslationKey
        {
            get { return translator.TranslationKey; }
            set { translator.TranslationKey = value; }
        }

        [DefaultValue(true)]
        public bool Translate
        {
            get { return translator.Translate; }
            set { translator.Translate = value; }
        }

        /// <summary>
        /// Editor commands bound to the button; the converter binds none.
        /// </summary>
        public object Command { get; set; }

        public object MouseDownCommand { get; set; }

        public object MouseUpCommand { get; set; }
    }

    public class ListView : System.Windows.Forms.ListView
    {
    }

    /// <summary>
    /// Shows translated tooltips, following each change of language.
    /// </summary>
    public class ToolTipProvider : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, string> keys = new Dictionary<Control, string>();
        private IEditorServiceProvider serviceProvider;

        public ToolTipProvider()
        {
        }

        public ToolTipProvider(IContainer container)
        {
            container.Add(this);
        }

        public IEditorServiceProvider ServiceProvider
        {
            get { return serviceProvider; }
            set
            {
                if (serviceProvider != null)
                {
                    serviceProvider.TransTable.LanguageChanged -= TransTable_LanguageChanged;
                }
                serviceProvider = value;
                if (serviceProvider != null)
                {
                    serviceProvider.TransTable.LanguageChanged += TransTable_LanguageChanged;
                }
                TransTable_LanguageChanged(this, EventArgs.Empty);
            }
        }

        public void SetToolTip(Control control, string translationKey)
        {
            keys[control] = translationKey;
            toolTip.SetToolTip(control, serviceProvider != null ? serviceProvider.TransTable.Translate(translationKey) : translationKey);
        }

        private void TransTable_LanguageChanged(object sender, EventArgs e)
        {
            foreach (var key in keys)
            {
                toolTip.SetToolTip(key.Key, serviceProvider != null ? serviceProvider.TransTable.Translate(key.Value) : key.Value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ServiceProvider = null;
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
