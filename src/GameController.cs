/*
 * Holds the stealth flag and, in WinLevel, shows a fixed win message on its assigned text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	public bool stealthMode;
	public Text winText;

	public bool GetStealthMode()
	{
		return stealthMode;
	}

	public void WinLevel()
	{
		winText.text = "¡Level completed!";
		winText.gameObject.SetActive(true);
	}
}
