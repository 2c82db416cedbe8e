/*
 * Adds new data nodes, described as SimpleData, ComplexData and ArrayData elements inside the
 * instruction, under the existing parent addressed by Node. ApplyInstruction resolves that parent
 * once and passes each child element to InsertDataNode. InsertDataNode builds the matching node
 * through the data file and recurses into nested elements. A SimpleData value that is not a
 * literal is evaluated as a formula. If that formula refers to a data element that cannot be found
 * yet, the node is left out and the formula is stored in Converter.EvaluationExpressions. Failures
 * of single children are gathered and reported together after all children have been tried.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverter.Exceptions;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.InstructionNodes
{
    /// <summary>
    /// Defines an instruction node that describes the insertion of a data node.
    /// </summary>
    internal class InsertInstructionNode : InstructionNode
    {
        /// <summary>
        /// Initializes a new instance of the InsertInstructionNode class.
        /// </summary>
        /// <param name="xmlInstructionNode">Provides an xml instruction node.</param>
        public InsertInstructionNode(XmlNode xmlInstructionNode)
            : base(xmlInstructionNode)
        {
        }

        /// <summary>
        /// Applies the instruction node to the given data file.
        /// </summary>
        /// <param name="fctDataFile">Provides the data file object the instruction node shall be applied to.</param>
        protected override void ApplyInstruction(FCTComponentDataFile fctDataFile)
        {
            StringBuilder errorMessage = new StringBuilder();
            // A missing parent is not caught here, so it ends the instruction before any child is
            // tried.
            XmlNode rootNode = fctDataFile.GetDataElement(NodeName);
            foreach (XmlNode dataNode in XmlInstructionNode.ChildNodes)
            {
                // Each child is tried on its own, so one bad child does not stop its siblings. A
                // child that fails may still have left partly built nodes in the parent.
                try
                {
                    if (dataNode.NodeType == XmlNodeType.Element)
                    {
                        InsertDataNode(fctDataFile, rootNode, dataNode);
                    }
                }
                catch (Exception ex)
                {
                    errorMessage.AppendLine(ex.Message);
                }
            }

            // All collected messages, one per line, are raised as a single exception, and only
            // after every child has been processed.
            if (errorMessage.Length > 0)
            {
                throw new Exception(string.Format(CultureInfo.InvariantCulture, "Internal error while inserting parameter:\n{0}", errorMessage));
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
            // Comments inside ComplexData and ArrayData are skipped like those of the instruction.
            if (dataNode.NodeType != XmlNodeType.Element)
            {
                return;
            }

            // Every element must carry a Name attribute. Any element name other than the three
            // handled below falls through the switch and adds nothing.
            string dataName = dataNode.Attributes["Name"].InnerText;
            switch (dataNode.Name)
            {
                case "SimpleData":
                    {
                        string value;
                        bool isDouble = Formula.IsDouble(dataNode.Attributes["Value"].InnerText);
                        bool isInt = Formula.IsLong(dataNode.Attributes["Value"].InnerText);
                        bool isBoolean = Formula.IsBoolean(dataNode.Attributes["Value"].InnerText);

                        // Values that Formula recognizes as double, long or boolean are copied as
                        // written, without evaluation.
                        if (isDouble || isInt || isBoolean)
                        {
                            value = dataNode.Attributes["Value"].InnerText;
                        }
                        else
                        {
                            // An empty value or a single "-" is also taken literally, so it is
                            // never parsed as a formula.
                            if ((string.IsNullOrEmpty(dataNode.Attributes["Value"].InnerText)) || (dataNode.Attributes["Value"].InnerText == "-"))
                            {
                                value = dataNode.Attributes["Value"].InnerText;
                            }
                            else
                            {
                                string rootNodeName = string.Empty;
                                Formula formula = null;
                                try
                                {
                                    rootNodeName = fctDataFile.GetRootNodeName(rootNode);

                                    string expressionText = dataNode.Attributes["Value"].InnerText;
                                    // Leading and trailing blanks are dropped, and only the exact
                                    // Environment.NewLine sequence is removed, which joins a
                                    // multi-line formula into one line.
                                    expressionText = expressionText.Trim();
                                    expressionText = expressionText.Replace(Environment.NewLine, string.Empty);

                                    formula = new Formula(expressionText, rootNodeName, dataName, fctDataFile);
                                    value = formula.Evaluate();
                                }
                                catch (DataElementNotFoundException)
                                {
                                    // The deferred formula is keyed by the full path of the node
                                    // it would have created, the parent path plus the data name.
                                    // The return skips the append, so the node is not created now.
                                    // Exceptions of any other type escape to ApplyInstruction and
                                    // are collected there.
                                    Converter.EvaluationExpressions.Add(rootNodeName + "." + dataName, formula);
                                    return;
                                }
                            }
                        }

                        rootNode.AppendChild(fctDataFile.CreateSimpleData(dataName, value));
                        break;
                    }

                case "ComplexData":
                    {
                        // The complex node is attached to its parent first and then filled by the
                        // recursion, so its children keep the order they have in the instruction.
                        XmlNode complexDataNode = fctDataFile.CreateComplexData(dataName);
                        rootNode.AppendChild(complexDataNode);
                        foreach (XmlNode childDataNode in dataNode.ChildNodes)
                        {
                            InsertDataNode(fctDataFile, complexDataNode, childDataNode);
                        }

                        break;
                    }

                case "ArrayData":
                    XmlNode arrayNode = fctDataFile.CreateArrayData(dataName);
                    rootNode.AppendChild(arrayNode);
                    // With Count, the first child element serves as a template repeated Count
                    // times, with the index appended to its name, e.g. Name "Item" and Count 3
                    // give Item0, Item1 and Item2.
                    if (dataNode.Attributes["Count"] != null)
                    {
                        // Count 0 gives an empty array. Only the first child element serves as the
                        // template and any further children are ignored. Each copy is created as
                        // ComplexData, whatever the template's element name is.
                        int count = int.Parse(dataNode.Attributes["Count"].InnerText, CultureInfo.InvariantCulture);
                        for (int ii = 0; ii < count; ii++)
                        {
                            string nodeName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", dataNode.SelectSingleNode("*").Attributes["Name"].InnerText, ii);
                            XmlNode complexDataNode = fctDataFile.CreateComplexData(nodeName);
                            arrayNode.AppendChild(complexDataNode);
                            foreach (XmlNode childDataNode in dataNode.SelectSingleNode("*").ChildNodes)
                            {
                                InsertDataNode(fctDataFile, complexDataNode, childDataNode);
                            }
                        }
                    }
                    else
                    {
                        // Without Count, each child is inserted with its own name, so an array
                        // item is written like any other data element.
                        foreach (XmlNode childDataNode in dataNode.ChildNodes)
                        {
                            InsertDataNode(fctDataFile, arrayNode, childDataNode);
                        }
                    }

                    break;
            }
        }
    }
}
