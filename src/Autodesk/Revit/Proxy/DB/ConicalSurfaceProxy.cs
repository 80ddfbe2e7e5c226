/*
 * Wraps a native ConeSurf as a SurfaceProxy, handing the pointer and ownership flag to the base
 * constructor unchanged. The class's own release step is empty. Dispose and the finalizer run it
 * and then call the base Dispose in a finally, so the base class does all the actual release.
 */
using System;
using Autodesk.Revit;

namespace Autodesk.Revit.Proxy.DB
{
    internal unsafe class ConicalSurfaceProxy : SurfaceProxy
    {
        internal ConicalSurfaceProxy(
          ConeSurf* @object,
          bool owned)
          : base((Surface*)@object, owned)
        {
        }

        /// <summary>
        /// Left empty: releasing the cone surface falls to the base Dispose called after this.
        /// </summary>
        internal virtual void ReleaseUnmanagedResources(
          bool disposing)
        {
        }

        protected override void Dispose(
          bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseOnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseUnmanagedResources(false);
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private void ReleaseOnDispose()
        {
            this.ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }
    }
}
