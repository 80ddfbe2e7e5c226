using System;

namespace Autodesk.Revit.Proxy.DB
{
	/// <summary>
	/// Base of the proxies over a native API object: it keeps the object, deletes it on release while
	/// the auto-destruct flag is set, and carries the read-only mark.
	/// </summary>
	internal class APIObjectProxy : IDisposable
	{
		private unsafe APIObject* m_pAPIObject;

		private bool m_autoDestruct;

		private bool m_isReadOnly;

		/// <summary>
		/// The object may be null; autoDestruct says whether this proxy deletes it.
		/// </summary>
		internal unsafe APIObjectProxy(APIObject* @object, bool autoDestruct)
		{
			m_pAPIObject = @object;
			m_autoDestruct = autoDestruct;
		}

		internal unsafe APIObjectProxy(APIObject* @object) : this(@object, false)
		{
		}

		~APIObjectProxy()
		{
			Dispose(false);
		}

		internal bool getAutoDestruct()
		{
			return m_autoDestruct;
		}

		internal void setAutoDestruct(bool autoDestruct)
		{
			m_autoDestruct = autoDestruct;
		}

		internal virtual bool IsReadOnly
		{
			get
			{
				return m_isReadOnly;
			}
		}

		internal void SetReadOnlyInternal(bool isReadOnly)
		{
			m_isReadOnly = isReadOnly;
		}

		internal unsafe APIObject* getAPIObject()
		{
			return m_pAPIObject;
		}

		/// <summary>
		/// Deletes the native object while this proxy owns it; either way the proxy lets go of it, so
		/// a second release does nothing.
		/// </summary>
		public virtual unsafe void ReleaseUnmanagedResources()
		{
			APIObject* pAPIObject = m_pAPIObject;
			m_pAPIObject = null;
			if (m_autoDestruct && pAPIObject != null)
			{
				m_autoDestruct = false;
				Module1.delete(pAPIObject);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			ReleaseUnmanagedResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
