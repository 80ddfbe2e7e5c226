/*
 * Checks curves for helical ones before native calls. A single curve is tested by
 * Module1.isNonHelicalCurve on its native curve. An array of arrays checks each inner array, and
 * each inner array checks each of its curves, stopping at the first helical one.
 */
using System;
using Autodesk.Revit.Proxy.DB;

/// <summary>
/// Contains utility functions called by both external sources
/// and APIObjectProxy functions before or after calling the unmanaged code.
/// </summary>
internal class GeomUtilAPIUtility
{
   internal static unsafe bool isNonHelicalCurve(CurveProxy curve)
   {
      // A null curve or null array counts as having no helical curve, so the check passes.
      if (curve == null)
      {
         return true;
      }

      return Module1.isNonHelicalCurve(curve.getGCurve());
   }

   internal static bool hasNoHelicalCurves(CurveArrArrayProxy curves)
   {
      if (curves is null)
      {
         return true;

      }

      for (Int32 i = 0; i < curves.Size; ++i)
      {
         if (false == hasNoHelicalCurves(curves[i]))
         {
            return false;
         }
      }
      return true;
   }

   internal static bool hasNoHelicalCurves(CurveArrayProxy curves)
   {
      if (curves is null)
      {
         return true;
      }

      for (Int32 i = 0; i < curves.Size; ++i)
      {
         if (false == GeomUtilAPIUtility.isNonHelicalCurve(curves[i]))
         {
            return false;
         }
      }
      return true;
   }
}
