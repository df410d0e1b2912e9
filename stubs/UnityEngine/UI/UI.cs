// Stand-in for Unity's UI module, not Unity's code: the UI components that src/ calls. Nothing is
// drawn here: each keeps its text, value or alpha.
using System.Collections;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1;
		public void SetAlpha(float alpha) => this.alpha = alpha;
		public float GetAlpha() => alpha;
	}

	public class Image : MonoBehaviour
	{
		float fill = 1;
		Coroutine fade;

		public float fillAmount
		{
			get => fill;
			set => fill = Mathf.Clamp01(value);
		}

		/// <summary>Moves the CanvasRenderer's alpha to alpha over duration seconds, replacing an earlier fade.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			if (fade != null) StopCoroutine(fade);
			fade = StartCoroutine(Fade(GetComponent<CanvasRenderer>(), alpha, duration, ignoreTimeScale));
		}

		IEnumerator Fade(CanvasRenderer target, float alpha, float duration, bool ignoreTimeScale)
		{
			float from = target.GetAlpha();
			for (float t = 0; t < duration; )
			{
				yield return null;
				t += ignoreTimeScale ? Engine.Step : Time.deltaTime;
				target.SetAlpha(from + (alpha - from) * Mathf.Clamp01(t / duration));
			}
		}
	}
}
