using System.Runtime.CompilerServices;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
    // Converts a raw GNode* to the appropriate managed GeometryObjectProxy subtype.

    internal partial class CoVisitorUtil
    {
        /// <summary>
        /// Converts a C++ GNode* to the matching C# proxy type.
        /// </summary>
        /// <param name="pGNode"></param>
        /// <returns></returns>
        unsafe internal static GeometryObjectProxy? CreateGeometryObject(GNode* pGNode)
        {
            // The false flag is passed to dynamicConstruct for every node converted here, and the
            // result may be null.
            return dynamicConstruct(pGNode, false);
        }
    }
}
