/*
 * Event arguments carrying one value of type T in the settable Case property, which stays
 * default(T) when the parameterless constructor is used.
 */
using System;

namespace Syrevex.Utilities
{
    public class CaseEventArgs<T> : EventArgs
    {
        private T _Case;

        public T Case
        {
            get { return _Case; }
            set { _Case = value; }
        }

        public CaseEventArgs()
            : base()
        { }

        public CaseEventArgs(T Case)
            : base()
        {
            this.Case = Case;
        }
    }
}
