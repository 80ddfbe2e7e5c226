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
/// The native geometry node type. Module1's CreateGeometryProxy dispatches on its value (-1 is no
/// type); a type with no proxy of its own falls back to its parent type.
/// </summary>
internal enum GNodeType
{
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

namespace b
{
	/// <summary>
	/// The module's start-up progress.
	/// </summary>
	internal enum Progress
	{
	}
}
