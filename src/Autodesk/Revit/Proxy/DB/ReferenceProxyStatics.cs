using System;

namespace Autodesk.Revit.Proxy.DB
{
	internal partial class ReferenceProxy
	{
		/// <summary>
		/// Destroys an owned pick and frees its block.
		/// </summary>
		internal static unsafe void deletePick(Pick* pPick)
		{
			Module1.DeletePick(pPick, 1u);
		}

		internal static unsafe void DeleteControlledDocAccess(ControlledDocAccess* pCDA)
		{
			Module1.delete(pCDA);
		}

		internal static unsafe void DeleteThicketTransform(Trf* pTrf)
		{
			Module1.delete(pTrf);
		}

		/// <summary>
		/// Whether the reference's pick can be handed to the API user in the given attach context
		/// (null for none). A reference without a pick is not.
		/// </summary>
		internal unsafe bool isValidForAPI(AttachInfoProxy* pAttachInfo)
		{
			bool isValid = Module1.IsPickValidForAPI(getPick(), pAttachInfo);
			GC.KeepAlive(this);
			return isValid;
		}
	}
}
