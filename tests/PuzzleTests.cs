/*
 * Checks puzzle panels by calling PuzzleScript handlers by name. Call makes one press per
 * argument, in order, so Call(target, 3, 7) is two presses; with no argument it makes one press
 * with null. Each panel clears Gui.isMove while open, a wrong answer leaves its flag at 0, and the
 * solved box, book dial and clock no longer open.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests : GameTest
{
	private static PuzzleScript Puzzle => Get<PuzzleScript>();

	[Fact]
	public void APanelHoldsTheInputLockUntilItCloses()
	{
		Play();
		Call("PuzzleScript.PushPanelOpenButton", 1);
		Assert.True(Active("Panels/Panel1") && !Gui.isMove && !Active("UIRoot/1/15"));
		// While panel 1 holds the lock, opening panel 2 or the book key does nothing, and neither
		// does moving to room 3.
		Call("PuzzleScript.PushPanelOpenButton", 2);
		Call("PuzzleScript.PushBookKeyButton");
		Tap("0/3");
		Assert.False(Active("Panels/Panel2") || Active("Panels/BookKey"));
		Assert.Equal(0, Flags[0]);

		Call("PuzzleScript.PushCloseButton", 1);
		Assert.True(!Active("Panels/Panel1") && Gui.isMove && Active("UIRoot/1/15"));
		Call("PuzzleScript.PushJyuroku");
		Assert.True(Active("Panels/Jyuroku") && !Gui.isMove);
		Call("PuzzleScript.PushJyurokuButton");
		Call("PuzzleScript.PushTokeiHint");
		Assert.True(Active("Panels/TokeiHint") && !Gui.isMove);
		Call("PuzzleScript.PushTokeiHintButton");
		Assert.True(!Active("Panels/TokeiHint") && Gui.isMove);
	}

	[Fact]
	public void BoxCellsSolveOnTheirPatternOnly()
	{
		Play();
		Call("PuzzleScript.PushBoxOpenButton", 7);
		// These four presses fail, and the first OK plays se10 and sets nothing; one more press on
		// cell 0 reaches the solving state.
		Call("PuzzleScript.PushBoxButton", 3, 7, 10, 0);
		Assert.Contains("sound se10 1", Printed(() => Call("PuzzleScript.PushBoxOKButton")));
		Assert.Equal(0, Flags[55]);

		Call("PuzzleScript.PushBoxButton", 0);
		Assert.Contains("sound se11 1", Printed(() => Call("PuzzleScript.PushBoxOKButton")));
		Assert.Equal(1, Flags[55]);
		Assert.True(!Active("Panels/Panel7") && Gui.isMove && Active("UIRoot/0/13"));
		Call("PuzzleScript.PushBoxOpenButton", 7);
		Assert.False(Active("Panels/Panel7"));
	}

	[Fact]
	public void SequencePanelsTakeExactlySixPressesInOrder()
	{
		Play();
		Call("PuzzleScript.PushPanelOpenGakuButton", 4);
		// After an OK with only five presses, the presses that follow leave GakuNum at 0 with
		// every button hidden.
		Call("PuzzleScript.PushGakuButton", 0, 1, 2, 0, 1);
		Call("PuzzleScript.PushGakuOKButton");
		Call("PuzzleScript.PushGakuButton", 3, 0);
		Assert.Equal(0, Puzzle.GakuNum);
		Assert.DoesNotContain(Puzzle.GakuButtonObj, o => o.activeSelf);
		// Six presses in a wrong order fail. Closing and reopening the panel starts the sequence
		// again for the right six.
		Call("PuzzleScript.PushGakuButton", 0, 1, 2, 0, 1, 2);
		Call("PuzzleScript.PushGakuOKButton");
		Assert.Equal(0, Flags[18]);
		Call("PuzzleScript.PushCloseButton", 4);

		Call("PuzzleScript.PushPanelOpenGakuButton", 4);
		Call("PuzzleScript.PushGakuButton", 0, 1, 2, 0, 1, 3);
		Call("PuzzleScript.PushGakuOKButton");
		Assert.Equal(1, Flags[18]);
		// Solving also makes room 2's hotspot -60 a raycast target.
		Assert.True(!Active("Panels/Panel4") && Gui.isMove && Get<ChangeRoom>().LinkGuiManager.RoomUIObj[2].transform.Find("-60").GetComponent<Image>().raycastTarget);

		Call("PuzzleScript.PushPanelOpenGaku2Button", 6);
		Call("PuzzleScript.PushGaku2Button", 0, 1, 1, 0, 0, 1);
		Call("PuzzleScript.PushGaku2OKButton");
		Assert.Equal(1, Flags[19]);
	}

	[Fact]
	public void CapsuleMachineTradesTheLastCoinForItsPrize()
	{
		Play();
		MoveTo(3);
		Call("PuzzleScript.PushPanelOpenButton", 3);
		// Without coin item 20, the machine does not start.
		Call("PuzzleScript.PushGachaCoinButton");
		Assert.False(Puzzle.isGachaPlay);

		Call("PuzzleScript.PushCloseButton", 3);
		Tap("3/-25");
		Box.GetItem(20);
		Call("PuzzleScript.PushPanelOpenButton", 3);
		Call("PuzzleScript.PushGachaCoinButton");
		Assert.Equal(0, Box.ItemFlag[20]);
		// The close press during the run is ignored; waiting 7.2 seconds lets the run finish and
		// hand over prize item 21.
		Call("PuzzleScript.PushCloseButton", 3);
		Assert.True(Active("Panels/Panel3"));
		Host.Wait(7.2f);
		Assert.Equal(1, Box.ItemFlag[21]);
		Call("PuzzleScript.PushGachaCoinButton");
		Host.Wait(7.2f);
		// After the second run, only items 11 and 21 are held.
		Assert.Equal(new[] { 11, 21 }, Box.BoxItemNum.Where(i => i != 0));
		Call("PuzzleScript.PushCloseButton", 3);
		Assert.True(!Active("Panels/Panel3") && Gui.isMove);
	}

	[Fact]
	public void RoomOnePuzzlesSolveOnTheirStatesOnly()
	{
		Play();
		// These nine presses leave the puzzle unsolved and play se24; one more press on button 3
		// solves it and plays se11.
		Assert.Contains("sound se24 1", Printed(() => Call("PuzzleScript.PushFlowButton", 0, 0, 0, 0, 1, 1, 2, 3, 3)));
		Assert.Equal(0, Flags[12]);
		Assert.Contains("sound se11 1", Printed(() => Call("PuzzleScript.PushFlowButton", 3)));
		Assert.Equal(1, Flags[12]);

		Call("PuzzleScript.PushHanaButton", 3, 2, 1, 0);
		Assert.Equal(0, Flags[6]);
		Call("PuzzleScript.PushHanaButton", 3);
		Assert.Equal(1, Flags[6]);

		Call("PuzzleScript.PushIroButton", 2, 0, 0, 0, 0, 1, 1);
		Assert.Equal(0, Flags[1]);
		Call("PuzzleScript.PushIroButton", 2, 2, 2, 2);
		Assert.Equal(1, Flags[1]);
		// Solving this puzzle also shows two objects in room 3.
		Assert.True(Active("Rooms/3/E") && Active("Rooms/3/C (1)"));
	}

	[Fact]
	public void DialsAndTilesRevealOnTheirCode()
	{
		Play();
		Call("PuzzleScript.PushTakarabakoDialButton", 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 2, 2);
		Host.Wait(0.5f);
		Assert.False(Active("Rooms/44/C"));
		Call("PuzzleScript.PushTakarabakoDialButton", 2);
		// The dials lock at the solving press, but the box opens only after the half-second wait.
		Assert.False(Puzzle.TakarabakoDialButton[0].enabled);
		Host.Wait(0.5f);
		Assert.True(Active("Rooms/44/C") && Active("UIRoot/44/-17"));

		Call("PuzzleScript.PushHashiraDialButton", 0, 1, 1, 2, 2, 2, 2, 3, 3);
		// Two presses on dial 1 show the sprite named 2.
		Assert.Equal("2", Puzzle.HashiraDialImage2[1].sprite.name);
		Call("PuzzleScript.PushHashiraDialButton", 3);
		Host.Wait(0.5f);
		Assert.True(Active("Rooms/46/D") && Active("Rooms/7/L") && Active("UIRoot/46/-23"));

		// Button 8 needs a third press to solve, and the half-second wait comes before the reveal
		// is checked.
		Call("PuzzleScript.PushKabeButtonButton", 8, 8, 1, 2, 4, 5);
		Host.Wait(0.5f);
		Assert.False(Active("Rooms/47/B"));
		Call("PuzzleScript.PushKabeButtonButton", 8);
		Host.Wait(0.5f);
		Assert.True(Active("Rooms/47/B") && Active("UIRoot/47/-31"));
	}

	[Fact]
	public void ApplesNeedTheirItemAndSolveOnTheirSix()
	{
		Play();
		// Without the item from spot -8, an apple press shows nothing.
		Call("PuzzleScript.PushApple", "0");
		Assert.False(Active("Rooms/2/0"));

		Tap("0/-8");
		Call("PuzzleScript.PushApple", "0", "3", "4", "6", "8", "9", "10");
		Assert.False(Active("Rooms/2/10"));
		// After these seven presses, the held item shows Apple6 and apple 10 is still hidden;
		// pressing 9 and 10 again solves the puzzle and spends item 2.
		Assert.Equal("Apple6", Box.ItemBoxObj[0].transform.Find("ItemImage").GetComponent<Image>().sprite.name);
		Call("PuzzleScript.PushApple", "9", "10");
		Assert.Equal(1, Flags[10]);
		Assert.Equal(0, Box.ItemFlag[2]);

		// The buttons count apples on the icon of item 22, the item they need and spend.
		Call("PuzzleScript.PushAppleButton", 4);
		Assert.Equal("0", Puzzle.AppleButtonImage[4].sprite.name);
		Tap("0/-2");
		Box.GetItem(22);
		Call("PuzzleScript.PushAppleButton", 4, 0, 1, 2, 3, 7, 9);
		Assert.Equal("0", Puzzle.AppleButtonImage[9].sprite.name);
		Assert.Equal("Item4", Box.ItemBoxObj[0].transform.Find("ItemImage").GetComponent<Image>().sprite.name);
		Assert.Equal("Apple6", Box.ItemBoxObj[1].transform.Find("ItemImage").GetComponent<Image>().sprite.name);
		// The half-second wait alone does not solve it; after 4 and 9 are pressed again, the
		// two-second wait sets flag 62 and spends item 22.
		Host.Wait(0.5f);
		Assert.Equal(0, Flags[62]);
		Call("PuzzleScript.PushAppleButton", 4, 9);
		Host.Wait(2f);
		Assert.Equal(1, Flags[62]);
		Assert.Equal(0, Box.ItemFlag[22]);
		Assert.True(Gui.isMove && Active("UIRoot/54/-63"));
	}

	[Fact]
	public void BookDialAndClockOpenOnTheirCode()
	{
		Play();
		Call("PuzzleScript.PushBookKeyButton");
		Call("PuzzleScript.PushBatuButton");
		Assert.True(!Active("Panels/BookKey") && Gui.isMove && Active("UIRoot/7/0"));
		Call("PuzzleScript.PushBookKeyButton");
		// These ten presses give a wrong code and se10; one more press on dial 2 opens the book
		// with flag 5 and shows room 7's hotspot 9.
		Call("PuzzleScript.PushBookKeyDialButton", 0, 0, 0, 0, 0, 1, 1, 1, 1, 2);
		Assert.Contains("sound se10 1", Printed(() => Call("PuzzleScript.PushBookKeyOKButton")));
		Call("PuzzleScript.PushBookKeyDialButton", 2);
		Call("PuzzleScript.PushBookKeyOKButton");
		Assert.Equal(1, Flags[5]);
		Assert.True(!Active("Panels/BookKey") && Gui.isMove && Active("UIRoot/7/9"));
		Call("PuzzleScript.PushBookKeyButton");
		Assert.False(Active("Panels/BookKey"));

		Call("PuzzleScript.PushTKButton");
		Call("PuzzleScript.PushTKDialButton", 0, 0, 0, 0, 1, 2, 2, 2, 2);
		Call("PuzzleScript.PushTKOKButton");
		// The clock works the same way: a wrong OK keeps the panel open, and one more press on
		// dial 2 solves it with flag 3.
		Assert.True(Active("Panels/TK") && Flags[3] == 0);
		Call("PuzzleScript.PushTKDialButton", 2);
		Call("PuzzleScript.PushTKOKButton");
		Assert.True(!Active("Panels/TK") && Flags[3] == 1 && Gui.isMove);
		Call("PuzzleScript.PushTKButton");
		Assert.False(Active("Panels/TK"));
	}
}
