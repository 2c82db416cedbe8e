// Stand-in for the maker's library Zallevia.Common: the resource address the translation table is
// read from. The namespace Zallevia.Common.Translation holds the translated message type.
using System.IO;
using System.Reflection;

namespace Zallevia.Common.Xml
{
    /// <summary>
    /// Names an XML document embedded as a manifest resource of an assembly.
    /// </summary>
    public class Uri
    {
        public Uri(Assembly assembly, string resourceName)
        {
            Assembly = assembly;
            ResourceName = resourceName;
        }

        public Assembly Assembly { get; private set; }

        public string ResourceName { get; private set; }

        public Stream Open()
        {
            var stream = Assembly.GetManifestResourceStream(ResourceName);
            if (stream == null)
            {
                throw new FileNotFoundException("The resource could not be found!", ResourceName);
            }
            return stream;
        }
    }
}

namespace Zallevia.Common.Translation
{
    /// <summary>
    /// One text of the translation table in the current language.
    /// </summary>
    public class TranslatedMessage
    {
        public TranslatedMessage(string key, string translatedMsg)
        {
            Key = key;
            TranslatedMsg = translatedMsg;
        }

        public string Key { get; private set; }

        public string TranslatedMsg { get; private set; }
    }
}
