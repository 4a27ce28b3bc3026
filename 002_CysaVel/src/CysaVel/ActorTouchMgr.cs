/*
 * Lazily created singleton that handles a tapped actor: for an NPC it looks up the scene-NPC
 * record and shows that record's speak text as a bubble.
 */
using Battle;
using UnityEngine;

namespace CysaVel
{
    public class ActorTouchMgr
    {
        static ActorTouchMgr s_instance;

		public ActorTouchMgr(){
			
		}
		
		public static ActorTouchMgr Inst
		{
			get
			{
				if(s_instance==null){
					s_instance = new ActorTouchMgr();
				}
				
				return s_instance;
			}
		}
		
		public void OnActorTouch(ViewActor va)
		{
			// 点击NPC
			if(va.isNpc)
			{
				DictSceneNpc.Model _npcInfo = DictDataManager.Instance.dictSceneNpc.GetModel (va.instHeroData.player.sceneNpcID);
				// An unknown sceneNpcID yields no record, and the tap is ignored.
				if(_npcInfo==null){
					return;
				}
				
				string _speak = _npcInfo.speak;
				// Empty speak text shows no bubble.
				if(_speak.Length>0)
				{
					va.ShowBubble(_speak, 5.0f);
				}
			}
		}
    }
}
