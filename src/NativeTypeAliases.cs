// Some files name a native type by another name than Module1 does. Each alias makes the two names one
// type, so that the weak handles reach Module1's link releases and the curve-array array reaches its
// GC-handle slots.
global using EdgeEndPointWeakPtr = EdgeEndPointLink;
global using ExtrusionAnalyzerWeakPtr = ExtrusionAnalyzerLink;
global using CurveLoopWeakPtr = UtilityProxyLink;
global using SolidCurveIntersectionWeakHandle = SolidCurveIntersectionLink;
global using TriangulatedShellComponentWeakHandle = TriangulatedShellComponentLink;
global using TriangulatedSolidOrShellWeakHandle = TriangulatedSolidOrShellLink;
global using TriangleInShellComponentWeakHandle = TriangleInShellComponentLink;
global using kl = HandleSlot;
