using UnityEngine;

/// <summary>
/// A picture drawn at a rect of the 1280x720 layout, or, with a listener, a button that reports a tap
/// (pressed and released inside its rect) through onClick by its name.
/// </summary>
public class gui_button
{
	public interface ButtonClickEventListner
	{
		void onClick(string buttonName);
	}

	public bool isDisabled;
	private Texture2D texture;
	private Texture2D pressedTexture;
	private Rect rect;
	private string name;
	private ButtonClickEventListner listener;
	private bool isPressed;

	public gui_button(Texture2D texture, Rect rect, string name)
		: this(texture, texture, rect, name, null, true)
	{
	}

	public gui_button(Texture2D texture, Texture2D pressedTexture, Rect rect, string name, ButtonClickEventListner listener, bool isEnabled)
	{
		this.texture = texture;
		this.pressedTexture = pressedTexture;
		this.rect = rect;
		CommonMethods.scaleRect(ref this.rect);
		this.name = name;
		this.listener = listener;
		isDisabled = !isEnabled;
	}

	/// <summary>
	/// Draws the pressed texture while held, and nothing while disabled.
	/// </summary>
	public void DrawTexture()
	{
		if (isDisabled)
			return;
		GUI.DrawTexture(rect, isPressed ? pressedTexture : texture);
	}

	/// <summary>
	/// Polled every frame. Touches arrive as mouse input, with y counted from the bottom of the screen.
	/// </summary>
	public void checkInputTouches()
	{
		if (isDisabled || listener == null)
		{
			isPressed = false;
			return;
		}
		bool inside = rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		if (Input.GetMouseButton(0))
		{
			isPressed = inside;
		}
		else
		{
			if (isPressed && inside)
				listener.onClick(name);
			isPressed = false;
		}
	}
}
