/*
 * Unlocks after one rewarded video is watched.
 */
namespace Skins.PlayerSkins
{
	public class PlayerWinkSkin : RewardedVideoSkin
	{
		public PlayerWinkSkin()
			: base(SkinType.Player, SkinId.Wink, 1)
		{
		}
	}
}
