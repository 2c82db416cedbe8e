using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node that removes a data node.
    /// </summary>
    internal class RemoveInstructionNode : InstructionNode
    {
        /// <summary>
        /// Initializes a new instance of the RemoveInstructionNode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        public RemoveInstructionNode(XmlNode xmlInstructionNode)
            : base(xmlInstructionNode)
        {
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected override void ApplyInstruction(FCTComponentDataFile fctDataFile)
        {
            // The element must exist and must have a parent; removing it also drops all its
            // children.
            XmlNode dataNode = fctDataFile.GetDataElement(NodeName);
            dataNode.ParentNode.RemoveChild(dataNode);
        }
    }
}
