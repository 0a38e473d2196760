/*
 * An assembly-level, repeatable attribute that registers a toolbar type under a reference name.
 * ContextMenuProvider creates an instance of that type the first time the name is requested.
 */
using System;

namespace Syrevex.Apps.Generic.CommonResources
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public class ContextMenuToolbarAttribute : Attribute
    {
        public ContextMenuToolbarAttribute(Type type, string refName)
        {
            ClassType = type;
            RefName = refName;
        }

        public string RefName { get; set; }
        public Type ClassType { get; set; }
    }
}
