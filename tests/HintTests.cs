/*
 * Checks the hint screen by calling its button handlers by name after Play. The platform and
 * internet reachability set before Play decide what a press does: it opens the hint at once, mutes
 * the music for an ad whose outcome Host.AdStatus fixes, or shows the offline notice.
 */
using UnityEngine;
using Xunit;

public class HintTests : GameTest
{
	private static HintScript Hint => Get<HintScript>();

	[Fact]
	public void HintCountIsSavedAndThePagesOfTheFirstUnsolvedPuzzleOpen()
	{
		Play();
		Call("HintScript.PushHintButton");
		Assert.Equal(1, PlayerPrefs.GetInt("HintCountBak", 0));
		Assert.True(Active("Panels/Hint") && Active("Panels/Hint/Next") && !Active("Panels/Hint/Pre"));
		Assert.Equal("Hint0-1", Hint.HintPanelObj[1].GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal("1/2", Hint.PageText.text);

		// A further Next press on the last page leaves the text at 2/2.
		Call("HintScript.PushNextButton");
		Assert.True(Active("Panels/Hint/Page1") && Active("Panels/Hint/Pre") && !Active("Panels/Hint/Next"));
		Call("HintScript.PushNextButton");
		Assert.Equal("2/2", Hint.PageText.text);
		Call("HintScript.PushPreButton");
		Assert.True(!Active("Panels/Hint/Page1") && Active("Panels/Hint/Next"));
		Assert.Equal("1/2", Hint.PageText.text);
		Call("HintScript.CloaseHint");
		Assert.False(Active("Panels/Hint"));

		// With flags 5 and 64 set, the next press picks level 1; once every listed flag is also
		// set, HintLevel is -1 and no panel opens.
		Flags[5] = 1;
		Flags[64] = 1;
		Call("HintScript.PushHintButton");
		Assert.Equal(1, Hint.HintLevel);
		Assert.Equal("Hint : 2", Hint.HintText.text);
		foreach (int f in new[] { 7, 40, 56, 2, 13, 11, 20, 17, 22, 18, 19, 25, 39, 54 }) Flags[f] = 1;
		Call("HintScript.PushHintButton");
		Assert.Equal(-1, Hint.HintLevel);
		Assert.False(Active("Panels/Hint"));
	}

	[Fact]
	public void OnPhonesAWatchedAdOpensTheHintAndAnAbortedOneOnlyRestoresTheScreen()
	{
		Application.platform = RuntimePlatform.Android;
		Play();
		Call("HintScript.PushHintButton");
		Assert.True(Gui.BGMAudioSource.mute);
		Host.Frame();
		Assert.True(Active("Panels/Hint") && !Gui.BGMAudioSource.mute);
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);

		// Play reloads the scene, so the aborted ad starts from a fresh state. During it the
		// screen turns to LandscapeLeft, and the next frame restores Portrait and the music
		// without opening the hint.
		Host.AdStatus = AdfurikunMovieRewardUtility.ADF_MovieStatus.ABORTED;
		Play();
		Call("HintScript.PushHintButton");
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Host.Frame();
		Assert.False(Active("Panels/Hint") || Gui.BGMAudioSource.mute);
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
	}

	[Fact]
	public void OfflineTheNoticeShowsUntilClosed()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Application.internetReachability = NetworkReachability.NotReachable;
		Play();
		Call("HintScript.PushHintButton");
		Host.Frame();
		Assert.True(Active("Panels/NetChuui") && !Active("Panels/Hint") && !Gui.BGMAudioSource.mute);
		Call("UnityAds.PushNetChuiCloseButton");
		Assert.False(Active("Panels/NetChuui"));
	}
}
