namespace CeboMsrNet
{
    /// <summary>
    /// Marks a peripheral of a device that can be read as an input, as Trigger is.
    /// </summary>
    public interface IInput
    {
    }
}
