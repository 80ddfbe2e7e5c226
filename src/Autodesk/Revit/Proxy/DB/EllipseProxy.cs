namespace Autodesk.Revit.Proxy.DB
{
   /// <summary>
   /// This is a class for API object Ellipse.
   /// </summary>
   internal partial class EllipseProxy : CurveProxy
   {
      /// <summary>
      /// The owned flag is passed to the base curve proxy, which decides whether the native ellipse
      /// is freed.
      /// </summary>
      internal unsafe EllipseProxy(GEllipse* @object, bool owned) : base((GCurve*)@object, owned)
      {
      }

      internal unsafe EllipseProxy(GEllipse* @object) : base((GCurve*)@object)
      {
      }

    /// <summary>
    /// Returns the native object as an const GEllipse.
    /// </summary>
    internal unsafe GEllipse* getNativeObjectAsConstGEllipse()
      {
        return getGEllipse();
      }
   }
}
