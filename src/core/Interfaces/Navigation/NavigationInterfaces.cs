/*
 * Marker interfaces a view carries to tell the platform how to show it: with a toolbar, with the
 * toolbar hidden, with the large toolbar, or as a page of a pager.
 */
namespace core.Interfaces.Navigation
{
    internal interface IToolbar
    {
    }

    internal interface IToolbarHidden
    {
    }

    internal interface IToolbarLarge
    {
    }

    internal interface IPagerView
    {
    }
}
