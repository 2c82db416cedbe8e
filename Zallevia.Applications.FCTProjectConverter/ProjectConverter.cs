using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverter.Exceptions;
using Zallevia.Applications.FCTProjectConverter.FCT;
using Converter = Zallevia.Applications.FCTProjectConverter.Classes.Converter;
using Version = Zallevia.Applications.FCTProjectConverter.Classes.Version;
using Debug = System.Diagnostics.Debug;

namespace Zallevia.Applications.FCTProjectConverter
{
    /// <summary>
    /// This module is used to convert FCT projects to a higher version.
    /// It loads the converters from embedded resource streams and supports multiple
    /// conversion passes (e. g. 2.0 to 3.1 via 3.0).
    /// <code>
    /// P2.0 -&gt; P&gt;2.0
    /// P3.0 -&gt; P&gt;3.0
    /// P3.1 -&gt; P&gt;3.1
    ///                       \
    ///                        \
    /// P2.0 -&gt; P&gt;2.0 -&gt; P&gt;3.0 -&gt; P&gt;3.1
    ///                        / 
    ///                       /
    /// P3.0 -&gt; P&gt;3.0 -&gt; P&gt;3.1
    /// </code>
    /// </summary>
    public class ProjectConverter : IDisposable
    {
        public event EventHandler ConversionListChanged;
        public event EventHandler<ProgressEventArgs> Progress;
        public event EventHandler Finished;

        private static readonly List<Converter> Converters;
        private static readonly string WorkingDir;

        private FCTArchive currentArchive;
        private readonly Dictionary<string, Conversion> conversions;
        private FCTComponent currentComponent;
        private Thread converterThread;
        private int currentConversionIndex;
        private double currentConversionMaximumProgress;
        private int currentConversionSubIndex;

        static ProjectConverter()
        {
            WorkingDir = Path.Combine(Path.GetTempPath(), "FCTProjectConverter");

            // Working Dir is always created / recreated  
            if (Directory.Exists(WorkingDir))
            {
                // WorkingDir is shared by every instance, and anything left in it is deleted when
                // the type is first used.
                Directory.Delete(WorkingDir, true);
            }
            Directory.CreateDirectory(WorkingDir);

            // Load converter descriptors 
            Converters = new List<Converter>();
            Assembly assembly = Assembly.GetExecutingAssembly();
            string[] resourceNames = assembly.GetManifestResourceNames();
            foreach (string resourceName in resourceNames)
            {
                // Only resources whose name contains this text are loaded as converters.
                if (resourceName.Contains("Resources.Converters"))
                {
                    try
                    {
                        Stream resourceStream = assembly.GetManifestResourceStream(resourceName);
                        Converters.Add(new Converter(resourceStream));
                    }
                    catch (InvalidConverterFileException ex)
                    {
                        StringBuilder errors = new StringBuilder();
                        foreach (string error in ex.ValidationErrors)
                        {
                            errors.Append(error);
                            errors.Append("\n\n");
                        }
                        // Invalid converter files are skipped. Debug.Assert only reports this in
                        // debug builds, so in release builds the converter silently drops out of
                        // every chain.
                        Debug.Assert(false, string.Format(CultureInfo.InvariantCulture, "Invalid converter file '{0}':\n {1}", resourceName, errors));
                    }
                    catch (InvalidConverterFileVersionException ex)
                    {
                        Debug.Assert(false, string.Format(CultureInfo.InvariantCulture, "The converter file '{0}' has an unsupported version ({1}).", resourceName, ex.ConverterFileVersion));
                    }
                }
            }
        }

        public ProjectConverter()
        {
            conversions = new Dictionary<string, Conversion>();
        }

        /// <summary>
        /// Opens the specified file as archive. If there is a project inside the archive, it will 
        /// be loaded automatically.
        /// If another archive is already open it will be closed.
        /// </summary>
        /// <param name="fileName">The archive to open.</param>
        public void OpenArchive(string fileName)
        {
            // Opening a new archive closes the previous one first, so only one archive is ever
            // held.
            if (currentArchive != null)
            {
                CloseArchive();
            }

            CurrentArchiveFile = fileName;
            currentArchive = FCTArchive.Open(CurrentArchiveFile, WorkingDir);
        }

        /// <summary>
        /// Saves the currently open archive to the given file.
        /// </summary>
        /// <param name="fileName">Target file name</param>
        public void SaveArchive(string fileName)
        {
            // Requires an open archive. With none open, currentArchive is null and this throws.
            currentArchive.Save(fileName);
        }

        /// <summary>
        /// Closes the currently opened archive.
        /// </summary>
        public void CloseArchive()
        {
            // Requires an open archive. Calling it twice throws on the second call.
            currentArchive.Close();
            currentArchive = null;
        }

        /// <summary>
        /// The converted archive file. This is only set when an archive is opened.
        /// </summary>
        public string CurrentArchiveFile { get; private set; }

        /// <summary>
        /// The FCT project to be converted. This is null when there isn't an opened archive.
        /// </summary>
        public FCTProject Project
        {
            get { return currentArchive != null ? currentArchive.Project : null; }
        }

        /// <summary>
        /// Adds a conversion for the given components to the conversion stack. If there is already 
        /// a conversion for the same component this will be overwritten.
        /// <para>
        /// <b>Invariant: </b>If there is already a conversion on the stack, there must be an open archive.
        /// </para>
        /// </summary>
        /// <param name="component">The component for which a conversion should be added.</param>
        /// <param name="targetVersion">The target version of the conversion</param>
        public void AddConversion(FCTComponent component, Version targetVersion)
        {
            // Conversions are keyed by component name. Remove followed by Add replaces any
            // existing entry, and two components with the same name share one entry.
            conversions.Remove(component.Name);
            conversions.Add(component.Name, new Conversion(component, targetVersion));
            RaiseConversionListChangedEvent();
        }

        /// <summary>
        /// Removes a conversion for the given components from the conversion stack.
        /// <para>
        /// <b>Invariant: </b>If there is already a conversion on the stack, there must be an open archive.
        /// </para>
        /// </summary>
        /// <param name="component">The component for which a conversion should be removed.</param>
        public void RemoveConversion(FCTComponent component)
        {
            conversions.Remove(component.Name);
            RaiseConversionListChangedEvent();
        }

        /// <summary>
        /// Clears all conversions from the conversions stack.
        /// <para>
        /// <b>Invariant: </b>If there is already a conversion, there must be an open archive.
        /// </para>
        /// </summary>
        public void ClearConversions()
        {
            conversions.Clear();
            RaiseConversionListChangedEvent();
        }

        /// <summary>
        /// Returns the conversion for the given component.
        /// </summary>
        /// <param name="component">The component for which the conversion is returned.</param>
        /// <returns>The conversion (null if there is no conversion for this component).</returns>
        public Conversion GetConversion(FCTComponent component)
        {
            Conversion conversion;
            // TryGetValue leaves conversion null when the name is absent, which gives the
            // documented null result.
            conversions.TryGetValue(component.Name, out conversion);
            return conversion;
        }

        /// <summary>
        /// Checks if a conversion is present for the given component.
        /// </summary>
        /// <param name="component">The component to check.</param>
        /// <returns><c>true</c> if a conversion exists for this component.</returns>
        public bool ContainsConversion(FCTComponent component)
        {
            return conversions.ContainsKey(component.Name);
        }

        /// <summary>
        /// Gets a value indicating whether the conversion stack contains conversions.
        /// </summary>
        public bool HasConversions
        {
            get { return conversions.Count > 0; }
        }

        public bool HasErrors { get; private set; }

        /// <summary>
        /// Gets information about all converters.
        /// </summary>
        public static ReadOnlyCollection<Converter.ConverterInfo> ConverterInfos
        {
            get
            {
                List<Converter.ConverterInfo> result = new List<Converter.ConverterInfo>();
                foreach (Converter converter in Converters)
                {
                    result.Add(converter.Info);
                }
                return new ReadOnlyCollection<Converter.ConverterInfo>(result);
            }
        }

        /// <summary>
        /// Processes the conversion stack. For each conversion the conversion preconditions are first checked
        /// against the project. If all preconditions are fulfilled, the conversion starts otherwise the
        /// conversion stops before the conversion with the wrong precondition.
        /// </summary>
        public void Convert()
        {
            HasErrors = false;
            try
            {
                currentConversionIndex = 0;
                foreach (Conversion conversion in conversions.Values)
                {
                    currentComponent = conversion.Component;
                    // Incremented before PerformConversion so the index is already 1-based when
                    // progress events arrive.
                    currentConversionIndex++;
                    // The |= keeps HasErrors true once any component fails, and the loop still
                    // runs the remaining conversions.
                    HasErrors |= !(PerformConversion(conversion));
                }

                // Save the changes to the archive (save FCTProject.xml)
                currentArchive.Project.Save();

                // Finished is raised only after every conversion ran and the project was saved. An
                // interrupt skips both.
                if (Finished != null)
                {
                    Finished(this, EventArgs.Empty);
                }
            }
            catch (ThreadInterruptedException)
            {
            }
        }

        /// <summary>
        /// Starts the Conversion in its own thread. This is needed because the converter reports progress which
        /// needs to be send to the main thread. So a converter running in the main thread makes it impossible
        /// to update a progress bar.
        /// </summary>
        public void StartConversion()
        {
            // Each call creates a new thread and replaces the stored reference, so only the latest
            // thread can be aborted.
            converterThread = new Thread(Convert) {Name = "FCTProjectConverter"};
            converterThread.Start();
        }

        /// <summary>
        /// Aborts the conversion process.
        /// </summary>
        public void AbortConversion()
        {
            if (converterThread != null)
            {
                converterThread.Interrupt();
                // After Interrupt the thread gets one second to end on its own before it is
                // aborted.
                if (!converterThread.Join(1000))
                {
                    converterThread.Abort();
                }
                // Cleared so a second AbortConversion call does nothing.
                converterThread = null;
            }
        }

        /// <summary>
        /// Gets all the supported versions for a given start version.
        /// </summary>
        /// <param name="deviceFamilyName">The device family name (e. g. "PacosPneumatikCtrl").</param>
        /// <param name="baseVersion">The version (e. g. 3.0)</param>
        /// <returns>All supported versions for the given start version. Pass one of this target versions to the
        /// <see cref="AddConversion"/> method</returns>
        public ReadOnlyCollection<Version> GetSupportedTargetVersions(string deviceFamilyName, Version baseVersion)
        {
            List<Version> result = new List<Version>();
            foreach (Converter converter in GetConverterChain(deviceFamilyName, baseVersion))
            {
                result.Add(converter.Info.TargetVersion);
            }
            return new ReadOnlyCollection<Version>(result);
        }

        /// <summary>
        /// Gets a reference list of converters building a chain from a specific base to the target version.
        /// </summary>
        /// <param name="deviceFamilyName">The device family name (e. g. "PacosPneumatikCtrl").</param>
        /// <param name="baseVersion">The version (e. g. 3.0)</param>
        /// <returns>The list of converters</returns>
        private List<Converter> GetConverterChain(string deviceFamilyName, Version baseVersion)
        {
            List<Converter> result = new List<Converter>();
            foreach (Converter converter in Converters)
            {
                if ((converter.Info.DeviceFamilyName == deviceFamilyName) &&
                    (converter.Info.BaseVersion.Equals(baseVersion)))
                {
                    result.Add(converter);
                    // Depth-first recursion, so the chain lists converters from the base version
                    // upwards. If several converters share a base version, each branch is appended
                    // in turn. The converters must not form a version cycle, or this recursion
                    // never ends.
                    List<Converter> list = GetConverterChain(deviceFamilyName, converter.Info.TargetVersion);
                    if (list != null)
                    {
                        result.AddRange(list);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// The internal converting function which iterates through all converters and raises progress events.
        /// </summary>
        private bool PerformConversion(Conversion conversion)
        {
            List<Converter> converters =
                GetConverterChain(conversion.Component.DeviceFamilyName, new Version(conversion.Component.PluginVersion));
            // Each converter in the chain counts as 100 progress units, so e.Progress is taken on
            // a 0 to 100 scale per converter.
            currentConversionMaximumProgress = converters.Count * 100;
            currentConversionSubIndex = 0;
            bool result = true;

            for (int i = 0, count = converters.Count; i < count; i++)
            {
                currentConversionSubIndex++;

                Converter converter = converters[i];
                // Converters are static and shared by all instances, so the handler is detached on
                // every exit path, an interrupt or abort included. Otherwise handlers would pile up
                // across runs and report progress more than once.
                converter.Progress += converter_Progress;
                try
                {
                    // The chain can reach past the target version. This stops at the first converter
                    // whose base version is not below the target, which relies on the chain's
                    // ascending order.
                    if (converter.Info.BaseVersion < conversion.TargetVersion)
                    {
                        DirectoryInfo componentDir = currentArchive.GetComponentDirectory(conversion.Component);
                        if (!converter.PerformConversion(conversion.Component, componentDir))
                        {
                            // Break the conversion chain here 
                            conversion.AddPreconditionErrors(converter.PreconditionErrors);
                            conversion.AddConversionErrors(converter.ConversionErrors);
                            result = false;
                            break;
                        }
                    }
                    else
                    {
                        // We have reached our target version. Stop here.
                        break;
                    }
                }
                finally
                {
                    converter.Progress -= converter_Progress;
                }
            }

            // On success the version is written as, for example, "V3.1.0" for target 3.1. The
            // patch number is always 0.
            if (result)
            {
                // update the version number.
                conversion.Component.PluginVersion = string.Format(CultureInfo.InvariantCulture, "V{0}.{1}.0",
                                                           conversion.TargetVersion.Major,
                                                           conversion.TargetVersion.Minor);
            }
            else
            {
                // On failure the whole component is restored from the archive, discarding changes
                // already made by earlier converters in the chain.
                RestoreComponent(conversion.Component);
            }

            return result;
        }

        private void RaiseConversionListChangedEvent()
        {
            if (ConversionListChanged != null)
            {
                ConversionListChanged(this, EventArgs.Empty);
            }
        }

        private void converter_Progress(object sender, ProgressEventArgs e)
        {
            if (Progress != null)
            {
                // Worked example with two conversions, the second running, a chain of three
                // converters, the second converter reporting 50: maximumProgress = 200,
                // currentSubProgress = 50 + 100 = 150, progress = (150 / 300 + 1) * 100 = 150,
                // totalProgress = 150 / 200 * 100 = 75.
                double maximumProgress = conversions.Count * 100;
                double currentSubProgress = e.Progress + (currentConversionSubIndex - 1) * 100;
                // currentConversionIndex and currentConversionSubIndex are 1-based here, so
                // subtracting one counts only the finished steps before the current one.
                double progress = (currentSubProgress / currentConversionMaximumProgress + (currentConversionIndex - 1)) * 100;
                double totalProgress = (progress / maximumProgress) * 100;
                // This is raised on the converter thread, so UI handlers must marshal to their own
                // thread.
                Progress(this, new ProgressEventArgs(totalProgress, currentComponent));
            }
        }

        /// <summary>
        /// Restores the given component from the archive.
        /// </summary>
        /// <param name="fctComponent"></param>
        private void RestoreComponent(FCTComponent fctComponent)
        {
            currentArchive.RestoreComponent(fctComponent);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clean up Temp Dir.
                if (Directory.Exists(WorkingDir))
                {
                    // This deletes the shared working directory, including the files of any
                    // archive still open in another instance.
                    Directory.Delete(WorkingDir, true);
                }
            }
        }
    }
}
