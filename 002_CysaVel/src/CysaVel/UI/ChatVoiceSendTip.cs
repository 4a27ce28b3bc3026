/*
 * Shows a floating tip over the chat area while a voice message is recorded. The two static entry
 * points either reuse a tip already found under the parent or create a new one. They then switch
 * it to the recording view or to the release-to-cancel view. In the recording view, Update adds
 * real frame time until the configured limit and then fires the timeout callback once. It also
 * pulses the sprite's fill amount down and up in 0.2 steps every 0.1 seconds. The cancel view
 * stops both the timer and the pulse.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class ChatVoiceSendTip : MonoBehaviour 
	{
        public UILabel m_record;
		public GameObject m_recordObj; 
		public GameObject m_cancelObj;
		public UISprite m_aniSprite;
		
		/// <summary>
		/// Gates all of Update; set by InitRecordVoice and cleared by InitCancelSend and OnDestroy.
		/// </summary>
		bool m_aniPlaying = false; 
		/// <summary>
		/// Replaced on every InitRecordVoice call and may be null, in which case the timeout only
		/// stops the timer.
		/// </summary>
		Void_Void m_timeOutCallback = null;
		
		/// <summary>
		/// Starts false, so the first pulse step lowers the fill from its current value.
		/// </summary>
		bool isRising = false; 
		/// <summary>
		/// Time since the last pulse step; a step happens once it reaches 0.1 seconds.
		/// </summary>
		float delta = 0;
		/// <summary>
		/// Seconds recorded so far; -1 marks that the timeout already fired, until InitRecordVoice
		/// sets it back to 0.
		/// </summary>
		float m_recordingTime = 0f;
		/// <summary>
		/// Limit in seconds, reloaded from config on each InitRecordVoice; 10 is only the value
		/// before the first init.
		/// </summary>
		int m_timeLimit = 10; 
		float m_fillAmount = 1;

		/// <summary>
		/// Reset on every call, so reusing an existing tip restarts the countdown from zero with
		/// the current config limit.
		/// </summary>
		public void InitRecordVoice( Void_Void callback )
		{
			m_timeOutCallback = callback;
			
			m_record.text = LanguageManager.Instance.GetText("Chat", "moveToCancelSend");
			 
			m_recordingTime = 0f;
			m_timeLimit = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.VoiceSpeechTimeLimit);
			 
			m_aniPlaying = true;
			
			m_recordObj.SetActive(true);
			m_cancelObj.SetActive(false);
		}
		
		/// <summary>
		/// Stops timer and pulse but leaves the fill amount and elapsed time as they are; a later
		/// InitRecordVoice resets the time.
		/// </summary>
		public void InitCancelSend()
		{
			m_record.text = LanguageManager.Instance.GetText("Chat", "releaseToCancelSend");
			 
			m_aniPlaying = false;
			
			m_recordObj.SetActive(false);
			m_cancelObj.SetActive(true);		
		}
		
		void OnDestroy()
		{
			m_aniPlaying = false;
		}
		
		void Update()
        {
        	if (m_aniPlaying)
        	{
        		// A negative time skips the countdown while the fill pulse keeps running.
        		if (m_recordingTime >= 0f)
        		{
                    m_recordingTime += RealTime.deltaTime;
		            // With a limit of 10, the frame on which the total reaches 10 seconds runs the
		            // callback and sets the time to -1, so it fires once.
		            if (  m_recordingTime >= m_timeLimit )
		            {
		            	if ( m_timeOutCallback != null )
		            	{
		            		m_timeOutCallback();
		            	}
		            	m_recordingTime = -1;
	
		            }
		        }
	        
        		// Returns early on frames between steps, so the fill changes at most every 0.1
        		// seconds, whatever the frame rate.
        		delta += RealTime.deltaTime;
        		if (delta<0.1f)
        		return;
        		 
                delta = 0;
                if (isRising)
                {
                    // Rising from 0.9 gives 1.1, which clamps to 1 and flips the direction, so the
                    // next step gives 0.8.
                    float temp = m_aniSprite.fillAmount + 0.2f;
                    if (temp >= 1)
                    {
                        temp = 1;
                        isRising = false;
                    }
                    m_aniSprite.fillAmount = temp;
                }
                else
                {
                    float temp = m_aniSprite.fillAmount - 0.2f;
                    // The step that would reach or pass 0 clamps to 0 and turns the pulse upward
                    // again.
                    if (temp <= 0)
                    {
                        temp = 0;
                        isRising = true;
                    }
                    m_aniSprite.fillAmount = temp;
                }
        	}
        }
		
		/// <summary>
		/// GetComponentInChildren also checks the parent itself, but by default only active
		/// objects, so a hidden tip is not reused and a new one is made.
		/// </summary>
		public static GameObject CreateRecordVoice( GameObject parent, Void_Void callback = null)
        {
			string path = "UI/Pages/Chat/ChatVoiceSendTip";
			ChatVoiceSendTip voiceSendTip = parent.GetComponentInChildren<ChatVoiceSendTip>();
         	if( voiceSendTip == null )
         	{
				// The new tip is initialised before it is attached under the parent.
				GameObject obj = UITools.CreatObj(path);
                obj.name = path;
            	if( obj != null )
                {
                    ChatVoiceSendTip comp = obj.GetComponent<ChatVoiceSendTip>();
                    if( comp != null )
                    {                      
		                comp.InitRecordVoice(callback);
                    }
                }
            	
            	UITools.AddChildSafe(obj, parent);
            	
            	return obj;    	
         	}
         	else
         	{	
                ChatVoiceSendTip temp = voiceSendTip.GetComponent<ChatVoiceSendTip>();
                if( temp != null )
                {                    
                    temp.InitRecordVoice(callback);
                }
                return voiceSendTip.gameObject;   
         	}
        }
        
		/// <summary>
		/// A newly created tip starts directly in the cancel view, with no timer running and no
		/// callback set.
		/// </summary>
		public static GameObject CreateCancelSend( GameObject parent)
        {
			string path = "UI/Pages/Chat/ChatVoiceSendTip";
			ChatVoiceSendTip voiceSendTip = parent.GetComponentInChildren<ChatVoiceSendTip>();
         	if( voiceSendTip == null )
         	{
				GameObject obj = UITools.CreatObj(path);
                obj.name = path;
            	if( obj != null )
                {
                    ChatVoiceSendTip comp = obj.GetComponent<ChatVoiceSendTip>();
                    if( comp != null )
                    {                      
		                comp.InitCancelSend();
                    }
                }
            	
            	UITools.AddChildSafe(obj, parent);
            	
            	return obj;
				
         	}
         
         	else
         	{	
                ChatVoiceSendTip temp = voiceSendTip.GetComponent<ChatVoiceSendTip>();
                if( temp != null )
                {                    
                    temp.InitCancelSend();
                }
                return voiceSendTip.gameObject;   
         	}
        }
	
	}
}
