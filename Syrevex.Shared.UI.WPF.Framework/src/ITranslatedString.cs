/*
 * Read-only pair of a lookup key and its translated text.
 */
namespace Syrevex.Shared.UI.WPF.Framework {
    public interface ITranslatedString {
        string Key { get; }
        string Translation { get; }
    }
}
