using UnityEngine;

public static class CommonMethods
{
	/// <summary>
	/// Scales a rect of the 1280x720 layout to the screen.
	/// </summary>
	public static void scaleRect(ref Rect rect)
	{
		float scaleX = Screen.width / 1280f;
		float scaleY = Screen.height / 720f;
		rect = new Rect(rect.x * scaleX, rect.y * scaleY, rect.width * scaleX, rect.height * scaleY);
	}
}
