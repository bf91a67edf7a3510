/*
 * Wraps one XmlElement, exposed through Xe without any checks.
 */
using System.Xml;

namespace QQFightClassLibrary
{
	public class WapItemInfo
	{
		private XmlElement _Element;

		public XmlElement Xe
		{
			get
			{
				return _Element;
			}
			set
			{
				_Element = value;
			}
		}
	}
}
