/*
 * Puts a horse model under a rider object and keeps the rider on the horse's mount point every
 * frame. The calls must come in this order: SetRider, then SetHorse, then GetOn, because SetHorse
 * reads the rider fields that SetRider fills. GetOn starts a coroutine that copies the horse's
 * rideTra position to the rider, and GetOff stops it and hides the horse. Play runs a looping clip
 * on the horse together with the rider's clip prefixed with "ride_".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace CysaVel
{
    public class RiderView
    {
        GameObject currHorseGo;
        GameObject currRiderGo;

        Animation currHorseAnim;
        Animation currRiderAnim;

        Coroutine crtInst;

        IMono_Player currRiderIMono;
        IMono_Player currHorseIMono;

        //开启骑乘坐骑身影克隆
        //强制显示克隆的角色模型身影
        public bool enableRealShadow
        {
            set
            {
                // Setting false does nothing. Because sharedMaterial is changed, every renderer
                // using that material gets the new shader.
                if (value)
                {
                    //强制修改坐骑上角色模型身影
                    SkinnedMeshRenderer smr = currHorseIMono.flashAnimation.gameObject.GetComponent<SkinnedMeshRenderer>();
                    smr.sharedMaterial.shader = Shader.Find("UNOShader/_Library/UNLIT/UNOShaderUNLIT AlphaCutout Diffuse Reflection Rim SH ");
                }
            }
        }

        //是否正在骑乘
        public bool IsRiding()
        {
            // Riding means the rider has a rideTra whose object is active. GetOn and GetOff toggle
            // that object's active state.
            if (null == currRiderIMono) return false;
            if (null == currRiderIMono.rideTra) return false;
            if (currRiderIMono.rideTra.gameObject.activeSelf) return true;

            return false;
        }

        //设置骑手
        public void SetRider(GameObject rider)
        {
            if (null == rider)
            {
                return;
            }
            currRiderGo = rider;
            // Takes the first IMono_Player found in the rider's hierarchy, including the root.
            currRiderIMono = rider.GetComponentInChildren<IMono_Player>();
            currRiderAnim = currRiderIMono.actionAnimation;
        }

        //设置骑乘
        public void SetHorse(GameObject horseGo)
        {
            if (null == horseGo)
            {
                return;
            }

            //如果存在已经骑乘的坐骑，那么先清空
            if (null != currRiderIMono.rideTra)
            {
                GameObject.Destroy(currRiderIMono.rideTra.gameObject);
            }

            currHorseGo = horseGo;

            //设置坐骑的父节点为骑手
            currHorseGo.transform.parent = currRiderGo.transform;

            //重置坐骑的Transform
            currHorseGo.transform.localPosition = Vector3.zero;
            currHorseGo.transform.localRotation = Quaternion.identity;

            //告诉角色当前的骑乘坐骑
            currRiderIMono.rideTra = currHorseGo.transform;

            // Includes inactive children, and takes the first Animation found; the horse needs at
            // least one.
            currHorseAnim = currHorseGo.GetComponentsInChildren<Animation>(true)[0];
            currHorseIMono = currHorseGo.GetComponent<IMono_Player>();
        }

        //上坐骑
        public void GetOn()
        {
            if (null == currHorseGo) { return; }

            // Returning while riding keeps a second follow coroutine from starting.
            if (IsRiding()) return;

            currHorseGo.transform.localPosition = Vector3.zero;
            // The handle is kept so that GetOff can stop this coroutine.
            crtInst = RunCoroutine.Run(UpdateHangePoint());

            //显示骑乘
            currHorseGo.SetActive(true);
        }

        //下坐骑
        public void GetOff()
        {
            //停止坐骑的更新变化
            RunCoroutine.Stop(crtInst);

            // The coroutine is already stopped at this point, so it halts even when no horse is
            // set.
            if (null == currHorseGo) { return; }
            currHorseGo.SetActive(false);

            // Clears the offset left by the follow loop, which moved the rider in world space.
            currRiderIMono.gameObject.transform.localPosition = Vector3.zero;
        }

        //回收骑乘
        public void Destory()
        {
            //销毁坐骑，但是不能销毁骑手
            GameObject.Destroy(currHorseGo);
        }

        //挂载(骑手和骑乘同时挂载)
        private IEnumerator UpdateHangePoint()
        {
            while (true)
            {
                // The loop ends as soon as any link in the rider-to-mount chain is missing, for
                // example when the horse is destroyed.
                if (null == currRiderIMono) { break; }
                if (null == currRiderIMono.gameObject) { break; }
                if (null == currHorseIMono) { break; }
                if (null == currHorseIMono.rideTra) { break; }

                // Copies the mount point's world position to the rider once per frame; yield
                // return null waits one frame.
                currRiderIMono.gameObject.transform.position = currHorseIMono.rideTra.position;

                yield return null;
            }
        }


        public void Play(string animName, float speed = 1f)
        {
            // For "run", the horse plays "run" and the rider plays "ride_run", and either side is
            // skipped if it lacks the clip. speed is applied only to the horse. A clip that is
            // already playing is not restarted, so a new speed does not take effect until it plays
            // again.
            if (null != currHorseAnim.GetClip(animName))
            {
                if (!currHorseAnim.IsPlaying(animName))
                {
                    currHorseAnim[animName].wrapMode = WrapMode.Loop;
                    currHorseAnim[animName].speed = speed;
                    currHorseAnim.Play(animName, PlayMode.StopSameLayer);
                }
            }

            if (null != currRiderAnim.GetClip("ride_" + animName))
            {
                if (!currRiderAnim.IsPlaying("ride_" + animName))
                {
                    currRiderAnim["ride_" + animName].wrapMode = WrapMode.Loop;
                    currRiderAnim.Play("ride_" + animName, PlayMode.StopSameLayer);
                }
            }
        }
    }
}
