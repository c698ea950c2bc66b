/*
 * Caches the sprite renderer in Setup and shows the sprite indexed by GameSkinId; subclasses can
 * choose another index.
 */
using UnityEngine;
using Events;

public class SpriteSkinAdapter : SkinAdapter
{
	protected SpriteRenderer _spriteRenderer;

	[SerializeField]
	protected Sprite[] _spriteArr;

	public override void Setup()
	{
		_spriteRenderer = GetComponent<SpriteRenderer>();
	}

	public override void UpdateSkin()
	{
		_spriteRenderer.sprite = _spriteArr[SkinAdapter.GameSkinId];
	}
}
