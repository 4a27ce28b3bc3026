using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CysaVel
{
    /// <summary>
    /// 播放语音队列.
    /// </summary>
    public class VoicePlay : MonoBehaviour
    {
        public bool isStop = false;
        public bool isTaskFinish = false;
        Queue<VoicePlugin.PlayCallbakcData> playQue = new Queue<VoicePlugin.PlayCallbakcData>();        //语音队列
        Queue<string> playTaskQue = new Queue<string>();
        public int maxNum = 10;
        /// <summary>
        /// isFormPage drops everything queued so far. When more than maxNum items are queued, the
        /// oldest entry is removed from both queues before the new one is added.
        /// </summary>
        public void PlayRecord(string fileID, System.Action<object, bool> playDelegate, int timeNap, object objData, bool isFormPage)
        {
            if (isFormPage)
            {
                playQue.Clear();
                playTaskQue.Clear();
            }
            if (playQue.Count > maxNum)
            {
                playQue.Dequeue();
                playTaskQue.Dequeue();
            }
            VoicePlugin.PlayCallbakcData data = new VoicePlugin.PlayCallbakcData();
            data.data = objData;
            data.fileId = fileID;
            data.playDelegate = playDelegate;
            data.timeNap = timeNap;
            // A file id already in the task queue is skipped, so the same voice message is never
            // queued twice.
            if (!playTaskQue.Contains(data.fileId))
            {
                playQue.Enqueue(data);
                playTaskQue.Enqueue(data.fileId);
            }
        }

        public void Update()
        {
            if (!isStop)
            {
                // Playback starts only while the two queues are the same length. A dequeue here
                // makes playQue shorter, so nothing new starts until isTaskFinish removes the
                // finished id.
                if (playQue.Count > 0 && playQue.Count == playTaskQue.Count)
                {
                    VoicePlugin.PlayCallbakcData data = playQue.Dequeue();
                    VoicePlugin.GetInstance().Play(data);
                }
            }
            // The player sets isTaskFinish when a clip ends. Removing that id lets the two queue
            // counts match again, so the next clip can start.
            if (isTaskFinish)
            {
                isTaskFinish = false;
                if (playTaskQue.Count > 0)
                {
                    playTaskQue.Dequeue();
                }

            }
        }
    }

}
