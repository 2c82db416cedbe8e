using System.Collections.Generic;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node that maps parameter values.
    /// </summary>
    internal class MapInstructionNode : InstructionNode
    {
        /// <summary>
        /// Holds the value mapping for the instruction node.
        /// </summary>
        private readonly Dictionary<string, string> mapping;

        /// <summary>
        /// Initializes a new instance of the MapInstructionnode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        public MapInstructionNode(XmlNode xmlInstructionNode)
            : base(xmlInstructionNode)
        {
            mapping = new Dictionary<string, string>();
            // Comments and whitespace children in the instruction XML are skipped.
            foreach (XmlNode matchingNode in XmlInstructionNode.ChildNodes)
            {
                if (matchingNode.NodeType == XmlNodeType.Element)
                {
                    // Each From value may appear only once; a duplicate throws while the
                    // instruction is built.
                    mapping.Add(matchingNode.Attributes["From"].InnerText, matchingNode.Attributes["To"].InnerText);
                }
            }
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected override void ApplyInstruction(FCTComponentDataFile fctDataFile)
        {
            XmlNode dataNode = fctDataFile.GetDataElement(NodeName);
            string value = dataNode.Attributes["Value"].InnerText;
            // Comparison is exact and case sensitive; unmapped values are left untouched.
            if (mapping.ContainsKey(value))
            {
                dataNode.Attributes["Value"].InnerText = mapping[value];
            }
        }
    }
}
