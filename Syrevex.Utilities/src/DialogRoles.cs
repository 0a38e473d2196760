/*
 * Lists the kinds of dialog a caller can ask for, by message type or button set.
 */
using System.Xml.Serialization;

namespace Syrevex.Utilities
{
    public enum DialogRoles { Error, OK, OKCancel, Warning, YesNo, YesNoCancel };
}
