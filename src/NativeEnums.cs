/*
 * Declares native enumeration types, one per namespace, each as a fieldless struct marked with
 * NativeCppClass. All but one are named Enum, so the namespace is what tells them apart, as with
 * BRepType.Enum and SolidCurveIntersectionMode.Enum. None sets a size, so managed code refers to
 * these types by name and pointer and does not hold their values.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BRepBuilderOutcome
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace BRepType
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace DistributionOfNormals
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace ExternallyTaggedGeometryObjectUsage
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace ExtrusionAnalyzerFaceAlignment
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace FaceIntersectionFaceResult
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace MeshFromGeometryOperationIssue
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace OnDetachedField
{
	[NativeCppClass]
	internal struct OnDetachedFieldConcept
	{
	}
}

namespace SolidCurveIntersectionMode
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace TessellatedShapeBuilderFallback
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace TessellatedShapeBuilderOutcome
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}

namespace TessellatedShapeBuilderTarget
{
	[NativeCppClass]
	internal struct Enum
	{
	}
}
