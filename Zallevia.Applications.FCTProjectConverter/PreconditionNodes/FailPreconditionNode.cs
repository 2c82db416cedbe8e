/*
 * Precondition read from a converter node with required Condition and Reason attributes; Evaluate
 * runs the condition formula against a component data file.
 */
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.PreconditionNodes
{
	class FailPreconditionNode : PreconditionNode
	{
		private string Condition { get; set; }
		public string Reason { get; private set; }

		public FailPreconditionNode(XmlNode xmlPreconditionNode) : base(xmlPreconditionNode)
		{
			Condition = XmlPreconditionNode.Attributes["Condition"].InnerText;
			Reason = XmlPreconditionNode.Attributes["Reason"].InnerText;
		}

		public override bool Evaluate(FCTComponentDataFile fctDataFile)
		{
			var formulaString = Condition;
			formulaString = formulaString.Trim();
			formulaString = formulaString.Replace(System.Environment.NewLine, string.Empty);
			var formula = new Formula(formulaString, fctDataFile);
			var formulaResult = formula.Evaluate();
			// True for any result other than exactly "False" or "0", the same test file operations
			// use for their conditions.
			return !formulaResult.Equals("False") && !formulaResult.Equals("0");
		}
	}
}
