/*
 * Checks the car shop scene, which pages over cars the player does not own and sells car 2 for
 * 1000 money, saving access and money to the preferences file.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void BuysCar2ForItsPriceOnlyWithEnoughMoney()
	{
		Menu.totalMoney = 999;
		Scene(3);
		Assert.Equal(2, MenuShop.car);
		Assert.Equal(1, Drawn("picture", "buyNot"));
		Assert.False(Host.Click("buy"));
		Assert.Equal(0, Menu.car2Access);

		Menu.totalMoney = 2500;
		Host.Frames(1);
		Host.Click("buy");
		Assert.Equal((1, 1500), (Menu.car2Access, Menu.totalMoney));
		Assert.Equal(("car2Access=1", "money=1500"), (Saved("car2Access"), Saved("money")));
		Assert.False(Host.Click("buy"));
		Assert.Equal(1500, Menu.totalMoney);
	}

	[Fact]
	public void PagesSkipOwnedCarsAndTheOthersOpenTheStorePage()
	{
		Menu.car2Access = 1;
		Menu.car3Access = 1;
		Scene(3);
		Assert.Equal(4, MenuShop.car);

		Menu.car2Access = 0;
		Host.Click("next");
		Assert.Equal(5, MenuShop.car);
		Assert.Equal(1, Drawn("picture", "nextNot"));
		Host.Click("prev");
		// With car 3 owned, two prev clicks from car 5 land on car 2, and next then skips over 3
		// to 4.
		Host.Click("prev");
		Assert.Equal(2, MenuShop.car);
		Host.Click("next");
		Assert.Equal(4, MenuShop.car);

		Assert.Equal(0, Drawn("button", "buy"));
		Host.Click("buyFull");
		Assert.StartsWith("https://", Application.openedURL);
		Assert.Equal(0, Menu.car4Access);
	}
}
