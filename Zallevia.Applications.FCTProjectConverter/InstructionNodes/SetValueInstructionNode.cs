using System;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverter.Exceptions;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node that describes the setting of a parameter value.
    /// </summary>
    internal class SetValueInstructionNode : InstructionNode
    {
        /// <summary>
        /// Initializes a new instance of the SetValueInstructionNode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        public SetValueInstructionNode(XmlNode xmlInstructionNode)
            : base(xmlInstructionNode)
        {
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected override void ApplyInstruction(FCTComponentDataFile fctDataFile)
        {
            XmlNode rootNode = fctDataFile.GetDataElement(NodeName);
            // A Value attribute is required, and the target element must already exist.
            string expressionText = XmlInstructionNode.Attributes["Value"].InnerText;
            // Only text that is not a number, a boolean, empty or a dash is treated as an
            // expression; everything else is written as is.
            if (!(Formula.IsDouble(expressionText) || Formula.IsLong(expressionText) || Formula.IsBoolean(expressionText)) &&
                (!string.IsNullOrEmpty(expressionText) && (!expressionText.Equals("-", StringComparison.Ordinal))))
            {
                rootNode.Attributes["Value"].InnerText = EvaluateFormula(fctDataFile, rootNode, expressionText);
            }
            else
            {
                rootNode.Attributes["Value"].InnerText = expressionText;
            }
        }

        /// <summary>
        /// Evaluates a formula.
        /// <param name="fctDataFile">Holds the fctdatafile the value is referencing.</param>
        /// <param name="rootNode">Holds the FCT data root node containing the parameter to be converted.</param>
        /// <param name="expressionText">Holds the expression to be evaluated.</param>
        /// <returns>Returns calculation result of the formula or if not possible the formula itself, to be calculated later.</returns>
        /// </summary>
        private static string EvaluateFormula(FCTComponentDataFile fctDataFile, XmlNode rootNode, string expressionText)
        {
            Formula formula = null;
            try
            {
                string formulaText = expressionText.Trim();
                formulaText = formulaText.Replace(Environment.NewLine, string.Empty);
                // An empty parent path is passed, so expressions resolve from the file root rather
                // than relative to the target.
                formula = new Formula(formulaText, string.Empty, rootNode.Name, fctDataFile);
                return formula.Evaluate();
            }
            catch (DataElementNotFoundException)
            {
                // Deferred formulas are keyed by the full path of the target. Like a deferred
                // insert, the target is taken out and created again under its parent with the
                // solved value once the formula is evaluated.
                Converter.EvaluationExpressions.Add(fctDataFile.GetRootNodeName(rootNode),
                    new Formula(formula.Expression, fctDataFile.GetRootNodeName(rootNode.ParentNode), rootNode.Attributes["Name"].InnerText, fctDataFile));
                rootNode.ParentNode.RemoveChild(rootNode);
                return expressionText;
            }
        }       
    }
}
