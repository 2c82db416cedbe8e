/*
 * Tests the project converter on archives that TestArchive writes: an outer zip with the project
 * XML and a nested TheProject.zip holding one data file per component. Opening an archive also
 * unpacks it into working folders under the system temp folder. A test then adds a conversion per
 * component with a target version and runs Convert or StartConversion. It reads the outcome from
 * the project, the per-component conversion entries or the saved archive.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using Xunit;
using Zallevia.Applications.FCTProjectConverter.Exceptions;
using Zallevia.Applications.FCTProjectConverter.FCT;
using Version = Zallevia.Applications.FCTProjectConverter.Classes.Version;

namespace Zallevia.Applications.FCTProjectConverter.Tests
{
    public class ProjectConverterTests
    {
        private const string Modern = "CMMP-AS-C2-3A-M3";
        private const string Classic = "CMMP-AS-C2-3A";

        [Fact]
        public void OpenArchiveReadsTheProject()
        {
            using (var converter = new ProjectConverter())
            {
                converter.OpenArchive(TestArchive.Create("Open", Modern, Classic));

                // Name, title, author, version and creation time come from the PROJECT element
                // that TestArchive writes, and the components follow the order of its DEVICE
                // entries.
                Assert.Equal("Open", converter.Project.Name);
                Assert.Equal("Line 4", converter.Project.Title);
                Assert.Equal("jdoe", converter.Project.Author);
                Assert.Equal("1.0.3", converter.Project.Version);
                Assert.Equal(new DateTime(2015, 3, 27, 10, 0, 0), converter.Project.CreationDate);
                Assert.Equal(new[] { "Axis1", "Axis2" }, converter.Project.Components.Select(c => c.Name));
                Assert.Equal("V2.0.0", converter.Project.Components[0].PluginVersion);
                Assert.Equal("CMMP-AS", converter.Project.Components[0].DeviceFamilyName);
            }
        }

        [Theory]
        [InlineData("NoZip")]
        [InlineData("NoProjectFile")]
        [InlineData("NoComponentZip")]
        [InlineData("NoComponentFolder")]
        public void OpenArchiveRejectsWhatIsNoFCTArchive(string fault)
        {
            // Each fault gets its own file, deleted first because File.Copy below does not
            // overwrite.
            var file = Path.Combine(TestArchive.Folder, fault + ".fct");
            File.Delete(file);
            if (fault == "NoZip")
            {
                File.WriteAllText(file, "no zip");
            }
            else
            {
                // Starts from a valid archive and breaks it. NoProjectFile drops the project XML,
                // and the other two drop the nested archive. NoComponentFolder then adds an empty
                // entry of the same name, so the nested archive is present but is no zip.
                File.Copy(TestArchive.Create("Valid", Modern), file);
                using (var zip = ZipFile.Open(file, ZipArchiveMode.Update))
                {
                    if (fault == "NoProjectFile")
                    {
                        zip.GetEntry("Valid.xml").Delete();
                    }
                    else
                    {
                        zip.GetEntry("TheProject.zip").Delete();
                    }
                    if (fault == "NoComponentFolder")
                    {
                        zip.CreateEntry("TheProject.zip").Open().Close();
                    }
                }
            }

            using (var converter = new ProjectConverter())
            {
                Assert.Throws<InvalidFCTArchiveException>(() => converter.OpenArchive(file));
                // A path that does not exist is expected to throw FileNotFoundException rather
                // than the archive exception.
                Assert.Throws<FileNotFoundException>(() => converter.OpenArchive(file + ".missing"));
            }
        }

        [Fact]
        public void ConvertersChainFromTheBaseVersion()
        {
            // Two embedded converters exist for the family, V2.0 -> V2.1 and V2.1 -> V3.0, the
            // same pair the About dialog test lists.
            var infos = ProjectConverter.ConverterInfos.Where(i => i.DeviceFamilyName == "CMMP-AS").ToList();
            Assert.Equal(2, infos.Count);

            using (var converter = new ProjectConverter())
            {
                // Targets chain from the component's version. V2.0.0 reaches V2.1 and, through it,
                // V3.0. V2.1.3 still starts at the V2.1 converter despite its third part. V3.0.0
                // has nothing left, and an unknown family gets nothing.
                Assert.Equal(new[] { "V2.1", "V3.0" }, converter.GetSupportedTargetVersions("CMMP-AS", new Version("V2.0.0")).Select(v => v.ToString()));
                Assert.Equal(new[] { "V3.0" }, converter.GetSupportedTargetVersions("CMMP-AS", new Version("V2.1.3")).Select(v => v.ToString()));
                Assert.Empty(converter.GetSupportedTargetVersions("CMMP-AS", new Version("V3.0.0")));
                Assert.Empty(converter.GetSupportedTargetVersions("CMXR", new Version("V2.0.0")));
                // A version ending in a dot, as targets are written, sorts before the same version
                // with a zero third part.
                Assert.True(new Version("V2.1.") < new Version("V2.1.0"));
            }
        }

        [Fact]
        public void ConversionsAreDefinedPerComponent()
        {
            using (var converter = new ProjectConverter())
            {
                var changes = 0;
                // Counts change events: three adds, one remove and one clear give the 5 expected
                // at the end. Adding axis1 a second time therefore still raises an event, while it
                // replaces the V2.1. target with V3.0.
                converter.ConversionListChanged += (s, e) => changes++;
                var axis1 = new FCTComponent { Name = "Axis1", DeviceFamilyName = "CMMP-AS", PluginVersion = "V2.0.0" };
                var axis2 = new FCTComponent { Name = "Axis2", DeviceFamilyName = "CMMP-AS", PluginVersion = "V2.0.0" };

                Assert.False(converter.HasConversions);
                converter.AddConversion(axis1, new Version("V2.1."));
                converter.AddConversion(axis1, new Version("V3.0."));
                converter.AddConversion(axis2, new Version("V2.1."));
                Assert.Equal("V3.0", converter.GetConversion(axis1).TargetVersion.ToString());
                Assert.True(converter.ContainsConversion(axis2));

                converter.RemoveConversion(axis2);
                Assert.False(converter.ContainsConversion(axis2));
                Assert.Null(converter.GetConversion(axis2));
                Assert.True(converter.HasConversions);

                converter.ClearConversions();
                Assert.False(converter.HasConversions);
                Assert.Equal(5, changes);
            }
        }

        [Fact]
        public void ConvertUpgradesComponentsAndSavesTheArchive()
        {
            var saved = Path.Combine(TestArchive.Folder, "Converted.fct");
            using (var converter = new ProjectConverter())
            {
                // Both components start at V2.0.0; the first goes to V3.0 through both converters,
                // the second only to V2.1.
                converter.OpenArchive(TestArchive.Create("Convert", Modern, Modern));
                var finished = false;
                var progress = 0.0;
                converter.Finished += (s, e) => finished = true;
                converter.Progress += (s, e) => progress = e.Progress;
                converter.AddConversion(converter.Project.Components[0], new Version("V3.0."));
                converter.AddConversion(converter.Project.Components[1], new Version("V2.1."));

                // Convert runs on the calling thread, so Finished and Progress have fired by the
                // time it returns.
                converter.Convert();

                Assert.True(finished);
                Assert.True(progress > 0);
                Assert.False(converter.HasErrors);
                // A successful run raises the last part of the project version by one, from 1.0.3
                // to 1.0.4.
                Assert.Equal("1.0.4", converter.Project.Version);
                converter.SaveArchive(saved);
                converter.CloseArchive();
            }

            using (var converter = new ProjectConverter())
            {
                converter.OpenArchive(saved);
                Assert.Equal("1.0.4", converter.Project.Version);
                Assert.Equal(new[] { "V3.0.0", "V2.1.0" }, converter.Project.Components.Select(c => c.PluginVersion));
            }
            var project = TestArchive.ReadEntry(saved, "Convert.xml");
            Assert.Matches("<DESCRIPTION />\\s*<HISTORY Changed=", project);
            var axis1 = ReadComponent(saved, "Axis1");
            // Axis1 passed both steps and holds Revision 30, the SafetyModule entry and save
            // version 3.0.0. Axis2 stopped at V2.1 with Revision 21 and no SafetyModule, so each
            // component gets only the steps up to its own target.
            Assert.Contains("Name=\"Revision\" Value=\"30\"", axis1);
            Assert.Contains("Name=\"SafetyModule\"", axis1);
            Assert.Contains("Name=\"PlugInSaveVersion\" Value=\"3.0.0\"", axis1);
            var axis2 = ReadComponent(saved, "Axis2");
            Assert.Contains("Name=\"Revision\" Value=\"21\"", axis2);
            Assert.DoesNotContain("SafetyModule", axis2);
        }

        [Fact]
        public void AFailingPreconditionRestoresTheComponent()
        {
            var saved = Path.Combine(TestArchive.Folder, "Failed.fct");
            using (var converter = new ProjectConverter())
            {
                converter.OpenArchive(TestArchive.Create("Classic", Classic));
                var component = converter.Project.Components[0];
                converter.AddConversion(component, new Version("V3.0."));

                converter.Convert();

                Assert.True(converter.HasErrors);
                Assert.Equal(new[] { "Preconditions_ClassicControllerNotSupported" }, converter.GetConversion(component).PreconditionErrors.Values);
                converter.SaveArchive(saved);
            }
            // Although the archive was saved, the data file equals the text TestArchive wrote and
            // the project XML keeps PlugInVersion V2.0.0 for the component.
            Assert.Equal(TestArchive.DataFile(Classic), ReadComponent(saved, "Axis1"));
            Assert.Contains("PlugInVersion=\"V2.0.0\"", TestArchive.ReadEntry(saved, "Classic.xml"));
        }

        [Fact]
        public void StartConversionRunsOnItsOwnThreadUntilFinished()
        {
            using (var converter = new ProjectConverter())
            using (var finished = new ManualResetEvent(false))
            {
                converter.OpenArchive(TestArchive.Create("Thread", Modern));
                var threads = 0;
                // Counts Progress events raised on a thread with the name the converter gives its
                // worker, showing they come from the conversion thread and not the test thread.
                converter.Progress += (s, e) => threads += Thread.CurrentThread.Name == "FCTProjectConverter" ? 1 : 0;
                converter.Finished += (s, e) => finished.Set();
                converter.AddConversion(converter.Project.Components[0], new Version("V2.1."));

                converter.StartConversion();

                // StartConversion returns at once, so the test waits up to ten seconds for
                // Finished before checking the new version.
                Assert.True(finished.WaitOne(10000));
                Assert.True(threads > 0);
                Assert.Equal("V2.1.0", converter.Project.Components[0].PluginVersion);
            }
        }

        [Fact]
        public void AbortConversionEndsARunningConversion()
        {
            using (var converter = new ProjectConverter())
            using (var blocked = new ManualResetEvent(false))
            {
                converter.OpenArchive(TestArchive.Create("Abort", Modern));
                var finished = false;
                var first = true;
                var progressAfterAbort = 0;
                converter.Finished += (s, e) => finished = true;
                // The first Progress event signals the test and then holds the conversion thread
                // for 30 seconds, so AbortConversion has to end a thread busy inside a handler.
                // Any later event counts as progress after the abort.
                converter.Progress += (s, e) =>
                {
                    if (first)
                    {
                        first = false;
                        blocked.Set();
                        Thread.Sleep(30000);
                    }
                    else
                    {
                        progressAfterAbort++;
                    }
                };
                converter.AddConversion(converter.Project.Components[0], new Version("V2.1."));
                converter.StartConversion();
                Assert.True(blocked.WaitOne(10000));

                var watch = System.Diagnostics.Stopwatch.StartNew();
                converter.AbortConversion();

                // Abort must return long before the 30-second sleep ends, and neither Finished nor
                // the version bump to 1.0.4 may happen.
                Assert.True(watch.ElapsedMilliseconds < 5000);
                Assert.False(finished);
                Assert.Equal("1.0.3", converter.Project.Version);

                // The shared converter no longer reports to the aborted one.
                using (var later = new ProjectConverter())
                {
                    later.OpenArchive(TestArchive.Create("AfterAbort", Modern));
                    later.AddConversion(later.Project.Components[0], new Version("V2.1."));
                    // A full conversion in a second instance; the else-branch above would count
                    // any of its Progress events that still reached the aborted instance's
                    // handler.
                    later.Convert();
                }
                Assert.Equal(0, progressAfterAbort);
            }
        }

        [Fact]
        public void EachComponentReportsOnlyItsOwnErrors()
        {
            using (var converter = new ProjectConverter())
            {
                converter.OpenArchive(TestArchive.Create("Errors", Modern, Modern, Classic, Modern));
                var components = converter.Project.Components;
                // At V2.1 without a Revision, the SetValue of V2.1 -> V3.0 fails for Axis1.
                components[0].PluginVersion = components[1].PluginVersion = "V2.1.0";
                // Deletes the data files of Axis2 and Axis4 from the working copy that OpenArchive
                // unpacked under the temp folder, so those conversions fail the file precondition
                // while the archive file stays whole.
                foreach (var missing in new[] { "Axis2", "Axis4" })
                {
                    File.Delete(Path.Combine(Path.GetTempPath(), "FCTProjectConverter", "Errors", "Hardware", "Zallevia", "CMMP-AS", missing, missing + ".xml"));
                }
                foreach (var component in components)
                {
                    converter.AddConversion(component, new Version("V3.0."));
                }

                converter.Convert();

                // Expected results: only Axis1 has a conversion error, naming Revision. Axis2 and
                // Axis4 have the missing-file precondition and no conversion errors, and Axis3 has
                // only the classic precondition. So no component shows the errors of another.
                var conversions = components.Select(converter.GetConversion).ToArray();
                Assert.Contains("Revision", conversions[0].ConversionErrors.Values.Single());
                Assert.Equal(new[] { "Preconditions_ComponentFileNotFound" }, conversions[1].PreconditionErrors.Values);
                Assert.Empty(conversions[1].ConversionErrors);
                Assert.Equal(new[] { "Preconditions_ClassicControllerNotSupported" }, conversions[2].PreconditionErrors.Values);
                Assert.Equal(new[] { "Preconditions_ComponentFileNotFound" }, conversions[3].PreconditionErrors.Values);
            }
        }

        [Fact]
        public void CloseArchiveRemovesTheTemporaryFolders()
        {
            var working = Path.Combine(Path.GetTempPath(), "FCTProjectConverter");
            using (var converter = new ProjectConverter())
            {
                converter.OpenArchive(TestArchive.Create("Close", Modern));
                // OpenArchive creates a working folder named after the project and a Backup_
                // folder beside it; CloseArchive is expected to delete both and drop the project.
                Assert.True(Directory.Exists(Path.Combine(working, "Close")));
                Assert.True(Directory.Exists(Path.Combine(working, "Backup_Close")));

                converter.CloseArchive();

                Assert.False(Directory.Exists(Path.Combine(working, "Close")));
                Assert.False(Directory.Exists(Path.Combine(working, "Backup_Close")));
                Assert.Null(converter.Project);
            }
        }

        /// <summary>
        /// Reads a component's data file from a saved archive by opening the nested TheProject.zip
        /// entry as a zip of its own, at the path Create used.
        /// </summary>
        private static string ReadComponent(string fctFile, string component)
        {
            using (var zip = ZipFile.OpenRead(fctFile))
            using (var inner = new ZipArchive(zip.GetEntry("TheProject.zip").Open()))
            using (var reader = new StreamReader(inner.GetEntry("Hardware/Zallevia/CMMP-AS/" + component + "/" + component + ".xml").Open()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
