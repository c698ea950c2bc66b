using UnityEngine;
using Skins.PlayerSkins;
using Skins.GroundSkins;
using Skins.SettingSkins;

namespace Skins
{
	public class SkinsManager : MonoBehaviour
	{
		public static SkinsManager Instance;

		public BaseSkin CurrentPlayerSkin { get; private set; }

		public BaseSkin CurrentGroundSkin { get; private set; }

		public BaseSkin CurrentSettingSkin { get; private set; }

		[SerializeField]
		private SkinAssets[] _playerSkinsAssets;

		[SerializeField]
		private SkinAssets[] _groundSkinsAssets;

		[SerializeField]
		private SkinAssets[] _settingSkinsAssets;

		private BaseSkin[] _playerSkins;

		private BaseSkin[] _groundSkins;

		private BaseSkin[] _settingSkins;

		private void Awake()
		{
			Instance = this;

			var defaultPlayerSkin = new PlayerDefaultSkin();
			var defaultGroundSkin = new GroundDefaultSkin();
			var defaultSettingSkin = new SettingDefaultSkin();

#if SKINS
			_playerSkins = new BaseSkin[]
			{
				defaultPlayerSkin,
				new PlayerFireballSkin(),
				new PlayerBasketballSkin(),
				new PlayerBeachSkin(),
				new PlayerTronSkin(),
				new PlayerBlackHoleSkin(),
				new PlayerUnicornSkin(),
				new PlayerLoveSkin(),
				new PlayerAngelSkin(),
				new PlayerDemonSkin(),
				new PlayerDiamondSkin(),
				new PlayerGhostSkin(),
				new PlayerAlienSkin(),
				new PlayerFootballSkin(),
				new PlayerSkullSkin(),
				new PlayerStarSkin(),
				new PlayerVinylSkin(),
				new PlayerFireballRedSkin(),
				new PlayerFireballGreenSkin(),
				new PlayerFireballPurpleSkin(),
				new PlayerLightningSkin()
			};

			_groundSkins = new BaseSkin[]
			{
				defaultGroundSkin,
				new GroundCountrySkin(),
				new GroundLavaSkin(),
				new GroundBeachSkin(),
				new GroundTronSkin(),
				new GroundSpaceSkin(),
				new GroundSnowSkin(),
				new GroundCandySkin()
			};

			_settingSkins = new BaseSkin[]
			{
				defaultSettingSkin,
				new SettingNightSkin(),
				new SettingCountrySkin(),
				new SettingLavaSkin(),
				new SettingBeachSkin(),
				new SettingTronSkin(),
				new SettingSpaceSkin(),
				new SettingSnowSkin(),
				new SettingCandySkin(),
			};

			foreach (BaseSkin skin in _playerSkins)
			{
				skin.TryUnlock();
			}

			foreach (BaseSkin skin in _groundSkins)
			{
				skin.TryUnlock();
			}

			foreach (BaseSkin skin in _settingSkins)
			{
				skin.TryUnlock();
			}
#else
		_playerSkins = new BaseSkin[] { defaultPlayerSkin };
		_groundSkins = new BaseSkin[] { defaultGroundSkin };
		_settingSkins = new BaseSkin[] { defaultSettingSkin };
#endif

			foreach (BaseSkin skin in _playerSkins)
			{
				if (skin.IsSelected())
				{
					SelectSkin(SkinType.Player, skin.Id);
					break;
				}
			}

			if (CurrentPlayerSkin == null)
			{
				SelectSkin(SkinType.Player, defaultPlayerSkin.Id);
			}

			foreach (BaseSkin skin in _groundSkins)
			{
				if (skin.IsSelected())
				{
					SelectSkin(SkinType.Ground, skin.Id);
					break;
				}
			}

			if (CurrentGroundSkin == null)
			{
				SelectSkin(SkinType.Ground, defaultGroundSkin.Id);
			}

			foreach (BaseSkin skin in _settingSkins)
			{
				if (skin.IsSelected())
				{
					SelectSkin(SkinType.Setting, skin.Id);
					break;
				}
			}

			if (CurrentSettingSkin == null)
			{
				SelectSkin(SkinType.Setting, defaultSettingSkin.Id);
			}
		}

		public void SelectSkin(SkinType type, SkinId id)
		{
			BaseSkin[] skins = GetSkinsForType(type);
			BaseSkin selectedSkin = null;

			foreach (BaseSkin skin in skins)
			{
				if (skin.Id == id)
				{
					selectedSkin = skin;
					skin.Select();
				}
				else
				{
					skin.UnSelect();
				}
			}

			if (type == SkinType.Player)
			{
				CurrentPlayerSkin = selectedSkin;
			}
			else if (type == SkinType.Ground)
			{
				CurrentGroundSkin = selectedSkin;
			}
			else
			{
				CurrentSettingSkin = selectedSkin;
			}

			Events.GameEvents.DispatchEvent(new Events.SkinEvent(Events.SkinEvent.SELECTED, type, id));
		}

		public BaseSkin[] GetSkinsForType(SkinType skinType)
		{
			if (skinType == SkinType.Player)
			{
				return _playerSkins;
			}
			else if (skinType == SkinType.Ground)
			{
				return _groundSkins;
			}
			else
			{
				return _settingSkins;
			}
		}

		public int GetUsedSkinsCountForType(SkinType skinType)
		{
			BaseSkin[] skins = GetSkinsForType(skinType);
			int usedSkinsCount = 0;

			foreach (BaseSkin skin in skins)
			{
				if (skin.IsUnlocked() && !skin.IsNew())
				{
					usedSkinsCount += 1;
				}
			}

			return usedSkinsCount;
		}

		public int GetUnlockedSkinsCountForType(SkinType skinType)
		{
			BaseSkin[] skins = GetSkinsForType(skinType);
			int unlockedSkinsCount = 0;

			foreach (BaseSkin skin in skins)
			{
				if (skin.IsUnlocked())
				{
					unlockedSkinsCount += 1;
				}
			}

			return unlockedSkinsCount;
		}

		public int GetSkinsCountForType(SkinType skinType)
		{
			if (skinType == SkinType.Player)
			{
				return _playerSkins.Length;
			}
			else if (skinType == SkinType.Ground)
			{
				return _groundSkins.Length;
			}
			else
			{
				return _settingSkins.Length;
			}
		}

		public BaseSkin GetSkin(SkinType skinType, SkinId skinId)
		{
			BaseSkin[] skins = GetSkinsForType(skinType);

			foreach (BaseSkin skin in skins)
			{
				if (skin.Id == skinId)
				{
					return skin;
				}
			}

			return null;
		}

		public SkinAssets GetSkinAssets(SkinType skinType, SkinId skinId)
		{
			SkinAssets[] assets;

			if (skinType == SkinType.Player)
			{
				assets = _playerSkinsAssets;
			}
			else if (skinType == SkinType.Ground)
			{
				assets = _groundSkinsAssets;
			}
			else
			{
				assets = _settingSkinsAssets;
			}

			foreach (SkinAssets skinAssets in assets)
			{
				if (skinAssets.Id == skinId)
				{
					return skinAssets;
				}
			}

			return null;
		}

		public BaseSkin GetCurrentSkinForType(SkinType skinType)
		{
			if (skinType == SkinType.Player)
			{
				return CurrentPlayerSkin;
			}
			else if (skinType == SkinType.Ground)
			{
				return CurrentGroundSkin;
			}
			else
			{
				return CurrentSettingSkin;
			}
		}
	}
}
