namespace core.Events
{
    /// <summary>
    /// Base of every event passed to PCL.FireEvent; listeners only test the type.
    /// </summary>
    internal abstract class Event
    {
    }
}
