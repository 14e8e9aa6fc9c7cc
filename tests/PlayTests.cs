/*
 * Checks counters and scene flow: taps and play time saved as TapCountBak and TimeCountBak, the
 * Escape quit prompt that closes after about three seconds, the Inter scene on the way to Title,
 * and the ending reached with item 21.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void TapsAndPlayTimeAreCountedShownAndSaved()
	{
		PlayerPrefs.SetInt("TapCount", 4);
		Play();
		// The intro tap inside Play is not counted, so the saved 4 plus these two taps gives 6.
		Host.Frame(true);
		Host.Frame(true);
		Call("GuiManager.PushModoruButton");
		Assert.Equal("Tap : 6", Gui.TapText.text);
		Host.Wait(2f);
		Assert.Equal("Time 0:0:2", Gui.TimeText.text);
		Assert.Equal(6, PlayerPrefs.GetInt("TapCountBak", 0));
		Assert.InRange(PlayerPrefs.GetFloat("TimeCountBak", 0f), 2f, 2.1f);

		Play();
		Assert.Equal("Tap : 6", Gui.TapText.text);
		Assert.InRange(Gui.TimeCount, 2f, 2.1f);
		// 3725.4 seconds is 1 hour, 2 minutes and 5 seconds; the fraction is dropped and no field
		// is zero-padded.
		Gui.SetTimeText(3725.4f);
		Assert.Equal("Time 1:2:5", Gui.TimeText.text);
	}

	[Fact]
	public void QuitTakesASecondPressWithinThePromptThenGoesThroughTheAdToTheTitleAndBack()
	{
		Play();
		MoveTo(3);
		Tap("3/-25");
		Host.Frame(false, KeyCode.Escape);
		Assert.True(Active("Panels/Quit"));
		Host.Wait(3.1f);
		Assert.False(Active("Panels/Quit"));

		Call("GuiManager.PushModoruButton");
		Assert.Contains("interstitial ad shown", Printed(() => Call("GuiManager.PushModoruButton")));
		Assert.Equal("Inter", Host.Scene);
		Call("InterScript.SetLoadTitle");
		Assert.Equal("Title", Host.Scene);
		Call("TitleScript.PushStartButton");
		Assert.Equal(Scenes.Game, Host.Scene);
		// Room 3, flag 25 and the item from spot -25 survive the trip through Inter and Title.
		Assert.True(Flags[0] == 3 && Flags[25] == 1 && Box.BoxItemNum[0] == 3);

		Play();
		Host.Frame(false, KeyCode.Escape);
		Host.Frame(false, KeyCode.Escape);
		Assert.Equal("Inter", Host.Scene);
	}

	[Fact]
	public void TheDoorKeyRunsTheEndingAndItsPanelReturnsToTheTitle()
	{
		Play();
		MoveTo(5);
		Assert.Contains("sound se20 1", TapSounds("5/-65"));
		Assert.Equal(0, Flags[65]);

		Box.GetItem(21);
		Assert.Contains("sound se21 1", TapSounds("5/-65"));
		Assert.True(Gui.isEnding && !Gui.isTapStart && !Gui.isMove);
		Host.Frame(false, KeyCode.Escape);
		Host.Wait(3.1f);
		Assert.False(Active("Rooms") || Active("Panels/Quit"));
		Assert.Equal("（エンディング）", Get<TextController>().MainText.text);
		Assert.True(Active("Panels/TextUi"));

		Host.Frame(true);
		Host.Wait(0.5f);
		Assert.True(Active("Panels/EndPanel"));
		Call("GuiManager.PushBackMenuGui");
		Assert.Equal("Inter", Host.Scene);
		Play();
		Assert.Equal(1, Flags[65]);
	}
}
