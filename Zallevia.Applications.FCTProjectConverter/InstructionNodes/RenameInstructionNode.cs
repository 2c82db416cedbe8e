using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node that describes renaming an existing data node.
    /// </summary>
    internal class RenameInstructionNode : InstructionNode
    {
        /// <summary>
        /// Indicates the new name of the node.
        /// </summary>
        private readonly string newNodeName;

        /// <summary>
        /// Initializes a new instance of the RenameInstructionNode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        public RenameInstructionNode(XmlNode xmlInstructionNode)
            : base(xmlInstructionNode)
        {
            newNodeName = XmlInstructionNode.Attributes["NewName"].InnerText;
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected override void ApplyInstruction(FCTComponentDataFile fctDataFile)
        {
            // Only the Name attribute changes, so the element stays in place and keeps its
            // children and value.
            XmlNode dataNode = fctDataFile.GetDataElement(NodeName);
            // Afterwards the element is found only under its new name; later instructions must use
            // that path.
            dataNode.Attributes["Name"].InnerText = newNodeName;
        }
    }
}
