using System;
using System.Runtime;
using Autodesk.Revit.Proxy;
using Autodesk.Revit.Proxy.DimensioningBinaryIO;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// A base class for geometry builders
    /// </summary>
    internal partial class ShapeBuilderProxy : IDisposable
    {
        /// <summary>
        /// An object which holds a weak pointer to this instance which is referenced elsewhere.
        /// </summary>
        protected readonly global::Autodesk.Revit.ShapeBuilderWeakRef m_wpRefObject;

        /// <summary>
        /// Member pointing to the unmanaged object
        /// </summary>
        protected unsafe global::ShapeBuilder* m_pOwnedObject;

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~ShapeBuilderProxy( )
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

            // Keeps the builder wrapper reachable until Dispose has returned, so the finalizer
            // cannot overlap with it.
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
            // A derived builder's Dispose override runs its own cleanup and then reaches this
            // method through base.Dispose. Only the explicit path disposes the weak reference.
            if( bDisposing )
            {
                // The weak reference is released in finally, so an exception while releasing the
                // owned builder does not leak the link.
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
                    // Runs after the owned builder has been released. A disposed wrapper then has
                    // neither an owned pointer nor a live weak target.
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
                // An owned builder counts as valid without a native query. A non-owned wrapper is
                // valid only while its weak target is alive.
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
                // Keeps the wrapper reachable until the answer has been computed.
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
        protected unsafe global::ShapeBuilder* getValidObject( )
        {
            global::ShapeBuilder* pObject;
            global::ShapeBuilder* pOwned = m_pOwnedObject;
            // The owned pointer is preferred. The weak reference applies only to builders owned
            // elsewhere.
            if( pOwned != null )
            {
                pObject = pOwned;
            }
            else
            {
                // Null means the builder owned elsewhere has been destroyed.
                pObject = m_wpRefObject.getValidPtr( );
            }
            // One check covers both a released owned builder and a dead weak target.
            if( pObject == null )
            {
                string sMessageExpr = "Cannot access disposed object of type ShapeBuilder.";
                throw new global::Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy( new FunctionIdProxy( @"F:\Ship_4_0\2027_px64\Source\Foundation\GeomUtilAPI\gensrc\APIShapeBuilderProxy.cpp", 71, "Autodesk::Revit::Proxy::DB::ShapeBuilderProxy::getValidObject" ), sMessageExpr );
            }
            // Keeps the wrapper alive until the pointer has been read, so the finalizer cannot
            // release it in between.
            GC.KeepAlive( this );
            return pObject;
        }

        /// <summary>
        /// Returns a pointer to an unmanaged COAObject if the proper type was stored,
        /// throws an exception otherwise.
        /// </summary>
        /// <returns>pointer to unmanaged COAObject</returns>
        internal unsafe global::ShapeBuilder* getNativeObjectAsShapeBuilder( )
        {
            // Throws exactly when getValidObject throws.
            return getValidObject( );
        }
    }

    /// <summary>
    /// A shape builder for handling boundary representation type shapes.
    /// </summary>
    internal class BRepBuilderProxy : ShapeBuilderProxy
    {
        /// <summary>
        /// An internal constructor used by the factory function to construct proper task_derived wrappers.
        /// </summary>
        /// <param name="object">Native object to wrap</param>
        /// <param name="owned">flag indicating ownership of native object</param>
        internal unsafe BRepBuilderProxy( global::BRepBuilder* @object, [MarshalAs( UnmanagedType.U1 )] bool owned )
            : base( ( global::ShapeBuilder* )( @object ), owned )
        {
        }

        /// <summary>
        /// An internal constructor wrapping an existing native object.
        /// </summary>
        /// <param name="object">Native object to wrap</param>
        internal unsafe BRepBuilderProxy( global::BRepBuilder* @object )
            : base( ( global::ShapeBuilder* )( @object ) )
        {
        }

        /// <summary>
        /// An internal constructor creating a new native builder.
        /// </summary>
        /// <param name="geomType">The type of geometry to be built.</param>
        internal unsafe BRepBuilderProxy( BRepTypeProxy geomType )
            : base( ( global::ShapeBuilder* )( global::Module1.ConstructBRepBuilder( geomType ) ), true )
        {
        }

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~BRepBuilderProxy( )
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
            // Explicit path: this class's cleanup runs, then the base class releases the builder
            // and the weak reference.
            if( bDisposing )
            {
                // The base cleanup sits in finally, so the builder is released even if this
                // class's cleanup throws.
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
                    // true makes the base class delete directly and also dispose the weak
                    // reference.
                    base.Dispose( true );
                }
            }
            else
            {
                // Finalizer path: the base class is still called so the finalizer-safe release
                // route runs.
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
    /// Holds a weak pointer to a native ShapeBuilder object.
    /// </summary>
    internal class ShapeBuilderWeakRef : IDisposable
    {
        /// <summary>
        /// The native weak pointer
        /// </summary>
        private unsafe global::ShapeBuilderLink* m_weakPtr;

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~ShapeBuilderWeakRef( )
        {
            // Releases the link when the weak reference is finalized without having been disposed.
            deleteWeakPointer( );
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign( global::ShapeBuilder* pObject )
        {
            deleteWeakPointer( );
            m_weakPtr = ( global::ShapeBuilderLink* )global::ProxyLink.newWeakPtr( ( global::ReferenceableClass* )pObject );
            GC.KeepAlive( this );
        }

        /// <summary>
        /// The target, validated with its link before it is returned.
        /// </summary>
        internal unsafe global::ShapeBuilder* getValidPtr( )
        {
            global::ShapeBuilder* pObject = ( global::ShapeBuilder* )global::ProxyLink.getValidPtr( ( global::ProxyLink* )m_weakPtr );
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
                global::ShapeBuilderLink* pWeakPtr = m_weakPtr;
                if( pWeakPtr != null )
                {
                    // Releases this object's one handle on the builder link.
                    global::Module1.ReleaseShapeBuilderHandle( pWeakPtr, 1u );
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
