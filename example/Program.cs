// The engine's part: builds the scene, calls Start, then plays the command line: the saved coins, then the actions.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

class Program
{
	static void Main(string[] args)
	{
		// The four texts and the one button below are shared by both shop controllers, so what one
		// controller writes is what the other reads and what each output line prints; quantity
		// starts at "x 1".
		Text quantity = NewText("Quantity", "x 1"), total = NewText("Total"), message = NewText("Message"), win = NewText("Win");
		Button ok = new GameObject("OK").AddComponent<Button>();
		ShopController Shop(string name)
		{
			ShopController shop = new GameObject(name).AddComponent<ShopController>();
			(shop.quantityText, shop.priceText, shop.messageText, shop.okButton) = (quantity, total, message, ok);
			return shop;
		}
		// Increase and Decrease go to the "Quantity buttons" shop and Purchase to "Buy", and only
		// buy gets a value, 10.
		ShopController buy = Shop("Buy"), buttons = Shop("Quantity buttons");
		buy.value = 10;

		// The enemy starts at (2, 4), moving down at 1 unit per second, inside a boundary of x
		// from -3 to 3 and y from -4 to 4.
		GameObject enemy = new GameObject("Enemy", "Enemy");
		enemy.transform.position = new Vector2(2, 4);
		enemy.AddComponent<Rigidbody2D>().velocity = new Vector2(0, -1);
		SidewaysMovement movement = enemy.AddComponent<SidewaysMovement>();
		movement.boundary = new Boundary { xMin = -3, xMax = 3, yMin = -4, yMax = 4 };
		movement.maneuverTime = movement.maneuverWait = new Vector2(0.5f, 1);
		movement.dodge = 3;

		// The stealth scene is a controller, a Boss, an EnemyBullet, a zone and a Player collider
		// that the Enter action passes to the zone's trigger.
		GameController game = new GameObject("GameController", "GameController").AddComponent<GameController>();
		game.winText = win;
		new GameObject("Boss", "Boss").AddComponent<EnemyController>();
		new GameObject("Shot", "EnemyBullet");
		GameObject zone = new GameObject("Zone");
		zone.AddComponent<StealthModeController>();
		Collider2D player = new GameObject("Player", "Player").AddComponent<Collider2D>();

		// Start runs only after the whole scene exists, so tag or name lookups in Start find
		// objects made later in Main; the copy keeps the loop valid if Start adds or destroys
		// objects.
		foreach (GameObject g in GameObject.scene.ToArray())
			g.SendMessage("Start");
		// The first argument is required: a missing or non-numeric value throws before any output.
		PlayerPrefs.SetInt("TotalCoins", int.Parse(args[0]));

		foreach (string action in args.Skip(1))
		{
			switch (action)
			{
				case "Increase": buttons.Increase(); break;
				case "Decrease": buttons.Decrease(); break;
				case "Purchase": buy.Purchase(); break;
				// Fifty fixed steps of 0.02 s make one second of game time.
				case "Wait": for (int i = 0; i < 50; i++) MonoBehaviour.FixedStep(); break;
				case "Stealth": game.stealthMode = true; break;
				case "Enter": zone.SendMessage("OnTriggerEnter2D", player); break;
			}
			Vector2 p = enemy.transform.position;
			// Tests read each field from "name=" up to the next semicolon, so texts holding a
			// semicolon would be cut short.
			Console.WriteLine($"{action}; quantity={quantity.text}; total={total.text}; message={message.text}; coins={PlayerPrefs.GetInt("TotalCoins")}; ammo={PlayerPrefs.GetInt("TotalAmmo")}; enemy={p.x:F2},{p.y:F2}; " +
				$"enemies={GameObject.FindGameObjectsWithTag("Enemy").Length}; shots={GameObject.FindGameObjectsWithTag("EnemyBullet").Length}; boss={GameObject.FindWithTag("Boss") != null}; win={win.text}");
		}
	}

	static Text NewText(string name, string text = "")
	{
		Text t = new GameObject(name).AddComponent<Text>();
		t.text = text;
		return t;
	}
}
