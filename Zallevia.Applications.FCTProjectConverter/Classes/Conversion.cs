/*
 * Holds the outcome of converting one FCT component to a target version: precondition messages and
 * conversion exception messages, each keyed by the XML node that produced it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.Classes
{
	public class Conversion
	{
		public FCTComponent Component { get; private set; }
		public Version TargetVersion { get; private set; }
		public Dictionary<XmlNode, string> PreconditionErrors { get; private set; }
		public Dictionary<XmlNode, string> ConversionErrors { get; private set; }

		public Conversion(FCTComponent component, Version targetVersion)
		{
			Component = component;
			TargetVersion = targetVersion;
			PreconditionErrors = new Dictionary<XmlNode, string>();
			ConversionErrors = new Dictionary<XmlNode, string>();
		}

		public void AddPreconditionErrors(Dictionary<XmlNode, string> preconditionErrors)
		{
            foreach (var preconditionError in preconditionErrors)
			{
				// Dictionary.Add throws ArgumentException if the node is already recorded, so
				// merging errors for the same node twice fails.
				PreconditionErrors.Add(preconditionError.Key, preconditionError.Value);
			}
		}

		public void AddConversionErrors(Dictionary<XmlNode, Exception> conversionErrors)
		{
			foreach (var conversionError in conversionErrors)
			{
				// Only the exception message is kept; the exception type and stack trace are
				// dropped.
				ConversionErrors.Add(conversionError.Key, conversionError.Value.Message);
			}
		}
	}
}
