using System;

#region Namespaces

using Autodesk.Revit.Proxy.DB;

#endregion

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Face wrapper whose extra query reads the cone surface behind a conical face.
    /// </summary>
    internal class ConicalFaceProxy : FaceProxy
    {
        #region Constructors

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="object">native object</param>
        /// <param name="owned">auto destruct flag</param>
        internal unsafe ConicalFaceProxy(GFace* @object, bool owned)
            : base(@object, owned)
        {
        }

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="object">native object</param>
        internal unsafe ConicalFaceProxy(GFace* @object)
            : base(@object)
        {
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Get the half angle
        /// </summary>
        internal unsafe double HalfAngle
        {
            get
            {
                double angle;

                // getCone may give null; the half angle then falls back to 0.
                ConeSurf* apcc = getCone();

                angle = 0;

                if (apcc != null)
                {
                    angle = Module1.GetConeHalfAngle(apcc);
                }

                // Keeps this proxy reachable until the native read finishes, so finalization
                // cannot free the face while the cone pointer is still in use.
                GC.KeepAlive(this);

                return angle;
            }
        }
        #endregion
    }
}
