/*
 * Expands one block of template instructions over a range of array items, so that a single entry
 * in the instruction file changes every item in the same way. Each element child is handled in
 * document order, and for each index from StartIndex up to but not including Count. The child is
 * deep-cloned, its Node path is rewritten to point inside that item, and the clone is wrapped in
 * the matching instruction class and applied at once. The outer loop runs over instructions, so
 * every item gets the first instruction before any item gets the second. Nested Array children
 * recurse, so sub-arrays inside each item are reached the same way.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node that describes an array instruction.
    /// </summary>
    internal class ArrayInstructionNode : InstructionNode
    {
        /// <summary>
        /// Indicates the number of array items.
        /// </summary>
        private readonly int count;

        /// <summary>
        /// Indicates the name of the array items.
        /// </summary>
        private readonly string itemName;

        /// <summary>
        /// Indicates the start count for array instructions.
        /// </summary>
        private readonly int startIndex;

        /// <summary>
        /// Initializes a new instance of the ArrayInstructionNode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        public ArrayInstructionNode(XmlNode xmlInstructionNode)
            : base(xmlInstructionNode)
        {
            // Count is required, since it is read without a null check. It is the exclusive upper
            // bound of the index, not a number of items: StartIndex 2 with Count 5 visits indices
            // 2, 3 and 4, and a Count not above StartIndex visits none.
            count = int.Parse(XmlInstructionNode.Attributes["Count"].InnerText, CultureInfo.InvariantCulture);
            itemName = "Item";
            if (XmlInstructionNode.Attributes["ItemName"] != null)
            {
                itemName = XmlInstructionNode.Attributes["ItemName"].InnerText;
            }

            // StartIndex is optional and keeps its default of 0 when the attribute is absent.
            if (XmlInstructionNode.Attributes["StartIndex"] != null)
            {
                startIndex = int.Parse(XmlInstructionNode.Attributes["StartIndex"].InnerText, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected override void ApplyInstruction(FCTComponentDataFile fctDataFile)
        {
            foreach (XmlNode instructionNode in XmlInstructionNode.ChildNodes)
            {
                // Comments and whitespace among the children are skipped, so only instruction
                // elements are expanded.
                if (instructionNode.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                // Adds the item name as new node name
                for (int ii = startIndex; ii < count; ii++)
                {
                    // Builds the item path from the array path: Node "Array", ItemName "Item" and
                    // index 1 give "Array.Item1". This prefix is saved in itemNodeName before the
                    // child's own path is appended.
                    StringBuilder arrayNodeName = new StringBuilder(NodeName);
                    arrayNodeName.Append(".");
                    arrayNodeName.Append(itemName);
                    arrayNodeName.Append(ii);
                    string itemNodeName = arrayNodeName.ToString();

                    // Every child must carry a Node attribute. An empty value makes the
                    // instruction act on the item itself; otherwise a child Node "Speed" yields
                    // "Array.Item1.Speed".
                    string childNodeName = instructionNode.Attributes["Node"].InnerText;
                    if (!string.IsNullOrEmpty(childNodeName))
                    {
                        arrayNodeName.Append(".");
                        arrayNodeName.Append(childNodeName);
                    }
                    
                    // Cloning leaves the template untouched, so each iteration starts again from
                    // the original relative paths. Other attributes such as Condition are copied
                    // unchanged, and Apply checks them again on every item's clone.
                    XmlNode itemInstructionNode = instructionNode.CloneNode(true);
                    itemInstructionNode.Attributes["Node"].InnerText = arrayNodeName.ToString();
                    // Element names that match none of these cases are ignored without an error.
                    switch (instructionNode.Name)
                    {
                        case "Insert":
                            {
                                InsertInstructionNode insertNode = new InsertInstructionNode(itemInstructionNode);
                                insertNode.Apply(fctDataFile);
                                break;
                            }
                        case "Move":
                            {
                                // Target is read from the template rather than the clone and made
                                // relative to the item, so "Old" becomes "Array.Item1.Old". An
                                // empty Target is left as it is.
                                string moveTargetNode = instructionNode.Attributes["Target"].InnerText;
                                if (!string.IsNullOrEmpty(moveTargetNode))
                                {
                                    itemInstructionNode.Attributes["Target"].InnerText = itemNodeName + "." + moveTargetNode;
                                }

                                MoveInstructionNode moveNode = new MoveInstructionNode(itemInstructionNode);
                                moveNode.Apply(fctDataFile);
                                break;
                            }
                        case "Remove":
                            {
                                RemoveInstructionNode removeNode = new RemoveInstructionNode(itemInstructionNode);
                                removeNode.Apply(fctDataFile);
                                break;
                            }
                        case "Rename":
                            {
                                RenameInstructionNode renameNode = new RenameInstructionNode(itemInstructionNode);
                                renameNode.Apply(fctDataFile);
                                break;
                            }
                        case "Map":
                            {
                                MapInstructionNode mapNode = new MapInstructionNode(itemInstructionNode);
                                mapNode.Apply(fctDataFile);
                                break;
                            }
                        case "Array":
                            {
                                // The nested array's Node is now the item path, so its own items
                                // are looked up inside this item.
                                ArrayInstructionNode arrayNode = new ArrayInstructionNode(itemInstructionNode);
                                arrayNode.Apply(fctDataFile);
                                break;
                            }
                        case "CopyValue":
                            {
                                // Source is resolved against the item prefix in the same way as a
                                // Move target.
                                string copySourceNode = instructionNode.Attributes["Source"].InnerText;
                                if (!string.IsNullOrEmpty(copySourceNode))
                                {
                                    itemInstructionNode.Attributes["Source"].InnerText = itemNodeName + "." + copySourceNode;
                                }

                                CopyValueInstructionNode copyValueNode = new CopyValueInstructionNode(itemInstructionNode);
                                copyValueNode.Apply(fctDataFile);
                                break;
                            }

                        case "SetValue":
                            {
                                SetValueInstructionNode setValueNode = new SetValueInstructionNode(itemInstructionNode);
                                setValueNode.Apply(fctDataFile);
                                break;
                            }
                    }
                }
            }
        }
    }
}
