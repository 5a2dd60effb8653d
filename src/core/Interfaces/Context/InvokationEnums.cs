/*
 * How a view is invoked (push or chain, each in RL and BT variants), where the invocation came
 * from, and what it targets.
 */
namespace core.Interfaces.Context
{
    internal enum IInvokationMode
    {
        NONE,
        PUSH_RL,
        PUSH_BT,
        CHAIN_RL,
        CHAIN_BT
    }

    public enum IInvokationSource
    {
        NONE,
        NORMAL
    }

    internal enum IInvokationTarget
    {
        NONE,
        SCANNER
    }
}
