/*
 * Fills one union log row with its time and a message built from a localized template chosen by
 * log type. Each type reads a fixed number of logList entries: one for FeedMoney, Level and
 * ChangeName, two for Comissa and RankUp, and four for FeedRice. The message is wrapped in a color
 * tag. A type not listed leaves the message label unchanged.
 */
using UnityEngine;
using CysaVel;

public class UIUnionLogCell : MonoBehaviour
{
	public void InitData(CysaVel.UnionManager.UnionLogInfo logInfo)
	{
		this.m_time.text = logInfo.time;
		// logList must hold at least as many entries as the chosen template reads, or indexing
		// throws.
		switch (logInfo.logType)
		{
		case UnionLogType.FeedMoney:
			this.m_LogLab.text = "[9BACB7]" + string.Format(LanguageManager.Instance.GetText("union", "feed1"), logInfo.logList[0]) + "[-]";
			break;
		case UnionLogType.FeedRice:
			this.m_LogLab.text = "[9BACB7]" + string.Format(LanguageManager.Instance.GetText("union", "feed2"), new object[]
			    {
			        logInfo.logList[0],
			        logInfo.logList[1],
			        logInfo.logList[2],
			        logInfo.logList[3]
			    }) + "[-]";
			break;
		case UnionLogType.Comissa:
			this.m_LogLab.text = "[9BACB7]" + string.Format(LanguageManager.Instance.GetText("union", "feed3"), logInfo.logList[0], logInfo.logList[1]) + "[-]";
			break;
		case UnionLogType.Level:
			this.m_LogLab.text = "[9BACB7]" + string.Format(LanguageManager.Instance.GetText("union", "feed4"), logInfo.logList[0]) + "[-]";
			break;
		case UnionLogType.ChangeName:
			this.m_LogLab.text = "[9BACB7]" + string.Format(LanguageManager.Instance.GetText("union", "feed5"), logInfo.logList[0]) + "[-]";
			break;
		case UnionLogType.RankUp:
			this.m_LogLab.text = "[9BACB7]" + string.Format(LanguageManager.Instance.GetText("union", "feed6"), logInfo.logList[0], logInfo.logList[1]) + "[-]";
			break;
		}
	}

	public UILabel m_LogLab;

	public UILabel m_time;
}
