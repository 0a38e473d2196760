/*
 * Defines a macro argument whose value is fetched on request as an untyped object.
 */
namespace Syrevex.Apps.Generic.ADPUtils
{
  public interface IMacroArg
  {
    object GetValue();
  }

}
