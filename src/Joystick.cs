using System;
using UnityEngine;

/// <summary>
/// A touch stick. Each frame it follows the touch that lies inside its GUITexture's pixelInset
/// (screen coordinates, origin bottom-left): position is that touch's offset from the zone's
/// centre over half the zone's width and height, -1 to 1 on each axis, and tapCount is its tap
/// count. With no touch in the zone both are zero.
/// </summary>
[Serializable]
public class Joystick : MonoBehaviour
{
	[NonSerialized]
	public Vector2 position;
	[NonSerialized]
	public int tapCount;

	public virtual void Update ()
	{
		position = new Vector2 (0, 0);
		tapCount = 0;
		Rect zone = gameObject.guiTexture.pixelInset;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch (i);
			if (zone.Contains (touch.position))
			{
				position.x = Math.Clamp ((touch.position.x - zone.x) / (zone.width / 2) - 1, -1f, 1f);
				position.y = Math.Clamp ((touch.position.y - zone.y) / (zone.height / 2) - 1, -1f, 1f);
				tapCount = touch.tapCount;
				return;
			}
		}
	}

	public virtual void Disable ()
	{
		position = new Vector2 (0, 0);
		tapCount = 0;
		gameObject.SetActive (false);
	}
}
