/// <summary>
/// NONE is 0, the seven ways are 1 to 7, and COUNT equals 8.
/// </summary>
public enum StatWayEnum
{
	NONE,
	StatGrp,
	HttpOutThresholdTimeWay,
	HttpPeriodWay,
	SocketOutThresholdTimeWay,
	SocketPeriodWay,
	ErrorWay,
	SlowNetWorkWay,
	COUNT
}
