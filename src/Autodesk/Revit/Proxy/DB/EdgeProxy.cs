/*
 * Wraps a native GEdge as a geometry object proxy. It exposes the edge's reference and approximate
 * length, and has a check on which pick types are accepted for end-point references.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
    //
    // Proxy class EdgeProxy, wraps a GEdge*.
    //
    internal partial class EdgeProxy : GeometryObjectProxy
    {


        /// <summary>
        /// The GEdge is passed to the base as a GNode pointer, and the owned flag is forwarded
        /// unchanged.
        /// </summary>
        unsafe internal EdgeProxy(GEdge* @object, [MarshalAs(UnmanagedType.U1)] bool owned) :
            base((GNode*)@object, owned)
        {
        }

        unsafe internal EdgeProxy(GEdge* @object) : base((GNode*)@object)
        {
        }

        unsafe internal ReferenceProxy Reference
        {
            get
            {
                return getReferenceForAPIUser();
            }
        }

        unsafe internal double ApproximateLength
        {
            get
            {
                double result = Module1.GetEdgeLength(getGEdge(), 0L);
                // Keeps the proxy alive until the native length call returns.
                GC.KeepAlive(this);
                return result;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private protected static bool isValidPickTypeForEndPointRef(ElemPickType pickType)
        {
            int num;
            // Only Point and Curve give true. For example, Curve sets num to 1 and returns true,
            // while any other value sets it to 0 and returns false.
            switch (pickType)
            {
                case ElemPickType.Point:
                case ElemPickType.Curve:
                    num = 1;
                    break;
                default:
                    num = 0;
                    break;
            }
            return num != 0;

        }

    }
}
