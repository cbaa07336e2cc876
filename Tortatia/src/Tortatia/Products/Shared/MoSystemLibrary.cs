/*
 * Singleton holding the NoUpdate setting. It reads true until Update runs, and afterwards true for
 * any stored value other than "0".
 */
using Utils.Core;

namespace Tortatia.Products.Shared
{
	public class MoSystemLibrary
	{
		public static readonly MoSystemLibrary Instance = new MoSystemLibrary();
		private bool NoUpdate = true;

		public bool HasNoUpdate()
		{
			return NoUpdate;
		}

		public void Update()
		{
			// If the setting is missing, the default "0" applies and the flag becomes false.
			NoUpdate = RegistryService.GetSetting("MoDraw", "Parameters", "NoUpdate", "0") != "0";
		}
	}
}
