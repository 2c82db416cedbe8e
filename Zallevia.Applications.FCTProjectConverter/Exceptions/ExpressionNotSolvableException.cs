using System;
using System.Globalization;
using System.Runtime.Serialization;
using Zallevia.FCT.PlugInBase;

namespace Zallevia.Applications.FCTProjectConverter.Exceptions
{
   /// <summary>
   /// An exception that is thrown when the prject converter is trying to solve an 
   /// expression that is not solvable.
   /// </summary>
   [CodeCoverageExcluded]
   public class ExpressionNotSolvableException : Exception
   {
      /// <summary>
      /// Gets the name of the node that made the exception solving 
      /// its expression.
      /// </summary>
      public String NodeName { get; private set; }

      /// <summary>
      /// Initializes an instance of the ExpressionNotSolvableException class.
      /// </summary>
      public ExpressionNotSolvableException()
      {
      }

      /// <summary>
      /// Initializes an instance of the ExpressionNotSolvable class.
      /// </summary>
      /// <param name="message">The exception message.</param>
      /// <param name="innerException">The inner exception.</param>
      public ExpressionNotSolvableException(String message, Exception innerException)
         :base(message, innerException)
      {  
      }

      /// <summary>
      /// Initializes an instance of the ExpressionNotSolvable class.
      /// </summary>
      /// <param name="info">Contains all information to create a serialized copy of the exception.</param>
      /// <param name="context">The streaming context to use for serialization.</param>
      protected ExpressionNotSolvableException(SerializationInfo info, StreamingContext context)
         :base(info, context)
      {
      }

      /// <summary>
      /// Initializes an instance of the ExpressionNotSolvableException class.
      /// </summary>
      /// <param name="nodeName">The name of the node that made the exception while resolving 
      /// its value.</param>
      public ExpressionNotSolvableException(String nodeName)
         :base(String.Format(CultureInfo.InvariantCulture, 
         "The expression for the node '{0}' is not solvable!", nodeName))
      {
         // Only this constructor sets NodeName, and every other constructor leaves it null, so
         // handlers must not assume it is present. The name is also built into the message with
         // invariant culture. For example, "Gain" gives "The expression for the node 'Gain' is not
         // solvable!". A null name shows as empty quotes in the message while NodeName stays null.
         NodeName = nodeName;
      }
   }
}
