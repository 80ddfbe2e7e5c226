// Stand-in for the native kernel's object model: what the kernel knows about each object it made
// (its type and the data its queries answer from), the end of an object's life (a destructor
// clears every weak link that points at it), and the weak links themselves (an 8-byte link whose
// first word holds its target, registered with the target).
using System;
using System.Collections.Generic;
using Autodesk.Revit.Proxy.DB;

/// <summary>
/// One native object the stand-in made, with what it was made from.
/// </summary>
internal sealed class NativeObject
{
	internal NativeObject(string kind)
	{
		Kind = kind;
	}

	/// <summary>The native type's name, e.g. "ExtrusionAnalyzer" or "GEdge".</summary>
	internal string Kind { get; }

	/// <summary>The geometry node type, for geometry nodes; None otherwise.</summary>
	internal GNodeType NodeType { get; set; } = GNodeType.None;

	/// <summary>An edge's length.</summary>
	internal double Length { get; set; }

	/// <summary>A cone's half angle.</summary>
	internal double HalfAngle { get; set; }

	/// <summary>The cone surface a face lies on, or zero.</summary>
	internal IntPtr Cone { get; set; }

	/// <summary>A solid–curve intersection's segment curves.</summary>
	internal IntPtr[] Segments { get; set; } = Array.Empty<IntPtr>();

	/// <summary>The B-rep type a B-rep builder was made for.</summary>
	internal BRepTypeProxy BRepType { get; set; }

	/// <summary>The text an external geometry id was made from.</summary>
	internal string Text { get; set; }

	/// <summary>The external id a tagged object was made with.</summary>
	internal IntPtr Id { get; set; }

	/// <summary>The geometry nodes a tagged object was made over.</summary>
	internal IntPtr[] Geometry { get; set; } = Array.Empty<IntPtr>();

	/// <summary>The object a triangulation interface was made over.</summary>
	internal IntPtr Source { get; set; }
}

internal static class NativeObjects
{
	private static readonly object s_lock = new object();

	private static readonly Dictionary<IntPtr, NativeObject> s_objects = new Dictionary<IntPtr, NativeObject>();

	private static readonly Dictionary<IntPtr, int> s_destroys = new Dictionary<IntPtr, int>();

	// target -> the links that point at it, and link -> its target.
	private static readonly Dictionary<IntPtr, HashSet<IntPtr>> s_linksTo = new Dictionary<IntPtr, HashSet<IntPtr>>();

	private static readonly Dictionary<IntPtr, IntPtr> s_targetOf = new Dictionary<IntPtr, IntPtr>();

	/// <summary>
	/// Allocates a zeroed block of the given size and records it as an object of the given kind.
	/// </summary>
	internal static unsafe NativeObject Make(string kind, ulong size, out void* block)
	{
		block = NativeHeap.Allocate(size);
		NativeObject obj = new NativeObject(kind);
		lock (s_lock)
		{
			s_objects.Add((IntPtr)block, obj);
		}
		return obj;
	}

	internal static unsafe NativeObject Find(void* p)
	{
		lock (s_lock)
		{
			return s_objects.TryGetValue((IntPtr)p, out NativeObject obj) ? obj : null;
		}
	}

	/// <summary>
	/// The record of an object a query is asked about; an address the stand-in never made an
	/// object at has no answer.
	/// </summary>
	internal static unsafe NativeObject Get(void* p)
	{
		NativeObject obj = Find(p);
		if (obj == null)
		{
			throw new InvalidOperationException("Native object: 0x" + ((long)p).ToString("X") + " is not an object the native side made.");
		}
		return obj;
	}

	/// <summary>
	/// Ends the life of the object at p: every weak link to it now reads null, and the destroy is
	/// recorded. The memory stays until it is freed.
	/// </summary>
	internal static unsafe void Destroy(void* p)
	{
		if (p == null)
		{
			return;
		}
		lock (s_lock)
		{
			ClearLinksTo((IntPtr)p);
			s_destroys.TryGetValue((IntPtr)p, out int count);
			s_destroys[(IntPtr)p] = count + 1;
		}
	}

	/// <summary>
	/// A whole-object delete: the destructor, then a free of the size the block was allocated
	/// with. A null pointer does nothing.
	/// </summary>
	internal static unsafe void Delete(void* p)
	{
		if (p != null)
		{
			Destroy(p);
			NativeHeap.Free(p, NativeHeap.SizeOf((IntPtr)p));
		}
	}

	internal static unsafe int DestroyCount(void* p)
	{
		lock (s_lock)
		{
			return s_destroys.TryGetValue((IntPtr)p, out int count) ? count : 0;
		}
	}

	/// <summary>
	/// Points the link at target (which may be null) and registers it with the target.
	/// </summary>
	internal static unsafe void Link(void* link, void* target)
	{
		lock (s_lock)
		{
			Unlink((IntPtr)link);
			*(IntPtr*)link = (IntPtr)target;
			if (target != null)
			{
				if (!s_linksTo.TryGetValue((IntPtr)target, out HashSet<IntPtr> links))
				{
					links = new HashSet<IntPtr>();
					s_linksTo.Add((IntPtr)target, links);
				}
				links.Add((IntPtr)link);
				s_targetOf[(IntPtr)link] = (IntPtr)target;
			}
		}
	}

	/// <summary>
	/// Takes the link off its target's list and empties it.
	/// </summary>
	internal static unsafe void Unlink(void* link)
	{
		lock (s_lock)
		{
			Unlink((IntPtr)link);
			*(IntPtr*)link = IntPtr.Zero;
		}
	}

	/// <summary>
	/// A block was allocated at this address: whatever was recorded for an earlier block there is
	/// forgotten.
	/// </summary>
	internal static void Born(IntPtr block)
	{
		lock (s_lock)
		{
			s_objects.Remove(block);
			s_destroys.Remove(block);
		}
	}

	/// <summary>
	/// A block is being freed: an object in it is gone, links to it read null, and a link stored
	/// in it is taken off its target's list.
	/// </summary>
	internal static unsafe void Released(IntPtr block)
	{
		lock (s_lock)
		{
			s_objects.Remove(block);
			ClearLinksTo(block);
			Unlink(block);
		}
	}

	private static unsafe void ClearLinksTo(IntPtr target)
	{
		if (s_linksTo.Remove(target, out HashSet<IntPtr> links))
		{
			foreach (IntPtr link in links)
			{
				*(IntPtr*)link = IntPtr.Zero;
				s_targetOf.Remove(link);
			}
		}
	}

	private static void Unlink(IntPtr link)
	{
		if (s_targetOf.Remove(link, out IntPtr target) && s_linksTo.TryGetValue(target, out HashSet<IntPtr> links))
		{
			links.Remove(link);
			if (links.Count == 0)
			{
				s_linksTo.Remove(target);
			}
		}
	}
}
