/*
 * Measures round-trip latency. Ping sends a CSPing at most once per interval and stamps
 * lastPingTime. OnPingDone turns the elapsed game time into milliseconds and sets the stamp to -1,
 * so the next due Ping sends again.
 */
using System.Net.Sockets;

using ProtoBuf;
using CysaVel.PB;
using CysaVel;


using MsgHandle = CysaVel.PB.OpDefine;

namespace Assets.TestEngine
{
    public class PingTest
    {


        public const float pingSpaceTime = 8;//seconds

        public float lastPingTime = 0;

        public float ping_ms_val;

        void Ping()
        {
            if (UnityEngine.Time.time - lastPingTime > pingSpaceTime )
            {
                // A positive stamp after the interval means the previous ping got no reply in
                // time. The value is pinned at 1000 ms and no new ping goes out.
                if (lastPingTime > 0){
                    ping_ms_val =  (1000);
                    return;
                }
                MainSocketController.Instance.Send(MsgHandle.CSPing, new CSPing(), -1, null, false);
                lastPingTime = UnityEngine.Time.time;
                return ;
            }

        }

        public void OnPingDone(object  msg)
        {
            ping_ms_val = (UnityEngine.Time.time - lastPingTime) * 1000;

            lastPingTime = -1;
        }

    }




}
