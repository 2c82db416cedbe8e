/*
 * Delete operation read from a converter file, holding the file name taken from the node.
 */
using System;
using System.IO;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.FileOperationNodes
{
	class DeleteFileOperationNode : FileOperationNode
	{
		public string FileName { get; private set; }

		public DeleteFileOperationNode(XmlNode xmlFileOperationNode) : base(xmlFileOperationNode) 
		{
			// The Name attribute is required; without it this throws NullReferenceException when
			// the node is built.
			FileName = XmlFileOperationNode.Attributes["Name"].InnerText;
		}

		public override void ApplyFileOperation(FCTComponent component, DirectoryInfo componentDirectory)
		{
            throw new NotImplementedException("Therefor a rollback mechanism (or transactional file operations) is necessary.");
		}
	}
}
