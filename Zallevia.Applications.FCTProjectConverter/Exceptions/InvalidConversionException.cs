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
      /// <param name="reas">The reason of the failing conversion.</param>
      /// <param name="dev">The device family that failed in the conversion.</param>
      /// <param name="baseV">The base version of the conversion.</param>
      /// <param name="targetV">The target version of the conversion.</param>
      public InvalidConversionException(String reas, String dev, String baseV, String targetV)
         : base(String.Format(CultureInfo.InvariantCulture,
         "The conversion {0} -> {1} of device family {2} was terminated, because {3}!", 
         baseV, targetV, dev, reas))
      { 
         // The arguments go into the message in a different order than they are passed: base
         // version, target version, device family, then reason. For example, reas "the family is
         // unknown", dev "A", baseV "1.0" and targetV "2.0" give "The conversion 1.0 -> 2.0 of
         // device family A was terminated, because the family is unknown!". Pass the reason as a
         // clause that reads naturally after "because".
         Reason = reas;
         DeviceFamily = dev;
         // Only this constructor sets these four properties. The other constructors leave all of
         // them null, so code that reads them must handle that.
         BaseVersion = baseV;
         TargetVersion = targetV;
      }
   }
}
