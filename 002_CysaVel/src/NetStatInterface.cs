/*
 * Contract for recording HTTP, socket and error message codes. Awake and Init handle setup, and
 * ShutDown ends recording.
 */
using CysaVel.PB;
public interface NetStatInterface
{
	void Awake();
	void Init(SCGetStatisticsInfo info);
	void SetEnableWay(StatWayEnum way, bool isOpen);
	void RecordHttpSendMsg(int cscode);
	void RecordHttpReceiveMsg(int sccodde);
	void RecordSocketSendMsg(int cscode);
	void RecordSocketReceiveMsg(int sccode);
	void RecordErrorMsg(int errorCode);
	void SendStatResult(string s);
	/// <summary>
	/// If callers omit them, sendTime defaults to 0 and the network type to COUNT.
	/// </summary>
	void SlowNetWorkMsg(int opcode, long sendTime = 0L, SlowNetWorkWay.NETWORKTYPE t = SlowNetWorkWay.NETWORKTYPE.COUNT);
	void ShutDown();
	void Clear(NetStatImpl.GrpType t, object data);
	bool IsCanStat();
}
