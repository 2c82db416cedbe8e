using System.Xml;
using Zallevia.Applications.FCTProjectConverter.Exceptions;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node that copies a value from an other parameter.
    /// </summary>
    internal class CopyValueInstructionNode : InstructionNode
    {
        /// <summary>
        /// Indicates the source parameter of this instruction.
        /// </summary>
        private readonly string sourceName;

        /// <summary>
        /// Initializes a new instance of the CopyValueInstructionNode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        public CopyValueInstructionNode(XmlNode xmlInstructionNode)
            : base(xmlInstructionNode)
        {
            // Without a Source attribute the lookup below runs with a null name.
            if (XmlInstructionNode.Attributes["Source"] != null)
            {
                sourceName = XmlInstructionNode.Attributes["Source"].InnerText;
            }
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected override void ApplyInstruction(FCTComponentDataFile fctDataFile)
        {
            // The target is resolved before the try block, so a missing target is not covered by
            // the Default fallback and always propagates.
            XmlNode rootNode = fctDataFile.GetDataElement(NodeName);

            try
            {
                XmlNode sourceDataNode = fctDataFile.GetDataElement(sourceName);
                // Only the Value attribute is copied; the target keeps its own name and position.
                rootNode.Attributes["Value"].InnerText = sourceDataNode.Attributes["Value"].InnerText;
            }
            catch (DataElementNotFoundException)
            {
                // If no value could be found it is checked whether a default value is given or not. In 
                // the second case the parameter execution is stopped.
                if (XmlInstructionNode.Attributes["Default"] != null)
                {
                    rootNode.Attributes["Value"].InnerText = XmlInstructionNode.Attributes["Default"].InnerText;
                }
                else
                {
                    // Rethrowing keeps the original exception so the caller sees which source
                    // element was missing.
                    throw;
                }
            }
        }
    }
}
