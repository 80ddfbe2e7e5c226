// Namespaces that only a using directive names.

namespace Autodesk.Revit.Proxy.DimensioningBinaryIO
{
}

namespace Autodesk.Revit.Proxy.DB.Structural
{
}

namespace CoordinateSystems
{
}
