/*
 * Exception for an invalid converter file that carries a read-only list of validation messages;
 * every constructor sets ValidationErrors, and it is empty except when built from a list of
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Zallevia.FCT.PlugInBase;

namespace Zallevia.Applications.FCTProjectConverter.Exceptions
{
	[CodeCoverageExcluded]
	public class InvalidConverterFileException : Exception
	{
		public ReadOnlyCollection<string> ValidationErrors { get; private set; }

		public InvalidConverterFileException()
			: base()
		{
			ValidationErrors = new ReadOnlyCollection<string>(new List<string>());
		}

		public InvalidConverterFileException(string message)
			: base(message)
		{
			ValidationErrors = new ReadOnlyCollection<string>(new List<string>());
		}

		public InvalidConverterFileException(string message, Exception innerException)
			: base(message, innerException)
		{
			ValidationErrors = new ReadOnlyCollection<string>(new List<string>());
		}

		/// <summary>
		/// Serialization constructor; the validation list is not read back from info and starts
		/// empty.
		/// </summary>
		protected InvalidConverterFileException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			ValidationErrors = new ReadOnlyCollection<string>(new List<string>());
		}

		public InvalidConverterFileException(IList<string> validationErrors) : base("The converter file is invalid!")
		{
			// ReadOnlyCollection wraps the given list rather than copying it, so later changes to
			// that list show through here.
			ValidationErrors = new ReadOnlyCollection<string>(validationErrors);
		}
	}
}
