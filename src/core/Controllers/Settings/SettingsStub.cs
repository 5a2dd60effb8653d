/*
 * Disabled placeholder element with ID -1 and an empty title, used to pad lists.
 */


namespace core.Controllers.Settings
{
	class SettingsStub : SettingsElement
	{
		public SettingsStub() : base(-1, string.Empty, false)
		{
		}
	}
}
