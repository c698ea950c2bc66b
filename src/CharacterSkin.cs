/*
 * Sets the sprite at the index stored under Common.KeyBall, default 0.
 */
using UnityEngine;

public class CharacterSkin : SpriteSkinAdapter
{
	public override void UpdateSkin()
	{
		_spriteRenderer.sprite = _spriteArr[PlayerPrefs.GetInt(Common.KeyBall, 0)];
	}
}
