/*
 * Declares a struct of one name, empty and flagged as a native C++ class, in each of many
 * namespaces. Because the namespace is part of a type's full name, aa.__clr_placement_new_t and
 * ab.__clr_placement_new_t are unrelated types, and a parameter typed with one will not accept the
 * other. None has fields or an explicit layout size, so each takes the one byte that any empty C#
 * struct takes.
 */
using System.Runtime.CompilerServices;

// One placement-new tag per namespace: each picks its own PlacementNew/delete overload in Module1.

namespace aa
{
	/// <summary>
	/// Adding a field here would change only the tag's size and not which overload it picks,
	/// because the type alone tells the overloads apart.
	/// </summary>
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ab
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ac
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ad
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ae
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ah
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ai
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace am
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ao
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ap
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ar
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace at
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace au
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace aw
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ax
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace ay
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace az
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace bb
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace bc
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace be
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace bg
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace c
{
	/// <summary>
	/// Where two of these namespaces are imported together, the shared type name is ambiguous and
	/// the compiler rejects it, so such code has to qualify each tag with its namespace.
	/// </summary>
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace d
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace e
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace f
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace g
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace j
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace k
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace l
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace m
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace u
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace w
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace y
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}

namespace z
{
	[NativeCppClass]
	internal struct __clr_placement_new_t
	{
	}
}
