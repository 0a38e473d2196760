/*
 * Exception type for PMI failures, deriving from ExternalException.
 */
using System.Runtime.InteropServices;

namespace Syrevex.Shared.PMIUtilities
{
  public class PMIException : ExternalException
  {
    public PMIException(string message)
      : base(message)
    {
    }
  }
}
