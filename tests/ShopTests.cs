// The weapon shop (shopmanager on final_city).
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void EquipBuysThePistolOnlyWithEnoughMoney()
	{
		Play.Level(1, "Total_Money", 12000);
		shopmanager shop = Play.Get<shopmanager>("final_city");
		// With 12000 coins, equipping costs 5000 (leaving 7000), records the pistol purchase and
		// removes the lock.
		Play.Click("final_city", "shopmanager.equipBT");
		Assert.Equal(7000, Play.Pref("Total_Money"));
		Assert.Equal(1, Play.Pref("PISTOL_PURCHASE"));
		Assert.False(shop.weaponlock.enabled);

		Play.Level(1, "Total_Money", 4000);
		shop = Play.Get<shopmanager>("final_city");
		// With 4000 coins, the click changes nothing and the weapon stays locked.
		Play.Click("final_city", "shopmanager.equipBT");
		Assert.Equal(4000, Play.Pref("Total_Money"));
		Assert.Equal(0, Play.Pref("PISTOL_PURCHASE"));
		Assert.True(shop.weaponlock.enabled);
		Play.NoErrors();
	}
}
