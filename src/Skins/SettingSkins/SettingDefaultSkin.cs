/*
 * Default setting skin; unlocks with no condition on its first TryUnlock.
 */
namespace Skins.SettingSkins
{
	public class SettingDefaultSkin : DefaultSkin
	{
		public SettingDefaultSkin()
			: base(SkinType.Setting, SkinId.Default)
		{
		}
	}
}
