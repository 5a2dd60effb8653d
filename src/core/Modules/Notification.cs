/*
 * Abstract notification module that adds nothing beyond Module, with an Initialize that does
 * nothing.
 */
namespace core.Modules
{
	internal abstract class Notification : Module
	{
		/// <summary>
		/// The base constructor stores the core and runs PostConstruct before any subclass
		/// constructor body.
		/// </summary>
		public Notification(PCL pCore) : base(pCore)
		{
		}

		public override void Initialize()
		{
		}
	}
}
