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
    /// Wrapper for the native geometry of a face/surface used by a BRepBuilder.
    /// </summary>
    internal partial class BRepBuilderSurfaceGeometryProxy : IDisposable
    {
        /// <summary>
        /// An object which holds a weak pointer to the native object when it is not owned.
        /// </summary>
        protected readonly global::Autodesk.Revit.BRepBuilderSurfaceGeometryWeakRef m_wpRefObject;

        /// <summary>
        /// Member pointing to the unmanaged object
        /// </summary>
        protected unsafe global::BRepBuilderSurfaceGeometry* m_pOwnedObject;

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~BRepBuilderSurfaceGeometryProxy( )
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

            // Keeps the wrapper reachable until Dispose has returned, so the finalizer cannot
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
            // Only an explicit Dispose releases the weak reference. The finalizer leaves it to the
            // weak reference's own finalizer.
            if( bDisposing )
            {
                // The weak link is released in finally, so a failure while releasing the owned
                // surface does not leak it.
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
                    // Runs after the owned surface has been released.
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
        /// Indicates whether the native object is still accessible.
        /// </summary>
        public unsafe bool IsValidObject
        {
            // U1 marshals the bool as a single byte.
            [return: MarshalAs( UnmanagedType.U1 )]
            get
            {
                bool isValidObject;
                // An owned surface counts as valid without a native query. A non-owned surface is
                // valid only while its weak target lives.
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
                // Keeps the wrapper alive until the check has completed.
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
        protected unsafe global::BRepBuilderSurfaceGeometry* getValidObject( )
        {
            global::BRepBuilderSurfaceGeometry* pObject;
            global::BRepBuilderSurfaceGeometry* pOwned = m_pOwnedObject;
            // The owned pointer is preferred. The weak reference is used only for surfaces owned
            // elsewhere.
            if( pOwned != null )
            {
                pObject = pOwned;
            }
            else
            {
                // Null means the surface owned elsewhere has been destroyed.
                pObject = m_wpRefObject.getValidPtr( );
            }
            // One check covers both a released owned surface and a dead weak target.
            if( pObject == null )
            {
                string sMessageExpr = "Cannot access disposed object of type BRepBuilderSurfaceGeometry.";
                throw new global::Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy( new FunctionIdProxy( @"F:\Ship_4_0\2027_px64\Source\Foundation\GeomUtilAPI\gensrc\APIBRepBuilderSurfaceGeometryProxy.cpp", 159, "Autodesk::Revit::Proxy::DB::BRepBuilderSurfaceGeometryProxy::getValidObject" ), sMessageExpr );
            }
            // Keeps the wrapper alive until the pointer has been read.
            GC.KeepAlive( this );
            return pObject;
        }

        /// <summary>
        /// Returns a pointer to an unmanaged COAObject if the proper type was stored,
        /// throws an exception otherwise.
        /// </summary>
        /// <returns>pointer to unmanaged COAObject</returns>
        internal unsafe global::BRepBuilderSurfaceGeometry* getNativeObjectAsBRepBuilderSurfaceGeometry( )
        {
            // Throws exactly when getValidObject throws.
            return getValidObject( );
        }
    }

    /// <summary>
    /// Generic object on the .NET side representing B-Rep solid
    /// </summary>
    internal class ExternallyTaggedBRepProxy : ExternallyTaggedGeometryObjectProxy
    {
        /// <summary>
        /// An internal constructor used by the factory function to construct proper task_derived wrappers.
        /// </summary>
        /// <param name="object">Native object to wrap</param>
        /// <param name="owned">flag indicating ownership of native object</param>
        internal unsafe ExternallyTaggedBRepProxy( ExternallyTaggedSolid* @object, [MarshalAs( UnmanagedType.U1 )] bool owned )
            : base( ( ExternallyTaggedGeometryBase* )( @object ), owned )
        {
        }

        /// <summary>
        /// An internal constructor wrapping an existing native object.
        /// </summary>
        /// <param name="object">Native object to wrap</param>
        internal unsafe ExternallyTaggedBRepProxy( ExternallyTaggedSolid* @object )
            : base( ( ExternallyTaggedGeometryBase* )( @object ) )
        {
        }

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~ExternallyTaggedBRepProxy( )
        {
            // the IDisposable convention is to call the overriden Dispose( bool bDisposing ) member
            ReleaseUnmanagedResources( false );
        }

        /// <summary>
        /// The method should be overriden to handle the unmanaged pointers deallocation.
        /// Pass the boolean in cases when deallocation using the Revit reference counting
        /// mechanism is not possible. bDisposing == false in such cases.
        /// </summary>
        /// <param name="bDisposing">False if the object is being garbage-collected</param>
        internal virtual void ReleaseUnmanagedResources( [MarshalAs( UnmanagedType.U1 )] bool bDisposing )
        {
        }

        /// <summary>
        /// The implementation of the IDisposable interface's method. The boolean is used
        /// in the derived classes to distinguish between handling of the unmanaged and managed
        /// resources cleanup.
        /// </summary>
        /// <param name="bDisposing">True if Dispose was called "by hand", false if the object is being finalized by the GC</param>
        protected override void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool bDisposing )
        {
            // Explicit path: this class's cleanup runs, then the base class releases the tagged
            // solid.
            if( bDisposing )
            {
                // The base cleanup sits in finally, so the solid is released even if this class's
                // cleanup throws.
                try
                {
                    // call user cleanup method for unmanaged member variables 
                    ReleaseUnmanagedResources( true );

                    // this object does not have managed member variables at this level
                    // if it was not possible to use Revit reference counting mechanism to manage
                    // the pointer, you should clean those managed member variables up here 
                    // (bDisposing == True means Dispose is called directly or indirectly by the user's code

                    // tell garbage collector that there's no need to finalize, 
                    // everything has been cleaned up already
                    GC.SuppressFinalize( this );
                }
                finally
                {
                    // true makes the base class delete the solid directly.
                    base.Dispose( true );
                }
            }
            else
            {
                // Finalizer path: the base class is still called so its finalizer-safe release
                // runs.
                try
                {
                    // call user cleanup method for unmanaged member variables 
                    ReleaseUnmanagedResources( false );
                }
                finally
                {
                    // false keeps the base class on the hospice or main-thread deletion route.
                    base.Dispose( false );
                }
            }
        }
    }
}

namespace Autodesk.Revit
{
    /// <summary>
    /// Holds a weak pointer to a native BRepBuilderSurfaceGeometry object.
    /// </summary>
    internal class BRepBuilderSurfaceGeometryWeakRef : IDisposable
    {
        /// <summary>
        /// The native weak pointer
        /// </summary>
        private unsafe global::BRepBuilderSurfaceGeometryLink* m_weakPtr;

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~BRepBuilderSurfaceGeometryWeakRef( )
        {
            // Releases the link if the weak reference is finalized without having been disposed.
            deleteWeakPointer( );
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign( global::BRepBuilderSurfaceGeometry* pObject )
        {
            deleteWeakPointer( );
            m_weakPtr = ( global::BRepBuilderSurfaceGeometryLink* )global::ProxyLink.newWeakPtr( ( global::ReferenceableClass* )pObject );
            GC.KeepAlive( this );
        }

        /// <summary>
        /// The target, validated with its link before it is returned.
        /// </summary>
        internal unsafe global::BRepBuilderSurfaceGeometry* getValidPtr( )
        {
            global::BRepBuilderSurfaceGeometry* pObject = ( global::BRepBuilderSurfaceGeometry* )global::ProxyLink.getValidPtr( ( global::ProxyLink* )m_weakPtr );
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
            // The pointer is cleared in finally even if the release throws, so the handle is never
            // released twice.
            try
            {
                global::BRepBuilderSurfaceGeometryLink* pWeakPtr = m_weakPtr;
                if( pWeakPtr != null )
                {
                    // Releases this object's one handle on the surface link.
                    global::Module1.ReleaseBRepBuilderSurfaceGeometryHandle( pWeakPtr, 1u );
                }
            }
            finally
            {
                // After this, further calls do nothing.
                m_weakPtr = null;
            }
        }

        /// <summary>
        /// Releases the weak pointer; it is released the same way whether disposed or finalized.
        /// </summary>
        /// <param name="bDisposing">True if Dispose was called "by hand", false if the object is being finalized by the GC</param>
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool bDisposing )
        {
            // Both paths release the link identically, so the flag is ignored.
            deleteWeakPointer( );
        }

        /// <summary>
        /// Releases the weak pointer in a deterministic manner.
        /// </summary>
        public void Dispose( )
        {
            // If the release throws, GC.SuppressFinalize is skipped and the finalizer retries.
            Dispose( true );
            GC.SuppressFinalize( this );
            GC.KeepAlive( this );
        }
    }

    /// <summary>
    /// Holds a weak pointer to a native externally tagged solid.
    /// </summary>
    internal class ExternallyTaggedBRepWeakRef : IDisposable
    {
        /// <summary>
        /// The native weak pointer
        /// </summary>
        private unsafe global::ExternallyTaggedSolidLink* m_weakPtr;

        /// <summary>
        /// Creates an empty weak reference.
        /// </summary>
        internal unsafe ExternallyTaggedBRepWeakRef( )
        {
            // Starts empty, with no link held until one is assigned.
            m_weakPtr = null;
        }

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~ExternallyTaggedBRepWeakRef( )
        {
            // Releases the link if the weak reference is finalized without having been disposed.
            deleteWeakPointer( );
        }

        /// <summary>
        /// Releases the native weak pointer, if any.
        /// </summary>
        private unsafe void deleteWeakPointer( )
        {
            // The pointer is cleared in finally even if the release throws, so the handle is never
            // released twice.
            try
            {
                global::ExternallyTaggedSolidLink* pWeakPtr = m_weakPtr;
                if( pWeakPtr != null )
                {
                    // Releases this object's one handle on the solid link.
                    global::Module1.ReleaseExternallyTaggedSolidHandle( pWeakPtr, 1u );
                }
            }
            finally
            {
                // After this, further calls do nothing.
                m_weakPtr = null;
            }
        }

        /// <summary>
        /// Releases the weak pointer; it is released the same way whether disposed or finalized.
        /// </summary>
        /// <param name="bDisposing">True if Dispose was called "by hand", false if the object is being finalized by the GC</param>
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool bDisposing )
        {
            // Both paths release the link identically, so the flag is ignored.
            deleteWeakPointer( );
        }

        /// <summary>
        /// Releases the weak pointer in a deterministic manner.
        /// </summary>
        public void Dispose( )
        {
            // If the release throws, GC.SuppressFinalize is skipped and the finalizer retries.
            Dispose( true );
            GC.SuppressFinalize( this );
            // Keeps the object alive until Dispose has returned.
            GC.KeepAlive( this );
        }
    }
}
