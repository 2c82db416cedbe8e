using System;
using System.Globalization;
using System.Runtime.Serialization;
using Zallevia.FCT.PlugInBase;

namespace Zallevia.Applications.FCTProjectConverter.Exceptions
{
    /// <summary>
    /// An exception that will be thrown when the a searched name 
    /// (element or attribute) in a data object could not be found.
    /// </summary>
    [CodeCoverageExcluded]
    public class DataElementNotFoundException : Exception
    {
        /// <summary>
        /// Gets the name of the element that could not be found.
        /// </summary>
        public String ElementName { get; private set; }

        /// <summary>
        /// Gets the name of the element where the element with the 
        /// given name was searched in.
        /// </summary>
        public String ElementPath { get; private set; }

        /// <summary>
        /// Initializes an instance of the DataElementNotFoundException class.
        /// </summary>
        public DataElementNotFoundException()
        {
        }

        /// <summary>
        /// Initializes an instance of the DataElementNotFoundException class.
        /// </summary>
        /// <param name="message">A string containing the exception message.</param>
        public DataElementNotFoundException(String message)
           : base(message)
        {
        }

        /// <summary>
        /// Initializes an instance of the DataElementNotFoundException class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public DataElementNotFoundException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes an instance of the DataElementNotFoundException class.
        /// </summary>
        /// <param name="info">Contains all information to create a serialized copy of the exception.</param>
        /// <param name="context">The streaming context to use for serialization.</param>
        protected DataElementNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes an instance of the DataElementNotFoundException class.
        /// </summary>
        /// <param name="elementName">The name of the element that could not be found.</param>
        /// <param name="elementPath">The node name of the element where the searched 
        /// element was searched in.</param>
        public DataElementNotFoundException(String elementName, String elementPath)
           : base(String.Format(CultureInfo.InvariantCulture,
           "The element '{0}' could not be found within '{1}'!",
           elementName, elementPath))
        {
            // Both values are also built into the message with invariant culture. For example,
            // elementName "Id" and elementPath "Root" give "The element 'Id' could not be found
            // within 'Root'!". Only this constructor sets ElementName and ElementPath, and the
            // message-only constructors leave both null.
            ElementName = elementName;
            // The argument order must match the message placeholders: the missing name comes first
            // and the element that was searched comes second. Swapping them produces a misleading
            // message.
            ElementPath = elementPath;
        }
    }
}
