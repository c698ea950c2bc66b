/*
 * Names three skin kinds; SkinRenderer nodes here use Player and Setting.
 */
namespace Skins
{
	public enum SkinType
	{
		Player,
		Ground,
		Setting
	}
}
