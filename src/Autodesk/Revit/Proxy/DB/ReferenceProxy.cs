/*
 * Wraps a native Pick along with optional document-access and transform pointers, and frees them
 * when the proxy releases its unmanaged resources. Both constructors store the Pick pointer and
 * start the other fields empty, while the base proxy also receives the pointer as its own type.
 * Readers get the Pick through getPick, but writers get it only when the proxy is writable and
 * owns the Pick for auto-destruction.
 */
using System;

namespace Autodesk.Revit.Proxy.DB
{
   /// <summary>
   /// Manages a native ReferenceProxy that holds information (face, edge, etc) about selected geometry objects (faces, edges, elements, etc).
   /// </summary>
   internal partial class ReferenceProxy : APIObjectProxy
   {
      internal GeometryObjectProxy m_geometryObject;

      private unsafe Pick* m_pPick;

      private unsafe ControlledDocAccess* m_pCDA;

      private Double m_proximity;

      private unsafe Trf* m_pTrf;

      internal unsafe ReferenceProxy(Pick* @object, bool owned) : base((APIObject*)@object, owned)
      {
         m_geometryObject = null;
         m_pPick = @object;
         m_pCDA = null;
         m_proximity = 0.0;
         m_pTrf = null;
      }

      internal unsafe ReferenceProxy(Pick* @object) : base((APIObject*)@object)
      {
         m_geometryObject = null;
         m_pPick = @object;
         m_pCDA = null;
         m_proximity = 0.0;
         m_pTrf = null;
      }

      /// <summary>
      /// Clean up any resources being used after object is released.
      /// </summary>
      public override unsafe void ReleaseUnmanagedResources()
      {
         // The Pick is deleted only when this proxy owns it, and clearing the flag afterwards
         // keeps a second release from deleting it again.
         if (getAutoDestruct())
         {
            Pick* pickPtr = m_pPick;
            if (pickPtr != null)
            {
               ReferenceProxy.deletePick(pickPtr);
               m_pPick = null;
               setAutoDestruct(false);
            }
         }
         // The document-access and transform pointers are freed without any ownership check, and
         // each is nulled so that a repeated call skips it.
         ControlledDocAccess* cdaPtr = m_pCDA;
         if (cdaPtr != null)
         {
            ReferenceProxy.DeleteControlledDocAccess(cdaPtr);
            m_pCDA = null;
         }
         Trf* trf = m_pTrf;
         if (trf != null)
         {
            ReferenceProxy.DeleteThicketTransform(trf);
            m_pTrf = null;
         }
         // Base cleanup runs last, after this class has cleared its own pointers.
         base.ReleaseUnmanagedResources();
      }

      internal unsafe Pick* getPick()
      {
         return m_pPick;
      }

      /// <summary>
      /// Query if can modify proxy. 
      /// </summary>
      internal unsafe Pick* getPickForWrite()
      {
         bool isReadOnly = IsReadOnly;
         // Returns null for a read-only proxy or a borrowed Pick, so callers must check the result
         // before writing.
         if (!isReadOnly && getAutoDestruct())
         {
            return m_pPick;
         }
         return null;
      }

      internal unsafe Pick* getNativeObjectAsPick()
      {
         return getPickForWrite();
      }

      internal unsafe Pick* getNativeObjectAsConstPick()
      {
         return getPick();
      }

      internal GeometryObjectProxy getGeometryObject()
      {
         GeometryObjectProxy result = m_geometryObject;
         return result;
      }

      internal unsafe ControlledDocAccess* getCDA()
      {
         return m_pCDA;
      }

      internal unsafe bool isValidForAPI()
      {
         bool isValid = isValidForAPI((AttachInfoProxy*)null);
         return isValid;
      }
   }
}
