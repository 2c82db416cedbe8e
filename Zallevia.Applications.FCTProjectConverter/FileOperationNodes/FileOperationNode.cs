/*
 * Base for file operations read from a converter file. Apply evaluates the node's optional
 * Condition formula against a component data file. Unless the result is False or 0, it passes the
 * folder holding that data file to the subclass's ApplyFileOperation.
 */
using System.IO;
using System.Text;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.Classes;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.FileOperationNodes
{
	abstract class FileOperationNode
	{
		public XmlNode XmlFileOperationNode { get; protected set; }

		protected FileOperationNode(XmlNode xmlFileOperationNode)
		{
			XmlFileOperationNode = xmlFileOperationNode;
		}

		public void Apply(FCTComponentDataFile fctDataFile, FCTComponent component)
		{
			if (CheckCondition(fctDataFile))
			{
				// The component folder is the data file's parent directory, so operation paths are
				// relative to where the data file lies.
				var componentFolder = Directory.GetParent(fctDataFile.DataFileName);	
				ApplyFileOperation(component, componentFolder);
			}
		}

		public abstract void ApplyFileOperation(FCTComponent component, DirectoryInfo componentDirectory);

		protected static string SubstitutePlaceHolder(FCTComponent component, string rawString)
		{
			var fileString = new StringBuilder(rawString);
			// Placeholders are replaced literally and case-sensitively; e.g.
			// "$(ComponentName).xml" becomes "Motor1.xml" for a component named Motor1.
			fileString.Replace("$(DeviceFamilyName)", component.DeviceFamilyName);
			fileString.Replace("$(ComponentName)", component.Name);
			return fileString.ToString();
		}

		protected bool CheckCondition(FCTComponentDataFile fctDataFile)
		{
			bool execute = true;
			if (XmlFileOperationNode.Attributes["Condition"] != null)
			{
				var formulaString = XmlFileOperationNode.Attributes["Condition"].InnerText;
				formulaString = formulaString.Trim();
				// Line breaks in the environment's newline form are removed, so a multi-line
				// condition becomes one formula string.
				formulaString = formulaString.Replace(System.Environment.NewLine, string.Empty);
				var formula = new Formula(formulaString, fctDataFile);
				var formulaResult = formula.Evaluate();
				// Any result other than exactly "False" or "0" runs the operation, including
				// "false".
				if (formulaResult.Equals("False") || formulaResult.Equals("0"))
				{
					execute = false;
				}
			}
			return execute;
		}
	}
}
