// Stand-in for UnityEngine.UI (Unity can't be had here): Graphic, Text, Image and Button keep their
// values; CrossFadeAlpha brings the renderer's alpha to its target over the duration.
using System;

namespace UnityEngine.UI {

	public class Graphic : MonoBehaviour {
		public Color color = new Color(1, 1, 1, 1);
		float fadeFrom, fadeTo, fadeTime, fadeDuration;
		bool fadeUnscaled, fading;

		public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) {
			fadeFrom = canvasRenderer.GetAlpha();
			fadeTo = alpha;
			fadeTime = 0;
			fadeDuration = duration;
			fadeUnscaled = ignoreTimeScale;
			fading = true;
			if (duration <= 0) Update();
		}

		void Update() {
			if (!fading) return;
			fadeTime += fadeUnscaled ? Host.FrameTime : Time.deltaTime;
			float t = fadeDuration <= 0 ? 1 : Math.Min(1, fadeTime / fadeDuration);
			canvasRenderer.SetAlpha(fadeFrom + (fadeTo - fadeFrom) * t);
			fading = t < 1;
		}
	}

	public class Text : Graphic {
		public string text = "";
		public Font font;
		public int fontSize = 14;
	}

	public class Image : Graphic {
		public float fillAmount = 1;
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}
