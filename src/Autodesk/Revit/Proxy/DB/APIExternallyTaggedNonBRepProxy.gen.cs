/*
 * Proxy for a non-BRep piece of tagged geometry. One constructor wraps an existing native object
 * with caller-chosen ownership. The other builds a new one through
 * Module1.CreateExternallyTaggedNonBRep and always owns it. Disposal runs this class's cleanup
 * first and then the base class's.
 */
using System;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
	internal class ExternallyTaggedNonBRepProxy : ExternallyTaggedGeometryObjectProxy
	{
		unsafe internal ExternallyTaggedNonBRepProxy(global::ExternallyTaggedGeometryObject* @object, bool owned) : base((global::ExternallyTaggedGeometryBase*)@object, owned)
		{
		}

		unsafe internal ExternallyTaggedNonBRepProxy(ExternalGeometryIdProxy externalId, GeometryObjectProxy geometry) : base((global::ExternallyTaggedGeometryBase*)global::Module1.CreateExternallyTaggedNonBRep(externalId, geometry), true)
		{
		}

		private void OnDispose()
		{
			ReleaseUnmanagedResources(true);
			GC.SuppressFinalize(this);
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}

		/// <summary>
		/// Empty hook, so this class frees nothing beyond what the base releases.
		/// </summary>
		internal virtual void ReleaseUnmanagedResources(bool disposing)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path the base class's cleanup still runs if the hook throws.
				try
				{
					ReleaseUnmanagedResources(disposing);
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
	}
}
