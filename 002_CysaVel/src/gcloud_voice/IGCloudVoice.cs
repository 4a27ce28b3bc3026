// Stand-in for the GCloud Voice engine (a voice-message service and the phone's microphone and
// speaker), for the machine it runs on: the message key is granted at the next Poll; a recording is
// a blank sound (a silent WAV) as long as it was held; an upload stores it under a new file id in a
// folder under the system temp folder that the clients of this machine share, and a download fetches
// it by that id; a play ends after the file's length. It cannot turn speech into text, so a speech to
// text request ends in its timeout, with no text. As the engine's, each result reaches its handler
// from Poll. It logs what it does as the phone's system log would.
// It stands here, not under stubs/, because it takes the GCloudVoiceMode and GCloudVoiceErr beside it.
using System;
using System.Collections.Generic;
using System.IO;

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
        public event FileCompleteHandler OnUploadReccordFileComplete;
        public event FileCompleteHandler OnDownloadRecordFileComplete;
        public event PlayRecordFilCompleteHandler OnPlayRecordFilComplete;
        public event SpeechToTextHandler OnSpeechToText;

        // The service's store: what one client uploads, another on this machine downloads.
        private static readonly string store = Path.Combine(Path.GetTempPath(), "GCloudVoice");

        // The silent recordings' form: 16-bit mono at 8000 Hz, behind the 44 bytes of a WAV header.
        private const int SampleRate = 8000, BytesPerSecond = SampleRate * 2, HeaderBytes = 44;

        private class Reply
        {
            public DateTime due;
            public string what;
            public Action raise;
        }

        private readonly List<Reply> replies = new List<Reply>();
        private bool appInfoSet, inited, keyed;
        private string recordPath;
        private DateTime recordStart;
        private Reply playing;

        private const int Succ = (int)GCloudVoiceErr.GCLOUD_VOICE_SUCC;

        private int Keyed()
        {
            if (!inited)
                return (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT;
            return keyed ? Succ : (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_AUTHKEY;
        }

        // The phone's system log.
        private static void Log(string line)
        {
            Console.WriteLine("gcloud voice: " + line);
        }

        private Reply Answer(int afterMs, string what, Action raise)
        {
            Reply reply = new Reply { due = DateTime.UtcNow.AddMilliseconds(afterMs), what = what, raise = raise };
            replies.Add(reply);
            return reply;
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
            Answer(0, "message key applied", () =>
            {
                keyed = true;
                if (OnApplyMessageKeyComplete != null)
                    OnApplyMessageKeyComplete(GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SUCC);
            });
            return Succ;
        }

        public int Poll()
        {
            DateTime now = DateTime.UtcNow;
            List<Reply> due = replies.FindAll(r => r.due <= now);
            foreach (Reply reply in due)
            {
                if (!replies.Remove(reply))
                    continue;   // stopped by a handler before it
                Log(reply.what);
                reply.raise();
            }
            return Succ;
        }

        public int SetMaxMessageLength(int msTime) { return Succ; }

        public int Pause() { return Succ; }
        public int Resume() { return Succ; }

        public int StartRecording(string filePath)
        {
            int ret = Keyed();
            if (ret != Succ)
                return ret;
            recordPath = filePath;
            recordStart = DateTime.UtcNow;
            return Succ;
        }

        // The recording is written when it stops: silence for as long as it was held.
        public int StopRecording()
        {
            int ret = Keyed();
            if (ret != Succ)
                return ret;
            if (recordPath == null)
                return (int)GCloudVoiceErr.GCLOUD_VOICE_RECORDING_ERR;
            int dataBytes = (int)((DateTime.UtcNow - recordStart).TotalSeconds * SampleRate) * 2;
            using (BinaryWriter w = new BinaryWriter(File.Create(recordPath)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + dataBytes); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(SampleRate); w.Write(BytesPerSecond);
                w.Write((short)2); w.Write((short)16); w.Write("data".ToCharArray()); w.Write(dataBytes);
                w.Write(new byte[dataBytes]);
            }
            Log("recorded " + recordPath + " (" + (float)dataBytes / BytesPerSecond + " s)");
            recordPath = null;
            return Succ;
        }

        public int UploadRecordedFile(string filePath, int msTimeout)
        {
            int ret = Keyed();
            if (ret != Succ)
                return ret;
            if (!File.Exists(filePath))
                return (int)GCloudVoiceErr.GCLOUD_VOICE_PATH_ACCESS_ERR;
            string fileID = Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(store);
            File.Copy(filePath, Path.Combine(store, fileID));
            Answer(0, "uploaded " + filePath + " as " + fileID, () =>
            {
                if (OnUploadReccordFileComplete != null)
                    OnUploadReccordFileComplete(GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE, filePath, fileID);
            });
            return Succ;
        }

        public int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout)
        {
            int ret = Keyed();
            if (ret != Succ)
                return ret;
            string stored = Path.Combine(store, fileID);
            bool found = File.Exists(stored);
            if (found)
                File.Copy(stored, downloadFilePath, true);
            GCloudVoiceCompleteCode code = found ? GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE : GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_ERROR;
            Answer(0, (found ? "downloaded " : "has no file ") + fileID + (found ? " to " + downloadFilePath : ""), () =>
            {
                if (OnDownloadRecordFileComplete != null)
                    OnDownloadRecordFileComplete(code, downloadFilePath, fileID);
            });
            return Succ;
        }

        public int PlayRecordedFile(string downloadFilePath)
        {
            int ret = Keyed();
            if (ret != Succ)
                return ret;
            float[] seconds = new float[1];
            ret = GetFileParam(downloadFilePath, new int[1], seconds);
            if (ret != Succ)
                return ret;
            StopPlayFile();
            Log("plays " + downloadFilePath + " (" + seconds[0] + " s)");
            playing = Answer((int)(seconds[0] * 1000), "played " + downloadFilePath, () =>
            {
                playing = null;
                if (OnPlayRecordFilComplete != null)
                    OnPlayRecordFilComplete(GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE, downloadFilePath);
            });
            return Succ;
        }

        public int StopPlayFile()
        {
            int ret = Keyed();
            if (ret == Succ && playing != null)
            {
                replies.Remove(playing);
                playing = null;
            }
            return ret;
        }

        public int SpeechToText(string fileID, int language, int msTimeout)
        {
            int ret = Keyed();
            if (ret != Succ)
                return ret;
            Answer(msTimeout, "speech to text of " + fileID + " timed out", () =>
            {
                if (OnSpeechToText != null)
                    OnSpeechToText(GCloudVoiceCompleteCode.GV_ON_STT_TIMEOUT, fileID, string.Empty);
            });
            return Succ;
        }

        // The file's size in bytes and its length in seconds, read from its WAV header.
        public int GetFileParam(string filepath, int[] bytes, float[] seconds)
        {
            int ret = Keyed();
            if (ret != Succ)
                return ret;
            if (!File.Exists(filepath))
                return (int)GCloudVoiceErr.GCLOUD_VOICE_PATH_ACCESS_ERR;
            using (BinaryReader r = new BinaryReader(File.OpenRead(filepath)))
            {
                bytes[0] = (int)r.BaseStream.Length;
                r.BaseStream.Position = 28;
                int bytesPerSecond = r.ReadInt32();
                seconds[0] = (float)(bytes[0] - HeaderBytes) / bytesPerSecond;
            }
            return Succ;
        }
    }
}
