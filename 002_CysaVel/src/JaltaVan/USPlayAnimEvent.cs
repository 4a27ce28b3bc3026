/*
 * A sequencer event that drives a legacy Animation on the affected object with a single clip.
 * Start finds the Animation component and, if no clip is assigned, loads one from animationPath;
 * FireEvent, ProcessEvent and StopEvent retry the component lookup when it is still missing.
 * FireEvent starts normal playback, ProcessEvent poses the clip at a given time by sampling, and
 * StopEvent halts all playback on that component. Update keeps Duration in step with clip length
 * and speed unless the wrap mode is Loop.
 */
using System.IO;
using UnityEngine;

namespace JaltaVan
{
	[USequencerFriendlyName("Play Animation (Legacy)")]
	[USequencerEvent("Animation (Legacy)/Play Animation")]
	public class USPlayAnimEvent : USEventBase
	{
		public AnimationClip animationClip;

		public string animationName;

		public string animationPath;

		public float playbackSpeed = 1f;

		public WrapMode wrapMode;

		private Animation animation;

		private void Start()
		{
			if (this.AffectedObject == null)
			{
				return;
			}
			if (this.animation == null)
			{
				this.animation = this.FindAnimation();
				if (this.animation == null)
				{
					Debug.Log("Can't find animation component: " + this.AffectedObject.name);
				}
			}
			if (this.animationClip == null)
			{
				this.animationClip = this.LoadClip();
				if (this.animationClip == null)
				{
					Debug.Log("Load clip failed: " + this.animationPath);
				}
			}
		}

		public void Update()
		{
			if (this.wrapMode != WrapMode.Loop && this.animationClip)
			{
				// For example, a 2 s clip at playbackSpeed 0.5 gives a Duration of 4 s.
				this.Duration = this.animationClip.length / this.playbackSpeed;
			}
		}

		public override void FireEvent()
		{
			if (!this.animationClip)
			{
				return;
			}
			if (this.animation == null)
			{
				this.animation = this.FindAnimation();
			}
			if (!this.animation)
			{
				return;
			}
			this.animation.wrapMode = this.wrapMode;
			// The clip is added under its own name on first use, so both play paths can index its
			// state by that name.
			if (this.animation[this.animationClip.name] == null)
			{
				this.animation.AddClip(this.animationClip, this.animationClip.name);
			}
			this.animation.Play(this.animationClip.name);
			AnimationState animationState = this.animation[this.animationClip.name];
			if (!animationState)
			{
				return;
			}
			animationState.speed = this.playbackSpeed;
		}

		public override void ProcessEvent(float deltaTime)
		{
			if (this.animation == null)
			{
				this.animation = this.FindAnimation();
			}
			if (this.animation == null)
			{
				return;
			}
			if (!this.animationClip)
			{
				return;
			}
			if (this.animation[this.animationClip.name] == null)
			{
				this.animation.AddClip(this.animationClip, this.animationClip.name);
			}
			AnimationState animationState = this.animation[this.animationClip.name];
			if (!this.animation.IsPlaying(this.animationClip.name))
			{
				this.animation.wrapMode = this.wrapMode;
				this.animation.Play(this.animationClip.name);
			}
			animationState.speed = this.playbackSpeed;
			// The parameter is used as an absolute position, not an increment: 1.5 at speed 2
			// places the state at 3 s into the clip.
			animationState.time = deltaTime * this.playbackSpeed;
			// Enabling the state only around Sample applies that one pose and leaves the state
			// disabled, so it does not advance on its own between calls.
			animationState.enabled = true;
			this.animation.Sample();
			animationState.enabled = false;
		}

		public override void StopEvent()
		{
			if (!this.AffectedObject)
			{
				return;
			}
			if (this.animation == null)
			{
				this.animation = this.FindAnimation();
			}
			if (this.animation)
			{
				this.animation.Stop();
			}
		}

		/// <summary>
		/// Lookup order: an Animation on the affected object itself, then the actionAnimation of an
		/// IMono_Player among its children, then any Animation among its children; null if none is
		/// found.
		/// </summary>
		private Animation FindAnimation()
		{
			if (this.AffectedObject == null)
			{
				return null;
			}
			Animation anim = this.AffectedObject.GetComponent<Animation>();
			if (anim != null)
			{
				return anim;
			}
			IMono_Player player = this.AffectedObject.GetComponentInChildren<IMono_Player>();
			if (player != null && player.actionAnimation != null)
			{
				return player.actionAnimation;
			}
			anim = this.AffectedObject.GetComponentInChildren<Animation>();
			if (anim != null)
			{
				return anim;
			}
			return null;
		}

		/// <summary>
		/// Only paths ending in .anim or .fbx (in any letter case) can yield a clip; other
		/// extensions return null.
		/// </summary>
		private AnimationClip LoadClip()
		{
			if (string.IsNullOrEmpty(this.animationPath))
			{
				return null;
			}
			AnimationClip animationClip = null;
			string extension = Path.GetExtension(this.animationPath);
			if (extension.ToLower() == ".anim")
			{
				// Strips the extension for Resources.Load, e.g. "a/b/run.anim" becomes "a/b/run".
				string clipPath = this.animationPath.Remove(this.animationPath.IndexOf(Path.GetExtension(this.animationPath)));
				animationClip = (Resources.Load(clipPath) as AnimationClip);
			}
			else if (extension.ToLower() == ".fbx")
			{
				// For .fbx, the path is cut before the first "dongzuo/" and rebuilt under
				// "animation/dongzuo/" plus animationName, e.g. "x/dongzuo/m.fbx" with name "idle"
				// loads "x/animation/dongzuo/idle"; without that folder the result is null.
				int folderIndex = this.animationPath.IndexOf("dongzuo/");
				if (folderIndex < 0)
				{
					return null;
				}
				string clipPath = this.animationPath.Substring(0, folderIndex);
				clipPath += "animation/dongzuo/";
				clipPath += this.animationName;
				animationClip = (Resources.Load(clipPath) as AnimationClip);
			}
			return animationClip;
		}
	}
}
