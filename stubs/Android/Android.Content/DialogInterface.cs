// Stand-in for Android.Content.IDialogInterface and its listeners (Xamarin.Android binding).
namespace Android.Content
{
    public partial interface IDialogInterface
    {
    }

    public partial interface IDialogInterfaceOnShowListener
    {
        void OnShow(IDialogInterface dialog);
    }
}
