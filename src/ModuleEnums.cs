/// <summary>
/// Error codes that the host-server and central-model exception translators return.
/// </summary>
internal enum Err
{
	GenericError,
	Failure,
	CommunicationError,
	LowDiskSpace,
	ModelAlreadyExists,
	CentralFileCommunication,
	CentralModelAccessDenied,
	CentralModelContention,
	CentralModelHasNewVersion,
	CentralModelIncompatibleOverwritten,
	CentralModelIsOldVersion,
	CentralModelMissing,
	CheckoutElementsRequestTooLarge,
	RevitServerCollaborationNotAvailable,
	RevitServerModelNameBreaksConvention,
	RevitServerUnauthenticatedUser,
	RevitServerUnauthorized
}

/// <summary>
/// The native geometry node type. Module1's CreateGeometryProxy and CoVisitorUtil dispatch on it
/// (-1 is no type); a type with no proxy of its own falls back to its parent type.
/// </summary>
internal enum GNodeType
{
	None = -1,
	Arc = 0,
	Edge = 1,
	Face = 2,
	PlanarFace = 3,
	ConicalFace = 4,
	CylindricalFace = 5,
	HermiteFace = 6,
	RevolvedFace = 7,
	RuledFace = 8,
	Curve = 9,
	BRep = 10,
	Geometry = 11,
	Instance = 12,
	Rep = 13,
	Ellipse = 14,
	HermiteSpline = 21,
	Line = 24,
	GNode = 27,
	NurbSpline = 28,
	Point = 29,
	PolyCurve = 30,
	PolyLine = 31,
	PolyMesh = 32,
	CylindricalHelix = 44
}

/// <summary>
/// How a managed-to-native conversion treats a null proxy: by default it throws; the null-allowing
/// option, spelled three ways in the converters, writes null instead.
/// </summary>
internal enum ManagedProxyToNativeOption
{
	AllowNull = 1,
	EMPTY = AllowNull,
	YieldNull = AllowNull
}

/// <summary>
/// The kind of element pick that a reference was made from.
/// </summary>
internal enum ElemPickType
{
	Point,
	Curve
}

/// <summary>
/// The C runtime's record of how far native start-up of the module has got.
/// </summary>
internal enum __scrt_native_startup_state
{
	uninitialized,
	initializing,
	initialized
}

namespace CrtImplementationDetails
{
	/// <summary>
	/// The module's start-up progress.
	/// </summary>
	internal enum Progress
	{
	}
}
