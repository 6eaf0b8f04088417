/*
 * A shop panel component that lets the player pick an ammo quantity and pay for it with coins.
 * Increase and Decrease read the count from the quantity label, keep it between 1 and 99, and set
 * the price label to the unit value of the object named "Buy" times the count. Purchase then
 * charges the price shown in that label against the stored coin total and adds the chosen quantity
 * to the stored ammo. Both totals are kept in PlayerPrefs.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour
{
	public int value;
	public Text quantityText;
	public Text priceText;
	public Text messageText;
	public Button okButton;

	private ShopController buyController;

	void Start()
	{
		// Only the object whose name contains "Buy" shows its unit value at start, so the price
		// label begins at the cost of one item.
		if (gameObject.name.Contains("Buy"))
		{
			priceText.text = value.ToString();
		}
	}

	public void Increase()
	{
		// The label has the form "x N", so the first run of digits is the count; "x 12" gives 12.
		int quantity = int.Parse(Regex.Match(quantityText.text, @"\d+").Value);

		if (quantity < 99)
		{
			quantity++;
			quantityText.text = "x " + quantity.ToString();

			ShopController buyController = GameObject.Find("Buy").GetComponent<ShopController>();
			int buyPrice = 0;

			if (buyController != null)
			{
				buyPrice = buyController.GetPrice();
			}
			else
			{
				Debug.Log("Cannot find 'ShopController' script on the Buy Game Object");
			}

			// For a unit value of 5 and a new count of 3, the label becomes "15".
			priceText.text = (buyPrice * quantity).ToString();
		}
	}

	public void Decrease()
	{
		int quantity = int.Parse(Regex.Match(quantityText.text, @"\d+").Value);

		if (quantity > 1)
		{
			quantity--;
			quantityText.text = "x " + quantity.ToString();

			ShopController buyController = GameObject.Find("Buy").GetComponent<ShopController>();
			int buyPrice = 0;

			if (buyController != null)
			{
				buyPrice = buyController.GetPrice();
			}
			else
			{
				Debug.Log("Cannot find 'ShopController' script on the Buy Game Object");
			}

			priceText.text = (buyPrice * quantity).ToString();
		}
	}

	public void Purchase()
	{
		messageText.gameObject.SetActive(false);

		int money = PlayerPrefs.GetInt("TotalCoins");
		int ammo = PlayerPrefs.GetInt("TotalAmmo");
		// The price label must hold a plain integer, as Start, Increase and Decrease write it.
		int price = int.Parse(priceText.text);
		int quantity = int.Parse(Regex.Match(quantityText.text, @"\d+").Value);

		// If there are too few coins, neither stored total changes.
		if (money >= price)
		{
			PlayerPrefs.SetInt("TotalCoins", money - price);
			PlayerPrefs.SetInt("TotalAmmo", ammo + quantity);
			messageText.text = "¡Purchase completed!";
			messageText.gameObject.SetActive(true);
			okButton.gameObject.SetActive(true);
		}
		else
		{
			messageText.text = "¡You don't have enough coins!";
			messageText.gameObject.SetActive(true);
			okButton.gameObject.SetActive(true);
		}
	}

	public int GetPrice()
	{
		return value;
	}
}
