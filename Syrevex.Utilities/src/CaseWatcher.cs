/*
 * Declares a generic event handler that takes a sender and event arguments typed by T.
 */
using System;

namespace Syrevex.Utilities
{
    public delegate void CaseEventHandler<T>(Object Sender, CaseEventArgs<T> Args);
}
