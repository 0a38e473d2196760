/*
 * Delegate shapes for callbacks that each receive a reference string plus a payload: nothing,
 * text, a length-prefixed raw byte buffer, an integer or a double.
 */
namespace Syrevex.Shared.Interop.Services.DataStore
{
  public delegate void VoidDelegate(string @ref);
  public delegate void StringDelegate(string @ref, string s);
  public unsafe delegate void BlobDelegate(string @ref, uint len, byte *bytes);
  public delegate void CStringDelegate(string @ref, string s);
  public delegate void IntDelegate(string @ref, int val);
  public delegate void FloatDelegate(string @ref, double val);
}
