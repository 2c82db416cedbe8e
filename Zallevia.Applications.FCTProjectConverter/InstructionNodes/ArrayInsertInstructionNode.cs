using System.Globalization;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node that inserts a new array item into an existing array.
    /// </summary>
    internal class ArrayInsertInstructionNode : InstructionNode
    {
        /// <summary>
        /// Indicates the name of the array item.
        /// </summary>
        private readonly string itemName;

        /// <summary>
        /// Defines the array index where new item shall be inserted. 
        /// </summary>
        private readonly int insertIndex;

        /// <summary>
        /// Initializes a new instance of the ArrayInsertInstructionNode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        public ArrayInsertInstructionNode(XmlNode xmlInstructionNode)
            : base(xmlInstructionNode)
        {
            // Array items are named by this prefix followed by their index, so "Item" is used
            // unless the instruction names another prefix.
            itemName = "Item";
            if (XmlInstructionNode.Attributes["ItemName"] != null)
            {
                itemName = XmlInstructionNode.Attributes["ItemName"].InnerText;
            }

            // Without an InsertIndex attribute the index stays zero and the new item goes before
            // the first existing child.
            if (XmlInstructionNode.Attributes["InsertIndex"] != null)
            {
                insertIndex = int.Parse(XmlInstructionNode.Attributes["InsertIndex"].InnerText, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected override void ApplyInstruction(FCTComponentDataFile fctDataFile)
        {
            XmlNode arrayRootNode = fctDataFile.GetDataElement(NodeName);

            // ChildNodes indexing returns null for an index past the end, in which case no child
            // matches below and nothing is inserted.
            XmlNode insertBeforeNode = arrayRootNode.ChildNodes[insertIndex];
            bool incItemNo = false;
            // Enumeration continues past the inserted node, so the new item itself is never
            // visited or renumbered; only the node it was placed before and those after it are.
            foreach (XmlNode dataNode in arrayRootNode)
            {
                if (dataNode.Equals(insertBeforeNode))
                {
                    // Only the first child of the instruction describes the new item, and its Name
                    // attribute becomes the item name, so it should match the renumbered slot,
                    // e.g. "Item2" when InsertIndex is 2.
                    XmlNode complexDataNode = XmlInstructionNode.ChildNodes[0];
                    string complexDataName = complexDataNode.Attributes["Name"].InnerText;
                    XmlNode complexDataRootNode = fctDataFile.CreateComplexData(complexDataName);
                    arrayRootNode.InsertBefore(complexDataRootNode, insertBeforeNode);

                    foreach (XmlNode childDataNode in complexDataNode.ChildNodes)
                    {
                        InsertDataNode(fctDataFile, complexDataRootNode, childDataNode);
                    }

                    incItemNo = true;
                }

                // Once the insertion point is reached, every following item is shifted up by one
                // so names stay contiguous, e.g. Item2 and Item3 become Item3 and Item4.
                if (incItemNo)
                {
                    IncrementItemNumber(dataNode);
                }
            }
        }

        /// <summary>
        /// Inserts a new data node.
        /// </summary>
        /// <param name="fctDataFile">Indicates a fct file that owns the data node.</param>
        /// <param name="rootNode">Provides the parent node of the new node.</param>
        /// <param name="dataNode">Provides the new data node.</param>
        private static void InsertDataNode(FCTComponentDataFile fctDataFile, XmlNode rootNode, XmlNode dataNode)
        {
            string dataName = dataNode.Attributes["Name"].InnerText;
            // Only SimpleData and ComplexData are copied here; any other element name is silently
            // ignored.
            switch (dataNode.Name)
            {
                case "SimpleData":
                    string value = dataNode.Attributes["Value"].InnerText;
                    rootNode.AppendChild(fctDataFile.CreateSimpleData(dataName, value));
                    break;

                case "ComplexData":
                    XmlNode complexDataNode = fctDataFile.CreateComplexData(dataName);
                    rootNode.AppendChild(complexDataNode);
                    foreach (XmlNode childDataNode in dataNode.ChildNodes)
                    {
                        InsertDataNode(fctDataFile, complexDataNode, childDataNode);
                    }

                    break;
            }
        }

        /// <summary>
        /// Increments the item number of array items.
        /// </summary>
        /// <param name="dataNode">Provides the node to be renamed.</param>
        private void IncrementItemNumber(XmlNode dataNode)
        {
            string dataName = dataNode.Attributes["Name"].InnerText;
            // Children whose names do not start with the prefix keep their names; for matching
            // ones the rest of the name must be an integer or parsing throws.
            if (dataName.StartsWith(itemName, System.StringComparison.Ordinal))
            {
                int itemNo = int.Parse(dataName.Substring(itemName.Length), CultureInfo.InvariantCulture);
                itemNo++;
                string newNodeName = itemName + itemNo;
                dataNode.Attributes["Name"].InnerText = newNodeName;
            }
        }
    }
}
