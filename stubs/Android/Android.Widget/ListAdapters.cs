// Stand-in for the Android.Widget list adapter interfaces (Xamarin.Android binding).
using Android.Views;

namespace Android.Widget
{
    public partial interface IListAdapter
    {
    }

    /// <summary>What ExpandableListView reads from its adapter to build its rows.</summary>
    public partial interface IExpandableListAdapter
    {
        int GroupCount { get; }
        int GetChildrenCount(int groupPosition);
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
    }

    public partial interface ISectionIndexer
    {
        int GetPositionForSection(int sectionIndex);
        int GetSectionForPosition(int position);
        Java.Lang.Object[] GetSections();
    }
}
