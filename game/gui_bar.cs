using UnityEngine;

/// <summary>
/// A stat bar: one of six textures, bar_0 to bar_5, drawn at a rect of the 1280x720 layout.
/// </summary>
public class gui_bar
{
	private Texture2D[] textures;
	private Rect rect;

	public gui_bar(Texture2D bar_0, Texture2D bar_1, Texture2D bar_2, Texture2D bar_3, Texture2D bar_4, Texture2D bar_5, Rect rect, string name)
	{
		textures = new Texture2D[] { bar_0, bar_1, bar_2, bar_3, bar_4, bar_5 };
		this.rect = rect;
		CommonMethods.scaleRect(ref this.rect);
	}

	public void DrawTexture(int i)
	{
		GUI.DrawTexture(rect, textures[i]);
	}
}
