/*
 * Plays a one-off or looping animation that the actor has requested through playAnimOnIdle, then
 * returns to idle. A one-shot clip starts a timer for its table length, and its callback, OnExit,
 * removes that timer and switches to idle. A looping clip has no timer and runs until another
 * switch. Update shows a hidden actor the first time the requested clip plays after account
 * creation, and Leave removes all timers and clears the request.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
public class AIPlayAnimOnIdleState : AIBaseState
{

    private ViewActor.PlayAnimOnIdle playAni;
    private ViewActor viewActor;
    private string animName = string.Empty;

    /// <summary>
    /// Ids of timers started here, so Leave can remove any that are still pending.
    /// </summary>
    private List<int> timeIdList = new List<int>();

	public AIPlayAnimOnIdleState(ActorState state, AIBase controller) : base(state, controller){
	}

    public override void Enter()
    {
        viewActor = ai_controller.owner;
        if (viewActor.Trans != null)
        {
            ViewTools.SetTargetPos(viewActor, viewActor.LocalPosition);
        }
        playAni = viewActor.playAnimOnIdle;
        if (playAni == null)
        {
            // With no request, the empty string fails to parse, so no timer is touched before the
            // switch to idle.
            OnExit(string.Empty);
            return;
        }
        animName = playAni.aniName;
        if (playAni.wrapMode == ViewActor.PlayAnimOnIdle.WrapMode.Once)
        {
            if (viewActor.IsSimpleModel)
            {
				    viewActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
            }
            else
            {
				    viewActor.actorModel.Play(animName, UnityEngine.WrapMode.Once);
            }

            DictHeroAnimation.Model tempAnimModle = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(viewActor.instHeroData.modelData.resoureName, animName);
            float animTime = tempAnimModle.animLength;
            int i = CysaVel.TimerFactory.GetInstance().CreateAndStart((int)(animTime * 1000), OnExit, false, false, true);
            // The id is stored as the timer's user data, and OnExit parses its string argument
            // back into an id. For example, 1.5 s of animation gives a 1500 ms timer.
            CysaVel.TimerFactory.GetInstance().SetUserData(i, i.ToString());
            timeIdList.Add(i);
        }
        else if (playAni.wrapMode == ViewActor.PlayAnimOnIdle.WrapMode.Loop)
        {
            if (viewActor.IsSimpleModel)
            {
                viewActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
            }
            else
            {
                viewActor.actorModel.Play(animName, UnityEngine.WrapMode.Loop);
            }
        }
    }

	public override void Update(){
        CheckAccountFirstEnter();
    }

    private void CheckAccountFirstEnter()
    {
        if (viewActor.IsCreateAccountFristEnter && viewActor.actorModel.IsPlaying(animName))
        {
            viewActor.IsCreateAccountFristEnter = false;
            if (viewActor.IsShow == false)
            {
                viewActor.Show();
            }
        }
    }

    private void OnExit(string a)
    {
        int _id = 0;
        if (int.TryParse(a, out _id))
        {
            CysaVel.TimerFactory.GetInstance().Remove(_id);
            if (timeIdList.Contains(_id))
            {
                timeIdList.Remove(_id);
            }
        }
        viewActor.OnSwitchIdle();
    }

    public override void Leave()
    {
        base.Leave();
        foreach(int id in timeIdList)
        {
            CysaVel.TimerFactory.GetInstance().Remove(id);
        }
        timeIdList.Clear();
        // Clearing the request means the next entry without a new one goes straight to idle.
        viewActor.playAnimOnIdle = null;
    }
}
}
