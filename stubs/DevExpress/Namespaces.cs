// Stand-in for the DevExpress WinForms skin libraries, which no registry here serves. It only declares the
// namespaces that 013's using lines name; 013 uses no type from them. An assembly declares a namespace only
// through a type in it, so each holds one empty marker.
namespace DevExpress.Skins
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.LookAndFeel
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Utils
{
    internal static class NamespaceMarker { }
}
