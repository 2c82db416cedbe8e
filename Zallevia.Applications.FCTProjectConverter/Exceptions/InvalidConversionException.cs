using System;
using System.Globalization;
using System.Runtime.Serialization;
using Zallevia.FCT.PlugInBase;

namespace Zallevia.Applications.FCTProjectConverter.Exceptions
{
   /// <summary>
   /// An exception that will be thrown when a familiy should be converted between 
   /// two versions that don't support this family. 
   /// </summary>
   [CodeCoverageExcluded]
   public class InvalidConversionException : Exception
   {
      /// <summary>
      /// Gets the reason of the failing conversion.
      /// </summary>
      public String Reason { get; private set; }

      /// <summary>
      /// Gets the device family that should be converted between 
      /// two version that don't support this device family.
      /// </summary>
      public String DeviceFamily { get; private set; }

      /// <summary>
      /// Gets the base version of the conversion process.
      /// </summary>
      public String BaseVersion { get; private set; }

      /// <summary>
      /// Gets the target version of the conversion process.
      /// </summary>
      public String TargetVersion { get; private set; }

      /// <summary>
      /// Initializes an instance of the InvalidConversionException class.
      /// </summary>
      public InvalidConversionException()
      {
      }

      /// <summary>
      /// Initializes an instance of the InvalidConversionException class.
      /// </summary>
      /// <param name="message">The exception message.</param>
      public InvalidConversionException(String message)
         : base(message)
      {
      }

      /// <summary>
      /// Initializes an instance of the InvalidConversionException class.
      /// </summary>
      /// <param name="message">The exception message.</param>
      /// <param name="innerException">The inner exception.</param>
      public InvalidConversionException(String message, Exception innerException)
         : base(message, innerException)
      { 
      }

      /// <summary>
      /// Initializes an instance of the InvalidConversionException class.
      /// </summary>
      /// <param name="info">Contains all information to create a serialized copy of the exception.</param>
      /// <param name="context">The streaming context to use for serialization.</param>
      protected InvalidConversionException(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Initializes an instance of the InvalidConversionException class.
      /// </summary>
      /// <param name="reason">The reason of the failing conversion.</param>
      /// <param name="deviceFamily">The device family that failed in the conversion.</param>
      /// <param name="baseVersion">The base version of the conversion.</param>
      /// <param name="targetVersion">The target version of the conversion.</param>
      public InvalidConversionException(String reason, String deviceFamily, String baseVersion, String targetVersion)
         : base(String.Format(CultureInfo.InvariantCulture,
         "The conversion {0} -> {1} of device family {2} was terminated, because {3}!", 
         baseVersion, targetVersion, deviceFamily, reason))
      { 
         // The arguments go into the message in a different order than they are passed: base
         // version, target version, device family, then reason. For example, reason "the family is
         // unknown", deviceFamily "A", baseVersion "1.0" and targetVersion "2.0" give "The
         // conversion 1.0 -> 2.0 of device family A was terminated, because the family is
         // unknown!". Pass the reason as a clause that reads naturally after "because".
         Reason = reason;
         DeviceFamily = deviceFamily;
         // Only this constructor sets these four properties. The other constructors leave all of
         // them null, so code that reads them must handle that.
         BaseVersion = baseVersion;
         TargetVersion = targetVersion;
      }
   }
}
