/*
 * Runs the built example in a child process with coins and actions on its command line, then
 * checks named fields picked out of its output lines. Each output line follows one action, so line
 * indexes match action positions. The tests cover the quantity limits and totals, spending coins,
 * the enemy's movement and stealth-mode clearing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class Tests
{
	// The scene and PlayerPrefs are static, so each run of the example gets a process of its own.
	static string[] Run(string args)
	{
		Process p = Process.Start(new ProcessStartInfo("dotnet", "Game.dll " + args) { RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory });
		return p.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// Picks the text after each "name=" up to the next semicolon and joins them with spaces, so
	/// Fields("a=1; b=2", "b", "a") gives "2 1"; a name that is absent gives an empty part.
	/// </summary>
	static string Fields(string line, params string[] names) => string.Join(" ", names.Select(n => Regex.Match(line, n + "=([^;]*)").Groups[1].Value));

	[Fact]
	public void QuantityStaysFrom1To99AndTotalIsPriceTimesQuantity()
	{
		// Decrease at 1 stays at 1, then 2 and 3, then back to 2, each costing 10 coins.
		Assert.Equal(new[] { "x 1 10", "x 2 20", "x 3 30", "x 2 20" }, Run("0 Decrease Increase Increase Decrease").Select(l => Fields(l, "quantity", "total")));
		// Ninety-nine increases from 1 would reach 100, so the last line shows the cap at 99.
		Assert.Equal("x 99 990", Fields(Run("0" + string.Concat(Enumerable.Repeat(" Increase", 99))).Last(), "quantity", "total"));
	}

	[Fact]
	public void PurchaseSpendsTheTotalOnlyWhenCoinsSuffice()
	{
		// From 30 coins: at quantity 2 the purchase leaves 10 coins and 2 ammo, at quantity 1 it
		// leaves 0 and 3, and the last purchase fails.
		string[] lines = Run("30 Increase Purchase Decrease Purchase Purchase");
		Assert.Equal(new[] { "¡Purchase completed! 10 2", "¡Purchase completed! 0 3", "¡You don't have enough coins! 0 3" },
			new[] { lines[1], lines[3], lines[4] }.Select(l => Fields(l, "message", "coins", "ammo")));
	}

	[Fact]
	public void EnemyDodgesTowardTheCentreKeepsItsSpeedAndStaysInside()
	{
		// After the first Wait, one second of falling at 1 unit per second has taken y from 4 to
		// 3, while x has moved from 2 toward the centre.
		float[][] positions = Run("0" + string.Concat(Enumerable.Repeat(" Wait", 20))).Select(l => Fields(l, "enemy").Split(',').Select(float.Parse).ToArray()).ToArray();
		Assert.InRange(positions[0][0], 0, 1.99f);
		Assert.Equal(3, positions[0][1], 0.01);
		// The clamp comes before the step's move, so the body may stand one step (0.02 at most) past the edge.
		Assert.All(positions, p => Assert.True(Math.Abs(p[0]) <= 3.02 && Math.Abs(p[1]) <= 4.02));
	}

	[Fact]
	public void TouchInStealthModeClearsTheEnemiesAndWins()
	{
		string[] lines = Run("0 Enter Stealth Enter");
		// Before stealth, touching clears nothing and the win text is still empty, hence the
		// trailing space.
		Assert.Equal("1 1 True ", Fields(lines[0], "enemies", "shots", "boss", "win"));
		Assert.Equal("0 0 False ¡Level completed!", Fields(lines[2], "enemies", "shots", "boss", "win"));
	}
}
