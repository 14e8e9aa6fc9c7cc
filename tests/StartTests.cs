/*
 * Start-up tests seed PlayerPrefs, load the Game scene and check what the player sees and what is
 * restored. They cover the intro line, loading saved progress in which Bak keys supply values the
 * primary keys lack, the ResetData modes, and the delete-all call.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void IntroLineRunsUntilATapThenPlayUnlocks()
	{
		PlayerPrefs.SetInt("Language", 1);
		Host.Load(Scenes.Game);
		Assert.Equal("(Opening)", Get<TextController>().MainText.text);
		Assert.False(Active("UIRoot"));

		// A tap ends the intro, but the hotspots stay hidden until the text is gone.
		Host.Frame(true);
		Assert.False(Active("Panels/TextUi"));
		Tap("0/3");
		Assert.Equal(0, Flags[0]);
		// After half a second the move and tap-start locks are open, so the same tap that changed
		// nothing before now sets flag 0 to 3.
		Host.Wait(0.5f);
		Assert.True(Gui.isMove && Gui.isTapStart && Active("UIRoot"));
		Tap("0/3");
		Assert.Equal(3, Flags[0]);
	}

	[Fact]
	public void SavedProgressLoadsWithTheBakKeysForLostValues()
	{
		// NazoFlag0 exists only as a Bak key, and flag 1's primary key is 0 while its Bak key is
		// 1, so the expected {3, 1, 1} shows the Bak value being used in both cases.
		PlayerPrefs.SetInt("NazoFlagBak0", 3);
		PlayerPrefs.SetInt("NazoFlag2", 1);
		PlayerPrefs.SetInt("NazoFlag1", 0);
		PlayerPrefs.SetInt("NazoFlagBak1", 1);
		PlayerPrefs.SetInt("TapCountBak", 5);
		PlayerPrefs.SetInt("HintCount", 2);
		PlayerPrefs.SetFloat("TimeCountBak", 65f);
		PlayerPrefs.SetInt("BoxItemNumBak0", 4);
		Play();

		Assert.Equal(new[] { 3, 1, 1 }, Flags[0..3]);
		Assert.True(Active("Rooms/3") && !Active("Rooms/0"));
		// Flag 2 is replayed after flag 1 and undoes what flag 1 showed.
		Assert.True(Active("Rooms/3/F") && !Active("Rooms/3/G") && !Active("UIRoot/3/-2"));
		Assert.Equal("Tap : 5", Gui.TapText.text);
		Assert.Equal("Hint : 2", Get<HintScript>().HintText.text);
		// The 65 seconds from TimeCountBak come out as 0:1:5, since 65 = 1 × 60 + 5.
		Assert.Equal("Time 0:1:5", Gui.TimeText.text);
		Assert.Equal(4, Box.BoxItemNum[0]);
		// Putting item 4 in box slot 0 also sets ItemFlag[4] to 1.
		Assert.Equal(1, Box.ItemFlag[4]);
	}

	[Fact]
	public void ResetStartsAfreshAndDebugLoadsItsSnapshotIntoTheSave()
	{
		PlayerPrefs.SetInt("NazoFlag5", 1);
		PlayerPrefs.SetInt("TapCount", 9);
		PlayerPrefs.SetInt("BoxItemNum0", 4);
		PlayerPrefs.SetInt("ResetData", 1);
		Host.Load(Scenes.Game);
		Assert.Equal(0, Flags[5]);
		Assert.Equal(0, Box.BoxItemNum[0]);
		// The default of -1 would show if the key were missing, so ResetData 1 must write
		// TapCountBak as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("TapCountBak", -1));

		PlayerPrefs.SetInt("ResetData", -1);
		PlayerPrefs.SetInt("DebugNazoFlag0", 2);
		PlayerPrefs.SetInt("DebugTapCountBak", 7);
		PlayerPrefs.SetInt("DebugBoxItemNum1", 21);
		Host.Load(Scenes.Game);
		// The Debug values are checked only after a second load with ResetData 0, not right after
		// the -1 load.
		PlayerPrefs.SetInt("ResetData", 0);
		Host.Load(Scenes.Game);
		Assert.Equal(2, Flags[0]);
		Assert.Equal(7, Gui.TapCount);
		Assert.Equal(21, Box.BoxItemNum[1]);
	}

	[Fact]
	public void DeleteAllLeavesNothingForTheNextStart()
	{
		Play();
		Tap("0/3");
		Tap("3/-25");
		// The taps beforehand give the delete some progress to clear before the reload.
		Call("ChangeRoom.SetDellAll");
		Host.Load(Scenes.Game);
		Assert.Equal(0, Flags[0]);
		Assert.Equal(0, Flags[25]);
		Assert.Equal(0, Box.BoxItemNum[0]);
	}
}
