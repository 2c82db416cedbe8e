// Stand-in for the maker's library Zallevia.FCT.PlugInBase: only the attribute the converter's
// exceptions carry. It marks a class as left out of code coverage and does nothing else.
using System;

namespace Zallevia.FCT.PlugInBase
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class CodeCoverageExcludedAttribute : Attribute
    {
    }
}
