/*
 * An assembly-level, repeatable attribute that registers a context menu type under a reference
 * name. ContextMenuProvider reads it from every loaded assembly when it is constructed.
 */
using System;

namespace Syrevex.Apps.Generic.CommonResources
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(Type type, string refName)
        {
            ClassType = type;
            RefName = refName;
        }

        public string RefName { get; set; }
        public Type ClassType { get; set; }
    }
}
