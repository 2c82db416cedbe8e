using System;
using System.Globalization;
using System.Runtime.Serialization;
using Zallevia.FCT.PlugInBase;

namespace Zallevia.Applications.FCTProjectConverter.Exceptions
{
    /// <summary>
    /// An exception that will be thrown whenever a given file is no valid FCT archive.
    /// </summary>
    [CodeCoverageExcluded]
    public class InvalidFCTArchiveException : Exception
    {
        /// <summary>
        /// Gets the name of the file that failed to open.
        /// </summary>
        public String FileName { get; private set; }

        /// <summary>
        /// Initializes an instance of the InvalidFCTArchiveException class.
        /// </summary>
        public InvalidFCTArchiveException()
        {
        }

        /// <summary>
        /// Initializes an instance of the InvalidFCTArchiveException class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public InvalidFCTArchiveException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes an instance of the InvalidFCTArchiveException class.
        /// </summary>
        /// <param name="info">Contains all information to create a serialized copy of the exception.</param>
        /// <param name="context">The streaming context to use for serialization.</param>
        protected InvalidFCTArchiveException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes an instance of the InvalidFCTArchiveException class.
        /// </summary>
        /// <param name="fileName">The name of the file that is no valid archive.</param>
        public InvalidFCTArchiveException(String fileName)
           : base(String.Format(CultureInfo.InvariantCulture,
           "The file '{0}' is no valid FCT archive!", fileName))
        {
            // FileName is kept apart from the message so callers can get the file name without
            // parsing text. For example, "a.fct" gives "The file 'a.fct' is no valid FCT
            // archive!". Only this constructor sets FileName, and the others leave it null. A null
            // name appears as empty quotes in the message.
            FileName = fileName;
        }
    }
}
