/*
 * Maps a GUI string to another string through a single method.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGUIStringTranslator
    {
        String getTranslatedString(string str);
    }
}
