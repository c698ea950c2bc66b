/*
 * Subclasses cache components in Setup during Awake, then apply the stored skin in UpdateSkin
 * during Start.
 */
using UnityEngine;

public class SkinAdapter : MonoBehaviour
{
	private void Awake()
	{
		Setup();
	}

	private void Start()
	{
		UpdateSkin();
	}

	public static int GameSkinId
	{
		get { return PlayerPrefs.GetInt("SkySkin", 0); }
		set
		{
			var val = value;
			// Ids 3 and above store 0.
			if (val >= 3)
			{
				val = 0;
			}
			PlayerPrefs.SetInt("SkySkin", val);
		}
	}

	public virtual void Setup()
	{
	}

	public virtual void UpdateSkin()
	{
	}
}
