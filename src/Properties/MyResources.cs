using System.CodeDom.Compiler;
using System.Configuration;

namespace QQFightClassLibrary.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.1.0")]
	internal sealed class MyResources : ApplicationSettingsBase
	{
		public static MyResources GetDefault()
		{
			return defaultInstance;
		}

		public MyResources()
		{
		}

		private static MyResources defaultInstance = (MyResources)SettingsBase.Synchronized(new MyResources());
	}
}
