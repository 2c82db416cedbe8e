/*
 * Evaluates a formula string into the text value of one converted parameter. Each {Name}
 * placeholder is filled either by evaluating the formula of the same name from the passed
 * dictionary or from the Value attribute of the data file element. The filled expression then goes
 * to one of a few prefix commands (ToString, GetMountingKit, GetMountingKitConnectionShaft,
 * IsClassicController, NaN) or to NCalc. An expression of two parts split by ';' is read as a
 * display value and a factor and becomes an integer device value. Boolean words are lower-cased
 * before evaluation and capitalised again on the final result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using Zallevia.Applications.FCTProjectConverter.FCT;
using NCalc;

namespace Zallevia.Applications.FCTProjectConverter.Classes
{
    public class Formula
    {
        /// <summary>
        /// Each binary record is 14 bytes: two 32-bit little-endian ids, a 16-bit id, a setup byte,
        /// a flag byte and two mapping-index bytes, in the order GetEntryFromBinaryFile reads them.
        /// </summary>
        private const int DataSetLength = 14;

        public string Expression { get; set; }

        /// <summary>
        /// Prefix for the {DisplayValue} and {Parent.X} placeholders. Only the four-argument
        /// constructor sets it; otherwise it is null and concatenates as empty, so "Parent.X" is
        /// looked up as ".X".
        /// </summary>
        public string RootNodeName { get; private set; }

        public string DataNodeName { get; private set; }

        /// <summary>
        /// Records read per chunk, 1000 × 14 = 14000 bytes. It is lowered to the number of whole
        /// records left when the end of the file is closer than one full chunk.
        /// </summary>
        private int countReadDataSets = 1000;

        private string _binaryFile = string.Empty;
        /// <summary>
        /// Built on first access and cached: the assembly location with the module file name
        /// removed leaves the directory, and the bin file name is appended to it.
        /// </summary>
        private string BinaryFile
        {
            get
            {
                if (_binaryFile == string.Empty)
                {
                    var executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                    _binaryFile = executingAssembly.Location.Replace(executingAssembly.ManifestModule.Name, "") + "CMMP-AS.27.bin";
                }

                return _binaryFile;
            }
        }

        private BinaryData _dataSet;
        /// <summary>
        /// Results of the latest binary lookup. FillDataSet resets both to "6", and a matching
        /// record overwrites them.
        /// </summary>
        private string _mountingKit, _mountingKitConnectionShaft;
        private FCTComponentDataFile FctDataFile { get; set; }

        public Formula(string expression, string rootNodeName, string dataNodeName, FCTComponentDataFile fctDataFile)
        {
            Expression = PrepareExpression(expression);
            RootNodeName = rootNodeName;
            DataNodeName = dataNodeName;
            FctDataFile = fctDataFile;
        }

        public Formula(string expression, FCTComponentDataFile fctDataFile)
        {
            Expression = PrepareExpression(expression);
            FctDataFile = fctDataFile;
        }

        public string Evaluate()
        {
            return Evaluate(null);
        }

        /// <summary>
        /// The expression is split on ';'. For example, "{DisplayValue};10" with a display value of
        /// 12.7 gives 127.0, which maps to "127". With three or more parts, the whole Expression is
        /// evaluated unsplit.
        /// </summary>
        public string Evaluate(Dictionary<string, Formula> dictFormulas)
        {
            object value;

            // set default value for numberValue
            var numberValue = string.Empty;
            var expressions = Expression.Split(';');
            if (expressions.Length == 1)
            {
                // just an expression
                value = EvaluateExpression(expressions[0], dictFormulas);
            }
            else if (expressions.Length == 2)
            {
                // expression needs to be inverted, e.g. DisplayValue -> DeviceValue
                var displayValue = double.Parse(EvaluateExpression(expressions[0], dictFormulas).Trim(), CultureInfo.InvariantCulture);
                // Both parts must come out as invariant-culture numbers, or double.Parse throws
                // FormatException.
                var factor = double.Parse(EvaluateExpression(expressions[1], dictFormulas).Trim(), CultureInfo.InvariantCulture);
                value = MapToDeviceValue(displayValue, factor);
            }
            else
            {
                // just an expression
                value = EvaluateExpression(Expression, dictFormulas);
            }
            if (value != null)
            {
                // Invariant formatting keeps '.' as the decimal mark. The upper-casing turns
                // "true" into "True".
                numberValue = ReinforceExpression(string.Format(CultureInfo.InvariantCulture, "{0}", value));
            }

            return numberValue;
        }

        /// <summary>
        /// Replacement works on substrings, not words, so it also changes "True" or "False" inside
        /// placeholder names.
        /// </summary>
        public static string PrepareExpression(string expression)
        {
            return BooleanParameterToLower(expression);
        }

        public static string ReinforceExpression(string expression)
        {
            return BooleanParameterToUpper(expression);
        }

        /// <summary>
        /// Parses with the current culture, unlike the invariant parsing in Evaluate.
        /// </summary>
        public static bool IsDouble(string value)
        {
            double outValue;
            return double.TryParse(value, out outValue);
        }

        public static bool IsLong(string value)
        {
            long outValue;
            return Int64.TryParse(value, out outValue);
        }

        public static bool IsBoolean(string value)
        {
            bool outValue;
            return bool.TryParse(value, out outValue);
        }

        /// <summary>
        /// The regex captures names made of word characters and dots. A dictionary formula takes
        /// precedence over the data file element. A missing element or attribute substitutes an
        /// empty string.
        /// </summary>
        private string EvaluateExpression(string expr, Dictionary<string, Formula> dictFormulas)
        {
            var regex = new Regex(@"\{(?<nodeName>[\w.]+)\}");
            var values = regex.Matches(expr);

            var expression = expr;
            object value;

            //check for all values and replace to xml node values
            foreach (Match val in values)
            {
                var nodeName = val.Groups["nodeName"].Value;
                XmlNode xmlNode;
                string displayValue = string.Empty;

                // For a root of "A.B", this looks up "A.B.DisplayValue".
                if (string.Compare(nodeName, "DisplayValue", StringComparison.Ordinal) == 0)
                {
                    nodeName = RootNodeName + "." + nodeName;
                    if (dictFormulas != null && dictFormulas.ContainsKey(nodeName))
                    {
                        displayValue = EditExpression(nodeName, dictFormulas);
                    }
                    else
                    {
                        xmlNode = FctDataFile.GetDataElement(nodeName);
                        if (xmlNode != null && xmlNode.Attributes != null)
                        {
                            displayValue = xmlNode.Attributes["Value"].InnerText;
                        }
                    }
                    expression = expression.Replace("{DisplayValue}", displayValue);
                }
                else if (nodeName.StartsWith("Parent", StringComparison.Ordinal))
                {
                    var orgNodeName = nodeName;
                    // Replace removes every "Parent." occurrence, so "Parent.X" resolves as
                    // RootNodeName + ".X". The original placeholder text is kept so it can be
                    // replaced afterwards.
                    nodeName = nodeName.Replace("Parent.", string.Empty);
                    nodeName = RootNodeName + "." + nodeName;
                    if (dictFormulas != null && dictFormulas.ContainsKey(nodeName))
                    {
                        displayValue = EditExpression(nodeName, dictFormulas);
                    }
                    else
                    {
                        xmlNode = FctDataFile.GetDataElement(nodeName);
                        if (xmlNode != null && xmlNode.Attributes != null)
                        {
                            displayValue = xmlNode.Attributes["Value"].InnerText;
                        }
                    }

                    var nodeNameInExpression = "{" + orgNodeName + "}";
                    expression = expression.Replace(nodeNameInExpression, displayValue);
                }
                else
                {
                    if (dictFormulas != null && dictFormulas.ContainsKey(nodeName))
                    {
                        displayValue = EditExpression(nodeName, dictFormulas);
                    }
                    else
                    {
                        xmlNode = FctDataFile.GetDataElement(nodeName);
                        if (xmlNode != null && xmlNode.Attributes != null)
                        {
                            displayValue = xmlNode.Attributes["Value"].InnerText;
                        }
                    }
                    var nodeNameInExpression = "{" + nodeName + "}";

                    // Replace already swapped every copy of a repeated placeholder on its first
                    // match. Later matches still resolve the value but find nothing left to
                    // replace.
                    if (expression.Contains(nodeNameInExpression))
                    {
                        expression = expression.Replace(nodeNameInExpression, displayValue);
                    }
                }
            }
            // Values substituted from the file or from other formulas may contain True or False,
            // so they are lowered again before NCalc sees them.
            expression = PrepareExpression(expression);

            // Returns the text between the first "(" and the last ")" without evaluating it. For
            // example, "ToString(1,5)" gives "1,5".
            if (expression.StartsWith("ToString", StringComparison.Ordinal))
            {
                var startPos = expression.IndexOf("(", StringComparison.Ordinal);
                var endPos = expression.LastIndexOf(")", StringComparison.Ordinal);
                value = expression.Substring(startPos + 1, endPos - startPos - 1);
            }
            else if (expression.StartsWith("GetMountingKit(", StringComparison.Ordinal))
            {
                value = GetMountingKit(expression);
            }
            else if (expression.StartsWith("GetMountingKitConnectionShaft(", StringComparison.Ordinal))
            {
                value = GetMountingKitConnectionShaft(expression);
            }
            else if (expression.StartsWith("IsClassicController", StringComparison.Ordinal))
            {
                // Returns "True" or "False" directly and skips the numeric formatting at the end.
                // If the element is missing, value becomes false and is formatted as "False".
                var xmlNode = FctDataFile.GetDataElement("CmmpAs.Configuration.Controller.Description");
                var controllerDescr = string.Empty;
                if (xmlNode != null && xmlNode.Attributes != null)
                {
                    controllerDescr = xmlNode.Attributes["Value"].InnerText;
                    return (!controllerDescr.Contains("-M")).ToString();
                }
                value = false;
            }
            else if (string.IsNullOrEmpty(expression))
            {
                value = string.Empty;
            }
            else if (expression.StartsWith("NaN"))
            {
                // Any expression beginning with NaN yields "NaN". It then passes the double check
                // below and comes back as "NaN".
                value = "NaN";
            }
            else
            {
                var ex = new Expression(expression);
                // The NCalc result can be an integer, a floating-point number, a boolean or a
                // string, depending on the expression.
                value = ex.Evaluate();
            }

            if (value == null)
            {
                throw new Exception("Expression " + expression + " is not solvable!");
            }


            // Tested in the invariant culture without thousands separators, so a "1,5" from
            // ToString stays as it is under any locale.
            if (double.TryParse(string.Format(CultureInfo.InvariantCulture, "{0}", value), NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            {
                // Normalises numeric text through a double. For example, "0010" from ToString
                // returns "10", and "1e3" returns "1000".
                var str = string.Format(CultureInfo.InvariantCulture, "{0}", value);
                return double.Parse(str, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}", value);
        }

        private string GetMountingKit(string parameters)
        {
            GetEntryFromBinaryFile(parameters);
            return _mountingKit;
        }

        private object GetMountingKitConnectionShaft(string parameters)
        {
            GetEntryFromBinaryFile(parameters);
            return _mountingKitConnectionShaft;
        }

        /// <summary>
        /// Fills the search key from the call's arguments, then scans the file chunk by chunk. A
        /// record matching all five key fields sets the kit and shaft strings through
        /// MappingDefinitions. The break exits only the current chunk's loop, so reading continues,
        /// and a match in a later chunk overwrites.
        /// </summary>
        private void GetEntryFromBinaryFile(string parameters)
        {
            FillDataSet(parameters);
            var binaryFile = new FileStream(BinaryFile, FileMode.Open, FileAccess.Read);
            var reader = new BinaryReader(binaryFile);
            BinaryData dataSet = new BinaryData();
            var buffer = new byte[countReadDataSets * DataSetLength];

            try
            {
                // Near the end of the file, the read count becomes the number of whole records
                // left. For example, 2800 bytes left gives 200 records.
                while (reader.BaseStream.Length != reader.BaseStream.Position)
                {
                    // check read length
                    if (reader.BaseStream.Length - reader.BaseStream.Position < countReadDataSets * DataSetLength)
                    {
                        // correct count read data sets
                        countReadDataSets = (int)(reader.BaseStream.Length - reader.BaseStream.Position) /
                                            DataSetLength;
                        // read reaminder
                        buffer = reader.ReadBytes(countReadDataSets * DataSetLength);
                    }
                    else
                    {
                        buffer = reader.ReadBytes(countReadDataSets * DataSetLength);
                    }

                    for (var i = 0; i < countReadDataSets; i++)
                    {
                        var index = i * DataSetLength;
                        // Bytes are assembled little-endian. For example, 01 02 00 00 gives 0x0201
                        // = 513. A high bit in the fourth byte makes the int negative.
                        dataSet.MotorIdentification = buffer[0 + index] + (buffer[1 + index] << 8) + (buffer[2 + index] << 16) +
                                                      (buffer[3 + index] << 24);

                        dataSet.AxisIdentification = buffer[4 + index] + (buffer[5 + index] << 8) + (buffer[6 + index] << 16) +
                                                     (buffer[7 + index] << 24);

                        // get 16 Bit Word, 
                        dataSet.GearIdentification = (short)(buffer[8 + index] + (buffer[9 + index] << 8));

                        // get 8 Bit Word, no shifting needded
                        dataSet.AxisSetup = buffer[10 + index];

                        // Any nonzero byte counts as true.
                        dataSet.ParallelMountPresent = buffer[11 + index] != 0;

                        dataSet.MountingKitIdentification = buffer[12 + index];

                        dataSet.ConnectionShaftIdentification = buffer[13 + index];

                        // The last two record bytes are outputs and take no part in the match.
                        if (dataSet.MotorIdentification == _dataSet.MotorIdentification
                            && dataSet.AxisIdentification == _dataSet.AxisIdentification
                            && dataSet.GearIdentification == _dataSet.GearIdentification
                            && dataSet.AxisSetup == _dataSet.AxisSetup
                            && dataSet.ParallelMountPresent == _dataSet.ParallelMountPresent)
                        {
                            var mappingDefinitions = new MappingDefinitions();
                            // The kit and shaft bytes are used as indexes into the
                            // MappingDefinitions tables.
                            _mountingKit = mappingDefinitions.MountingKitIdMapping[dataSet.MountingKitIdentification].ToString();
                            _mountingKitConnectionShaft = mappingDefinitions.ConnectionShaftIdMapping[dataSet.ConnectionShaftIdentification].ToString();
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Runs even when a read or a mapping lookup throws. The reader is closed before
                // the underlying stream.
                reader.Close();
                binaryFile.Close();
            }
        }

        /// <summary>
        /// Parses "Name(m, a, g, s, p)". For example, "GetMountingKit(100, 200, 3, 1, true)" gives
        /// motor 100, axis 200, gear 3, setup 1 and parallel mount true. Any last argument other
        /// than "false" counts as true. Fewer than five arguments throws IndexOutOfRangeException,
        /// and non-numeric ones throw from Convert.
        /// </summary>
        private void FillDataSet(string parameters)
        {
            var startPos = parameters.IndexOf("(", StringComparison.Ordinal);
            var endPos = parameters.LastIndexOf(")", StringComparison.Ordinal);
            parameters = parameters.Substring(startPos + 1, endPos - startPos - 1);
            var arrParams = parameters.Split(',');

            _dataSet.MotorIdentification = Convert.ToInt32(arrParams[0].Trim());
            _dataSet.AxisIdentification = Convert.ToInt32(arrParams[1].Trim());
            _dataSet.GearIdentification = Convert.ToInt16(arrParams[2].Trim());
            _dataSet.AxisSetup = Convert.ToByte(arrParams[3].Trim());
            _dataSet.ParallelMountPresent = arrParams[4].Trim() != "false";
            _mountingKit = "6";
            _mountingKitConnectionShaft = "6";
        }

        /// <summary>
        /// Evaluates the named dictionary formula recursively with the same dictionary. It then
        /// writes the lowered result into Converter.EvaluationExpressions under the same key, so
        /// that entry holds the computed value from then on.
        /// </summary>
        private string EditExpression(string nodeName, Dictionary<string, Formula> dictFormulas)
        {
            var expr = dictFormulas[nodeName].Expression;
            var displayValue = EvaluateExpression(expr, dictFormulas);
            if (displayValue != null)
            {
                displayValue = PrepareExpression(displayValue);

                // update value in dictFormulas as well
                Converter.EvaluationExpressions[nodeName].Expression = displayValue;
            }
            else
            {
                displayValue = "(" + expr + ")";
            }
            return displayValue;
        }

        /// <summary>
        /// A zero display value or factor returns 0 without multiplying.
        /// </summary>
        private static long MapToDeviceValue(double displayValue, double factor)
        {
            if (displayValue.Equals(0) || factor.Equals(0))
            {
                return 0;
            }
            // The cast truncates toward zero, e.g. 12.7 * 10 = 127.0 gives 127, and 1.29 * 10
            // gives 12. The product is rounded to nine decimals first, so 2.3 * 100, which
            // comes out as 229.99999999999997, gives 230.
            var val = (long)Math.Round(displayValue * factor, 9);

            // The result is clamped to ±int.MaxValue. For example, 3e9 becomes 2147483647, and
            // -3e9 becomes -2147483647.
            if (val > int.MaxValue)
            {
                val = int.MaxValue;
            }
            else if (val < -int.MaxValue)
            {
                val = -int.MaxValue;
            }
            return val;
        }

        private static string BooleanParameterToLower(string expression)
        {
            expression = expression.Replace("True", "true");
            expression = expression.Replace("False", "false");

            return expression;
        }

        private static string BooleanParameterToUpper(string expression)
        {
            expression = expression.Replace("true", "True");
            expression = expression.Replace("false", "False");

            return expression;
        }
    }
}
