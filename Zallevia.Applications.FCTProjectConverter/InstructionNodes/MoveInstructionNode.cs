using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node that moves a data node.
    /// </summary>
    internal class MoveInstructionNode : InstructionNode
    {
        /// <summary>
        /// Indicates the new parent node name of the node.
        /// </summary>
        private readonly string targetName;

        /// <summary>
        /// Initializes a new instance of the MoveInstructionNode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        public MoveInstructionNode(XmlNode xmlInstructionNode)
            : base(xmlInstructionNode)
        {
            targetName = XmlInstructionNode.Attributes["Target"].InnerText;
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected override void ApplyInstruction(FCTComponentDataFile fctDataFile)
        {
            XmlNode dataNode = fctDataFile.GetDataElement(NodeName);

            // Target is the full new path including the new name, e.g. "A.B.C" puts the node under
            // "A.B" and names it "C".
            int lastDotPos = targetName.LastIndexOf('.');
            string nodeName = targetName.Substring(lastDotPos + 1, targetName.Length - lastDotPos - 1);
            // The node is renamed before its new parent is resolved, so if that lookup fails it is
            // left renamed in its old place.
            dataNode.Attributes["Name"].InnerText = nodeName;

            // A target without a dot gives index -1 and Substring(0, -1) throws, so Target must
            // contain a parent path.
            string parentNodeName = targetName.Substring(0, lastDotPos);
            XmlNode parentNode = fctDataFile.GetDataElement(parentNodeName);
            // AppendChild detaches the node from its old parent and places it last under the new
            // one.
            parentNode.AppendChild(dataNode);
        }
    }
}
