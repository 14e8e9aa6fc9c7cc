/*
 * Shows a paged hint panel whose sprite set is chosen from puzzle progress. An accepted hint press
 * counts and saves the use. On iPhone or Android it then calls LinkUnityAds.SetAdfuri; on other
 * platforms it calls OpenHint directly. OpenHint derives HintLevel from LinkChangeRoom.NazoFlag
 * and fills the page images from the matching Hint array, and the Next and Previous buttons then
 * step PageNum within PageLeng. Closing restores portrait and sets LinkGuiManager.isTapStart back
 * to true a frame later, and PushHintButton checks that flag before doing anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HintScript : MonoBehaviour
{
	/// <summary>
	/// Hint0 to Hint15 hold the page sprites for HintLevel 0 to 15. No array may be longer than
	/// HintPanelObj, because SetHintPanel writes panel i for each sprite i.
	/// </summary>
	public Sprite[] Hint0;
	public Sprite[] Hint1;
	public Sprite[] Hint2;
	public Sprite[] Hint3;
	public Sprite[] Hint4;
	public Sprite[] Hint5;
	public Sprite[] Hint6;
	public Sprite[] Hint7;
	public Sprite[] Hint8;
	public Sprite[] Hint9;
	public Sprite[] Hint10;
	public Sprite[] Hint11;
	public Sprite[] Hint12;
	public Sprite[] Hint13;
	public Sprite[] Hint14;
	public Sprite[] Hint15;

	public GameObject[] HintPanelObj;
	public GameObject HintPanel;
	public UnityAds LinkUnityAds;
	public ChangeRoom LinkChangeRoom;
	public GuiManager LinkGuiManager;
	/// <summary>
	/// A value of -1 means every flag checked in SetHintLevel is nonzero and no hint is shown;
	/// otherwise it is 0 to 15.
	/// </summary>
	public int HintLevel;
	public Text PageText;
	public GameObject NextButton;
	public GameObject PreButton;
	public int PageNum;
	public int HintCount;
	public Text HintText;

	/// <summary>
	/// Page count of the current hint, set by SetHintPanel. The page buttons keep PageNum within 0
	/// to PageLeng - 1.
	/// </summary>
	public int PageLeng = 1;

	void Start()
	{

	}


	void Update()
	{

	}

	public void PushHintButton()
    {
		if (LinkGuiManager.isTapStart == false) return;
		HintCount++;
		// The count is shown and saved before the ad or hint step, so it rises on every accepted
		// press, even when HintLevel turns out to be -1.
		HintText.text = "Hint : " + HintCount.ToString();
		PlayerPrefs.SetInt("HintCount", HintCount);
		PlayerPrefs.SetInt("HintCountBak", HintCount);//エラー対策用-21.01.14
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
			LinkUnityAds.SetAdfuri();
		}
        else
        {
			OpenHint();
		}
	}

	public void PushBackMenu()
    {
		LinkGuiManager.SetReturnTitle();

	}

	public void OpenHint()
	{
		// The coroutine sets portrait one second later, and the panel opens now without waiting
		// for it.
		ScreenOrientationPortrait();

		SetHintLevel();
		HintPanel.SetActive(true);

		// Only the first page panel is left on. PushNextButton switches on later pages one at a
		// time.
		for (int i = 0; i < HintPanelObj.Length; i++)
        {
			HintPanelObj[i].SetActive(false);
		}
		HintPanelObj[0].SetActive(true);

		// At level -1 the panel that was just activated is closed again.
		if (HintLevel == -1)
		{
			HintPanelObj[0].SetActive(false);
			HintPanel.SetActive(false);
			return;
		}
		if (HintLevel == 0)
		{
			SetHintPanel(Hint0);
			return;
		}
		if (HintLevel == 1)
		{
			SetHintPanel(Hint1);
			return;
		}
		if (HintLevel == 2)
		{
			SetHintPanel(Hint2);
			return;
		}
		if (HintLevel == 3)
		{
			SetHintPanel(Hint3);
			return;
		}
		if (HintLevel == 4)
		{
			SetHintPanel(Hint4);
			return;
		}
		if (HintLevel == 5)
		{
			SetHintPanel(Hint5);
			return;
		}
		if (HintLevel == 6)
		{
			SetHintPanel(Hint6);
			return;
		}
		if (HintLevel == 7)
		{
			SetHintPanel(Hint7);
			return;
		}
		if (HintLevel == 8)
		{
			SetHintPanel(Hint8);
			return;
		}
		if (HintLevel == 9)
		{
			SetHintPanel(Hint9);
			return;
		}
		if (HintLevel == 10)
		{
			SetHintPanel(Hint10);
			return;
		}
		if (HintLevel == 11)
		{
			SetHintPanel(Hint11);
			return;
		}
		if (HintLevel == 12)
		{
			SetHintPanel(Hint12);
			return;
		}
		if (HintLevel == 13)
		{
			SetHintPanel(Hint13);
			return;
		}
		if (HintLevel == 14)
		{
			SetHintPanel(Hint14);
			return;
		}
		if (HintLevel == 15)
		{
			SetHintPanel(Hint15);
			return;
		}
	}

	public void SetHintPanel(Sprite[] p)
    {
		// Sprites go to panels by index, so a set of 3 fills panels 0 to 2. Any panels above that
		// keep their old sprites but stay inactive.
		for (int i = 0; i < p.Length; i++)
		{
			HintPanelObj[i].GetComponent<Image>().sprite = p[i];
		}

		// With 3 sprites this reads 1/3.
		PageText.text = 1 + "/" + p.Length.ToString();
		// The Next button is only shown when there is a second page.
		NextButton.SetActive(p.Length > 1);

		PreButton.SetActive(false);
		PageNum = 0;
		PageLeng = p.Length;
	}

	public void PushNextButton()
	{
		PageNum++;
		// The clamp keeps repeated presses on the last page there.
		if (PageNum == PageLeng) PageNum = PageLeng - 1;
		PageText.text =  (PageNum+1) + "/" + (PageLeng);
		// Earlier page panels are left active, and PushPreButton turns off only the panel above
		// the new page, so panels 0 to PageNum are on. With PageLeng 3 and PageNum 1, PageNum
		// becomes 2, the text reads 3/3, Previous appears and Next is hidden.
		HintPanelObj[PageNum].SetActive(true);
		if (PageNum > 0) PreButton.SetActive(true);
		if (PageNum == PageLeng - 1) NextButton.SetActive(false);

	}

	public void PushPreButton()
    {
		PageNum--;
		if (PageNum < 0) PageNum = 0;
		PageText.text = (PageNum + 1) + "/" + (PageLeng);
		// Turns off the page just left; going from page 2 to page 1 hides panel 2.
		HintPanelObj[PageNum+1].SetActive(false);
		if (PageNum == 0) PreButton.SetActive(false);
		if (PageNum < PageLeng - 1) NextButton.SetActive(true);
	}

	public void CloaseHint()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		HintPanel.SetActive(false);
		StartCoroutine(CoCloaseHint());
	}

	IEnumerator CoCloaseHint()
	{
		// isTapStart becomes true one frame after the panel closes, so code that checks it during
		// the closing frame still sees its earlier value.
		yield return 0;
		LinkGuiManager.isTapStart = true;
	}

	public void SetHintLevel()
	{
		// Later checks overwrite earlier ones, so the last matching line wins and the result is
		// the lowest level whose flag is still 0. With NazoFlag[5] nonzero and both NazoFlag[7]
		// and NazoFlag[64] at 0, HintLevel ends as 1.
		HintLevel = -1;
		if (LinkChangeRoom.NazoFlag[64] == 0) HintLevel = 15;
		if (LinkChangeRoom.NazoFlag[54] == 0) HintLevel = 14;
		if (LinkChangeRoom.NazoFlag[39] == 0) HintLevel = 13;
		if (LinkChangeRoom.NazoFlag[25] == 0) HintLevel = 12;
		if (LinkChangeRoom.NazoFlag[19] == 0) HintLevel = 11;

		if (LinkChangeRoom.NazoFlag[18] == 0) HintLevel = 10;
		if (LinkChangeRoom.NazoFlag[22] == 0) HintLevel = 9;
		if (LinkChangeRoom.NazoFlag[17] == 0) HintLevel = 8;
		if (LinkChangeRoom.NazoFlag[20] == 0) HintLevel = 7;
		if (LinkChangeRoom.NazoFlag[11] == 0) HintLevel = 6;

		if (LinkChangeRoom.NazoFlag[13] == 0) HintLevel = 5;
		if (LinkChangeRoom.NazoFlag[2] == 0) HintLevel = 4;
		if (LinkChangeRoom.NazoFlag[56] == 0) HintLevel = 3;
		if (LinkChangeRoom.NazoFlag[40] == 0) HintLevel = 2;
		if (LinkChangeRoom.NazoFlag[7] == 0) HintLevel = 1;

		if (LinkChangeRoom.NazoFlag[5] == 0) HintLevel = 0;
	}

	//縦向き
	public void ScreenOrientationPortrait()
	{
		StartCoroutine(CoScreenOrientationPortrait());
	}

	IEnumerator CoScreenOrientationPortrait()
	{
		yield return new WaitForSeconds(1.0f);
		Screen.orientation = ScreenOrientation.Portrait;
	}

}
