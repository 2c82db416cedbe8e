/*
 * Writes the archives and data files that the converter and wizard tests read, all in one folder
 * under the system temp folder. Create packs data files from DataFile into an in-memory nested
 * zip. It then writes the outer archive file with the project XML and that nested zip, and
 * ReadEntry reads one entry of such a file back as text.
 */
using System;
using System.IO;
using System.IO.Compression;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zallevia.Applications.FCTProjectConverter.Tests
{
    /// <summary>
    /// Builds FCT archives and component data files in a temporary folder.
    /// </summary>
    internal static class TestArchive
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "FCTProjectConverterTests");

        /// <summary>
        /// Creates the folder before any test writes into it, whichever test runs first.
        /// </summary>
        static TestArchive()
        {
            Directory.CreateDirectory(Folder);
        }

        /// <summary>
        /// Builds a data file at version 2.0.0 whose only setting is the controller description in
        /// the nested Controller node, by which the tests choose a classic or modern controller.
        /// </summary>
        public static string DataFile(string controllerDescription)
        {
            return "<ComponentData>" +
                   "<SimpleData Name=\"PlugInCreateVersion\" Value=\"2.0.0\"/><SimpleData Name=\"PlugInSaveVersion\" Value=\"2.0.0\"/>" +
                   "<ComplexData Name=\"CmmpAs\"><ComplexData Name=\"Configuration\"><ComplexData Name=\"Controller\">" +
                   "<SimpleData Name=\"Description\" Value=\"" + controllerDescription + "\"/>" +
                   "</ComplexData></ComplexData></ComplexData></ComponentData>";
        }

        /// <summary>
        /// Writes an archive with one CMMP-AS component per given controller description, named Axis1, Axis2, ...
        /// </summary>
        public static string Create(string name, params string[] controllerDescriptions)
        {
            var hardware = string.Empty;
            var inner = new MemoryStream();
            // leaveOpen keeps the memory stream usable after the zip is disposed, and disposing it
            // writes the zip's central directory, so the bytes copied below form a complete
            // archive.
            using (var zip = new ZipArchive(inner, ZipArchiveMode.Create, true))
            {
                for (var i = 0; i < controllerDescriptions.Length; i++)
                {
                    var component = "Axis" + (i + 1);
                    hardware += "<DEVICE DeviceInstanceName=\"" + component + "\" DeviceFamily=\"CMMP-AS\" PlugInVersion=\"V2.0.0\"/>";
                    Write(zip, "Hardware/Zallevia/CMMP-AS/" + component + "/" + component + ".xml", DataFile(controllerDescriptions[i]));
                }
            }
            var project = "<PROJECT Name=\"" + name + "\" Title=\"Line 4\" Author=\"jdoe\" Version=\"1.0.3\" Creation=\"2015-03-27T10:00:00\">" +
                          "<DESCRIPTION/><HARDWARE>" + hardware + "</HARDWARE></PROJECT>";
            var file = Path.Combine(Folder, name + ".fct");
            // ZipFile.Open in Create mode fails on an existing file, so an archive from an earlier
            // run is deleted first.
            File.Delete(file);
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                Write(zip, name + ".xml", project);
                using (var entry = zip.CreateEntry("TheProject.zip").Open())
                {
                    entry.Write(inner.ToArray(), 0, (int)inner.Length);
                }
            }
            return file;
        }

        public static string ReadEntry(string zipFile, string entryName)
        {
            using (var zip = ZipFile.OpenRead(zipFile))
            using (var reader = new StreamReader(zip.GetEntry(entryName).Open()))
            {
                return reader.ReadToEnd();
            }
        }

        private static void Write(ZipArchive zip, string entryName, string text)
        {
            // Disposing the writer closes the entry stream, which a zip in Create mode needs
            // before the next entry can be created.
            using (var writer = new StreamWriter(zip.CreateEntry(entryName).Open()))
            {
                writer.Write(text);
            }
        }
    }
}
