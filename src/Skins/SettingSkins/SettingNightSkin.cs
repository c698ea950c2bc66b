/*
 * Another DefaultSkin, so it unlocks with no condition on its first TryUnlock.
 */
namespace Skins.SettingSkins
{
	public class SettingNightSkin : DefaultSkin
	{
		public SettingNightSkin() : base(SkinType.Setting, SkinId.Night)
		{
		}
	}
}
