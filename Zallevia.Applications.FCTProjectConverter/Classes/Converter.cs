/*
 * Loads a converter definition from XML and applies it to one component data file at a time. The
 * constructor validates the stream against an embedded schema, rewinds it, reads the root
 * attributes into ConverterInfo, and builds ordered lists of precondition, file-operation and
 * instruction nodes. PerformConversion then finds the component's data file and runs four stages
 * in order: fail preconditions, instructions, formula evaluation with saving, and file operations.
 * Each stage records failures in PreconditionErrors or ConversionErrors, keyed by the XML node
 * concerned, and a failed stage stops the later ones. EvaluationExpressions is static, so every
 * Converter instance shares one dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using Zallevia.Applications.FCTProjectConverter.Exceptions;
using Zallevia.Applications.FCTProjectConverter.FCT;
using Zallevia.Applications.FCTProjectConverter.FileOperationNodes;
using Zallevia.Applications.FCTProjectConverter.InstructionNodes;
using Zallevia.Applications.FCTProjectConverter.PreconditionNodes;

namespace Zallevia.Applications.FCTProjectConverter.Classes
{
    /// <summary>
    /// A converter that is loaded from a converter file and applied to component data files.
    /// </summary>
    public class Converter
    {
        /// <summary>
        /// The pattern of the data file name the converter is applied to.
        /// </summary>
        private readonly string dataFilePattern;

        /// <summary>
        /// Raised while the instructions are applied.
        /// </summary>
        public event EventHandler<ProgressEventArgs> Progress;

        /// <summary>
        /// The information about the converter.
        /// </summary>
        public ConverterInfo Info
        {
            get;
            private set;
        }

        /// <summary>
        /// The preconditions that failed during the last conversion.
        /// </summary>
        public Dictionary<XmlNode, string> PreconditionErrors
        {
            get;
            private set;
        }

        /// <summary>
        /// The errors that occurred during the last conversion.
        /// </summary>
        public Dictionary<XmlNode, Exception> ConversionErrors
        {
            get;
            private set;
        }

        /// <summary>
        /// The expressions that have to be evaluated after the instructions were applied.
        /// </summary>
        public static Dictionary<string, Formula> EvaluationExpressions
        {
            // Shared by all instances: each constructor replaces it with a new dictionary, and
            // ConvertFile clears it. Only one conversion can use it at a time.
            get;
            private set;
        }

        /// <summary>
        /// Loading only adds FailPreconditionNode entries, and EvaluatePreconditions skips any
        /// other type.
        /// </summary>
        private readonly List<PreconditionNode> converterPreconditions = new List<PreconditionNode>();
        private readonly List<FileOperationNode> converterFileOperations = new List<FileOperationNode>();
        private readonly List<InstructionNode> converterInstructions = new List<InstructionNode>();
        /// <summary>
        /// Filled by both the schema read and the validating reader through the same handler;
        /// cleared at the start of each validation.
        /// </summary>
        private readonly List<string> validationErrors = new List<string>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="converterStream">The stream of the converter file.</param>
        public Converter(Stream converterStream)
        {
            // Validation reads the stream to its end and seeks back to position 0, so Load sees
            // the whole file again. The stream must therefore be seekable.
            ValidateConverterFile(converterStream);

            var converterFile = new XmlDocument();
            // With no resolver, the load does not fetch external DTDs or entities that the file
            // refers to.
            converterFile.XmlResolver = null;
            converterFile.Load(converterStream);

            if (converterFile.DocumentElement == null)
            {
                throw new InvalidConverterFileException("The converter file has an invalid format!");
            }

            // The pattern may contain the "$(ComponentName)" placeholder, which PerformConversion
            // replaces for each component.
            dataFilePattern = converterFile.DocumentElement.Attributes["DataFilePattern"].InnerText;

            // LoadConverterInfo checks the converter file version and throws before any nodes are
            // loaded. An unsupported file therefore leaves the node lists empty.
            LoadConverterInfo(converterFile);
            LoadPreconditions(converterFile);
            LoadFileOperations(converterFile);
            LoadConverterInstructions(converterFile);

            // These dictionaries are created once per converter and then reused, because
            // PerformConversion clears them instead of replacing them.
            PreconditionErrors = new Dictionary<XmlNode, string>();
            ConversionErrors = new Dictionary<XmlNode, Exception>();
            EvaluationExpressions = new Dictionary<string, Formula>();
        }

        private void ValidatingReader_ValidationEventHandler(object sender, ValidationEventArgs args)
        {
            // Each entry joins the message and the line number from the exception with a single
            // space.
            validationErrors.Add(string.Concat(args.Message, " ", args.Exception.LineNumber));
        }

        /// <summary>
        /// Converts the data file of the given component.
        /// </summary>
        /// <param name="component">The component to be converted.</param>
        /// <param name="componentDirectory">The directory that holds the component data file.</param>
        /// <returns>True, if the conversion succeeded without errors.</returns>
        public bool PerformConversion(FCTComponent component, DirectoryInfo componentDirectory)
        {
            // For example, the pattern "$(ComponentName).xml" and the component name "Axis1" give
            // "Axis1.xml" inside the component directory.
            var dataFileName = dataFilePattern.Replace("$(ComponentName)", component.Name);
            var dataFilePath = Path.Combine(componentDirectory.FullName, dataFileName);

            // The converters are shared, so both error lists are cleared per conversion: after
            // PerformConversion returns they describe only this data file.
            PreconditionErrors.Clear();
            ConversionErrors.Clear();

            if (!File.Exists(dataFilePath))
            {
                // No converter node belongs to this failure, so a fresh empty XmlDocument serves
                // as the dictionary key. The value is a string identifier, not a message.
                PreconditionErrors.Add(new XmlDocument(), "Preconditions_ComponentFileNotFound");
                return false;
            }

            var fctDataFile = new FCTComponentDataFile(dataFilePath);

            // The stages must run in this order, and each false result ends the conversion. File
            // operations therefore run only after the data file has been converted and saved.
            if (!EvaluatePreconditions(fctDataFile))
            {
                return false;
            }

            if (!ConvertFile(fctDataFile))
            {
                return false;
            }

            if (!ApplyFileOperations(fctDataFile, component))
            {
                return false;
            }

            return true;
        }

        private bool EvaluatePreconditions(FCTComponentDataFile fctDataFile)
        {
            foreach (var precondition in converterPreconditions)
            {
                // Every Fail precondition is evaluated, not just those up to the first failure, so
                // callers see all reasons at once. A true result from Evaluate means the failure
                // condition holds.
                var failPrecondition = precondition as FailPreconditionNode;
                if (failPrecondition == null)
                {
                    continue;
                }

                if (failPrecondition.Evaluate(fctDataFile))
                {
                    PreconditionErrors.Add(failPrecondition.XmlPreconditionNode, failPrecondition.Reason);
                }
            }

            return PreconditionErrors.Count == 0;
        }

        private bool ApplyFileOperations(FCTComponentDataFile fctDataFile, FCTComponent component)
        {
            var succeeded = true;

            if (PreconditionErrors.Count == 0)
            {
                foreach (var fileOperation in converterFileOperations)
                {
                    // A failing operation does not stop the loop. Each exception is stored under
                    // its operation's node, and the method returns false if any operation threw.
                    try
                    {
                        fileOperation.Apply(fctDataFile, component);
                    }
                    catch (Exception ex)
                    {
                        ConversionErrors.Add(fileOperation.XmlFileOperationNode, ex);
                        succeeded = false;
                    }
                }
            }

            return succeeded;
        }

        private bool ConvertFile(FCTComponentDataFile fctDataFile)
        {
            // Cleared before the instructions run, so formulas left over from a previous data file
            // are not evaluated again.
            EvaluationExpressions.Clear();

            var converted = false;

            if (PreconditionErrors.Count == 0)
            {
                ApplyInstructions(fctDataFile);

                // The && short-circuits, so formulas are evaluated only when every instruction
                // succeeded. The file is saved only if all formulas are also solved; otherwise
                // nothing is written.
                if (ConversionErrors.Count == 0 && EvaluateExpressions(fctDataFile))
                {
                    // Both the create and the save version are stamped with the converter's target
                    // version, so the saved file reports that version.
                    fctDataFile.PlugInCreateVersion = Info.TargetVersion;
                    fctDataFile.PlugInSaveVersion = Info.TargetVersion;
                    fctDataFile.Save();
                    converted = true;
                }
            }

            return converted;
        }

        private void LoadConverterInfo(XmlDocument converterFile)
        {
            if (converterFile.DocumentElement == null)
            {
                throw new InvalidConverterFileException("The converter file has an invalid format!");
            }

            var converterFileVersion = converterFile.DocumentElement.Attributes["Version"].InnerText;
            var deviceFamilyName = converterFile.DocumentElement.Attributes["DeviceFamilyName"].InnerText;
            // The Version constructor throws if the attribute is not a well-formed version string
            // such as "2.1".
            var baseVersion = new Version(converterFile.DocumentElement.Attributes["BaseVersion"].InnerText);
            var targetVersion = new Version(converterFile.DocumentElement.Attributes["TargetVersion"].InnerText);

            // Info is assigned before the version check, because CheckConverterFileVersion reads
            // the version string from it.
            Info = new ConverterInfo(converterFileVersion, deviceFamilyName, baseVersion, targetVersion);

            CheckConverterFileVersion();
        }

        private void CheckConverterFileVersion()
        {
            // Only a format version equal to 1.1 is accepted. "1.1.0" fails on the part count,
            // "2.0" fails the comparison, and "1.01" passes because both parts parse to 1. A
            // non-numeric part makes int.Parse throw a FormatException rather than the version
            // exception.
            var versionParts = Info.ConverterFileVersion.Split('.');

            if (versionParts.Length != 2)
            {
                throw new InvalidConverterFileVersionException(Info.ConverterFileVersion);
            }

            var major = int.Parse(versionParts[0], CultureInfo.InvariantCulture);
            var minor = int.Parse(versionParts[1], CultureInfo.InvariantCulture);

            if (major != 1 || minor != 1)
            {
                throw new InvalidConverterFileVersionException(Info.ConverterFileVersion);
            }
        }

        private void ValidateConverterFile(Stream converterStream)
        {
            validationErrors.Clear();

            // The schema is embedded in the assembly as a manifest resource.
            var schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Zallevia.Applications.FCTProjectConverter.Resources.Schemata.FCTConverter.xsd");
            if (schemaStream == null)
            {
                // If the resource is missing, this entry is recorded and the method returns before
                // the stream is read or the error list is checked.
                validationErrors.Add("FCTConverter.xsd could not be found!");
                return;
            }

            // Errors in the schema itself are reported to the same handler, so they end up in the
            // same list as document errors.
            var schema = XmlSchema.Read(schemaStream, ValidatingReader_ValidationEventHandler);

            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.Schemas.Add(schema);
            settings.ValidationEventHandler += ValidatingReader_ValidationEventHandler;
            settings.IgnoreComments = true;

            var reader = XmlReader.Create(converterStream, settings);
            // The body is empty because reading the whole document is what triggers validation.
            // With a handler attached, errors are collected as events instead of being thrown.
            while (reader.Read())
            {
            }

            // Rewinds the stream so the XmlDocument in the constructor can load it from the start.
            converterStream.Seek(0L, SeekOrigin.Begin);

            if (validationErrors.Count > 0)
            {
                throw new InvalidConverterFileException(validationErrors);
            }
        }

        private void LoadPreconditions(XmlDocument converterFile)
        {
            // Only the first Preconditions element counts. If there is none, no preconditions are
            // loaded and all checks pass.
            var preconditionsNode = converterFile.GetElementsByTagName("Preconditions").Item(0);
            if (preconditionsNode == null)
            {
                return;
            }

            var childNodes = preconditionsNode.ChildNodes;
            for (var i = 0; i < childNodes.Count; i++)
            {
                var node = childNodes[i];
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                // Element names other than "Fail" are skipped without an error.
                switch (node.Name)
                {
                    case "Fail":
                        converterPreconditions.Add(new FailPreconditionNode(node));
                        break;
                }
            }
        }

        private void LoadFileOperations(XmlDocument converterFile)
        {
            var fileOperationsNode = converterFile.GetElementsByTagName("FileOperations").Item(0);
            if (fileOperationsNode == null)
            {
                return;
            }

            // Operations are kept in document order, which is the order ApplyFileOperations runs
            // them in. Unknown element names are ignored.
            foreach (XmlNode node in fileOperationsNode.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                switch (node.Name)
                {
                    case "Copy":
                        converterFileOperations.Add(new CopyFileOperationNode(node));
                        break;

                    case "Move":
                        converterFileOperations.Add(new MoveFileOperationNode(node));
                        break;

                    case "Delete":
                        converterFileOperations.Add(new DeleteFileOperationNode(node));
                        break;
                }
            }
        }

        private void LoadConverterInstructions(XmlDocument converterFile)
        {
            var instructionsNode = converterFile.GetElementsByTagName("Instructions").Item(0);
            if (instructionsNode == null)
            {
                return;
            }

            var childNodes = instructionsNode.ChildNodes;
            for (var i = 0; i < childNodes.Count; i++)
            {
                var node = childNodes[i];
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                // Each known element name maps to one instruction type. Document order is kept
                // because the instructions are applied in sequence against the same data file.
                switch (node.Name)
                {
                    case "Insert":
                        converterInstructions.Add(new InsertInstructionNode(node));
                        break;

                    case "Move":
                        converterInstructions.Add(new MoveInstructionNode(node));
                        break;

                    case "Remove":
                        converterInstructions.Add(new RemoveInstructionNode(node));
                        break;

                    case "Rename":
                        converterInstructions.Add(new RenameInstructionNode(node));
                        break;

                    case "Map":
                        converterInstructions.Add(new MapInstructionNode(node));
                        break;

                    case "Array":
                        converterInstructions.Add(new ArrayInstructionNode(node));
                        break;

                    case "ArrayInsert":
                        converterInstructions.Add(new ArrayInsertInstructionNode(node));
                        break;

                    case "CopyValue":
                        converterInstructions.Add(new CopyValueInstructionNode(node));
                        break;

                    case "SetValue":
                        converterInstructions.Add(new SetValueInstructionNode(node));
                        break;
                }
            }
        }

        private void ApplyInstructions(FCTComponentDataFile fctDataFile)
        {
            for (var i = 0; i < converterInstructions.Count; i++)
            {
                var instruction = converterInstructions[i];

                try
                {
                    instruction.Apply(fctDataFile);
                }
                catch (Exception ex)
                {
                    // A failing instruction is recorded under its node, and the loop continues, so
                    // one pass collects every instruction error. Later instructions still run
                    // against the partly changed file.
                    ConversionErrors.Add(instruction.XmlInstructionNode, ex);
                }

                if (Progress != null)
                {
                    // The percentage uses the index before the instruction is counted as done.
                    // With 4 instructions the reports are 0, 25, 50 and 75, so 100 is never
                    // reported.
                    var percentage = (double)i / converterInstructions.Count * 100d;
                    Progress(this, new ProgressEventArgs(percentage));
                }
            }
        }

        private bool EvaluateExpressions(FCTComponentDataFile fctDataFile)
        {
            // The method returns true only when this count reaches the number of formulas.
            var numSolvedExpressions = 0;

            foreach (var evaluationExpression in EvaluationExpressions)
            {
                var name = evaluationExpression.Key;
                var formula = evaluationExpression.Value;

                try
                {
                    // Each formula is evaluated with the whole shared dictionary passed in.
                    var result = formula.Evaluate(EvaluationExpressions);
                    numSolvedExpressions++;

                    result = Formula.PrepareExpression(result);
                    // Only a property of the stored Formula changes, not the dictionary itself, so
                    // the foreach enumeration stays valid. The solved text is kept in the
                    // dictionary that later Evaluate calls receive.
                    EvaluationExpressions[name].Expression = result;

                    // The solved value is appended as a new simple data element named
                    // DataNodeName, under the data element named RootNodeName.
                    var rootNode = fctDataFile.GetDataElement(EvaluationExpressions[name].RootNodeName);
                    rootNode.AppendChild(fctDataFile.CreateSimpleData(EvaluationExpressions[name].DataNodeName, result));
                }
                catch (Exception)
                {
                    // A failed formula has no converter node to use as a key. A simple data node
                    // holding its name and unsolved expression is created instead and never added
                    // to the document.
                    var errorNode = fctDataFile.CreateSimpleData(name, formula.Expression);
                    ConversionErrors.Add(errorNode, new ExpressionNotSolvableException(name));
                }
            }

            return numSolvedExpressions == EvaluationExpressions.Count;
        }

        /// <summary>
        /// The information about a converter.
        /// </summary>
        public class ConverterInfo : IComparable
        {
            /// <summary>
            /// The version of the converter file format.
            /// </summary>
            public string ConverterFileVersion
            {
                get;
                private set;
            }

            /// <summary>
            /// The name of the device family the converter belongs to.
            /// </summary>
            public string DeviceFamilyName
            {
                get;
                private set;
            }

            /// <summary>
            /// The version the converter converts from.
            /// </summary>
            public Version BaseVersion
            {
                get;
                private set;
            }

            /// <summary>
            /// The version the converter converts to.
            /// </summary>
            public Version TargetVersion
            {
                get;
                private set;
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public ConverterInfo(string converterFileVersion, string deviceFamilyName, Version baseVersion, Version targetVersion)
            {
                ConverterFileVersion = converterFileVersion;
                DeviceFamilyName = deviceFamilyName;
                BaseVersion = baseVersion;
                TargetVersion = targetVersion;
            }

            /// <summary>
            /// Compares the converter infos by their base version.
            /// </summary>
            public int CompareTo(object obj)
            {
                var other = obj as ConverterInfo;
                if (other == null)
                {
                    // A null or non-ConverterInfo argument makes this info sort after it.
                    return 1;
                }

                // Version compares component by component, so base version 1.2 sorts before 1.10.
                return BaseVersion.CompareTo(other.BaseVersion);
            }
        }
    }
}
