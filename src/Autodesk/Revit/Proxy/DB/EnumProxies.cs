/*
 * Declares internal enumerations for geometry-building states and outcomes, curve and solid
 * intersection options, normal distribution, and tessellation issues, fallbacks and targets. None
 * of them carries behaviour. Each value's integer comes from declaration order unless it is set
 * explicitly, so reordering members changes what any stored or converted value means.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Success is 0, which makes it the default value of an unset variable of this type.
    /// </summary>
    internal enum BRepBuilderOutcomeProxy
    {
        Success,
        Failure
    }

    internal enum BRepBuilderStateProxy
    {
        /// <summary>
        /// InvalidState is 0, so a default-initialized state reads as InvalidState.
        /// </summary>
        InvalidState,
        AcceptingData,
        Completed
    }

    internal enum BRepTypeProxy
    {
        OpenShell,
        Solid,
        Void
    }

    internal enum CurveIntersectResultOptionProxy
    {
        Simple,
        Detailed
    }

    internal enum CurveOverlapPointTypeProxy
    {
        /// <summary>
        /// Uninitialized is 0, matching the type's default value.
        /// </summary>
        Uninitialized,
        Intersection,
        IntervalStart,
        IntervalEnd
    }

    internal enum DistributionOfNormalsProxy
    {
        AtEachPoint,
        OnePerFace,
        OnEachFacet
    }

    internal enum ExternallyTaggedNonBRepUsageProxy
    {
        Displayable,
        Selectable,
        Snappable,
        Referenceable
    }

    internal enum ExtrusionAnalyzerFaceAlignmentProxy
    {
        FullyAligned,
        PartiallyAligned,
        Unaligned
    }

    internal enum FaceIntersectionFaceResultProxy
    {
        Intersecting,
        NonIntersecting
    }

    internal enum RectangularGridSegmentOrientationProxy
    {
        Vertical,
        Horizontal
    }

    internal enum SolidCurveIntersectionModeProxy
    {
        CurveSegmentsInside,
        CurveSegmentsOutside
    }

    internal enum TessellatedBuildIssueTypeProxy
    {
        AllFine,
        EmptyFace,
        EmptyLoop,
        TooFewOriginalVertices,
        TooShortOriginalLoopMeshSegment,
        TooShortOriginalLoopGeomSegment,
        LostTooManyLoopVertices,
        OriginalLoopGeomAcuteAngle,
        OriginalLoopMeshAcuteAngle,
        LostAllLoops,
        NonPlanarFace,
        OriginalPointsTooFarFromTheirPlane,
        TooSmallVertexSegementDistInOriginalLoop,
        LoopOnBestFitSelfIntersects,
        IntersectingOriginalLoops,
        FaceWithIslands,
        OriginalLoopsProximity,
        OuterLoopIsNotFirst,
        DegenOriginalLoop,
        InconsistentInnerOuterOriginalLoopCCW,
        EdgeTwiceUsedByFace,
        NonManifoldEdge,
        OverlappingAdjacentFaces,
        PartitionPointsTooFarFromTrueEdge,
        EdgeTraversalForFlip,
        InconsitentMultiEdgeTraversalForFlip,
        TooSmallVertexSegementDistInFinalLoop,
        InternalUtilityError,
        InternalError,
        InternalLightError,
        InternalMissingError,
        UnarticulatedNonManifoldEdge,
        NotSetYet,
        /// <summary>
        /// NumberOfIssueTypes follows the 33 members from AllFine (0) through NotSetYet (32), so
        /// its value is 33. Inserting a member before it shifts it and every later value.
        /// </summary>
        NumberOfIssueTypes
    }

    internal enum TessellatedShapeBuilderFallbackProxy
    {
        Abort,
        Salvage,
        Mesh
    }

    internal enum TessellatedShapeBuilderOutcomeProxy
    {
        /// <summary>
        /// Numbering starts at 1, giving Mixed 2, Nothing 3, Solid 4 and Sheet 5. Zero matches no
        /// member, so the type's default value has no name.
        /// </summary>
        Mesh = 1,
        Mixed,
        Nothing,
        Solid,
        Sheet
    }

    internal enum TessellatedShapeBuilderTargetProxy
    {
        /// <summary>
        /// Solid, AnyGeometry and Mesh take 0, 1 and 2; the trailing comma adds no member.
        /// </summary>
        Solid,
        AnyGeometry,
        Mesh,
    }
}
