#region Namespaces

using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;

#endregion

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Wraps a native geometry-options object; when constructed as owned it deletes that object on
    /// release, otherwise the native side keeps ownership.
    /// </summary>
    internal class OptionsProxy : APIObjectProxy
    {
        #region Fields

        /// <summary>
        /// Pointer to the unmanaged APIGVisitorOptions instance
        /// </summary>
        private unsafe APIGVisitorOptions* m_pAPIGVisitorOptions;

        /// <summary>
        /// Determines if the user has attempted to toggle the detail level setting
        /// </summary>
        private bool m_detailLevelSet;

        /// <summary>
        /// Determins if the user wants to automatically refresh the geometry of 
        /// family instances within the model, the default value is false
        /// </summary>
        private bool m_allowRefresh;

        #endregion

        #region Consructors

        /// <summary>
        /// Constructor using an existing native object
        /// </summary>
        /// <param name="object">native object of type APIGVisitorOptions</param>
        /// <param name="owned">auto destruct flag</param>
        internal unsafe OptionsProxy(APIGVisitorOptions* @object, bool owned)
            : base(null, owned)
        {
            // Base gets null rather than the pointer, so this class alone keeps the options pointer
            // and frees it in ReleaseUnmanagedResources.
            m_pAPIGVisitorOptions = @object;
        }

        /// <summary>
        /// Constructor using an existing native object
        /// </summary>
        /// <param name="object">native object of type APIGVisitorOptions</param>
        internal unsafe OptionsProxy(APIGVisitorOptions* @object)
            : base(null)
        {
            m_pAPIGVisitorOptions = @object;
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Frees the native options only while the auto-destruct flag is set, then defers to the
        /// base release.
        /// </summary>
        public override unsafe void ReleaseUnmanagedResources()
        {
            if (getAutoDestruct())
            {
                APIGVisitorOptions* pAPIGVisitorOptions = m_pAPIGVisitorOptions;

                // A null pointer means nothing was attached or it was already freed, so the delete
                // is skipped and the flag stays as it was.
                if (pAPIGVisitorOptions != null)
                {
                    Module1.delete(pAPIGVisitorOptions, 144);

                    // Clearing the pointer and the auto-destruct flag makes a second release a
                    // no-op instead of deleting the same native object twice.
                    m_pAPIGVisitorOptions = null;

                    setAutoDestruct(false);
                }
            }

            base.ReleaseUnmanagedResources();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Retrieve the underlying APIGVisitorOptions object pointer
        /// </summary>
        internal unsafe APIGVisitorOptions* getAPIGVisitorOptions()
        {
            return m_pAPIGVisitorOptions;
        }


        /// <summary>
        /// Retrieve the underlying APIGVisitorOptions object pointer
        /// </summary>
        internal unsafe APIGVisitorOptions* getNativeObjectAsAPIGVisitorOptions()
        {
            return getAPIGVisitorOptions();
        }

        /// <summary>
        /// Allows refreshing of geometry for component instances
        /// </summary>
        internal void setAllowRefresh(bool allowRefresh)
        {
            // Only stores the flag on the managed side; nothing here passes it to the native
            // options.
            m_allowRefresh = allowRefresh;
        }

        /// <summary>
        /// Determines if the APIGVisitorOptions should allow regeneration of the families
        /// for specific detail level requests
        /// </summary>
        internal bool getAllowRefresh()
        {
            return m_allowRefresh;
        }

        /// <summary>
        /// Returns true if the detail level has been set
        /// </summary>
        internal bool getDetailViewSet()
        {
            // Reports whether the detail level was touched; nothing shown ever sets this field, so
            // it stays false.
            return m_detailLevelSet;
        }

        #endregion
    }
}
