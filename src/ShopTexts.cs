using UnityEngine;

/// <summary>
/// Shop prices. Car 2 is the only car sold for money; MenuShop charges this price.
/// </summary>
public class ShopTexts : MonoBehaviour
{
	public static int cost2 = 1000;
}
