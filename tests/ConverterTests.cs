/*
 * Tests the single-file converter, its formulas and the checks on converter files. Each test
 * writes a data file into one shared folder with WriteDataFile and builds a converter from an XML
 * string through Load and Stream. It then runs PerformConversion for the component Drive1 and
 * reads the result back through a fresh data file object and Value.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverter.Exceptions;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// Data file at plug-in version 1.0.0 with a Drive node holding one entry per instruction
        /// the first test checks, an empty Sub node as Move target and an Axes array of two items.
        /// </summary>
        private const string DataFile =
            "<ComponentData><SimpleData Name=\"PlugInCreateVersion\" Value=\"1.0.0\"/><SimpleData Name=\"PlugInSaveVersion\" Value=\"1.0.0\"/>" +
            "<ComplexData Name=\"Drive\"><SimpleData Name=\"Mode\" Value=\"1\"/><SimpleData Name=\"Old\" Value=\"x\"/>" +
            "<SimpleData Name=\"Gone\" Value=\"y\"/><SimpleData Name=\"Speed\" Value=\"5\"/><SimpleData Name=\"DisplayValue\" Value=\"4\"/>" +
            "<SimpleData Name=\"Target\" Value=\"0\"/><SimpleData Name=\"Fallback\" Value=\"0\"/><SimpleData Name=\"Skipped\" Value=\"0\"/>" +
            "<ComplexData Name=\"Sub\"/><ArrayData Name=\"Axes\"><ComplexData Name=\"Item0\"><SimpleData Name=\"Gain\" Value=\"1\"/></ComplexData>" +
            "<ComplexData Name=\"Item1\"><SimpleData Name=\"Gain\" Value=\"2\"/></ComplexData></ArrayData></ComplexData></ComponentData>";

        /// <summary>
        /// Its name Drive1 selects Drive1.xml through the $(ComponentName) pattern in Load, and its
        /// family name Test turns the Copy destination into Backup/Test.xml.
        /// </summary>
        private static readonly FCTComponent Component = new FCTComponent { Name = "Drive1", DeviceFamilyName = "Test", PluginVersion = "V1.0.0" };

        [Fact]
        public void InstructionsAndFileOperationsConvertTheDataFile()
        {
            // The expected values trace through these steps. Double refers to Later, which only
            // the later Insert adds, yet 42 (21 * 2) is expected, and Half and DisplayValue then
            // expect 21 and 43. Max expects 6 from the Speed of 5 before the last SetValue triples
            // Speed to 15. Target copies 5, so the condition 5 > 100 is false and Skipped keeps 0.
            var converter = Load(
                "<FileOperations><Copy Source=\"$(ComponentName).xml\" Destination=\"Backup/$(DeviceFamilyName).xml\"/></FileOperations>" +
                "<Instructions>" +
                "<Insert Node=\"Drive\"><SimpleData Name=\"Double\" Value=\"{Drive.Later} * 2\"/>" +
                "<ComplexData Name=\"Limits\"><!-- limits --><SimpleData Name=\"Max\" Value=\"{Drive.Speed} + 1\"/></ComplexData>" +
                "<ArrayData Name=\"Slots\" Count=\"2\"><!-- slot --><ComplexData Name=\"Slot\"><SimpleData Name=\"On\" Value=\"True\"/></ComplexData></ArrayData><SimpleData Name=\"Half\" Value=\"0\"/></Insert>" +
                "<SetValue Node=\"Drive.Half\" Value=\"{Drive.Double} / 2\"/>" +
                "<SetValue Node=\"Drive.DisplayValue\" Value=\"{Drive.Double} + 1\"/>" +
                "<Insert Node=\"Drive\"><SimpleData Name=\"Later\" Value=\"21\"/></Insert>" +
                "<Move Node=\"Drive.Old\" Target=\"Drive.Sub.Moved\"/>" +
                "<Remove Node=\"Drive.Gone\"/>" +
                "<Rename Node=\"Drive.Mode\" NewName=\"OperatingMode\"/>" +
                "<Map Node=\"Drive.OperatingMode\"><Mapping From=\"1\" To=\"Position\"/></Map>" +
                "<Array Node=\"Drive.Axes\" Count=\"2\"><SetValue Node=\"Gain\" Value=\"{Drive.Speed} * 10\"/></Array>" +
                "<ArrayInsert Node=\"Drive.Axes\" InsertIndex=\"1\"><ComplexData Name=\"Item1\"><SimpleData Name=\"Gain\" Value=\"9\"/></ComplexData></ArrayInsert>" +
                "<CopyValue Node=\"Drive.Target\" Source=\"Drive.Speed\"/>" +
                "<CopyValue Node=\"Drive.Fallback\" Source=\"Drive.Missing\" Default=\"7\"/>" +
                "<SetValue Node=\"Drive.Speed\" Value=\"{Drive.Speed} * 3\"/>" +
                "<SetValue Node=\"Drive.Skipped\" Value=\"1\" Condition=\"{Drive.Target} &gt; 100\"/>" +
                "</Instructions>");
            var folder = WriteDataFile(DataFile);

            Assert.True(converter.PerformConversion(Component, folder));

            var file = new FCTComponentDataFile(Path.Combine(folder.FullName, "Drive1.xml"));
            Assert.Equal("42", Value(file, "Drive.Double"));
            Assert.Equal("21", Value(file, "Drive.Half"));
            Assert.Equal("43", Value(file, "Drive.DisplayValue"));
            Assert.Equal("6", Value(file, "Drive.Limits.Max"));
            Assert.Equal("True", Value(file, "Drive.Slots.Slot1.On"));
            Assert.Equal("x", Value(file, "Drive.Sub.Moved"));
            Assert.Throws<DataElementNotFoundException>(() => file.GetDataElement("Drive.Gone"));
            Assert.Equal("Position", Value(file, "Drive.OperatingMode"));
            // Array sets both original items to 5 * 10 = 50, then ArrayInsert puts a new Item1
            // with Gain 9 at index 1, so the former Item1 is expected under the name Item2.
            Assert.Equal(new[] { "50", "9", "50" }, new[] { 0, 1, 2 }.Select(i => Value(file, "Drive.Axes.Item" + i + ".Gain")));
            Assert.Equal("5", Value(file, "Drive.Target"));
            // The source Drive.Missing does not exist, so the Default of 7 is expected instead of
            // an error.
            Assert.Equal("7", Value(file, "Drive.Fallback"));
            Assert.Equal("15", Value(file, "Drive.Speed"));
            Assert.Equal("0", Value(file, "Drive.Skipped"));
            // Both version entries move from 1.0.0 to the converter's TargetVersion V1.1. and read
            // back as V1.1.0.
            Assert.Equal("V1.1.0", file.PlugInCreateVersion.ToString());
            Assert.Equal("V1.1.0", file.PlugInSaveVersion.ToString());
            Assert.True(File.Exists(Path.Combine(folder.FullName, "Backup", "Test.xml")));

            // WriteDataFile wipes the folder, so this run starts from a file without the
            // PlugInSaveVersion entry. A converter with no instructions still succeeds, and that
            // entry is expected to stay absent rather than be added.
            folder = WriteDataFile(DataFile.Replace("<SimpleData Name=\"PlugInSaveVersion\" Value=\"1.0.0\"/>", string.Empty));
            Assert.True(Load(string.Empty).PerformConversion(Component, folder));
            Assert.Null(new FCTComponentDataFile(Path.Combine(folder.FullName, "Drive1.xml")).PlugInSaveVersion);
        }

        [Fact]
        public void AFailingInstructionOrFormulaLeavesTheFileUnsaved()
        {
            // The same folder and file serve all three conversions below, so the final text
            // comparison shows that none of the failed runs wrote to the file.
            var folder = WriteDataFile(DataFile);
            var converter = Load("<Instructions><Remove Node=\"Drive.Missing\"/><SetValue Node=\"Drive.Speed\" Value=\"8\"/></Instructions>");

            // Remove on a missing node fails, and only that one error is expected, so the SetValue
            // after it records nothing of its own.
            Assert.False(converter.PerformConversion(Component, folder));
            Assert.Equal("Remove", converter.ConversionErrors.Keys.Single().Name);
            Assert.IsType<DataElementNotFoundException>(converter.ConversionErrors.Values.Single());

            converter = Load("<Instructions><Insert Node=\"Drive\"><SimpleData Name=\"Double\" Value=\"{Drive.Never} * 2\"/></Insert></Instructions>");
            Assert.False(converter.PerformConversion(Component, folder));
            Assert.IsType<ExpressionNotSolvableException>(converter.ConversionErrors.Values.Single());
            Assert.Equal(DataFile, File.ReadAllText(Path.Combine(folder.FullName, "Drive1.xml")));

            // The pattern resolves to Other.xml, which the folder lacks, so this run is expected
            // to fail at its preconditions.
            Assert.False(converter.PerformConversion(new FCTComponent { Name = "Other" }, folder));
            Assert.Contains("Preconditions_ComponentFileNotFound", converter.PreconditionErrors.Values);
        }

        [Fact]
        public void FormulasResolvePlaceholdersAndFunctions()
        {
            var file = new FCTComponentDataFile(Path.Combine(WriteDataFile(DataFile).FullName, "Drive1.xml"));

            Assert.Equal("11", new Formula("{Drive.Speed} * 2 + 1", file).Evaluate());
            Assert.Equal("True", new Formula("{Drive.Speed} == 5", file).Evaluate());
            // With Drive given after the expression, the bare placeholder {DisplayValue} is
            // expected to resolve under Drive (4 * 3 = 12), and {Parent.Speed} to reach
            // Drive.Speed (5 + 4 = 9).
            Assert.Equal("12", new Formula("{DisplayValue} * 3", "Drive", "X", file).Evaluate());
            Assert.Equal("9", new Formula("{Parent.Speed} + 4", "Drive", "X", file).Evaluate());
            Assert.Equal("a b", new Formula("ToString(a b)", file).Evaluate());
            // A value and a factor after a semicolon are expected to give their product: 12.7 and
            // 10 give 127, 2.3 and 100 give 230.
            Assert.Equal("127", new Formula("12.7;10", file).Evaluate());
            Assert.Equal("230", new Formula("2.3;100", file).Evaluate());
            Assert.Equal("36632", new Formula("GetMountingKit(1001, 2001, 11, 1, false)", file).Evaluate());
            Assert.Equal("115348", new Formula("GetMountingKitConnectionShaft(1001, 2001, 11, 1, true)", file).Evaluate());
            Assert.Equal("6", new Formula("GetMountingKit(1001, 2001, 11, 2, false)", file).Evaluate());

            // The two files differ only in the controller description, so the pair of expectations
            // fixes which description counts as classic.
            var classic = new FCTComponentDataFile(Path.Combine(WriteDataFile(TestArchive.DataFile("CMMP-AS-C2-3A")).FullName, "Drive1.xml"));
            Assert.Equal("True", new Formula("IsClassicController", classic).Evaluate());
            var modern = new FCTComponentDataFile(Path.Combine(WriteDataFile(TestArchive.DataFile("CMMP-AS-C2-3A-M3")).FullName, "Drive1.xml"));
            Assert.Equal("False", new Formula("IsClassicController", modern).Evaluate());
        }

        [Fact]
        public void ConverterFilesAreChecked()
        {
            // This file lacks DataFilePattern, has a BaseVersion without the leading V and holds
            // an unknown child. At least three validation errors are expected, so the check
            // gathers several problems instead of stopping at the first.
            var invalid = Assert.Throws<InvalidConverterFileException>(() => new Converter(Stream(
                "<Converter Version=\"1.1\" DeviceFamilyName=\"Test\" BaseVersion=\"1.0\" TargetVersion=\"V1.1.\"><Unknown/></Converter>")));
            Assert.True(invalid.ValidationErrors.Count >= 3);

            var version = Assert.Throws<InvalidConverterFileVersionException>(() => new Converter(Stream(
                "<Converter Version=\"1.0\" DeviceFamilyName=\"Test\" BaseVersion=\"V1.0.\" TargetVersion=\"V1.1.\" DataFilePattern=\"x.xml\"/>")));
            Assert.Equal("1.0", version.ConverterFileVersion);
        }

        /// <summary>
        /// Wraps instructions in a version 1.1 converter for the family Test from V1.0. to V1.1.;
        /// an empty string gives a converter with nothing to do.
        /// </summary>
        private static Converter Load(string content)
        {
            return new Converter(Stream("<Converter Version=\"1.1\" DeviceFamilyName=\"Test\" BaseVersion=\"V1.0.\" TargetVersion=\"V1.1.\" DataFilePattern=\"$(ComponentName).xml\">" + content + "</Converter>"));
        }

        private static Stream Stream(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Deletes and recreates the same Component folder on every call, so any earlier data file
        /// and backup is gone; the file name Drive1.xml matches the component Drive1.
        /// </summary>
        private static DirectoryInfo WriteDataFile(string content)
        {
            var folder = new DirectoryInfo(Path.Combine(TestArchive.Folder, "Component"));
            if (folder.Exists)
            {
                folder.Delete(true);
            }
            folder.Create();
            File.WriteAllText(Path.Combine(folder.FullName, "Drive1.xml"), content);
            return folder;
        }

        /// <summary>
        /// Reads the Value attribute of the element at a dotted path; for a missing element
        /// GetDataElement throws, as the Gone check shows.
        /// </summary>
        private static string Value(FCTComponentDataFile file, string path)
        {
            return file.GetDataElement(path).Attributes["Value"].InnerText;
        }
    }
}
