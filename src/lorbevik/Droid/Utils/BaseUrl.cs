/*
 * Supplies the Android assets folder URL as the base for local files.
 */
using LorbeVik.Utils;

namespace LorbeVik.Droid.Utils
{
    public class BaseUrl : IBaseUrl
    {
        public string Get() { return "file:///android_asset/"; }
    }
}
