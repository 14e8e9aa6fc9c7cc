/*
 * Checks pickups, the item box and item use by tapping room hotspots named by room and spot.
 * Non-negative spots lead to that room, which is how MoveTo uses them; negative spots are the
 * other hotspots. Box.BoxItemNum lists the item held in each slot, and Box.ItemFlag marks held
 * items by number.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
	[Fact]
	public void PickupsFillSlotsAndAUseSpendsTheItem()
	{
		Play();
		// This spot gives nothing at the start, so its flag stays 0.
		Tap("0/-16");
		Assert.Equal(0, Flags[16]);

		Assert.Contains("sound se4 1", TapSounds("0/-7"));
		Tap("0/-8");
		Assert.Equal(new[] { 1, 2, 0 }, Box.BoxItemNum[0..3]);
		Assert.Equal("Item2", Box.ItemBoxObj[1].transform.Find("ItemImage").GetComponent<UnityEngine.UI.Image>().sprite.name);

		MoveTo(1);
		// Using item 1 here empties slot 0 while item 2 stays in slot 1, so the slots are not
		// compacted.
		Assert.Contains("sound se4 1", TapSounds("1/-4"));
		Assert.Equal(1, Flags[4]);
		Assert.Equal(0, Box.ItemFlag[1]);
		Assert.Equal(new[] { 0, 2, 0 }, Box.BoxItemNum[0..3]);
		Assert.True(Active("Rooms/1/B") && !Active("UIRoot/1/-4"));

		Tap("1/-90");
		Assert.Equal(1, PlayerPrefs.GetInt("NazoFlag90", 0));
	}

	[Fact]
	public void AFullBoxShowsItsNoticeAndKeepsInputUntilClosed()
	{
		Play();
		foreach (int spot in new[] { 2, 7, 8, 11, 13, 14, 17, 20 }) Tap("0/-" + spot);
		Assert.False(Box.CheckItemBoxEmpty());

		// With the box full the pickup is refused and the notice blocks input, so the tap to room
		// 3 leaves Flags[0], the current room, at 0.
		Tap("0/-22");
		Assert.Equal(0, Flags[22]);
		Assert.True(Active("Panels/ItemBoxFull") && !Gui.isMove);
		Tap("0/3");
		Assert.Equal(0, Flags[0]);

		Call("GuiManager.PushItemBoxFullButton");
		Assert.True(!Active("Panels/ItemBoxFull") && Gui.isMove);
	}

	[Fact]
	public void HeldItemsComeBackAfterARestart()
	{
		Play();
		Tap("0/-2");
		Tap("0/-7");
		Tap("0/-4");
		// The second Play reloads the scene from the saved state; of the three pickups, only item
		// 4 is held after that.
		Play();
		Assert.Equal(new[] { 4, 0, 0 }, Box.BoxItemNum[0..3]);
		Assert.Equal(new[] { 0, 0, 0, 0, 1 }, Box.ItemFlag[0..5]);
	}

	[Fact]
	public void DollsGoInAndBackOutOfThePodsAndTheRightFiveSolve()
	{
		Play();
		Box.GetItem(8);
		MoveTo(11);
		Tap("11/-27");
		Assert.Equal(1, Flags[27]);
		Assert.True(Active("Rooms/11/J") && Active("Rooms/3/J"));
		Tap("11/-28");
		Assert.Equal(1, Box.ItemFlag[8]);
		Assert.True(Flags[27] == 0 && Flags[28] == 0 && !Active("Rooms/11/J"));

		// Pod by pod: 8 as J (1), 11 as K, 14 as N (2), 12 as L (3); 13 as M (4) completes them.
		Tap("11/-29");
		// Each pair is the doll item handed over by GetItem and the pod spot it goes into.
		foreach (int[] doll in new[] { new[] { 11, 27 }, new[] { 14, 31 }, new[] { 12, 33 } })
		{
			Box.GetItem(doll[0]);
			Assert.Contains("sound se4 1", TapSounds("11/-" + doll[1]));
		}
		Box.GetItem(13);
		Assert.Contains("sound se11 1", TapSounds("11/-35"));
		Assert.Equal(1, Flags[37]);
		// The fifth doll clears every pod flag and swaps hotspot -28 for -38.
		Assert.Equal(0, Flags[27] + Flags[29] + Flags[31] + Flags[33] + Flags[35]);
		Assert.True(Active("UIRoot/11/-38") && !Active("UIRoot/11/-28"));
	}

	[Fact]
	public void PiecesCompleteOnTheLastOneAndThePiggyBankBreaks()
	{
		Play();
		// The pieces come from the steps before room 2's "14": 15, then 16 and 18, then 17.
		MoveTo(1);
		Tap("1/-26");
		MoveTo(11);
		Tap("11/-38");
		Tap("11/-39");
		Assert.Equal(new[] { 15, 16, 18 }, Box.BoxItemNum[0..3]);
		MoveTo(2);
		Assert.Contains("sound se4 1", TapSounds("2/-57"));
		Tap("2/-58");
		Tap("2/-59");
		Assert.Equal(0, Flags[61]);
		Tap("2/-60");
		Assert.Equal(0, Flags[60]);
		MoveTo(15);
		Tap("15/-54");
		MoveTo(2);
		Assert.Contains("sound se11 1", TapSounds("2/-60"));
		Assert.Equal(1, Flags[61]);
		Assert.True(Active("Rooms/2/O") && Active("UIRoot/2/14"));

		// Room 14 gives 19 and 22; 22 shows "-63", where 19 breaks the piggy bank for the last coin.
		MoveTo(14);
		Tap("14/-66");
		Tap("14/-62");
		MoveTo(15);
		Tap("15/-67");
		Assert.Contains("sound se17 1", TapSounds("15/-63"));
		Assert.Equal(0, Box.ItemFlag[19]);
		Assert.True(Active("Rooms/15/I") && Active("UIRoot/15/-64"));
		Tap("15/-64");
		// Where drops the empty slots, so only the held items are compared, not their positions.
		Assert.Equal(new[] { 20 }, Box.BoxItemNum.Where(i => i != 0));
	}
}
