using System;
using Autodesk.Revit.Proxy;
using Autodesk.Revit.Proxy.DimensioningBinaryIO;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Wrapper for the native geometry of an edge used by a BRepBuilder.
    /// </summary>
    internal partial class BRepBuilderEdgeGeometryProxy : IDisposable
    {
        /// <summary>
        /// An object which holds a weak pointer to the native object when it is not owned.
        /// </summary>
        protected readonly global::Autodesk.Revit.BRepBuilderEdgeGeometryWeakRef m_wpRefObject;

        /// <summary>
        /// Member pointing to the unmanaged object
        /// </summary>
        protected unsafe global::BRepBuilderEdgeGeometry* m_pOwnedObject;

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~BRepBuilderEdgeGeometryProxy( )
        {
            // the IDisposable convention is to call the overriden Dispose( bool bDisposing ) member
            ReleaseUnmanagedResources( false );
        }

        /// <summary>
        /// A method which cleans up the memory used by internal native objects
        /// Should be called explicitly by the user to make sure the memory is
        /// de-allocated in a deterministic manner. Typically it is a bad idea
        /// to call this method "by hand" and the disposed pattern should be 
        /// implemented instead.
        /// </summary>
        public void Dispose( )
        {
            // perform the "cleanup" by calling the virtual 
            // Dispose( bool bDisposing ) which knows how to handle 
            // both managed and unmanaged memory cleanup
            // pass true because this call goes from "by hand"
            Dispose( true );

            // tell garbage collector that there's no need to finalize, 
            // everything has been cleaned up already
            GC.SuppressFinalize( this );

            // Keeps the wrapper reachable until Dispose has finished, so the finalizer cannot
            // overlap with it.
            GC.KeepAlive( this );
        }

        /// <summary>
        /// The implementation of the IDisposable interface's method. The boolean is used
        /// in the derived classes to distinguish between handling of the unmanaged and managed
        /// resources cleanup.
        /// </summary>
        /// <param name="bDisposing">True if Dispose was called "by hand", false if the object is being finalized by the GC</param>
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool bDisposing )
        {
            // Only an explicit Dispose releases the weak reference. The finalizer path leaves it
            // to that object's own finalizer.
            if( bDisposing )
            {
                // The weak reference is disposed in finally, so a failure in
                // ReleaseUnmanagedResources does not leak the native link.
                try
                {
                    // call user cleanup method for unmanaged member variables 
                    ReleaseUnmanagedResources( true );

                    // tell garbage collector that there's no need to finalize, 
                    // everything has been cleaned up already
                    GC.SuppressFinalize( this );
                }
                finally
                {
                    // Runs after the owned object has been released. After this, the non-owned
                    // path in getValidObject can no longer reach the native object.
                    m_wpRefObject.Dispose();
                }
            }
            else
            {
                // call user cleanup method for unmanaged member variables 
                ReleaseUnmanagedResources( false );
            }
        }

        /// <summary>
        /// Identifies a valid geometry edge
        /// </summary>
        /// <returns>True if valid, false if not.</returns>
        public unsafe bool IsValidObject
        {
            // U1 marshals the bool as a single byte for native callers.
            [return: MarshalAs( UnmanagedType.U1 )]
            get
            {
                bool isValidObject;
                // An owned pointer counts as valid without asking the native side. Only non-owned
                // wrappers consult the weak reference.
                if( m_pOwnedObject != null )
                {
                    // owned objects are always kept valid
                    isValidObject = true;
                }
                else
                {
                    // if the weakPtr isValid all good, otherwise disposed object
                    isValidObject = m_wpRefObject.isValid( );
                }
                // Keeps the wrapper, and with it the weak reference, alive until the check has
                // completed.
                GC.KeepAlive( this );
                return isValidObject;
            }
        }

        /// <summary>
        /// Function for obtaining the object which is validated to be alive
        /// This private method is to be used internally from the interop functions and/or
        /// to be used from the public properties and methods.
        /// If the object has been disposed, and the inner pointer is not a "live" pointer, an
        /// exception is thrown  to signal this error.
        /// </summary>
        protected unsafe global::BRepBuilderEdgeGeometry* getValidObject( )
        {
            global::BRepBuilderEdgeGeometry* pObject;
            global::BRepBuilderEdgeGeometry* pOwned = m_pOwnedObject;
            // The owned pointer takes priority. The weak reference is used only when this wrapper
            // does not own the object.
            if( pOwned != null )
            {
                pObject = pOwned;
            }
            else
            {
                // Null here means the referenced native object is gone, and the check below turns
                // that into an exception.
                pObject = m_wpRefObject.getValidPtr( );
            }
            // One check covers both cases: an owned pointer that was released and a weak target
            // that has died.
            if( pObject == null )
            {
                string sMessageExpr = "Cannot access disposed object of type BRepBuilderEdgeGeometry.";
                throw new global::Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy( new FunctionIdProxy( @"F:\Ship_4_0\2027_px64\Source\Foundation\GeomUtilAPI\gensrc\APIBRepBuilderEdgeGeometryProxy.cpp", 109, "Autodesk::Revit::Proxy::DB::BRepBuilderEdgeGeometryProxy::getValidObject" ), sMessageExpr );
            }
            // Keeps this wrapper alive until the pointer has been read, so the finalizer cannot
            // release it partway through.
            GC.KeepAlive( this );
            return pObject;
        }

        /// <summary>
        /// Returns a pointer to an unmanaged COAObject if the proper type was stored,
        /// throws an exception otherwise.
        /// </summary>
        /// <returns>pointer to unmanaged COAObject</returns>
        internal unsafe global::BRepBuilderEdgeGeometry* getNativeObjectAsBRepBuilderEdgeGeometry( )
        {
            // Throws exactly when getValidObject throws.
            return getValidObject( );
        }
    }
}

namespace Autodesk.Revit
{
    /// <summary>
    /// Holds a weak pointer to a native BRepBuilderEdgeGeometry object.
    /// </summary>
    internal class BRepBuilderEdgeGeometryWeakRef : IDisposable
    {
        /// <summary>
        /// The native weak pointer
        /// </summary>
        private unsafe global::BRepBuilderEdgeGeometryLink* m_weakPtr;

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~BRepBuilderEdgeGeometryWeakRef( )
        {
            // Finalizing and disposing release the link the same way. The call is harmless if the
            // link is already null.
            deleteWeakPointer( );
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign( global::BRepBuilderEdgeGeometry* pObject )
        {
            deleteWeakPointer( );
            m_weakPtr = ( global::BRepBuilderEdgeGeometryLink* )global::ProxyLink.newWeakPtr( ( global::ReferenceableClass* )pObject );
            GC.KeepAlive( this );
        }

        /// <summary>
        /// The target, validated with its link before it is returned.
        /// </summary>
        internal unsafe global::BRepBuilderEdgeGeometry* getValidPtr( )
        {
            global::BRepBuilderEdgeGeometry* pObject = ( global::BRepBuilderEdgeGeometry* )global::ProxyLink.getValidPtr( ( global::ProxyLink* )m_weakPtr );
            GC.KeepAlive( this );
            return pObject;
        }

        /// <summary>
        /// True while the handle reaches a live native object. Never throws.
        /// </summary>
        internal unsafe bool isValid( )
        {
            bool isValid = global::ProxyLink.isLinked( ( global::ProxyLink* )m_weakPtr );
            GC.KeepAlive( this );
            return isValid;
        }

        /// <summary>
        /// Releases the native weak pointer, if any.
        /// </summary>
        private unsafe void deleteWeakPointer( )
        {
            // The finally block clears the pointer even if the release throws, so the link is
            // never released twice.
            try
            {
                global::BRepBuilderEdgeGeometryLink* pWeakPtr = m_weakPtr;
                if( pWeakPtr != null )
                {
                    // Releases one handle on the link. This object holds exactly that one.
                    global::Module1.ReleaseBRepBuilderEdgeGeometryHandle( pWeakPtr, 1u );
                }
            }
            finally
            {
                // Once this is null, Dispose, the finalizer, or a later call all do nothing.
                m_weakPtr = null;
            }
        }

        /// <summary>
        /// Releases the weak pointer; it is released the same way whether disposed or finalized.
        /// </summary>
        /// <param name="bDisposing">True if Dispose was called "by hand", false if the object is being finalized by the GC</param>
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool bDisposing )
        {
            // The flag is ignored because releasing a link is the same on both paths.
            deleteWeakPointer( );
        }

        /// <summary>
        /// Releases the weak pointer in a deterministic manner.
        /// </summary>
        public void Dispose( )
        {
            // GC.SuppressFinalize runs after the release, so if the release throws, the finalizer
            // still gets another try.
            Dispose( true );
            GC.SuppressFinalize( this );
            // Keeps the weak reference alive until Dispose has finished.
            GC.KeepAlive( this );
        }
    }
}
