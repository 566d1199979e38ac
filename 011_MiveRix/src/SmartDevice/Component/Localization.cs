/*
 * Wraps a ResourceManager. SetResourceFile binds it to a resource root name inside an assembly,
 * and GetResourceFileString then looks keys up for the current UI culture, so SetResourceFile must
 * be called first.
 */
using System;
using System.Reflection;
using System.Resources;

namespace MiveRix.SmartDevice.Component
{
    public class Localization: IDisposable
	{
		#region Locale Wrapper
		private ResourceManager oLocale;

		public Localization(){
		}

		public void Dispose() {
			try 
			{
				GC.SuppressFinalize(this);
			}
			catch(Exception Ex) {
				throw Ex;
			}

		}

		public void SetResourceFile(string l_ResourceFileRootName,Assembly oAssembly) {
			try {
				oLocale = new ResourceManager(l_ResourceFileRootName,oAssembly);
			}
			catch(Exception Ex) {
				throw Ex;
			}
		}

		public string GetResourceFileString(string l_Key) {
			try
			{
				return oLocale.GetString(l_Key);
			}
			catch(Exception Ex) {
				throw Ex;
			}
		}

        #endregion // Locale Wrapper
    }
}
