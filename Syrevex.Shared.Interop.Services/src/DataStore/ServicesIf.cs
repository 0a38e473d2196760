/*
 * Declares data-store flag bits and a registry contract made of string key/value add, remove and
 * lookup, plus an enumerator over the entries under a base key at a given level that exposes each
 * entry's key and value.
 */
using System.Collections;
using System.Collections.Generic;

namespace Syrevex.Shared.Interop.Services.DataStore
{
  public enum DataFlag
  {
    NoFlags = 0,
    Option = 1,
    Immediate = 2,
    Robust = 4,
    UpdateAll = 8,
    IgnoresPostToAll = 16,
    DF_PERSIST = 32,
    DF_ALLREFS = 64,
    SystemFlags = 0x0000FFFF,
    /// <summary>
    /// The unchecked cast is needed because 0xFFFF0000 is above int's maximum, so the mask becomes
    /// a negative int covering the upper 16 bits.
    /// </summary>
    UserFlags = unchecked((int)0xFFFF0000)
  }

  public interface IAppRegistry
  {
    void     Add(string key, string value);
    void     remove(string key);
    string   find(string key);

    IRegistryEnumerator getEnumerator(string baseKey, int level);
  }

public interface IRegistryEntry
  {
    string Key { get; }
    string Value { get; }
  }

  public interface IRegistryEnumerator : System.Collections.IEnumerator
  {
    IRegistryEntry CurrentEntry { get; }
  }
}
