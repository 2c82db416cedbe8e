using System;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node of a procedure node.
    /// </summary>
    internal abstract class InstructionNode
    {
        /// <summary>
        /// Indicates the path to the parameter.
        /// </summary>
        protected string NodeName;

        /// <summary>
        /// Initializes a new instance of the InstructionNode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        protected InstructionNode(XmlNode xmlInstructionNode)
        {
            XmlInstructionNode = xmlInstructionNode;
            // Every instruction needs a Node attribute; the constructor fails if it is absent.
            NodeName = XmlInstructionNode.Attributes["Node"].InnerText;
        }

        /// <summary>
        /// Gets the xml node object of the instruction node.
        /// </summary>
        public XmlNode XmlInstructionNode
        {
            get;
            protected set;
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        public void Apply(FCTComponentDataFile fctDataFile)
        {
            // The file-search check runs before the condition on every Apply, so a FileSearchV27
            // path that cannot be resolved fails here even when the condition would have skipped
            // the instruction.
            CheckFileSearchItems(fctDataFile);

            if (CheckCondition(fctDataFile))
            {
                ApplyInstruction(fctDataFile);
            }
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected abstract void ApplyInstruction(FCTComponentDataFile fctDataFile);

        /// <summary>
        /// Evaluates a formula containing FileSearchItems.
        /// </summary>
        /// <param name="fctDataFile">Indicates the instruction file that is used to evaluate the formula.</param>
        /// <returns>Returns whether the precondition could be evaluated to true or not.</returns>
        protected bool CheckCondition(FCTComponentDataFile fctDataFile)
        {
            bool apply = true;
            // Instructions without a Condition attribute are always applied.
            if (XmlInstructionNode.Attributes["Condition"] != null)
            {
                string conditionText = XmlInstructionNode.Attributes["Condition"].InnerText;
                conditionText = conditionText.Trim();
                // Line breaks are removed so a condition written over several lines in the
                // instruction XML is read as one expression.
                conditionText = conditionText.Replace(Environment.NewLine, string.Empty);

                Formula formula = new Formula(conditionText, fctDataFile);
                string result = formula.Evaluate();
                // Only the exact results "False" and "0" skip the instruction; any other result,
                // including "false" or "0.0", applies it.
                if (result.Equals("False") || result.Equals("0"))
                {
                    apply = false;
                }
            }

            return apply;
        }

        /// <summary>
        /// Checks whether the node is valid depending on the File Search Items.
        /// </summary>
        /// <param name="fctDataFile"> The fct file that contains the node to be checked.</param>
        protected void CheckFileSearchItems(FCTComponentDataFile fctDataFile)
        {
            if (XmlInstructionNode.Attributes["FileSearchV27"] != null)
            {
                // Values are collected from a semicolon separated list, where the first four
                // entries are read as integers and the fifth as a flag that is 0 only for "False";
                // a list longer than five entries overflows this array.
                int[] fileSearchItemValues = new int[5];

                string[] searchItems = XmlInstructionNode.Attributes["FileSearchV27"].InnerText.Replace(" ", "").Split(';');

                XmlNode[] nodesFileSearch = new XmlNode[searchItems.Length];
                for (int ii = 0; ii < nodesFileSearch.Length; ii++)
                {
                    nodesFileSearch[ii] = fctDataFile.GetDataElement(searchItems[ii]);
                    // Elements that resolve to null are skipped and leave their slot at zero.
                    if (nodesFileSearch[ii] != null && nodesFileSearch[ii].Attributes != null)
                    {
                        if (ii < 4)
                        {
                            fileSearchItemValues[ii] = Convert.ToInt32(nodesFileSearch[ii].Attributes["Value"].InnerText);
                        }
                        else
                        {
                            fileSearchItemValues[ii] = (nodesFileSearch[ii].Attributes["Value"].InnerText == "False") ? 0 : 1;
                        }
                    }
                }
            }
        }
    }
}
