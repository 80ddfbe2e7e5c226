/*
 * Wraps a native TriangulationInterface in TriangulationInterfaceProxy, with two subclasses for
 * solid-or-shell and shell-component sources and HermiteSurfaceProxy over SurfaceProxy.
 * TriangulationInterfaceProxy resolves its pointer like the other proxies: the owned pointer
 * first, then the weak link, else it throws InvalidObjectExceptionProxy. The subclasses add no
 * native state of their own. Each Dispose override runs an empty release step and then, in a
 * finally block, the base Dispose, so all freeing happens in the base class. The constructors that
 * take a managed solid-or-shell or shell-component proxy build the native interface through
 * CreateTriangulationInterface and pass it to the base as owned.
 */
using Autodesk.Revit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Autodesk.Revit
{
    /// <summary>
    /// Holds at most one link to a TriangulationInterface; m_weakPtr is null before assign and
    /// after each release.
    /// </summary>
    internal class TriangulationInterfaceWeakHandle : System.IDisposable
    {
        /// <summary>
        /// Link created by ProxyLink.newWeakPtr; the handle releases the link but never deletes the
        /// interface itself.
        /// </summary>
        private unsafe global::TriangulationInterfaceNativePointer* m_weakPtr;

        /// <summary>
        /// Releases the link when Dispose was never called; an explicit Dispose suppresses this.
        /// </summary>
        ~TriangulationInterfaceWeakHandle()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(TriangulationInterface* pObject)
        {
            // Releasing first means a second assign cannot lose the earlier link without releasing
            // it.
            this.deleteWeakPointer();
            this.m_weakPtr = (TriangulationInterfaceNativePointer*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The target, validated with its link before it is returned.
        /// </summary>
        internal unsafe TriangulationInterface* getValidPtr()
        {
            TriangulationInterface* pObject = (TriangulationInterface*)ProxyLink.getValidPtr((ProxyLink*)this.m_weakPtr);
            // Keeps the handle alive until ProxyLink.getValidPtr returns, so the finalizer cannot
            // release the link during the lookup.
            GC.KeepAlive(this);
            return pObject;
        }

        /// <summary>
        /// True while the handle reaches a live native object. Never throws.
        /// </summary>
        internal unsafe bool isValid()
        {
            bool isValid = ProxyLink.isLinked((ProxyLink*)this.m_weakPtr);
            GC.KeepAlive(this);
            return isValid;
        }
        /// <summary>
        /// The finally block nulls the pointer even if ReleaseTriangulationInterfaceHandle throws, so a later dispose
        /// never releases the same handle twice.
        /// </summary>
        private unsafe void deleteWeakPointer()
        {
            try
            {
                global::TriangulationInterfaceNativePointer* ptr0 = m_weakPtr;
                if (ptr0 != null)
                {
                    global::Module1.ReleaseTriangulationInterfaceHandle(ptr0, 1u);
                }
            }
            finally
            {
                m_weakPtr = null;
            }
        }
        /// <summary>
        /// Both branches call deleteWeakPointer, and its nulled field turns any repeat into a
        /// no-op.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                deleteWeakPointer();
            }
            else
            {
                deleteWeakPointer();
            }
        }
        public void Dispose()
        {
            Dispose(true);
             GC.SuppressFinalize(this);
             GC.KeepAlive(this);
        }
    }
}
namespace Autodesk.Revit.Proxy.DB
{
    internal partial class TriangulationInterfaceProxy : System.IDisposable
    {
        /// <summary>
        /// Weak link used only when the interface is borrowed; it is disposed by Dispose(true) even
        /// when m_pOwnedObject was set.
        /// </summary>
        protected readonly Autodesk.Revit.TriangulationInterfaceWeakHandle m_wpRefObject;
        /// <summary>
        /// Non-null only for an owned interface; once it is released, getValidObject turns to the
        /// weak handle.
        /// </summary>
        protected unsafe global::TriangulationInterface* m_pOwnedObject;
        private void Destroy()
        {
            ReleaseUnmanagedResources(true);
             GC.SuppressFinalize(this);
        }
        public unsafe System.Boolean IsValidObject
        {
            [return: MarshalAs(UnmanagedType.U1)] get
            {
                System.Boolean result;
                // An owned interface is reported valid without a native check; a borrowed one is
                // checked through its link.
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
        protected unsafe global::TriangulationInterface* getValidObject()
        {
            global::TriangulationInterface* result;
            global::TriangulationInterface* ptr0 = m_pOwnedObject;
            if (ptr0 != null)
            {
                result = ptr0;
            }
            else
            {
                result = m_wpRefObject.getValidPtr();
            }
            // Reached when the owned interface is gone and the weak handle yields no object
            // either.
            if (result == null)
            {
                System.String desc = "Cannot access disposed object of type TriangulationInterface.";
                throw new Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIFacetingUtilsProxy.cpp", 192, "Autodesk::Revit::Proxy::DB::TriangulationInterfaceProxy::getValidObject"),
                    desc);
            }
             // Keeps the proxy from being finalized before the native pointer is handed back.
             GC.KeepAlive(this);
            return result;
        }
        internal unsafe global::TriangulationInterface* getNativeObjectAsTriangulationInterface()
        {
            return getValidObject();
        }
        /// <summary>
        /// The link is released in finally, so Dispose(true) releases it even if Destroy throws;
        /// Dispose(false) leaves the link to the handle's own finalizer.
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
        public void Dispose()
        {
            Dispose(true);
             GC.SuppressFinalize(this);
             GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// The typed constructors take the native pointer as is, with or without an owned flag. The
    /// constructor that takes a TriangulatedSolidOrShellProxy always passes owned = true, so the
    /// object CreateTriangulationInterface returns becomes owned by this proxy and is freed with it.
    /// </summary>
    internal class TriangulationInterfaceForTriangulatedSolidOrShellProxy : TriangulationInterfaceProxy
    {
        /// <summary>
        /// Passes the pointer and the caller's owned flag straight to the base class; the cast
        /// works because the base stores a TriangulationInterface pointer.
        /// </summary>
        internal unsafe TriangulationInterfaceForTriangulatedSolidOrShellProxy(global::TriangulationInterfaceForTriangulatedSolidOrShell* @object,
            [MarshalAs(UnmanagedType.U1)] bool owned) :
            base((global::TriangulationInterface*)@object, owned)
        {
        }
        internal unsafe TriangulationInterfaceForTriangulatedSolidOrShellProxy(global::TriangulationInterfaceForTriangulatedSolidOrShell* @object) :
            base((global::TriangulationInterface*)@object)
        {
        }
        /// <summary>
        /// owned is hard-wired to true here, so the base class frees the object produced by CreateTriangulationInterface.
        /// </summary>
        internal unsafe TriangulationInterfaceForTriangulatedSolidOrShellProxy(TriangulatedSolidOrShellProxy externalTriangulatedSolidOrShell) :
            base((global::TriangulationInterface*)global::Module1.CreateTriangulationInterface(externalTriangulatedSolidOrShell), true)
        {
        }
        private void Destroy()
        {
            ReleaseUnmanagedResources(true);
             GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Empty: this class holds no native state beyond what the base class keeps.
        /// </summary>
        internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        /// <summary>
        /// Runs this class's empty release step, then the base Dispose in finally, so the base
        /// frees or releases the interface even if this step throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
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
                    ReleaseUnmanagedResources(false);
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
    /// <summary>
    /// Same pattern as the solid-or-shell variant. The constructor that takes a
    /// TriangulatedShellComponentProxy always takes ownership of the object CreateTriangulationInterface returns.
    /// </summary>
    internal class TriangulationInterfaceForTriangulatedShellComponentProxy : TriangulationInterfaceProxy
    {
        /// <summary>
        /// Same as the solid-or-shell variant: the pointer and owned flag go straight to the base
        /// class.
        /// </summary>
        internal unsafe TriangulationInterfaceForTriangulatedShellComponentProxy(global::TriangulationInterfaceForTriangulatedShellComponent* @object,
            [MarshalAs(UnmanagedType.U1)] bool owned) :
            base((global::TriangulationInterface*)@object, owned)
        {
        }
        internal unsafe TriangulationInterfaceForTriangulatedShellComponentProxy(global::TriangulationInterfaceForTriangulatedShellComponent* @object) :
            base((global::TriangulationInterface*)@object)
        {
        }
        /// <summary>
        /// owned is true, so disposing this proxy frees the object returned by CreateTriangulationInterface.
        /// </summary>
        internal unsafe TriangulationInterfaceForTriangulatedShellComponentProxy(TriangulatedShellComponentProxy externalTriangulatedShellComponent) :
            base((global::TriangulationInterface*)global::Module1.CreateTriangulationInterface(externalTriangulatedShellComponent), true)
        {
        }
        private void Destroy()
        {
            ReleaseUnmanagedResources(true);
             GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Empty, since this subclass adds no native state of its own.
        /// </summary>
        internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        /// <summary>
        /// The base Dispose runs in finally on both paths, so the base class always gets to release
        /// the interface even if the empty step here throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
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
                    ReleaseUnmanagedResources(false);
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
    /// <summary>
    /// Passes a HermiteSurf pointer to SurfaceProxy as a Surface, along with the caller's owned
    /// flag; this class adds no native state.
    /// </summary>
    internal class HermiteSurfaceProxy : SurfaceProxy
    {
        internal unsafe HermiteSurfaceProxy(global::HermiteSurf* @object, [MarshalAs(UnmanagedType.U1)] bool owned) :
            base((global::Surface*)@object, owned)
        {
        }
        private void Destroy()
        {
            ReleaseUnmanagedResources(true);
             GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Empty, so release work is left to SurfaceProxy through base.Dispose.
        /// </summary>
        internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        /// <summary>
        /// Calls SurfaceProxy's Dispose in finally on both paths, so the base release still runs if
        /// this class's step throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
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
                    ReleaseUnmanagedResources(false);
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
