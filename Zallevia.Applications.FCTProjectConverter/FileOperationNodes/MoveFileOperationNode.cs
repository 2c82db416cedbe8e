/*
 * Move operation read from a converter file, holding the Source and Destination paths taken from
 * the node.
 */
using System;
using System.IO;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.FileOperationNodes
{
	class MoveFileOperationNode : FileOperationNode
	{
		public string Source { get; private set; }
		public string Destination { get; private set; }

		public MoveFileOperationNode(XmlNode xmlFileOperationNode) : base(xmlFileOperationNode)
		{
			// Both attributes are required, and a missing one throws NullReferenceException; the
			// paths are stored with any $(...) placeholders unreplaced.
			Source = XmlFileOperationNode.Attributes["Source"].InnerText;
			Destination = XmlFileOperationNode.Attributes["Destination"].InnerText;	
		}

		public override void ApplyFileOperation(FCTComponent component, DirectoryInfo componentDirectory)
		{
            throw new NotImplementedException("Therefor a rollback mechanism (or transactional file operations) is necessary.");
		}
	}
}
