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
    /// Wrapper for the native persistent ids used by a BRepBuilder.
    /// </summary>
    internal class BRepBuilderPersistentIdsProxy : IDisposable
    {
        /// <summary>
        /// An object which holds a weak pointer to the native object when it is not owned.
        /// </summary>
        protected readonly Autodesk.Revit.BRepBuilderPersistentIdsWeakRef m_wpRefObject;

        /// <summary>
        /// Member pointing to the unmanaged object
        /// </summary>
        protected unsafe global::BRepBuilderPersistentIds* m_pOwnedObject;

        /// <summary>
        /// An internal constructor used by the factory function to construct proper task_derived wrappers.
        /// </summary>
        /// <param name="object">Native object to wrap</param>
        /// <param name="owned">flag indicating ownership of native object</param>
        internal unsafe BRepBuilderPersistentIdsProxy( global::BRepBuilderPersistentIds* @object, [MarshalAs( UnmanagedType.U1 )] bool owned )
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            m_wpRefObject = new global::Autodesk.Revit.BRepBuilderPersistentIdsWeakRef( );
            if( @object == null )
            {
                string sMessageExpr = "object";
                throw new ArgumentNullExceptionProxy( new FunctionIdProxy( "APIBRepBuilderPersistentIdsProxy.cpp", 30, "BRepBuilderPersistentIdsProxy::BRepBuilderPersistentIdsProxy" ), sMessageExpr );
            }
            // An owned object is released with this wrapper; a borrowed one is reached only through
            // the weak reference.
            if( owned )
            {
                m_pOwnedObject = @object;
            }
            else
            {
                m_wpRefObject.assign( @object );
            }
            GC.KeepAlive( this );
        }

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~BRepBuilderPersistentIdsProxy( )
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
            // Only an explicit Dispose releases the weak reference. On finalization it is released
            // by its own finalizer.
            if( bDisposing )
            {
                // The finally block guarantees the weak link is released even if deleting the
                // owned ids throws.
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
                    // Runs after the owned ids have been released.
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
        /// The method should be overriden to handle the unmanaged pointers deallocation.
        /// Pass the boolean in cases when deallocation using the Revit reference counting
        /// mechanism is not possible. bDisposing == false in such cases.
        /// </summary>
        /// <param name="bDisposing">False if the object is being garbage-collected</param>
        internal virtual unsafe void ReleaseUnmanagedResources( [MarshalAs( UnmanagedType.U1 )] bool bDisposing )
        {
            // A null pointer means already released or not owned, so repeated calls do nothing.
            if( m_pOwnedObject != null )
            {
                // On an explicit Dispose, the ids are destroyed with Module1.DestroyBRepBuilderPersistentIdsMembers and then their
                // 56-byte block is freed.
                if( bDisposing )
                {
                    // this is a heap allocation -- delete the wrapper if this object owns it
                    global::BRepBuilderPersistentIds* pOwned = m_pOwnedObject;
                    // Destroys the ids before their memory is freed below.
                    global::Module1.DestroyBRepBuilderPersistentIdsMembers( pOwned );
                    // The size must match the native allocation of 56 bytes for this type.
                    global::Module1.delete(pOwned, 56uL );
                }
                else if( global::Module1.GetHospiceHolder( ) != null )
                {
                    // During finalization with a hospice available, deletion is handed off instead
                    // of done on the finalizer thread.
                    global::DiscardedObjectsHospice* pHospice = global::Module1.GetHospice( global::Module1.GetHospiceHolder( ) );
                    global::BRepBuilderPersistentIds* pOwnedObject = m_pOwnedObject;
                    // After this call the hospice owns the ids.
                    global::Module1.DiscardBRepBuilderPersistentIds( pHospice, pOwnedObject );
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
                        // Same destroy-then-free order as the explicit path, with the same 56-byte
                        // size.
                        global::Module1.DestroyBRepBuilderPersistentIdsMembers( pPtr );
                        global::Module1.delete(pPtr, 56uL );
                    }
                }

                // Cleared on every route so the ids are never released twice.
                m_pOwnedObject = null;
            }
        }

        /// <summary>
        /// Indicates whether the native object is still accessible.
        /// </summary>
        public unsafe bool IsValidObject
        {
            [return: MarshalAs( UnmanagedType.U1 )]
            get
            {
                bool isValidObject;
                // Owned ids count as valid without a native query. Non-owned ids are valid only
                // while the weak target lives.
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
        protected unsafe global::BRepBuilderPersistentIds* getValidObject( )
        {
            global::BRepBuilderPersistentIds* pObject;
            global::BRepBuilderPersistentIds* pOwned = m_pOwnedObject;
            // The owned pointer is preferred. The weak reference is used only for ids owned
            // elsewhere.
            if( pOwned != null )
            {
                pObject = pOwned;
            }
            else
            {
                // getValidPtr checks both the link and the target as it reads them.
                pObject = m_wpRefObject.getValidPtr( );
            }
            // Throws for released owned ids and for a dead weak target alike.
            if( pObject == null )
            {
                string sMessageExpr = "Cannot access disposed object of type BRepBuilderPersistentIds.";
                throw new global::Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy( new FunctionIdProxy( @"F:\Ship_4_0\2027_px64\Source\Foundation\GeomUtilAPI\gensrc\APIBRepBuilderPersistentIdsProxy.cpp", 198, "Autodesk::Revit::Proxy::DB::BRepBuilderPersistentIdsProxy::getValidObject" ), sMessageExpr );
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
        internal unsafe global::BRepBuilderPersistentIds* getNativeObjectAsBRepBuilderPersistentIds( )
        {
            // Throws exactly when getValidObject throws.
            return getValidObject( );
        }
    }
}

namespace Autodesk.Revit
{
    /// <summary>
    /// Holds a weak pointer to a native BRepBuilderPersistentIds object.
    /// </summary>
    internal class BRepBuilderPersistentIdsWeakRef : IDisposable
    {
        /// <summary>
        /// The native weak pointer
        /// </summary>
        private unsafe global::BRepBuilderPersistentIdsLink* m_weakPtr;

        /// <summary>
        /// Creates an empty weak reference.
        /// </summary>
        internal unsafe BRepBuilderPersistentIdsWeakRef( )
        {
            // Starts empty. getValidPtr on an empty reference passes a null link to the validation
            // calls.
            m_weakPtr = null;
        }

        /// <summary>
        /// An explicit destructor for the type
        /// </summary>
        ~BRepBuilderPersistentIdsWeakRef( )
        {
            // Releases the link if the weak reference is finalized without having been disposed.
            deleteWeakPointer( );
        }

        /// <summary>
        /// Replaces the current weak pointer by one to the given native object.
        /// </summary>
        /// <param name="pObject">The native object to reference, may be null</param>
        internal unsafe void assign( global::BRepBuilderPersistentIds* pObject )
        {
            // The previous link is released first, so reassigning never leaks a handle.
            deleteWeakPointer( );
            // Allocates 8 bytes for the link. A null result produces an empty weak reference
            // rather than an exception.
            global::BRepBuilderPersistentIdsLink* pLink = ( global::BRepBuilderPersistentIdsLink* )global::Module1.@new( 8uL );
            // This stays false until the link has been fully built, which tells the finally block
            // whether to free the raw block.
            bool constructed = false;
            global::BRepBuilderPersistentIdsLink* pResult;
            try
            {
                if( pLink != null )
                {
                    global::ReferenceableClass* pReferenceable;
                    // A null target still builds a link, one that refers to nothing.
                    if( pObject != null )
                    {
                        // Gets the referenceable form of the ids that the link tracks.
                        pReferenceable = global::Module1.AsReferenceableClass( ( global::ReferenceableClass* )pObject );
                    }
                    else
                    {
                        pReferenceable = null;
                    }
                    // Builds the link in place inside the raw block, pointing at the target or at
                    // nothing.
                    global::Module1.SetLinkedProxy( ( global::ProxyLink* )pLink, pReferenceable );
                    pResult = pLink;
                }
                else
                {
                    pResult = null;
                }
                // Set only after every step above has succeeded. If an exception is thrown
                // earlier, the allocation is freed.
                constructed = true;
            }
            finally
            {
                // free the allocation if the link could not be constructed
                if( !constructed )
                {
                    // Frees the raw 8-byte block whose link construction failed, so a failed
                    // assign does not leak.
                    global::Module1.delete(pLink, 8uL );
                }
            }
            // Stored only after success. After a failed assign, m_weakPtr stays null because the
            // old link was already released.
            m_weakPtr = pResult;
            // Keeps the object alive until the new link has been stored.
            GC.KeepAlive( this );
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
        /// Returns the referenced native object after validating it.
        /// </summary>
        /// <returns>The native object</returns>
        internal unsafe global::BRepBuilderPersistentIds* getValidPtr( )
        {
            // Checks the link before reading through it.
            global::Module1.validateManagedInstance(m_weakPtr);
            // Reads the current target of the link. It is null if the target has been destroyed.
            global::BRepBuilderPersistentIds* pObject = ( global::BRepBuilderPersistentIds* )global::Module1.GetLinkedProxy( ( global::ProxyLink* )m_weakPtr );
            // Checks the native target before returning it.
            global::Module1.validateNativeInstance(pObject);
            // Keeps the weak reference alive until the pointer has been read.
            GC.KeepAlive( this );
            return pObject;
        }

        /// <summary>
        /// Releases the native weak pointer, if any.
        /// </summary>
        private unsafe void deleteWeakPointer( )
        {
            // The finally block clears the pointer even if the release throws, so the handle is
            // never released twice.
            try
            {
                global::BRepBuilderPersistentIdsLink* pWeakPtr = m_weakPtr;
                if( pWeakPtr != null )
                {
                    // Releases the one handle this object holds on the link.
                    global::Module1.ReleaseBRepBuilderPersistentIdsHandle( pWeakPtr, 1u );
                }
            }
            finally
            {
                // After this, Dispose, the finalizer and assign find nothing left to release.
                m_weakPtr = null;
            }
        }

        /// <summary>
        /// Releases the weak pointer; it is released the same way whether disposed or finalized.
        /// </summary>
        /// <param name="bDisposing">True if Dispose was called "by hand", false if the object is being finalized by the GC</param>
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool bDisposing )
        {
            // The flag is ignored because the link is released the same way on both paths.
            deleteWeakPointer( );
        }

        /// <summary>
        /// Releases the weak pointer in a deterministic manner.
        /// </summary>
        public void Dispose( )
        {
            // GC.SuppressFinalize runs after the release, so if the release throws, the finalizer
            // retries.
            Dispose( true );
            GC.SuppressFinalize( this );
            // Keeps the object alive until Dispose has returned.
            GC.KeepAlive( this );
        }
    }
}
