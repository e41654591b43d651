/*
 * Once at start, scales the minimap viewport's width by the ratio of 16:9 to the main camera's
 * aspect, keeping its right edge fixed.
 */
using UnityEngine;

public class MiniMapCamera : MonoBehaviour {
	public Camera minimapCamera;

	private Rect baseRect;
	private Rect adjustedRect;
	private float correctionFactor=1;

	// Use this for initialization
	void Start () {
		CorrectMinimapViewport();
	}

	private void CorrectMinimapViewport()
	{
		baseRect = minimapCamera.rect;

		float desiredAspect = 16f / 9f;
		correctionFactor = desiredAspect / Camera.main.aspect;

		// On a 4:3 screen the factor is 1.333, so a rect at x 0.75 with width 0.25 becomes width
		// 0.333 at x 0.667, still ending at 1.
		adjustedRect = new Rect(baseRect.x - (baseRect.width * correctionFactor - baseRect.width), baseRect.y, baseRect.width * correctionFactor, baseRect.height);
		minimapCamera.rect = adjustedRect;
	}
}
