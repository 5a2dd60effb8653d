/*
 * Describes how a controller was invoked: its controller is fixed at construction, while the mode,
 * source and target are each set later. The predicates classify Mode only.
 */
using core.Controllers;
using core.Interfaces.Context;


namespace core.Context
{
	class InvokationContext
	{
		public Controller Controller { get; private set; }
		public IInvokationMode Mode { get; protected set; }
		public IInvokationSource Source { get; protected set; }
		public IInvokationTarget Target { get; protected set; }

		public InvokationContext(Controller pController)
		{
			Controller = pController;
		}

		public void SetMode(IInvokationMode pMode)
		{
			Mode = pMode;
		}

		public void SetSource(IInvokationSource pSource)
		{
			Source = pSource;
		}

		public void SetTarget(IInvokationTarget pTarget)
		{
			Target = pTarget;
		}

		public bool IsNone()
		{
			return Mode == IInvokationMode.NONE;
		}

		/// <summary>
		/// Modal means either _BT mode.
		/// </summary>
		public bool IsModal()
		{
			return Mode == IInvokationMode.CHAIN_BT || Mode == IInvokationMode.PUSH_BT;
		}

		/// <summary>
		/// Chain covers CHAIN_BT and CHAIN_RL, so CHAIN_BT counts as both modal and chain.
		/// </summary>
		public bool IsChain()
		{
			return Mode == IInvokationMode.CHAIN_BT || Mode == IInvokationMode.CHAIN_RL;
		}
	}
}
