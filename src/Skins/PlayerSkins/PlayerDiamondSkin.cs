/*
 * Player skin Diamond, which listens for "PurchaseEvent". Its check passes only when the product
 * id equals the one PurchaseDelegate handles.
 */
using Events;
using Purchases;
using UnityEngine;

namespace Skins.PlayerSkins
{
	public class PlayerDiamondSkin : EventSkin
	{
		public PlayerDiamondSkin() : base(SkinType.Player, SkinId.Diamond, "PurchaseEvent")
		{
		}

		protected override bool UnlockConditionsAreMetWithEvent(Events.Event e)
		{
			return ((PurchaseEvent)e).ProductId == "com.example.iap.noads";
		}
	}
}
