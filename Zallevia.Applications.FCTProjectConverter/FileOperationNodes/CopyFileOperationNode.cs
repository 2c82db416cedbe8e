/*
 * File operation from a converter file that copies one file within a component folder, with Source
 * and Destination read from the node and resolved against that folder.
 */
using System.IO;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.FileOperationNodes
{
	class CopyFileOperationNode : FileOperationNode
	{
		public string Source { get; private set; }
		public string Destination { get; private set; }

		public CopyFileOperationNode(XmlNode xmlFileOperationNode) : base(xmlFileOperationNode) 
		{
			// Both attributes are required; a missing one throws NullReferenceException when the
			// node is built.
			Source = XmlFileOperationNode.Attributes["Source"].InnerText;
			Destination = XmlFileOperationNode.Attributes["Destination"].InnerText;	
		}

		public override void ApplyFileOperation(FCTComponent component, DirectoryInfo componentDirectory)
		{
			var source = SubstitutePlaceHolder(component, Source);
			var destination = SubstitutePlaceHolder(component, Destination);
			var fileToCopyPath = new FileInfo(Path.Combine(componentDirectory.FullName, source));
			var destinationPath = new FileInfo(Path.Combine(componentDirectory.FullName, destination));
			// The destination folder is created first because CopyTo fails when it is missing; an
			// existing destination file is overwritten.
			if (!destinationPath.Directory.Exists)
			{
				destinationPath.Directory.Create();
			}
			fileToCopyPath.CopyTo(destinationPath.FullName, true);
		}
	}
}
