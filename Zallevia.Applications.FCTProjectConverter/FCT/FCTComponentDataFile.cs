using System;
using System.Globalization;
using System.Xml;
using Zallevia.Applications.FCTProjectConverter.Exceptions;
using Version = Zallevia.Applications.FCTProjectConverter.Classes.Version;

namespace Zallevia.Applications.FCTProjectConverter.FCT
{
	public class FCTComponentDataFile
	{
		public Version PlugInCreateVersion
		{
			get
			{
				var pluginCreateNode = GetDataElement("PlugInCreateVersion");
				var versionString = string.Empty;
				if (pluginCreateNode != null && pluginCreateNode.Attributes != null)
				{
					versionString = pluginCreateNode.Attributes["Value"].InnerText;	
				}
				return new Version(String.Format(CultureInfo.InvariantCulture, "V{0}", versionString));
			}
			set
			{
				var pluginCreateNode = GetChildNodeByName(XmlDocument.DocumentElement, "PlugInCreateVersion");
                if (pluginCreateNode != null && pluginCreateNode.Attributes != null)
				{
                    pluginCreateNode.Attributes["Value"].InnerText =
                        String.Format(CultureInfo.InvariantCulture, "{0}.{1}.0", value.Major, value.Minor);
				}				
			}
		}

        public Version PlugInSaveVersion
        {
            get
            {
                var pluginSaveNode = GetChildNodeByName(XmlDocument.DocumentElement, "PlugInSaveVersion");
                if (pluginSaveNode != null && pluginSaveNode.Attributes != null)
                {
                    return new Version(String.Format(CultureInfo.InvariantCulture, "V{0}", pluginSaveNode.Attributes["Value"].InnerText));
                }
                else
                {
                    return null;
                }
            }
            set
            {
                var pluginSaveNode = GetChildNodeByName(XmlDocument.DocumentElement, "PlugInSaveVersion");
                if (pluginSaveNode != null && pluginSaveNode.Attributes != null)
                {
                    pluginSaveNode.Attributes["Value"].InnerText =
                        String.Format(CultureInfo.InvariantCulture, "{0}.{1}.0", value.Major, value.Minor);
                }
            }
        }

        public string DataFileName { get; private set; }
	    protected XmlDocument XmlDocument { get; set; }

        public FCTComponentDataFile(string dataFileName)
		{
			DataFileName = dataFileName;
			XmlDocument = new XmlDocument();
			XmlDocument.Load(DataFileName);
		}

		/// <summary>
		/// Save the data file to a different location
		/// </summary>
		/// <param name="dataFileName">Name of the data file with path.</param>
		public void Save(string dataFileName)
		{
			XmlDocument.Save(dataFileName);
		}

		/// <summary>
		/// Save the data file.
		/// </summary>
		public void Save()
		{
			XmlDocument.Save(DataFileName);
		}

		/// <summary>
		/// Loads a not unique or unique XML element by its not unique or unique complete location.
		/// </summary>
		/// <param name="elementPath">The element path and name. If the value is string.Empty, the root element of the FCT component file will be returned</param>
		/// <returns>An XML element</returns>
		public XmlNode GetDataElement(string elementPath)
		{
			XmlNode dataElement = XmlDocument.DocumentElement;

		    if (!string.IsNullOrEmpty(elementPath))
			{
				var elems = elementPath.Split('.');
				for (int i = 0; i < elems.Length; i++)
				{
					dataElement = GetChildNodeByName(dataElement, elems[i]);
					if (dataElement == null)
					{
						throw new DataElementNotFoundException(elems[i], elementPath);
					}
				}
			}
			return dataElement;
		}

		/// <summary>
		/// Gets a child FCT XML element node by its name.
		/// Only non unique element path and names will be found!
		/// </summary>
		/// <param name="rootNode">An FCT XML element node.</param>
		/// <param name="name">The name of a child element node.</param>
		/// <returns>An FCT XML element node.</returns>
		public static XmlNode GetChildNodeByName(XmlNode rootNode, string name)
		{
			foreach (XmlNode childNode in rootNode.ChildNodes)
			{
				if (childNode.Attributes != null && childNode.Attributes["Name"] != null)
				{
					var nodeName = childNode.Attributes["Name"].InnerText;
					if (nodeName == name)
					{
						return childNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the root node name of a data element.
		/// Useful for error messages, etc.
		/// </summary>
		/// <param name="node">The data element with unknown location.</param>
		/// <returns>A string with the element path of the data element.</returns>
		public string GetRootNodeName(XmlNode node)
		{
			var path = string.Empty;
			if (node.Attributes != null && node.Attributes["Name"] != null)
			{
				var nodeName = node.Attributes["Name"].InnerText;
                var parentNodeName = GetRootNodeName(node.ParentNode);
				if (string.Compare(parentNodeName, string.Empty, StringComparison.Ordinal) != 0)
				{
                    path = parentNodeName + "." + nodeName;
				}
				else
				{
					path = nodeName;
				}	
			}

			return path;
		}

		/// <summary>
		/// Creates a SimpleData element in an FCT component XML data file. 
		/// </summary>
		/// <param name="name">Name of the element.</param>
		/// <param name="value">The value of the element.</param>
		/// <returns>An FCT XML element node.</returns>
		public XmlNode CreateSimpleData(string name, string value)
		{
			var nameSpace = string.Empty;
			if (XmlDocument.DocumentElement != null)
			{
				nameSpace = XmlDocument.DocumentElement.NamespaceURI;
			}

			XmlAttribute nameNode = XmlDocument.CreateAttribute("Name");
			nameNode.InnerText = name;

			XmlAttribute valueNode = XmlDocument.CreateAttribute("Value");
			valueNode.InnerText = value;

			XmlElement newDataElement = XmlDocument.CreateElement("SimpleData", nameSpace);
			newDataElement.Attributes.Append(nameNode);
			newDataElement.Attributes.Append(valueNode);
			return newDataElement;
		}

		public XmlNode CreateComplexData(string name)
		{
			var nameSpace = string.Empty;
			if (XmlDocument.DocumentElement != null)
			{
				nameSpace = XmlDocument.DocumentElement.NamespaceURI;
			}

			XmlAttribute nameNode = XmlDocument.CreateAttribute("Name");
			nameNode.InnerText = name;

			XmlElement newDataElement = XmlDocument.CreateElement("ComplexData", nameSpace);
			newDataElement.Attributes.Append(nameNode);
			return newDataElement;
		}

		public XmlNode CreateArrayData(string name)
		{
			var nameSpace = string.Empty;
			if (XmlDocument.DocumentElement != null)
			{
				nameSpace = XmlDocument.DocumentElement.NamespaceURI;
			}

			XmlAttribute nameNode = XmlDocument.CreateAttribute("Name");
			nameNode.InnerText = name;

			XmlElement newDataElement = XmlDocument.CreateElement("ArrayData", nameSpace);
			newDataElement.Attributes.Append(nameNode);
			return newDataElement;
		}
	}
}
