using Autodesk.Revit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Wraps a native ExtrusionAnalyzer reached in one of two ways: through m_pOwnedObject, which
    /// this proxy owns and frees, or through the weak handle m_wpRefObject, which only borrows it.
    /// When both are set, the owned pointer wins in every accessor.
    /// </summary>
    internal class ExtrusionAnalyzerProxy : System.IDisposable
    {
        protected readonly Autodesk.Revit.ExtrusionAnalyzerWeakReference m_wpRefObject;
        protected unsafe global::ExtrusionAnalyzer* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe ExtrusionAnalyzerProxy(global::ExtrusionAnalyzer* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.ExtrusionAnalyzerWeakReference();
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIExtrusionAnalyzerProxy.cpp", 30, "ExtrusionAnalyzerProxy::ExtrusionAnalyzerProxy"), "object");
            }
            if (owned)
            {
                this.m_pOwnedObject = @object;
            }
            else
            {
                this.m_wpRefObject.assign(@object);
            }
            GC.KeepAlive(this);
        }

        ~ExtrusionAnalyzerProxy()
        {
            this.Dispose(false);
        }
        private void Destroy()
        {
            ReleaseUnmanagedResources(true);
             GC.SuppressFinalize(this);
        }
        /// <summary>
        /// disposing is true on an explicit Dispose and false on the finalizer path. Every branch
        /// ends by nulling m_pOwnedObject, so a second call finds null and does nothing. On the
        /// finalizer path, if GetHospiceHolder() is null and IsInPlaceDeletionAllowed() is false, the pointer is dropped without DestructExtrusionAnalyzer
        /// or delete being called.
        /// </summary>
        internal virtual unsafe void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            global::ExtrusionAnalyzer* struct0;
            struct0 = m_pOwnedObject;
            if (struct0 != null)
            {
                global::ExtrusionAnalyzer* ptr0;
                if (disposing)
                {
                    ptr0 = m_pOwnedObject;
                    global::Module1.DestructExtrusionAnalyzer(ptr0);
                    global::Module1.delete(ptr0, 376);
                }
                else
                {
                    // On the finalizer path the object is handed to a DiscardedObjectsHospice
                    // through DiscardExtrusionAnalyzer when GetHospiceHolder() yields one, instead of being freed directly on this
                    // thread.
                    if (global::Module1.GetHospiceHolder() != null)
                    {
                        global::DiscardedObjectsHospice* ptr1 = global::Module1.GetHospice(global::Module1.GetHospiceHolder());
                        global::ExtrusionAnalyzer* ptr2 = m_pOwnedObject;
                        global::Module1.DiscardExtrusionAnalyzer(ptr1, ptr2);
                    }
                    else
                    {
                        if (global::Module1.IsInPlaceDeletionAllowed())
                        {
                            ptr0 = m_pOwnedObject;
                            if (ptr0 != null)
                            {
                                global::Module1.DestructExtrusionAnalyzer(ptr0);
                                global::Module1.delete(ptr0, 376);
                            }
                        }
                    }
                }
                m_pOwnedObject = null;
            }
        }
        /// <summary>
        /// Never throws. It reports true while an owned pointer is held and otherwise asks the weak
        /// handle. KeepAlive stops this proxy from being finalized, and its native object released,
        /// before the check completes.
        /// </summary>
        public unsafe System.Boolean IsValidObject
        {
            [return: MarshalAs(UnmanagedType.U1)] get
            {
                System.Boolean result;
                if (m_pOwnedObject != null)
                {
                    result = true;
                }
                else
                {
                    result = m_wpRefObject.isValid();
                }
                 GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Returns a non-null pointer or throws InvalidObjectExceptionProxy. The weak handle is
        /// consulted only when nothing is owned.
        /// </summary>
        protected unsafe global::ExtrusionAnalyzer* getValidObject()
        {
            global::ExtrusionAnalyzer* result;
            global::ExtrusionAnalyzer* ptr0 = m_pOwnedObject;
            if (ptr0 != null)
            {
                result = ptr0;
            }
            else
            {
                result = m_wpRefObject.getValidPtr();
            }
            if (result == null)
            {
                System.String desc = "Cannot access disposed object of type ExtrusionAnalyzer.";
                throw new Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIExtrusionAnalyzerProxy.cpp", 193, "Autodesk::Revit::Proxy::DB::ExtrusionAnalyzerProxy::getValidObject"),
                    desc);
            }
             GC.KeepAlive(this);
            return result;
        }
        internal unsafe global::ExtrusionAnalyzer* getNativeObjectAsExtrusionAnalyzer()
        {
            return getValidObject();
        }
        /// <summary>
        /// On an explicit dispose the owned object is released first, and the weak handle is
        /// disposed in finally so it is released even if that release throws. On the finalizer path
        /// only the owned object is handled and the weak handle is left untouched.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
                }
                finally
                {
                    m_wpRefObject.Dispose();
                }
            }
            else
            {
                ReleaseUnmanagedResources(false);
            }
        }
        /// <summary>
        /// SuppressFinalize also runs inside Destroy; calling it twice has no further effect.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
             GC.SuppressFinalize(this);
             GC.KeepAlive(this);
        }
    }
}
