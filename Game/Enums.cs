/// <summary>
/// Declares the client's connection states and its disconnect causes, each cause pinned to an
/// explicit numeric code.
/// </summary>
public enum ConnectionState
{
	Disconnected = 0,
	Connecting = 1,
	Connected = 2,
	Disconnecting = 3,
	InitializingApplication = 4,
}
public enum DisconnectCause
{
	ExceptionOnConnect = 1023,
	TimeoutDisconnect = 1040,
	InternalReceiveException = 1039,
	DisconnectByServer = 1041,
	DisconnectByServerLogic = 1043,
	DisconnectByServerUserLimit = 1042,
	Exception = 1026,
	InvalidRegion = 32756,
	MaxCcuReached = 32757,
}
