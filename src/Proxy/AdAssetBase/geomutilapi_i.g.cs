using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Structural;

namespace Proxy.AdAssetBase
{
}

namespace Autodesk.Revit.Proxy.DB.Shared
{
}

namespace Autodesk.Revit.Proxy.DB
{
}

namespace Autodesk.Revit.Proxy.DB
{
}

namespace Autodesk.Revit.Proxy.DB.Enterprise
{
}

namespace Autodesk.Revit.Proxy.DB
{
}

namespace Autodesk.Revit.Proxy.DB
{
}

namespace Autodesk.Revit.Proxy.GraphicsInterface
{
}

namespace Proxy.MDF.CrtRenderingSystem
{
}

namespace Proxy.AdRenderingSystem
{
}

namespace Autodesk.Revit.Proxy.DB
{
}

namespace Autodesk.Revit.Proxy.DB
{
}

namespace Autodesk.Revit.Proxy.DB
{
}

namespace Autodesk.GraphicsAPI.Utility
{
}

namespace Autodesk.Revit.Proxy.DB
{
}

namespace Autodesk.Revit.Proxy.DB
{
}
