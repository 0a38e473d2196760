/*
 * Obsolete alias that adds nothing and inherits everything from Svc<T>.
 */
using System;

namespace Syrevex.Shared.Core.ComponentServices
{
    [Obsolete("Please use Syrevex.Shared.Core.ComponentServices.Svc instead")]
    public class SvcPtr<T> : Svc<T>
    {
    }
}
