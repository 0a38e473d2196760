namespace Syrevex.Api.V3.Extensibility
{
    /// <summary>
    /// Implemented by the main type of an assembly add-in; the add-in manager creates it by the
    /// definition's TypeName and connects it.
    /// </summary>
    public interface IExtensible
    {
        bool Connect();
        void Disconnect();
    }

    /// <summary>
    /// An add-in that brings its own ribbon: CustomUI is the ribbon XML (a GEOPX Ribbon element).
    /// </summary>
    public interface IExtensibleUI
    {
        string CustomUI { get; }
    }

    /// <summary>
    /// A command of an assembly add-in, found by Name from a button's Command attribute.
    /// </summary>
    public interface IExtensibleCommand
    {
        string Name { get; }
        string Text { get; }
        System.Drawing.Image Image { get; }
        void Execute();
    }
}
