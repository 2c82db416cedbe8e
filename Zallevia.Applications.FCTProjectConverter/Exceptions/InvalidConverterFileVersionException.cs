using System;
using System.Runtime.Serialization;
using Zallevia.FCT.PlugInBase;

namespace Zallevia.Applications.FCTProjectConverter.Exceptions
{
    /// <summary>
    /// An exception that is thrown when the converter file has an invalid file version.
    /// </summary>
    [CodeCoverageExcluded]
    public class InvalidConverterFileVersionException : Exception
    {
        /// <summary>
        /// Gets the version of the converter file that caused the exception.
        /// </summary>
        public String ConverterFileVersion { get; private set; }

        /// <summary>
        /// Initializes an instance of the InvalidConverterFileVersion class.
        /// </summary>
        public InvalidConverterFileVersionException()
        {
        }

        /// <summary>
        /// Initializes an instance of the InvalidConverterFileVersionException class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public InvalidConverterFileVersionException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes an instance of the InvalidConverterFileVersionException class.
        /// </summary>
        /// <param name="info">Contains all information to create a serialized copy of the exception.</param>
        /// <param name="context">The streaming context to use for serialization.</param>
        protected InvalidConverterFileVersionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes an instance of the InvalidConverterFileVersionException class.
        /// </summary>
        /// <param name="converterFileVersion">The version of the converter file that 
        /// caused the exception.</param>
        public InvalidConverterFileVersionException(String converterFileVersion)
           : base("The converter file is invalid!")
        {
            // The message is a fixed literal and does not contain the version. A handler that only
            // logs Message loses the version, which is available only through
            // ConverterFileVersion. Only this constructor sets that property, and the other
            // constructors leave it null.
            ConverterFileVersion = converterFileVersion;
        }
    }
}
