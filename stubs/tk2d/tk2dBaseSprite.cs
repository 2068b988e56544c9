// Stand-in for 2D Toolkit's tk2dBaseSprite: keeps the tint and the shown sprite id.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public int spriteId;

	private Color _color = Color.white;
	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}
