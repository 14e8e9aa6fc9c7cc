/*
 * Tests for the title's how-to panel, the grow-on-press feedback of HUD buttons, the monster's
 * animator states and the effect that follows a target. Each test loads a scene, drives components
 * through Call or direct member access, and checks active objects, texts, scales or positions.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class TitleAndFeedbackTests : GameTest
{
	[Fact]
	public void HowToPagesOpenTurnWithTheirAnimationsAndClose()
	{
		PlayerPrefs.SetInt("Language", 1);
		Host.Load("Title");
		HowToScript howTo = Get<HowToScript>();
		Assert.False(Active("Panels/HowTo"));

		// Printed captures the output of the press, and the opening press must print a line for
		// sound se0.
		Assert.Contains("sound se0 1", Printed(() => Call("HowToScript.PushHowToButton")));
		Assert.True(Active("Panels/HowTo") && !Active("Panels/StartMenu") && !Active("Panels/HowTo/Left"));
		Assert.Equal("(How to play 2)", howTo.HowToText[1].text);
		Assert.Equal("1/2", howTo.PageText.text);
		// After 0.4 seconds, the second YubiImage object is shown and the first is hidden.
		Host.Wait(0.4f);
		Assert.True(howTo.YubiImage[1].activeSelf && !howTo.YubiImage[0].activeSelf);

		Call("HowToScript.PushRightButton");
		Assert.Equal("2/2", howTo.PageText.text);
		// On the last page, the Left arrow is shown, the Right arrow is hidden, and the second
		// background is shown.
		Assert.True(Active("Panels/HowTo/Left") && !Active("Panels/HowTo/Right") && Active("Panels/HowTo/BG1"));
		Host.Wait(1.3f);
		Assert.True(howTo.YubiImage[1].activeSelf);
		// After 1.3 seconds, YubiImageRoot1 must have moved away from x = 0.
		Assert.NotEqual(0f, howTo.YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition.x);

		Call("HowToScript.PushLeftButton");
		Assert.Equal("1/2", howTo.PageText.text);
		Assert.True(Active("Panels/HowTo/BG0") && Active("Panels/HowTo/Right"));
		Call("HowToScript.PushCloseButton");
		Assert.True(!Active("Panels/HowTo") && Active("Panels/StartMenu"));
		// The state of YubiImage[0] is sampled after closing and must stay the same for 0.8
		// seconds.
		bool yubi = howTo.YubiImage[0].activeSelf;
		Host.Wait(0.8f);
		Assert.Equal(yubi, howTo.YubiImage[0].activeSelf);
	}

	[Fact]
	public void PressedButtonsGrowUntilReleasedOnlyWhilePlayIsOpen()
	{
		Host.Load(Scenes.Game);
		// A press made right after loading leaves the scale at 1 even after half a second, while a
		// press made after that wait grows the button to 1.2.
		Call("ButtonScript.OnPointerDown", "HUD/HintButton");
		Host.Wait(0.5f);
		Transform button = Host.Path("HUD/HintButton").transform;
		Assert.Equal(1f, button.localScale.x);
		Call("ButtonScript.OnPointerDown", "HUD/HintButton");
		Assert.Equal(1.2f, button.localScale.x);
		Call("ButtonScript.OnPointerClick", "HUD/HintButton");
		Assert.Equal(1f, button.localScale.x);
		Call("ButtonScript.OnPointerDown", "HUD/ModoruButton");
		// The event's press raycast names ModoruButton, so the end of the drag must bring that
		// button's scale back to 1.
		Get<ButtonScript>().OnEndDrag(new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = Host.Path("HUD/ModoruButton") } });
		Assert.Equal(1f, Host.Path("HUD/ModoruButton").transform.localScale.x);
	}

	[Fact]
	public void MonsterPlaysItsAnimationsAndADeadOneShowsItsLastFrameWhenEnabled()
	{
		Play();
		Animator anim = Host.Path("Monster").GetComponent<Animator>();
		// Each call must leave the animator in the state with the same name.
		foreach (string state in new[] { "Die", "Yarare", "Eat", "Idle" })
		{
			Call("MonsterControll." + state);
			Assert.Equal(state, anim.state);
		}
		// With isDie set, disabling and enabling the monster shows Die at normalized time 1, its
		// last frame.
		Get<MonsterControll>().isDie = true;
		Host.Path("Monster").SetActive(false);
		Host.Path("Monster").SetActive(true);
		Assert.Equal(("Die", 1f), (anim.state, anim.normalizedTime));
	}

	[Fact]
	public void EffectFollowsItsTargetTowardTheCamera()
	{
		Play();
		Host.Path("EffPos").transform.position = new Vector3(0f, 4f, 0f);
		Host.Path("CanvasCamera").transform.position = new Vector3(10f, 4f, -10f);
		Host.Frame();
		Vector3 pos = Host.Path("Follower").transform.position;
		// With the target at (0, 4, 0) and the camera at (10, 4, -10), the follower sits a fifth
		// of the way toward the camera: x = 0 + 0.2 × 10 = 2, z = 0 + 0.2 × -10 = -2, and y stays
		// 4.
		Assert.Equal((2f, 4f, -2f), (pos.x, pos.y, pos.z));
	}
}
