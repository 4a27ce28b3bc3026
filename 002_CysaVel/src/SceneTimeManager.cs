/*
 * Tracks scene time from ServerTimerTool.ServerUtcNow, which is in milliseconds. Each OrderUpdate
 * call stores the gap since the last call, and the time since construction, in seconds.
 */
using UnityEngine;

public class SceneTimeManager
{
    long frameStartServerUtcTime;
	long gameStartUtcTime;
    public SceneTimeManager()
    {
		gameStartUtcTime = ServerTimerTool.ServerUtcNow;
		frameStartServerUtcTime = gameStartUtcTime;
    }

	float gameStartTime;
    public float deltaTime{ get; private set;}
	/// <summary>
	/// time and realtimeSinceStartup return the same value, and it only changes in OrderUpdate.
	/// </summary>
	public float time{get{ return gameStartTime;} }
	public float realtimeSinceStartup {get{ return gameStartTime; }}
	public long FrameStartServerUtcTime{ get{ return frameStartServerUtcTime; } }

    public void OrderUpdate()
    {
        long nowTime = ServerTimerTool.ServerUtcNow;
        // For example, 16 ms becomes 0.016 s. The first call measures from construction.
        deltaTime = (nowTime - frameStartServerUtcTime) * 0.001f;
		gameStartTime = (nowTime  - gameStartUtcTime) * 0.001f;
        frameStartServerUtcTime = nowTime;
    }	
 

}
