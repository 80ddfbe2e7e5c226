using System;
using System.Collections.Generic;
using Autodesk.Revit.Proxy;
using Autodesk.Revit.Proxy.DimensioningBinaryIO;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Wrapper for a native set of externally tagged geometry objects.
    /// </summary>
    internal class ExternallyTaggedNonBRepsProxy : IDisposable
    {
        /// <summary>
        /// Member pointing to the unmanaged object
        /// </summary>
        protected unsafe ExternallyTaggedGeometryObjects* m_pOwnedObject;

        /// <summary>
        /// An internal constructor wrapping an existing native object.
        /// </summary>
        /// <param name="object">Native object to wrap</param>
        internal unsafe ExternallyTaggedNonBRepsProxy( ExternallyTaggedGeometryObjects* @object )
        {
            // The pointer is stored before the null check, so a null argument leaves this wrapper
            // with a null pointer, and every later access through getValidObject throws.
            m_pOwnedObject = @object;
            if( @object == null )
            {
                // The message names the parameter that was null.
                string sMessageExpr = "object";
                throw new ArgumentNullExceptionProxy( new FunctionIdProxy( @"F:\Ship_4_0\2027_px64\Source\Foundation\GeomUtilAPI\gensrc\APIExternallyTaggedGeometryObjectProxy.cpp", 97, "Autodesk::Revit::Proxy::DB::ExternallyTaggedNonBRepsProxy::ExternallyTaggedNonBRepsProxy" ), sMessageExpr );
            }
        }

        /// <summary>
        /// An internal default constructor creating a new native object.
        /// </summary>
        internal unsafe ExternallyTaggedNonBRepsProxy( )
        {
            // This instance owns the object returned by Module1.ConstructExternallyTaggedGeometryObjects, and ReleaseUnmanagedResources
            // frees it later.
            m_pOwnedObject = Module1.ConstructExternallyTaggedGeometryObjects( );
            // Keeps this wrapper reachable until the native pointer has been stored, so the
            // finalizer cannot run on a half-built instance.
            GC.KeepAlive( this );
        }

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~ExternallyTaggedNonBRepsProxy( )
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

            // Keeps the wrapper reachable until cleanup and finalizer suppression have both
            // finished, so the finalizer cannot run at the same time as Dispose on another thread.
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
            // When disposing by hand, the native object is deleted directly. When finalizing,
            // ReleaseUnmanagedResources chooses the deletion route that fits the current thread.
            if( bDisposing )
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
            else
            {
                // call user cleanup method for unmanaged member variables 
                ReleaseUnmanagedResources( false );
            }
        }
        /// <summary>
        /// The method should be overriden to handle the unmanaged pointers deallocation.
        /// Pass the boolean in cases when deallocation using the Revit reference counting
        /// mechanism is not possible. bDisposing == false in such cases.
        /// </summary>
        /// <param name="bDisposing">False if the object is being garbage-collected</param>
        internal virtual unsafe void ReleaseUnmanagedResources( [MarshalAs( UnmanagedType.U1 )] bool bDisposing )
        {
            // A null pointer means the object was already released or was never set, so calling
            // this a second time does nothing.
            if( null != m_pOwnedObject )
            {
                // On an explicit Dispose, the native object is destroyed with Module1.DestructExternallyTaggedGeometryObjects and its
                // 8-byte block is then freed. The order matters: destroy first, free second.
                if( bDisposing )
                {
                    // this is a heap allocation -- delete the wrapper if this object owns it
                    global::ExternallyTaggedGeometryObjects* pOwned = m_pOwnedObject;
                    // Runs before the memory below is freed, so the object is never touched after
                    // its storage is gone.
                    global::Module1.DestructExternallyTaggedGeometryObjects( pOwned );
                    // The size passed here must match the native object's allocation size of 8
                    // bytes.
                    global::Module1.delete(pOwned, 8uL );
                }
                else if( global::Module1.GetHospiceHolder( ) != null )
                {
                    // When finalizing and Module1.GetHospiceHolder returns a non-null result, the object is not
                    // deleted here. It is handed to a DiscardedObjectsHospice for later deletion.
                    global::DiscardedObjectsHospice* pHospice = global::Module1.GetHospice( global::Module1.GetHospiceHolder( ) );
                    global::ExternallyTaggedGeometryObjects* pOwnedObject = m_pOwnedObject;
                    // After this hand-off the hospice owns the object, and this wrapper only
                    // clears its own pointer.
                    global::Module1.DiscardExternallyTaggedGeometryObjects( pHospice, pOwnedObject );
                }
                else if( global::Module1.IsInPlaceDeletionAllowed( ) )
                {
                    // scoped deletion on main thread does not need hospice, no debug checks
                    // happens only at home base exit since we (dotnet) might have used the memory directly from c#
                    var pPtr = m_pOwnedObject;
                    // This repeats the outer null check. The object is deleted in place only on
                    // the route where Module1.IsInPlaceDeletionAllowed returns true.
                    if( pPtr != null )
                    {
                        global::Module1.DestructExternallyTaggedGeometryObjects( pPtr );
                        global::Module1.delete(pPtr, 8uL );
                    }
                }
                

                // Cleared on every route, including when neither GetHospiceHolder nor IsInPlaceDeletionAllowed applies. In that case
                // the native object is neither deleted nor handed over, but this wrapper will not
                // free it again.
                m_pOwnedObject = null;
            }
        }

        /// <summary>
        /// Function for obtaining the object which is validated to be alive
        /// This private method is to be used internally from the interop functions and/or
        /// to be used from the public properties and methods.
        /// If the object has been disposed, and the inner pointer is not a "live" pointer, an
        /// exception is thrown  to signal this error.
        /// </summary>
        protected unsafe ExternallyTaggedGeometryObjects* getValidObject( )
        {
            // The field is read once into a local, so the check and the returned value always
            // refer to the same pointer.
            ExternallyTaggedGeometryObjects* pObject = m_pOwnedObject;
            // A null pointer means the object was disposed or finalized, or was never set. Use
            // then throws instead of dereferencing null.
            if( pObject == null )
            {
                string sMessageExpr = "Cannot access disposed object of type ExternallyTaggedGeometryObjects.";
                throw new global::Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy( new FunctionIdProxy( @"F:\Ship_4_0\2027_px64\Source\Foundation\GeomUtilAPI\gensrc\APIExternallyTaggedGeometryObjectProxy.cpp", 231, "Autodesk::Revit::Proxy::DB::ExternallyTaggedNonBRepsProxy::getValidObject" ), sMessageExpr );
            }
            return pObject;
        }

        /// <summary>
        /// Returns a pointer to an unmanaged COAObject if the proper type was stored,
        /// throws an exception otherwise.
        /// </summary>
        /// <returns>pointer to unmanaged COAObject</returns>
        internal unsafe global::ExternallyTaggedGeometryObjects* getNativeObjectAsExternallyTaggedGeometryObjects( )
        {
            // This adds no check of its own. It throws exactly when getValidObject throws.
            return getValidObject( );
        }
    }

    /// <summary>
    /// Generic object representing augmentation geometry
    /// </summary>
    internal class AugmentationGeometryObjectProxy : ExternallyTaggedGeometryObjectProxy
    {
        /// <summary>
        /// An internal constructor used by the factory function to construct proper task_derived wrappers.
        /// </summary>
        /// <param name="object">Native object to wrap</param>
        /// <param name="owned">bool flag indicating ownership of native object</param>
        internal unsafe AugmentationGeometryObjectProxy( AugmentationGeometryObject* @object, [MarshalAs( UnmanagedType.U1 )] bool owned )
            : base( ( ExternallyTaggedGeometryBase* )( @object ), owned )
        {
        }

        /// <summary>
        /// An internal constructor creating a new native object from the id and the geometry.
        /// </summary>
        /// <param name="externalId">External id for the geometry</param>
        /// <param name="geometry">Set of geometry for the proxy to encompass</param>
        internal unsafe AugmentationGeometryObjectProxy( ExternalGeometryIdProxy externalId, IList<GeometryObjectProxy> geometry )
            : base( ( ExternallyTaggedGeometryBase* )( global::Module1.CreateAugmentationGeometryObject( externalId, geometry ) ), true )
        {
        }

        /// <summary>
        /// An internal constructor creating a new native object from the id and the geometry.
        /// </summary>
        /// <param name="externalId">External id for the geometry</param>
        /// <param name="geometry">Geometry for the proxy to encompass</param>
        internal unsafe AugmentationGeometryObjectProxy( ExternalGeometryIdProxy externalId, GeometryObjectProxy geometry )
            : base( ( ExternallyTaggedGeometryBase* )( global::Module1.CreateAugmentationGeometryObject( externalId, geometry ) ), true )
        {
        }

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~AugmentationGeometryObjectProxy( )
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
            // Finalizer path: this class's cleanup runs first, and the base cleanup runs in
            // finally, so it still happens if this class's cleanup throws.
            if( !bDisposing )
            {
                // The finally block ensures the base class always releases the native object it
                // holds, even if this class's release step fails.
                try
                {
                    // call user cleanup method for unmanaged member variables 
                    ReleaseUnmanagedResources( false );
                }
                finally
                {
                    // Passing false keeps the base class on the finalizer-safe deletion route,
                    // going through the hospice or the main thread.
                    base.Dispose( false );
                }
            }
            else
            {
                // Explicit dispose path: this class's cleanup runs first, then the base class
                // frees the native object. Derived state is therefore released before the object
                // it belongs to.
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
                    // Runs even if this class's cleanup throws, so a failure here cannot leak the
                    // native object.
                    base.Dispose( true );
                }
            }
        }
    }
}
