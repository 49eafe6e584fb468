using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the screen to black with BeginFade(1) and back in with BeginFade(-1), on a full-screen overlay.
/// </summary>
public class Fading : MonoBehaviour {
	public Image Overlay;
	public float fadeSpeed = 1f;

	float alpha;
	int fadeDir = -1;

	void Update () {
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
		Overlay.color = new Color(0, 0, 0, alpha);
	}

	/// <summary>
	/// Returns the fade speed, so a caller can wait for the fade to end.
	/// </summary>
	public float BeginFade (int direction) {
		fadeDir = direction;
		return fadeSpeed;
	}
}
