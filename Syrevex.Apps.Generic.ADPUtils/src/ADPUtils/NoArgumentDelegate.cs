/*
 * Declares a delegate type for callbacks that take no arguments and return nothing.
 */
namespace ADPUtils
{
  public delegate void NoArgumentDelegate();
}
