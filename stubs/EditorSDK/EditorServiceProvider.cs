// Stand-in for the maker's library Zallevia.EditorSDK: the service provider an editor hands to its
// controls, with the translation table and the services registered on it.
using System;
using System.Collections.Generic;
using Zallevia.EditorSDK.Data;
using Zallevia.EditorSDK.Translation;
using Zallevia.EditorSDK.Unit;

namespace Zallevia.EditorSDK
{
    public interface IEditorServiceProvider : IServiceProvider
    {
        TranslationTable TransTable { get; }
    }

    public class EditorServiceProvider : IEditorServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public EditorServiceProvider(VariableCollection variables, TranslationTable translations, UnitTypeTable units)
        {
            TransTable = translations;
            SetService(variables);
            SetService(units);
        }

        public TranslationTable TransTable { get; private set; }

        /// <summary>
        /// Registers the service under its own type; a later one of the same type replaces it.
        /// </summary>
        public void SetService(object service)
        {
            services[service.GetType()] = service;
        }

        public object GetService(Type serviceType)
        {
            object service;
            services.TryGetValue(serviceType, out service);
            return service;
        }
    }
}

namespace Zallevia.EditorSDK.Data
{
    /// <summary>
    /// The editor's variables; the converter links none.
    /// </summary>
    public class VariableCollection
    {
    }
}

namespace Zallevia.EditorSDK.Unit
{
    /// <summary>
    /// The editor's unit types; the converter converts no units.
    /// </summary>
    public class UnitTypeTable
    {
    }
}
