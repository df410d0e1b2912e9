/*
 * Contract for a part that reports its open state, changes status and exposes an animation
 * duration.
 */
using UnityEngine;

namespace UITween
{
	public interface IAniamtionPartProxy
	{
		bool IsObjectOpened();
		void ChangeStatus();
		void SetAniamtioDuration(float duration);
		float GetAnimationDuration();
	}
}
