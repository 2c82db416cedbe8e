/*
 * Loads an FCT project XML file, reads its root attributes and the HARDWARE entries into
 * FCTComponent objects, and writes it back. Callers change PluginVersion on the objects handed out
 * by Components. Save then copies each one into the matching HARDWARE entry, bumps the third
 * version part, stamps LastModification and adds a HISTORY entry after the first DESCRIPTION
 * element. It writes through a temporary .new file and rereads the document, which replaces every
 * component object with a new one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.Exceptions;

namespace Zallevia.Applications.FCTProjectConverter.FCT
{
    public class FCTProject
    {
        /// <summary>
        /// The loaded document; Save edits it in place and ReadProjectFile rebuilds the properties
        /// from it.
        /// </summary>
        private readonly XmlDocument fctProjectFile;
        private readonly List<FCTComponent> components;

        public string FileName { get; private set; }

        public string Name { get; private set; }

        public string Title { get; private set; }

        public string Author { get; private set; }

        public string Version { get; private set; }

        public DateTime CreationDate { get; private set; }

        /// <summary>
        /// Each call makes a new read-only wrapper over the same list, so its items are the live
        /// objects whose PluginVersion Save writes out; after a reload they are new objects.
        /// </summary>
        public ReadOnlyCollection<FCTComponent> Components
        {
            get { return new ReadOnlyCollection<FCTComponent>(components); }
        }

        public FCTProject(string projectFileName)
        {
            FileName = projectFileName;
            // Set from the file name here, then replaced by the root Name attribute when
            // ReadProjectFile runs.
            Name = Path.GetFileName(projectFileName);
            components = new List<FCTComponent>();

            // Load project/solution file
            fctProjectFile = new XmlDocument();
            // XmlDocument.Load throws on a missing file or malformed XML, and that exception
            // leaves the constructor unchanged.
            fctProjectFile.Load(projectFileName);
            ReadProjectFile(fctProjectFile);
        }

        /// <summary>
        /// Saves the instance of an <see cref="FCTProject" /> to the local file System.
        /// </summary>
        public void Save()
        {
            if (fctProjectFile.DocumentElement == null)
            {
                throw new InvalidConverterFileException("The project file has an invalid format!");
            }

            // Version number has to be incremented and a history node has to be added
            var rootElement = fctProjectFile.DocumentElement;

            #region Version
            
            var versionString = rootElement.GetAttribute("Version");
            var versionParts = versionString.Split('.');
            // The Version attribute needs at least three dot-separated parts with an integer third
            // part, otherwise this throws; only that part is incremented, e.g. "2.1.7" becomes
            // "2.1.8", and any fourth part is dropped.
            var buildNumber = int.Parse(versionParts[2], CultureInfo.InvariantCulture);
            rootElement.SetAttribute("Version", String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", versionParts[0], versionParts[1], ++buildNumber));
                
            // Set LastModification attribute
            var lastModificationDate = DateTime.Now;
            // Local time with seven fractional second digits and the UTC offset, in the form
            // yyyy-MM-ddTHH:mm:ss.fffffff+hh:mm.
            rootElement.SetAttribute(
                "LastModification",
                String.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd}T{0:HH:mm:ss.fffffffzzz}",
                              lastModificationDate));

            #endregion

            #region History Node

            // Takes the first DESCRIPTION element anywhere below the root; InsertAfter throws if
            // it is not a direct child of the root, and a null anchor makes the HISTORY node the
            // first child.
            var historyNodeAnchor = rootElement.GetElementsByTagName("DESCRIPTION")[0];
            var historyNode = CreateHistoryCommentNode(rootElement);
            rootElement.InsertAfter(historyNode, historyNodeAnchor);
            
            #endregion

            #region Device plugin version

            // Only the first HARDWARE element is updated; children without an attribute
            // collection, such as text or comment nodes, are skipped.
            var hardwareNode =  rootElement.GetElementsByTagName("HARDWARE")[0];
            foreach (XmlNode component in hardwareNode.ChildNodes)
            {
                if (null != component.Attributes)
                {
                    // Get new plugin version
                    var deviceInstance = component.Attributes["DeviceInstanceName"].InnerText;
                    // Matches DeviceInstanceName against FCTComponent.Name; with duplicate names
                    // the first component in the list wins.
                    var fctComponent = GetFCTComponentByName(deviceInstance);
                    component.Attributes["PlugInVersion"].InnerText = fctComponent.PluginVersion;
                }
            }

            #endregion

            // Save beside the file first, so a failing write leaves the project file as it was
            fctProjectFile.Save(FileName + ".new");
            // Between these two calls only the .new file holds the saved content.
            File.Delete(FileName);
            File.Move(FileName + ".new", FileName);

            // Update site project data object structure
            ReadProjectFile(fctProjectFile);
        }

        #region Private methods
        
        private void ReadProjectFile(XmlDocument projectFile)
        {
            // Clearing first makes a reload replace the components instead of appending to them.
            components.Clear();

            if (projectFile.DocumentElement == null)
            {
                throw new InvalidConverterFileException("The project file has an invalid format!");
            }

            var rootElement = projectFile.DocumentElement;

            // The Name, Title, Author, Version and Creation attributes are all required; a missing
            // one throws NullReferenceException.
            Name = rootElement.Attributes["Name"].InnerText;
            Title = rootElement.Attributes["Title"].InnerText;
            Author = rootElement.Attributes["Author"].InnerText;
            Version = rootElement.Attributes["Version"].InnerText;
            // Parsed with the invariant culture, so a value in another culture's date format
            // throws FormatException.
            CreationDate = DateTime.Parse(rootElement.Attributes["Creation"].InnerText, CultureInfo.InvariantCulture);

            foreach (XmlNode childNode in rootElement.ChildNodes)
            {
                // Unlike Save, every direct HARDWARE child of the root is read, not just the first
                // match.
                if (childNode.Name == "HARDWARE")
                {
                    foreach (XmlNode component in childNode.ChildNodes)
                    {
                        if (component.Attributes != null)
                        {
                            var fctComponent = new FCTComponent
                            {
                                Name = component.Attributes["DeviceInstanceName"].InnerText,
                                DeviceFamilyName = component.Attributes["DeviceFamily"].InnerText,
                                PluginVersion = component.Attributes["PlugInVersion"].InnerText
                            };
                            components.Add(fctComponent);
                        }
                    }
                }
            }
        }

        private FCTComponent GetFCTComponentByName(string componentName)
        {
            foreach (var fctComponent in Components)
            {
                if (fctComponent.Name == componentName)
                {
                    return fctComponent;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Builds, but does not insert, a HISTORY element in the root's namespace with today's date
        /// as yyyy-MM-dd, the current Windows user and a fixed topic.
        /// </summary>
        private  XmlElement CreateHistoryCommentNode(XmlElement rootElement)
        {
            var changedNode = fctProjectFile.CreateAttribute("Changed");
            changedNode.InnerText = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            
            var authorNode = fctProjectFile.CreateAttribute("Author");
            authorNode.InnerText = GetCurrentUser();
            
            var topicNode = fctProjectFile.CreateAttribute("Topic");
            topicNode.InnerText = "Converted by Zallevia FCT Project Converter";

            var history = fctProjectFile.CreateElement("HISTORY", rootElement.NamespaceURI);
            history.Attributes.Append(changedNode);
            history.Attributes.Append(authorNode);
            history.Attributes.Append(topicNode);

            return history;
        }

		private static string GetCurrentUser()
        {
        	if (WindowsIdentity.GetCurrent() != null)
        	{
        		var windowsIdentity = WindowsIdentity.GetCurrent();
                if (windowsIdentity != null)
                {
                    var windowsName = windowsIdentity.Name;
                    var lastIndexOf = windowsName.LastIndexOf("\\", StringComparison.Ordinal);
                    return windowsName.Substring(lastIndexOf + 1);
                }
                return "<unknown>";
        	}
            return string.Empty;
        }
        #endregion

    }
}
