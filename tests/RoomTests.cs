using UnityEngine;
using Xunit;

public class RoomTests : GameTest
{
	[Fact]
	public void ZoomAndPlainMovesShowTheRoomPlayTheirSoundAndSaveIt()
	{
		Play();
		// A zoom grows the room for a moment, under the input lock, then puts it back among the rooms.
		Assert.Contains("sound se2 1", TapSounds("0/3"));
		Assert.False(Gui.isMove);
		Tap("0/5");
		Host.Wait(0.5f);
		Assert.True(Gui.isMove);
		Assert.Equal(3, PlayerPrefs.GetInt("NazoFlag0", 0));
		Assert.True(Active("Rooms/3") && Active("UIRoot/3") && Active("Canvas/Puzzle/3"));
		Assert.False(Active("Rooms/0") || Active("UIRoot/0") || Active("Rooms/5"));
		Assert.Equal(1f, Host.Path("Rooms/3").transform.localScale.x);

		Assert.Contains("sound se18 0.5", TapSounds("3/1"));
		Assert.True(Active("Rooms/1") && !Active("Rooms/3") && !Active("Canvas/Puzzle/3"));
		Assert.Equal(1, PlayerPrefs.GetInt("NazoFlagBak0", 0));
	}
}
