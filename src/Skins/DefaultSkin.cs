namespace Skins
{
	// A skin that is always unlocked and that can't be reused
	public class DefaultSkin : BaseSkin
	{
		public DefaultSkin(SkinType skinType, SkinId skinId) : base(skinType, skinId)
		{
		}

		public bool IsNew()
		{
			return false;
		}

		protected override bool UnlockConditionsAreMet()
		{
			return true;
		}

		public override string GetProgress()
		{
			return null;
		}
	}
}
