// Stand-in for the maker's library Zallevia.EditorSDK: the translation table, read from an XML
// document of the form <Translations><Language Name="EN"><Text Key="...">text</Text>...</Language>...</Translations>.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using Zallevia.Common.Translation;

namespace Zallevia.EditorSDK.Translation
{
    public class TranslationTable
    {
        private readonly Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();

        public event EventHandler LanguageChanged;

        public TranslationTable(Common.Xml.Uri uri)
        {
            var document = new XmlDocument();
            using (var stream = uri.Open())
            {
                document.Load(stream);
            }
            var languages = new List<string>();
            foreach (XmlElement language in document.GetElementsByTagName("Language"))
            {
                var languageTexts = new Dictionary<string, string>();
                foreach (XmlElement text in language.GetElementsByTagName("Text"))
                {
                    languageTexts[text.GetAttribute("Key")] = text.InnerText;
                }
                texts[language.GetAttribute("Name")] = languageTexts;
                languages.Add(language.GetAttribute("Name"));
            }
            Languages = new ReadOnlyCollection<string>(languages);
            CurrentLanguageName = languages.Count > 0 ? languages[0] : string.Empty;
        }

        public ReadOnlyCollection<string> Languages { get; private set; }

        public string CurrentLanguageName { get; private set; }

        /// <summary>
        /// A key the current language lacks is its own text.
        /// </summary>
        public TranslatedMessage this[string key]
        {
            get
            {
                Dictionary<string, string> languageTexts;
                string text;
                if (key != null && texts.TryGetValue(CurrentLanguageName, out languageTexts) && languageTexts.TryGetValue(key, out text))
                {
                    return new TranslatedMessage(key, text);
                }
                return new TranslatedMessage(key, key);
            }
        }

        public string Translate(string key)
        {
            return this[key].TranslatedMsg;
        }

        public void SetLanguage(string languageName)
        {
            if (!texts.ContainsKey(languageName))
            {
                throw new ArgumentException("The translation table has no language " + languageName + "!", "languageName");
            }
            if (CurrentLanguageName != languageName)
            {
                CurrentLanguageName = languageName;
                if (LanguageChanged != null)
                {
                    LanguageChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
