using System;
using System.Collections.Generic;
using System.Collections;

namespace Autodesk.Revit.Proxy.DB
{
   /// <summary>
   /// This is a class for API object GeometryElement.
   /// </summary>
   internal class GeometryElementProxy : GeometryObjectProxy, System.Collections.Generic.IEnumerable<GeometryObjectProxy>
   {

      /// <summary>
      /// The children, in the order they were added; both constructors create it.
      /// </summary>
      internal IList<GeometryObjectProxy> m_pObjects;
      internal unsafe GeometryElementProxy(GRep* @object, bool owned) : base((GNode*)@object, owned)

      {
         m_pObjects = new List<GeometryObjectProxy>();
      }

      internal unsafe GeometryElementProxy(GRep* @object) : base((GNode*)@object)
      {
         m_pObjects = new List<GeometryObjectProxy>();
      }

      /// <summary>
      /// Gets the generic IEnumerator<> type for the current GeometryElement.
      /// Where V is of type GeometryObjectProxy.
      /// </summary>
      /// <returns>IEnumerator<GeometryObjectProxy> containing GeometryObjectProxy objects for the GeometryElement objectse.</returns>
      public virtual IEnumerator<GeometryObjectProxy> GetEnumerator()
      {
         IEnumerator<GeometryObjectProxy> returnValue = this.m_pObjects.GetEnumerator();
         GC.KeepAlive(this);
         return returnValue;
      }

      public virtual IEnumerator GetEnumeratorNG()
      {
         return this.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return this.GetEnumeratorNG();
      }

      /// <summary>
      /// Each child gets a back-reference to this element as it is added.
      /// </summary>
      internal void addObject(GeometryObjectProxy val)
      {
         this.m_pObjects.Add(val);
         val.setBackwardReference(this);
      }
   }
}
