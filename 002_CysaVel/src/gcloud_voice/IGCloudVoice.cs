// Stand-in for the GCloud Voice engine (a voice-message service and the phone's microphone and
// speaker). It reaches no server: the message key is never granted, so ApplyMessageKey reports a
// timeout at the next Poll and every call that needs the key is refused with NEED_AUTHKEY.
// It stands here, not under stubs/, because it takes the GCloudVoiceMode and GCloudVoiceErr beside it.
using System.Collections.Generic;

namespace gcloud_voice
{
    public static class GCloudVoice
    {
        private static IGCloudVoice engine;

        public static IGCloudVoice GetEngine()
        {
            if (engine == null)
                engine = new IGCloudVoice();
            return engine;
        }
    }

    public class IGCloudVoice
    {
        public enum GCloudVoiceCompleteCode
        {
            GV_ON_MESSAGE_KEY_APPLIED_SUCC,
            GV_ON_MESSAGE_KEY_APPLIED_TIMEOUT,
            GV_ON_UPLOAD_RECORD_DONE,
            GV_ON_UPLOAD_RECORD_ERROR,
            GV_ON_DOWNLOAD_RECORD_DONE,
            GV_ON_DOWNLOAD_RECORD_ERROR,
            GV_ON_STT_SUCC,
            GV_ON_STT_TIMEOUT,
            GV_ON_PLAYFILE_DONE
        }

        public delegate void ApplyMessageKeyCompleteHandler(GCloudVoiceCompleteCode code);
        public delegate void FileCompleteHandler(GCloudVoiceCompleteCode code, string filepath, string fileid);
        public delegate void PlayRecordFilCompleteHandler(GCloudVoiceCompleteCode code, string filepath);
        public delegate void SpeechToTextHandler(GCloudVoiceCompleteCode code, string fileID, string result);

        public event ApplyMessageKeyCompleteHandler OnApplyMessageKeyComplete;
#pragma warning disable 0067 // raised only on replies from the server, which never come
        public event FileCompleteHandler OnUploadReccordFileComplete;
        public event FileCompleteHandler OnDownloadRecordFileComplete;
        public event PlayRecordFilCompleteHandler OnPlayRecordFilComplete;
        public event SpeechToTextHandler OnSpeechToText;
#pragma warning restore 0067

        private readonly Queue<GCloudVoiceCompleteCode> keyReplies = new Queue<GCloudVoiceCompleteCode>();
        private bool appInfoSet, inited;

        private const int Succ = (int)GCloudVoiceErr.GCLOUD_VOICE_SUCC;

        private int Keyed()
        {
            return (int)(inited ? GCloudVoiceErr.GCLOUD_VOICE_NEED_AUTHKEY : GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT);
        }

        public int SetAppInfo(string appID, string appKey, string openID)
        {
            appInfoSet = true;
            return Succ;
        }

        public int Init()
        {
            if (!appInfoSet)
                return (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO;
            inited = true;
            return Succ;
        }

        public int SetMode(GCloudVoiceMode mode)
        {
            if (!inited)
                return (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT;
            return Succ;
        }

        public int ApplyMessageKey(int msTimeout)
        {
            if (!inited)
                return (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT;
            keyReplies.Enqueue(GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_TIMEOUT);
            return Succ;
        }

        public int Poll()
        {
            while (keyReplies.Count > 0)
            {
                GCloudVoiceCompleteCode code = keyReplies.Dequeue();
                if (OnApplyMessageKeyComplete != null)
                    OnApplyMessageKeyComplete(code);
            }
            return Succ;
        }

        public int SetMaxMessageLength(int msTime) { return Succ; }

        public int Pause() { return Succ; }
        public int Resume() { return Succ; }
        public int StartRecording(string filePath) { return Keyed(); }
        public int StopRecording() { return Keyed(); }
        public int UploadRecordedFile(string filePath, int msTimeout) { return Keyed(); }
        public int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout) { return Keyed(); }
        public int PlayRecordedFile(string downloadFilePath) { return Keyed(); }
        public int StopPlayFile() { return Keyed(); }
        public int SpeechToText(string fileID, int language, int msTimeout) { return Keyed(); }
        public int GetFileParam(string filepath, int[] bytes, float[] seconds) { return Keyed(); }
    }
}
