/*
 * Turns KeyBinding children of its element into key bindings on the main window. Each binding's
 * command comes either from the command dictionary by Ref or from a type named by Cmd, and its
 * gesture string is converted into a KeyGesture.
 */
using System;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using System.Xml;
using System.Reflection;
using System.Windows.Input;
using System.Windows;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.ADPUtils
{    
    public class GAMLInputBindingsReader : IGAMLElementReader
    {
        public virtual void ReadElement(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            // Children with any other name, including comments, are ignored.
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node.Name == "KeyBinding")
                {
                    ReadInputBinding(node, utils);
                }
            }
        }

        public virtual void PostRead(IGAMLUtils utils)
        {
        }

        private void ReadInputBinding(XmlNode node, IGAMLUtils utils)
        {
            string refName = utils.GetAttribute(node, "Ref", false);
            var cmdName = utils.GetAttribute(node, "Cmd", false);

            ICommand command = null;
            // Ref wins when present; an unknown Ref leaves the command null even if Cmd is also
            // given.
            if (!String.IsNullOrEmpty(refName))
            {
                var commands = Svc<ICommandDictionary>.Value;
                IGeoCommand geoCommand = null;
                bool found = commands.TryGetValue(refName, out geoCommand);
                if (found)
                {
                    command = geoCommand;
                }
            }
            else if (!String.IsNullOrEmpty(cmdName))
            {
                // Cmd is resolved with Type.GetType and built through its parameterless
                // constructor. A type that is not an ICommand ends up as null.
                Type commandType = Type.GetType(cmdName);
                if (commandType != null)
                {
                    ConstructorInfo constructor = commandType.GetConstructor(new Type[] { });
                    command = constructor.Invoke(new object[] { }) as ICommand;
                }
            }

            string gesture = utils.GetAttribute(node, "Gesture", true);

            // Without both a resolved command and a gesture, nothing is bound.
            if (command != null && !String.IsNullOrEmpty(gesture))
            {
                KeyGestureConverter kgc = new KeyGestureConverter();
                KeyGesture kg = kgc.ConvertFrom(gesture) as KeyGesture;
                KeyBinding keyBinding = new KeyBinding(command, kg);

                ILayoutService layoutService = Svc<ILayoutService>.Value;
                Window mainWin = layoutService.MainWindow;

                // The binding is added to the main window's InputBindings, so the main window must
                // exist when this element is read.
                mainWin.InputBindings.Add(keyBinding);
            }
        }

    }
}
