namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// The service behind the capture tab; CommonInitService asks for it once the ribbon is read so
    /// that a registered implementation is created then.
    /// </summary>
    public interface ICaptureTabService
    {
    }
}
