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
    /// A representation of an external-tagging for geometry objects
    /// This object carries information for identifying a single solid representation.
    /// </summary>
    internal class ExternalGeometryIdProxy : IDisposable
    {
        /// <summary>
        /// Member pointing to the unmanaged object
        /// </summary>
        protected unsafe ExternalGeometryId* m_pOwnedObject;

        /// <summary>
        /// An internal constructor creating the native id from its string form
        /// </summary>
        /// <param name="externalGeometryId">The external id</param>
        internal unsafe ExternalGeometryIdProxy( string externalGeometryId )
        {
            // The native id is built from the given string, and this wrapper owns it. Nothing here
            // checks for a null string or a null result, so a null result makes the first access
            // through getValidObject throw.
            m_pOwnedObject = global::Module1.CreateExternalGeometryId( externalGeometryId );
            // Keeps this wrapper reachable until the pointer has been stored, so the finalizer
            // cannot run on a half-built instance.
            GC.KeepAlive( this );
        }

        /// <summary>
        /// An internal constructor wrapping an existing native object, which it owns.
        /// </summary>
        /// <param name="object">Native object to wrap</param>
        internal unsafe ExternalGeometryIdProxy( ExternalGeometryId* @object )
        {
            // As in the other owning wrappers, the pointer is stored before the null check.
            m_pOwnedObject = @object;
            if( @object == null )
            {
                string sMessageExpr = "object";
                throw new ArgumentNullExceptionProxy( new FunctionIdProxy( "APIExternalGeometryIdProxy.cpp", 30, "ExternalGeometryIdProxy::ExternalGeometryIdProxy" ), sMessageExpr );
            }
        }

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~ExternalGeometryIdProxy( )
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

            // Keeps the wrapper reachable until Dispose has returned, so the finalizer cannot run
            // at the same time as it.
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
            // True only on an explicit Dispose. The finalizer calls
            // ReleaseUnmanagedResources(false) directly and never reaches this method.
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
        /// <param name="disposeManaged">False if the object is being garbage-collected</param>
        internal virtual unsafe void ReleaseUnmanagedResources( [MarshalAs( UnmanagedType.U1 )] bool disposeManaged )
        {
            // A null pointer means the id was already released, so repeated Dispose calls and a
            // finalizer call after Dispose do nothing.
            if( m_pOwnedObject != null )
            {
                // The parameter is named disposeManaged but means the same as bDisposing
                // elsewhere: true only on an explicit Dispose.
                if( disposeManaged )
                {
                    // this is a heap allocation -- delete the wrapper if this object owns it
                    global::ExternalGeometryId* pOwned = m_pOwnedObject;
                    // Destroys the id with Module1.DestructExternalGeometryId before Module1.FreeExternalGeometryId frees its memory.
                    // Reversing the order would destroy freed memory.
                    global::Module1.DestructExternalGeometryId( pOwned );
                    // This type is freed with Module1.FreeExternalGeometryId, not with a sized delete as in the other
                    // wrappers. Keep the two calls paired.
                    global::Module1.FreeExternalGeometryId(pOwned);
                }
                else if( global::Module1.GetHospiceHolder( ) != null )
                {
                    // During finalization with a hospice available, deletion is deferred to the
                    // hospice rather than done on the finalizer thread.
                    global::DiscardedObjectsHospice* pHospice = global::Module1.GetHospice( global::Module1.GetHospiceHolder( ) );
                    global::ExternalGeometryId* pOwnedObject = m_pOwnedObject;
                    // After this call the hospice owns the id. This wrapper only forgets the
                    // pointer.
                    global::Module1.DiscardExternalGeometryId( pHospice, pOwnedObject );
                }
                else if( global::Module1.IsInPlaceDeletionAllowed( ) )
                {
                    // scoped deletion on main thread does not need hospice, no debug checks
                    // happens only at home base exit since we (dotnet) might have used the memory directly from c#
                    var pPtr = m_pOwnedObject;
                    // This repeats the outer null check. Deletion in place happens only when
                    // Module1.IsInPlaceDeletionAllowed returns true.
                    if( pPtr != null )
                    {
                        global::Module1.DestructExternalGeometryId( pPtr );
                        global::Module1.FreeExternalGeometryId(pPtr);
                    }
                }

                // Cleared on every route so the id is never released twice, including the route
                // where it is neither deleted nor handed over.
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
        protected unsafe ExternalGeometryId* getValidObject( )
        {
            // The field is read once into a local so the null test and the returned pointer always
            // agree.
            ExternalGeometryId* pObject = m_pOwnedObject;
            // A null pointer means the id was released. Use then throws instead of dereferencing
            // null.
            if( pObject == null )
            {
                string sMessageExpr = "Cannot access disposed object of type ExternalGeometryId.";
                throw new global::Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy( new FunctionIdProxy( @"F:\Ship_4_0\2027_px64\Source\Foundation\GeomUtilAPI\gensrc\APIExternalGeometryIdProxy.cpp", 115, "Autodesk::Revit::Proxy::DB::ExternalGeometryIdProxy::getValidObject" ), sMessageExpr );
            }
            return pObject;
        }

        /// <summary>
        /// Returns a pointer to an unmanaged COAObject if the proper type was stored,
        /// throws an exception otherwise.
        /// </summary>
        /// <returns>pointer to unmanaged COAObject</returns>
        internal unsafe global::ExternalGeometryId* getNativeObjectAsExternalGeometryId( )
        {
            // Throws exactly when getValidObject throws.
            return getValidObject( );
        }
    }
}
