/*
 * Plain data for one hardware component, filled from the project file.
 */
namespace Zallevia.Applications.FCTProjectConverter.FCT
{
	public class FCTComponent
	{
		public string DeviceFamilyName { get; set; }
		public string Name { get; set; }
		public string PluginVersion { get; set; }
	}
}
