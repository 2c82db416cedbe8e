using System;
using System.Globalization;
using System.Runtime.Serialization;
using Zallevia.FCT.PlugInBase;

namespace Zallevia.Applications.FCTProjectConverter.Exceptions
{
   /// <summary>
   /// An exception indicating that a version is not in a following format:
   /// {Major Int}({Major Char}).{Minor Int}({Minor Char}.{Revision Int}
   /// The minor and revision parts are optional!
   /// </summary>
   [CodeCoverageExcluded]
   public class InvalidVersionStringException : Exception
   {
      /// <summary>
      /// Gets the version string that caused the exception.
      /// </summary>
      public String VersionString { get; private set; }

      /// <summary>
      /// Initializes an instance of the InvalidVersionString class.
      /// </summary>
      public InvalidVersionStringException()
      {
      }

      /// <summary>
      /// Initializes an instance of the InvalidVersionString class.
      /// </summary>
      /// <param name="message">The exception message.</param>
      /// <param name="innerException">The inner exception.</param>
      public InvalidVersionStringException(String message, Exception innerException)
         : base(message, innerException)
      {
      }

      /// <summary>
      /// Initializes an instance of the InvalidVersionStringException class.
      /// </summary>
      /// <param name="info">Contains all information to create a serialized copy of the exception.</param>
      /// <param name="context">The streaming context to use for serialization.</param>
      protected InvalidVersionStringException(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Initializes an instance of the InvalidVersionStringException class.
      /// </summary>
      /// <param name="version">The version string that failed to parse.</param>
      public InvalidVersionStringException(String version)
         : base(String.Format(CultureInfo.InvariantCulture,
         "The given string '{0}' is no valid version string!", version))
      {
         // Only this constructor sets VersionString, and the others leave it null. The rejected
         // text is echoed exactly as given. For example, "1.x.2" gives "The given string '1.x.2'
         // is no valid version string!", so surrounding whitespace or an empty string shows up
         // between the quotes.
         VersionString = version;
      }
   }
}
