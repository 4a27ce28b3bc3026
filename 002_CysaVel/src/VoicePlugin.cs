/*
 * Wraps the GCloudVoice engine for voice chat through one lazily created instance: recording,
 * upload, speech-to-text, download and playback. InitGVoice must run first. Recording and playback
 * calls do nothing until the message-key request succeeds and sets isInit, and Tick must be called
 * regularly so that Poll delivers the engine's completion callbacks. StopRecord stores the
 * callback and message data that the upload and speech-to-text handlers fill in later.
 * DownLoadFile stores the play callback, data and flags that the download handler uses to start
 * playback. A text file of "fileId,localName" lines maps server file IDs to cached local files.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;

using gcloud_voice;
using CysaVel;
using CysaVel.UI;
using System.Text;
using GCloudVoiceCompleteCode = gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode;

public class VoicePlugin
{
	/// <summary>
	/// Built by the caller, then given its duration and size in StopRecord, its fileId after upload
	/// and its content after speech-to-text.
	/// </summary>
	public class CallbackData
	{
		public ChatType type;

		public Int64 playerId;

		public String fileId;

		public String content;

		public int timeNap;

		public int fileSize; /* 文件大小，单位Kb */
	}

	public class PlayCallbakcData
	{
		public String fileId;

		public DictChatEnum channel;

		public Action<object, bool> playDelegate;

		public int timeNap;

		public object data;
	}
	/// <summary>
	/// Play callbacks receive this as their data object; DownLoadFile and Play cast the data to
	/// this type whenever a play callback is set.
	/// </summary>
	public class PlayEffectData
	{
		public UISprite sp;
		public int timeNap;
		public bool isStop;
	}
	public const int msTimeout = 60000;

	public static String m_recordpath = String.Empty;

	public static String m_downloadpath = String.Empty;

	private static VoicePlugin instance;

	public DictChatEnum chatChannel = DictChatEnum.World;

    private string m_usefulPath = string.Empty;

    /** 播放语言 */
    private VoicePlay voicePlay;

    /// <summary>
    /// Creating the instance runs Init, which needs UIManager's UIRoot to already carry a VoicePlay
    /// component.
    /// </summary>
    public static VoicePlugin GetInstance()
    {
        if (instance == null)
        {
            instance = new VoicePlugin();
        }

        return instance;
    }

	public VoicePlugin() 
	{
		Init();
	}

    private bool isAutoPlay;

    /** 录音的回调 */
    private Action<object, bool> recordDelegate;

    public CallbackData mCallbackData;

    /** 播放的回到 */
    private Action<object, bool> playDelegate;

    private PlayCallbakcData prePlayDelegateData;

    private int timeNap;

	private  void Init()
    {
        UpdatePathByEnvironment();

        m_downloadpath = m_usefulPath + "/Voice/";
        string path = m_usefulPath + "/Voice";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        if (!Directory.Exists(m_downloadpath))
        {
            Directory.CreateDirectory(m_downloadpath);
        }
        // Every cached voice file is deleted when the instance is created. The download path is
        // the same folder with a trailing slash, so both calls clear the one folder.
        ClearDirectory(path);
        ClearDirectory(m_downloadpath);
        sbTemp.Remove(0, sbTemp.Length);
        sbTemp.Append(m_usefulPath);
        // In the editor, the ID-to-file map lives in a GVoice folder beside the persistent data
        // folder, outside Voice, so it has to be deleted on its own.
        sbTemp.Append(Application.isEditor ? "/../GVoice/recordTxt.txt" : "/Voice/recordTxt.txt");
        string currTxtPath = sbTemp.ToString();
        if (File.Exists(currTxtPath))
        {
            DeleFile(currTxtPath);
        }
        voicePlay = UIManager.Instance.UIRoot.GetComponent<VoicePlay>();
    }

    private static bool isInit = false;

    /** 启动录音 */
    private float m_lastVolume;

    public void StartRecord()
    {
        // Game audio is muted during recording and the old volume is saved. StartRecord and
        // StopRecord must be paired: a second StartRecord would save 0, and StopRecord would then
        // restore 0.
        m_lastVolume = AudioListener.volume;
        AudioListener.volume = 0;
        voicePlay.isStop = true;
        StopPlay();
        if (isInit)
        {
            // Each recording gets a new path from ResetRecordPath, which StopRecord reads back
            // through m_recordpath.
            int ret = m_voiceengine.StartRecording(ResetRecordPath());
        }
    }

    /** 清空回调 */
    public void ClearRecordDelage()
    {
        recordDelegate = null;
    }

    /** 
     * 停止录音
     * @param record 停止录音回调
     * @param CallbackData 录音携带数据
     * @param isStop 是否主动撤销 true：保存发送 false: 撤销
     * */
    public void StopRecord(Action<object, bool> record, CallbackData callbackData, bool isStop = true)
    {
        AudioListener.volume = m_lastVolume;
        if (isInit && m_voiceengine != null)
        {
            recordDelegate = record;
            m_voiceengine.StopRecording();
            
            // 取消录音
            if (!isStop && recordDelegate != null)
            {
                // Cancelling reports false at once and uploads nothing.
                recordDelegate.Invoke(callbackData, false);
            }
            else
            {
                // 开始上传
                mCallbackData = callbackData;
                // Duration and size are read before the upload starts; fileSize takes
                // FileInfo.Length, the byte count. The upload result arrives later in
                // OnUploadReccordFileComplete.
                if (File.Exists(m_recordpath))
                {
                    mCallbackData.timeNap = GetRecordLength(m_recordpath);
                    FileInfo fi = new FileInfo(m_recordpath);
                    mCallbackData.fileSize = (int)fi.Length;

                    m_voiceengine.UploadRecordedFile(m_recordpath, msTimeout);
                }
                else
                {
                    Debug.Log("录音失败，文件为空 m_recordpath is : " + m_recordpath);
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("GVoice", "recordVoiceFailed"));
                }
            }
        }
        voicePlay.isStop = false;
    }

    /** 获取录音文件长度 */
    public int GetRecordLength(string audioPath)
    {
        int[] sampleR = new int[1];
        sampleR[0] = 0;
        float[] durationMS = new float[1];
        durationMS[0] = 0;
        m_voiceengine.GetFileParam(audioPath, sampleR, durationMS);
        // The engine writes the duration into the one-element array, and it is rounded up, so
        // 2300.2 becomes 2301.
        return Mathf.CeilToInt(durationMS[0]);
    }

    /** 播放 */
    public void PlayRecord(String fileId, Action<object, bool> play, int timeNap, object data)
    {
        playDelegate = play;
        // List-item playback goes through DownLoadFile with isFromPage true and the current
        // chatChannel.
        DownLoadFile(fileId, chatChannel, true, timeNap, data);
    }

    private object objData;
    private bool isFromPage;
    /** 下载语言 并且开始播放 */
    public void DownLoadFile(String fileId, DictChatEnum channel, bool isFromPage, int timeNap, object objData)
    {
        if (!isFromPage)
        {
            // Other callers drop any play callback, so playback starts without notifying a list
            // item.
            playDelegate = null;
        }
        else
        {
            StopPlay();
            if (prePlayDelegateData != null && prePlayDelegateData.playDelegate != null)
            {
                // The previous item's animation is told to stop with false, unless its sprite is
                // already null, which means that animation has ended.
                PlayEffectData preData = (PlayEffectData)prePlayDelegateData.data;
                if (preData.sp == null)
                {//说明前一个动画已经执行完毕，则不需要回调
                    prePlayDelegateData = null;
                }
                else
                {
                    preData.isStop = true;
                    prePlayDelegateData.playDelegate.Invoke(preData, false);
                }
            }
        }
        isAutoPlay = ChatManager.Instance.GetAudioPlay(channel);
        // These fields hold only the latest request, and OnDownloadRecordFileComplete reads them.
        // If two downloads overlap, the earlier one plays with the newer request's callback and
        // data.
        prePlayDelegateData = new PlayCallbakcData() { fileId = fileId, channel = channel, playDelegate = playDelegate, timeNap = timeNap ,data = objData};
        this.objData = objData;
        this.isFromPage = isFromPage;
        this.timeNap = timeNap;
        String fileName = GetFileNameByShareID(fileId);
        // With no mapping for this ID, the current server time string becomes a new local file
        // name.
        if (fileName.Length == 0)
        {
            fileName = ServerTimerTool.ServerUtcNow.ToString();
        }
        if (!File.Exists(GetDownLoadPath(fileName)))
        {
            if (playDelegate != null) 
            {
                PlayEffectData data2 = (PlayEffectData)objData;
                data2.isStop = false;
                // The callback is given true before the download is requested.
                playDelegate.Invoke(data2, true);
            }

            int ret = m_voiceengine.DownloadRecordedFile(fileId, GetDownLoadPath(fileName), msTimeout);

            // The mapping is written as soon as the request is accepted, because
            // OnDownloadRecordFileComplete looks up the local name by ID and plays nothing if it
            // finds none.
            if (ret == 0)
            {
                WriteTxtFile(fileId, fileName);
            }
        }
        else if (voicePlay != null)
        {
            // A cached file plays at once through VoicePlay, with no download.
            voicePlay.PlayRecord(fileName, playDelegate, timeNap, objData, isFromPage);
        }
        else 
        {
			Debug.LogError("voicePlay  is null");
        }
	}
	/** 下载语言 并且开始播放 */
	public void Play(PlayCallbakcData callBack)
	{
		// The callback is given false here, and the file is looked up in the download folder with
		// fileId used as the local name.
		if(callBack.playDelegate != null)
		{
			PlayEffectData data2 = (PlayEffectData)callBack.data;
			data2.isStop = false;
			callBack.playDelegate.Invoke(data2, false);
		}

		if (isInit)
		{
			m_voiceengine.PlayRecordedFile(GetDownLoadPath(callBack.fileId));
		}
	}
    /** 停止播放 */
    public void StopPlay()
    {
        if (isInit)
        {
            m_voiceengine.StopPlayFile();
        }
    }
    /** 清除文件 */
    private void ClearDirectory(String path)
    {
        string[] files = Directory.GetFiles(path);
        for (int i = 0; i < files.Length; i++)
        {
            DeleFile(files[i]);
        }
    }
    /** 删除文件 */
    private void DeleFile(String path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    /** 写文件 */
    public void WriteTxtFile(String shareId, String filePath)
    {
        // Only the name part of filePath is kept, so ID "abc" with path "/x/Voice/123" appends the
        // line "abc,123".
        String fileName = Path.GetFileName(filePath);

        sbTemp.Remove(0, sbTemp.Length);
        sbTemp.Append(m_usefulPath);
        sbTemp.Append(Application.isEditor ? "/../GVoice/recordTxt.txt" : "/Voice/recordTxt.txt");
        string currTxtPath = sbTemp.ToString();

        sbTemp.Remove(0, sbTemp.Length);
        using (StreamWriter sw = File.AppendText(currTxtPath))
        {
            sbTemp.Append(shareId.ToString());
            sbTemp.Append(",");
            sbTemp.Append(fileName);
            sw.WriteLine(sbTemp.ToString());
        }
    }

    /** 根据shareId 获取文件名字 */
    private String GetFileNameByShareID(String shareId)
    {
        sbTemp.Remove(0, sbTemp.Length);
        sbTemp.Append(m_usefulPath);
        sbTemp.Append(Application.isEditor ? "/../GVoice/recordTxt.txt" : "/Voice/recordTxt.txt");
        string currTxtPath = sbTemp.ToString();
        string fileName = String.Empty;
        if (File.Exists(currTxtPath))
        {
            List<String> data = new List<String>(File.ReadAllLines(currTxtPath));
            // Every line is checked and a later match overwrites an earlier one, so with lines
            // "a,1" and "a,2", ID "a" gives "2". Lines that don't split into exactly two parts are
            // skipped. An empty result means no match or no map file.
            data.ForEach(str =>
            {
                String[] temp = str.Split(',');
                if (temp.Length == 2 && temp[0] == shareId)
                {
                    fileName = temp[1];
                }
            });
        }
        return fileName;
    }

    private void UpdatePathByEnvironment()
    {
        m_usefulPath = Application.dataPath;
        m_usefulPath = Application.persistentDataPath;
    }

    private IGCloudVoice m_voiceengine;

    public IGCloudVoice GetVoiceEngine()
    {
        return m_voiceengine;
    }


    private bool _firstInit = true;

    public void InitGVoice(String playerId)
    {
        m_voiceengine = GCloudVoice.GetEngine();
        
        // 业务信息设置
        m_voiceengine.SetAppInfo("YOUR_GVOICE_APP_ID", "YOUR_GVOICE_APP_KEY", playerId/*openId*/);

        m_voiceengine.Init();

        m_voiceengine.SetMode(GCloudVoiceMode.Translation);

        // Handlers are attached only on the first call, so repeated calls don't attach each
        // handler again.
        if (_firstInit)
        {
            _firstInit = false;
            m_voiceengine.OnUploadReccordFileComplete += OnUploadReccordFileComplete;
            m_voiceengine.OnDownloadRecordFileComplete += OnDownloadRecordFileComplete;
            m_voiceengine.OnPlayRecordFilComplete += OnPlayRecordFilComplete;
            m_voiceengine.OnSpeechToText += SpeechToTextComplete;
            // isInit, which recording and playback depend on, becomes true only here, when the key
            // request succeeds. On failure it keeps its value and a pop-up is shown.
            m_voiceengine.OnApplyMessageKeyComplete += (GCloudVoiceCompleteCode code) =>
            {
                if (code == GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SUCC)
                {
                    isInit = true;
                    UnityEngine.Debug.Log("OnApplyMessageKeyComplete succ11");
                }
                else
                {
                    UnityEngine.Debug.LogError("OnApplyMessageKeyComplete error:" + code);
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("GVoice", "initFailed"));
                }
            };
        }

        m_voiceengine.ApplyMessageKey(6000);
         //语言录制时间，以秒为单位，建议不要打太长
        int time = 15;
        // 15 seconds becomes 15000 for SetMaxMessageLength.
        m_voiceengine.SetMaxMessageLength(time * 1000);
    }
    /** 语音转文字 */
    public void SpeechToTextComplete(GCloudVoiceCompleteCode code, string fileID, string result)
    {
        // mCallbackData comes from StopRecord. Success passes it with true and a timeout passes it
        // with false; other codes call nothing back.
        if (code == GCloudVoiceCompleteCode.GV_ON_STT_SUCC)
        {
            mCallbackData.content = result;

            if (recordDelegate != null)
            {
                recordDelegate.Invoke(mCallbackData, true);
            }
        }
        else if (code == GCloudVoiceCompleteCode.GV_ON_STT_TIMEOUT)
        {
            mCallbackData.content = result;
            if (recordDelegate != null)
            {
                recordDelegate.Invoke(mCallbackData, false);
            }
        }
    }

    public void Tick()
    {
        if (m_voiceengine != null)
            m_voiceengine.Poll();
    }

    private void OnUploadReccordFileComplete(GCloudVoiceCompleteCode code, string filepath, string fileid)
    {
        if (code == GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE)
        {
            // The recorded file is moved into the download folder under a server-time name and
            // mapped to its new ID, so the sender's own message later plays from this copy instead
            // of being downloaded. Speech-to-text then fills in the content.
            if (File.Exists(filepath))
            {
                if (mCallbackData != null)
                {
                    mCallbackData.fileId = fileid;
                }
                String name = ServerTimerTool.ServerUtcNow.ToString();
                File.Move(filepath, GetDownLoadPath(name));

                m_voiceengine.SpeechToText(fileid, 0, 6000);
                WriteTxtFile(fileid, name);
            }
			else if(recordDelegate != null)
			{	//MSDK上传语音成功时文件可能为空，原因是微信那边的回调出现问题
				// If no file is left after a successful upload, the caller is told false and no
				// text request is made.
				recordDelegate.Invoke(mCallbackData, false);
			}
			else
			{
				UnityEngine.Debug.LogError("recordDelegate is null");
			}
        }
        else if (code == GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_ERROR)
        {
            String msg = "OnUploadReccordFileComplete err, filepath:" + filepath + " fileid:" + fileid;
            Debug.LogError(msg);
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("GVoice", "sendFailed"));
            if (recordDelegate != null)
            {
                recordDelegate.Invoke(mCallbackData, false);
            }
        }
    }
    private void OnDownloadRecordFileComplete(GCloudVoiceCompleteCode code, string filepath, string fileid)
    {
        if (code == GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE)
        {
            String fileName = GetFileNameByShareID(fileid);
            // With no mapping for the ID, nothing plays.
            if (fileName.Length > 0)
            {
                voicePlay.PlayRecord(fileName, playDelegate, timeNap, objData, isFromPage);
            }
        }
        else if (code == GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_ERROR)
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("GVoice", "downLoadFailed"));
            Debug.Log("DownLoadFileRequest fail:" + fileid);
        }
    }

    private void OnPlayRecordFilComplete(GCloudVoiceCompleteCode code, string filepath)
    {
        if (code == GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE)
        {
            // 播放完成
            if (voicePlay != null)
            {

                // VoicePlay is told the task finished only when playback completes; other codes
                // just log.
                voicePlay.isTaskFinish = true;
            }
        }
        else
        {
            // 播放没有完成
            Debug.Log("文件没有播放完成:" + filepath);
        }

    }

    private StringBuilder sbTemp = new StringBuilder();
    private String ResetRecordPath()
    {
        // DateTime.Now.ToFileTime gives a tick count, so each recording gets a distinct name in
        // the Voice folder.
        m_recordpath = m_usefulPath + "/Voice/" + DateTime.Now.ToFileTime();
        return m_recordpath;
    }

    private String GetDownLoadPath(String fileId)
    {
        // The argument is a local file name, not a server file ID.
        return m_downloadpath + fileId;
    }

    public void OnApplicationPause(bool isPause)
    {
        // Pause and resume are forwarded only once the engine exists.
        if (isPause)
        {
            if (m_voiceengine == null)
                return;
            m_voiceengine.Pause();
        }
        else
        {
            if (m_voiceengine == null)
                return;
            m_voiceengine.Resume();
        }
    }
}
