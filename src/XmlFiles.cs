/*
 * An XmlDocument loaded from a file path or, when isstr is 1, from XML text, with XPath shortcuts.
 */
using System.Xml;

namespace QQFightClassLibrary
{
	public class XmlFiles : XmlDocument
	{
		private string _XmlFile;

		public string XmlFileName
		{
			get
			{
				return _XmlFile;
			}
			set
			{
				_XmlFile = value;
			}
		}

		public XmlFiles(string xmlFile)
		{
			XmlFileName = xmlFile;
			Load(xmlFile);
		}

		/// <summary>
		/// Any isstr other than 1 leaves the document empty and XmlFileName null.
		/// </summary>
		public XmlFiles(string xmlstr, int isstr)
		{
			if (isstr == 1)
			{
				LoadXml(xmlstr);
			}
		}

		public XmlNode FindNode(string xPath)
		{
			return SelectSingleNode(xPath);
		}

		public string GetNodeValue(string xPath)
		{
			return SelectSingleNode(xPath).InnerText;
		}

		public XmlNodeList GetNodeList(string xPath)
		{
			return SelectSingleNode(xPath).ChildNodes;
		}
	}
}
