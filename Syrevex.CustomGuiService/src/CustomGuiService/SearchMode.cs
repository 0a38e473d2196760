/*
 * Defines two search modes, Instant and Delayed, with no other values.
 */
namespace Syrevex.CustomGuiService
{
   public enum SearchMode
   {
      Instant,
      Delayed
   }
}
