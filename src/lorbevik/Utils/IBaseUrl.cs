/*
 * Declares one parameterless Get method returning a string.
 */
namespace LorbeVik.Utils
{
    public interface IBaseUrl
    {
        string Get();
    }
}
