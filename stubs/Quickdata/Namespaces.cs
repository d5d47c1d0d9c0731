// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. The plug-ins import these namespaces but use nothing from them; a namespace exists
// in an assembly only through a type, so each holds this empty marker.

namespace Quickdata.Assertions
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Attributes
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.ComponentDelegates
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Components.Collections
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Image
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Instancing.ComponentInterface
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Interface
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Languages
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Main
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Path
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Project
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.QDUtilities
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Resources
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Types.Converter
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Types.Exceptions
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Types.Grammar.Attributes
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Types.Loader
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Types.Resources
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Types.Saver
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.UIEvents
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Unions
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Utility.ListSelector
{
    public static class NamespaceMarker
    {
    }
}

namespace Quickdata.Validation
{
    public static class NamespaceMarker
    {
    }
}
