/*
 * Base for preconditions read from a converter file; each one keeps its XML node and evaluates to
 * a boolean against a component data file.
 */
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.PreconditionNodes
{
	abstract class PreconditionNode
	{
		public XmlNode XmlPreconditionNode { get; protected set; }

		protected PreconditionNode(XmlNode xmlPreconditionNode)
		{
			XmlPreconditionNode = xmlPreconditionNode;
		}

		public abstract bool Evaluate(FCTComponentDataFile fctDataFile);		
	}
}
