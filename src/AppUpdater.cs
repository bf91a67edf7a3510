/*
 * Counts how many entries in a downloaded update list are new, or newer than the matching entries
 * in a local XML file, and creates the local file from seed content first if it is absent. Entries
 * are matched on one attribute and compared on a second, and the method returns only the count.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace QQFightClassLibrary
{
	public class AppUpdater
	{
		#region Public Functions
		//检测更新
		public int CheckForUpdate()
		{
			int updatenum=0;
			string updataxmlname=Application.StartupPath + ss.sv.B();
			// On the first run there is no local file, so one is created from ss.sv.b() before it
			// is read.
			if(!File.Exists(updataxmlname))
			{
				XmlFiles roflileDoc=new XmlFiles(ss.sv.b(),1);
			    roflileDoc.Save(updataxmlname);
			}
			XmlFiles localXmlFileDoc=new XmlFiles(updataxmlname);
			WebClient wc=new WebClient();
			// The download has no error handling, so a network failure propagates to the caller as
			// an exception.
			string oXmlString=wc.DownloadString(ss.sv.C());

			XmlFiles oXMLFileDoc=new XmlFiles(oXmlString,1);
			XmlNodeList wnlist=oXMLFileDoc.GetNodeList(ss.sv.c());
			XmlNodeList lnlist=localXmlFileDoc.GetNodeList(ss.sv.c());
			for(int i=0;i<wnlist.Count;i++)
			{
				string[] s = new string[3];  
				string oa=wnlist.Item(i).Attributes[ss.sv.D()].Value.Trim();
				string ob=wnlist.Item(i).Attributes[ss.sv.d()].Value.Trim();
				ArrayList oArr=new ArrayList();
				// Local entries are flattened into one list laid out as key, value, key, value,
				// and the list is rebuilt for every remote entry.
				for(int j=0;j<lnlist.Count;j++)
				{
					string ol=lnlist.Item(j).Attributes[ss.sv.D()].Value.Trim();
					string om=lnlist.Item(j).Attributes[ss.sv.d()].Value.Trim();
					oArr.Add(ol);
					oArr.Add(om);
				}
				// When a key is found at position k, position k+1 holds its value; for example,
				// local [a,2,b,5] and remote b with 6 give index 2, "6" is compared with "5", and
				// the entry is counted.
				int findIndex=oArr.IndexOf(oa);
				if(findIndex==-1)
				{
					s[0]=oa;
					s[1]=ob;
					updatenum=updatenum+1;
				}
				else if(findIndex>-1)
				{
					// The comparison is a culture-sensitive string comparison, not a numeric one,
					// so "10" sorts before "9" and would not count as newer.
					if(string.Compare(ob,oArr[findIndex+1].ToString())>0)
					{
						s[0]=oa;
						s[1]=ob;
						updatenum=updatenum+1;
					}
				}
			}
			return updatenum;
		}

		public AppUpdater()
		{
		}

		#endregion
	}

}
