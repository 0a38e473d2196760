/*
 * Implements ICaseParser<T> by writing and reading objects as XmlSerialize files, reporting any
 * failure as a false return instead of an exception.
 */
using System;

namespace Syrevex.Utilities
{
    public class DefaultCaseParser<T> : ICaseParser<T>
    {
        #region ICaseParser<T> Members

        public bool Read(string Source, out T Obj)
        {
            // Obj is set to default(T) before the try, so the out value is defined even when
            // deserialization throws and false is returned.
            bool Success = true;
            Obj = default(T);
            try
            {
                Obj = XmlSerialize.FromFile<T>(Source);
            }
            catch (Exception)
            {
                Success = false;
            }
            return Success;
        }

        public bool Write(string Dest, T Obj)
        {
            bool Success = true;
            // Obj must be non-null: this call sits outside the try, so a null object throws
            // instead of returning false.
            Type type = Obj.GetType();

            try
            {
                XmlSerialize.ToFile(Obj, Dest);
            }
            catch
            {
                Success = false;
            }
            return Success;
        }
        #endregion
    }
}
