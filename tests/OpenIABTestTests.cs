/*
 * Checks OpenIABTest against the in-memory store stub: each test starts a game through its
 * lifecycle messages, sets OpenIAB.paid around purchases and compares the Gemsscore preference
 * before and after.
 */
using System;
using System.Reflection;
using OpenIabPlugin;
using UnityEngine;
using Xunit;

public class OpenIABTestTests
{
	/// <summary>
	/// PlayerPrefs is static and shared by every test, so tests compare against a before value
	/// rather than fixed totals.
	/// </summary>
	static int Gems => PlayerPrefs.GetInt("Gemsscore");

	static void Send(OpenIABTest game, string message)
	{
		typeof(OpenIABTest).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(game, null);
	}

	static OpenIABTest Started()
	{
		OpenIABTest game = new OpenIABTest();
		Send(game, "OnEnable");
		Send(game, "Start");
		return game;
	}

	[Fact]
	public void UnpaidPurchaseCreditsNothing()
	{
		OpenIABTest game = Started();
		int before = Gems;
		game.purchaseA();
		Send(game, "OnDisable");
		Assert.Equal(before, Gems);
	}

	[Fact]
	public void PaidPurchasesCreditTheirGems()
	{
		OpenIABTest game = Started();
		// paid is static, so the finally block resets it to keep later tests unpaid.
		OpenIAB.paid = true;
		try
		{
			foreach (var (buy, gems) in new (Action, int)[] { (game.purchaseA, 1000), (game.purchaseB, 5000), (game.purchaseC, 10000), (game.purchaseD, 55000) })
			{
				int before = Gems;
				buy();
				Assert.Equal(before + gems, Gems);
			}
		}
		finally
		{
			OpenIAB.paid = false;
			Send(game, "OnDisable");
		}
	}

	[Fact]
	public void StartConsumesOwnedPurchases()
	{
		OpenIABTest game = Started();
		Send(game, "OnDisable");
		int before = Gems;
		OpenIAB.paid = true;
		try
		{
			// Buys through the store while the game is disabled, which leaves an owned purchase
			// for the next Start to find.
			OpenIAB.purchaseProduct("gems_5000", string.Empty);
		}
		finally
		{
			OpenIAB.paid = false;
		}
		Send(game, "OnEnable");
		Send(game, "Start");
		Assert.Equal(before + 5000, Gems);
		// A second Start checks that the gems are credited once, not again for the same purchase.
		Send(game, "Start");
		Send(game, "OnDisable");
		Assert.Equal(before + 5000, Gems);
	}
}
