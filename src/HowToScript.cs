/*
 * Runs a two-page how-to screen opened from the start menu, with a looping finger animation on
 * each page. The page count is the length of SetPageCoroutine, which Start creates with two slots,
 * so Start must run before any button handler. Each page change first stops the stored page
 * coroutines through StopPageAnim, then starts the animation for the new page. After that, SetPage
 * and SetPageText update the arrow buttons and the page label from PageNum. The texts are refilled
 * from the saved Language preference each time the screen opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class HowToScript : MonoBehaviour
{
	public TitleScript LinkTitleScript;
	public GameObject HowToRootObj;
	public GameObject StartMenuObj;
	public GameObject[] HowToObj;

	public int Language;
	public GameObject YubiImageRoot;
	public GameObject[] YubiImage;
	public GameObject YubiImageRoot1;
	public GameObject[] YubiImage1;
	public Text[] HowToText;
	public string[] HowToTextJ;
	public string[] HowToTextE;
	/// <summary>
	/// One slot per page holds that page's running animation, and its Length also serves as the
	/// page count.
	/// </summary>
	Coroutine[] SetPageCoroutine;
	public int PageNum;
	public Text PageText;
	public GameObject LeftButtonObj;
	public GameObject RightButtonObj;

	public RectTransform[] YubiPos;
	public GameObject KeyImageObj;
	public RectTransform[] KeyPos;
	public GameObject[] BGImageObj;
	public GameObject UseItemImageObj;
	public GameObject UseDoorObj;

	void Start()
	{
		HowToRootObj.SetActive(false);
		SetPageCoroutine = new Coroutine[2];

	}


	void Update()
	{

	}

	public void PushHowToButton()
    {
		PageNum = 0;
		LinkTitleScript.PlaySound(0, 1f);
		SetLanguage();
		HowToRootObj.SetActive(true);
		StartMenuObj.SetActive(false);
		SetPage();
		SetPageText();
		// Page 0's animation starts on open and is stored so StopPageAnim can end it later.
		SetPageCoroutine[0] = StartCoroutine(CoSetPage0());

	}

	/// <summary>
	/// Shows the first background, then swaps the two finger images every 0.4 seconds until the
	/// coroutine is stopped.
	/// </summary>
	IEnumerator CoSetPage0()
	{
		BGImageObj[0].SetActive(true);
		BGImageObj[1].SetActive(false);

		YubiImage[0].SetActive(true);
		YubiImage[1].SetActive(false);

		while (true)
		{
			yield return new WaitForSeconds(0.4f);
			YubiImage[0].SetActive(false);
			YubiImage[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage[0].SetActive(true);
			YubiImage[1].SetActive(false);
		}


	}

	IEnumerator CoSetPage1()
	{
		// Each pass resets the backgrounds, images, positions and key scale. The cycle therefore
		// starts from the same state on every loop, and again when the coroutine is restarted
		// after being stopped partway.
		while (true)
        {

			BGImageObj[0].SetActive(false);
			BGImageObj[1].SetActive(true);

			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);

			UseItemImageObj.SetActive(false);
			UseDoorObj.SetActive(false);

			KeyImageObj.SetActive(true);
			YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = YubiPos[0].anchoredPosition;
			KeyImageObj.GetComponent<RectTransform>().anchoredPosition = KeyPos[2].anchoredPosition;
			KeyImageObj.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

			// Each move interpolates from the position at its start to a target over Timer
			// seconds. Mathf.Lerp clamps p to 1, so the last frame lands exactly on the target.
			// With Timer 1.2 and t 0.6, p is 0.5 and the finger sits halfway between YubiPos[0]
			// and YubiPos[1].
			float Timer = 1.2f;
			float t = 0;
			float p = 0;
			Vector2 orip = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while (t < Timer)
            {
				t += Time.deltaTime;
				p = t / Timer;
				Vector2 pos = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x, YubiPos[1].anchoredPosition.x, p);
				pos.y = Mathf.Lerp(orip.y, YubiPos[1].anchoredPosition.y, p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = pos;
				yield return 0;
			}

			// Swaps to the second finger image for 0.4 seconds and back, the same two-frame change
			// CoSetPage0 loops.
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);

			// The key moves toward KeyPos[0] while its scale grows from 1 toward 3 as 1 + p * 2.
			Timer = 0.5f;
			t = 0;
			p = 0;
			orip = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
			while (t < Timer)
			{
				t += Time.deltaTime;
				p = t / Timer;
				Vector2 pos = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x, KeyPos[0].anchoredPosition.x, p);
				pos.y = Mathf.Lerp(orip.y, KeyPos[0].anchoredPosition.y, p);
				KeyImageObj.GetComponent<RectTransform>().anchoredPosition = pos;
				Vector3 sc = KeyImageObj.GetComponent<RectTransform>().localScale;
				sc.x = 1 + p * 2;
				sc.y = 1 + p * 2;
				KeyImageObj.GetComponent<RectTransform>().localScale = sc;
				yield return 0;
			}
			yield return new WaitForSeconds(0.5f);
			// The key then moves to KeyPos[1] while its scale shrinks from 3 toward 1 as 3 - p *
			// 2.
			Timer = 1f;
			t = 0;
			p = 0;
			orip = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
			while (t < Timer)
			{
				t += Time.deltaTime;
				p = t / Timer;
				Vector2 pos = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x, KeyPos[1].anchoredPosition.x, p);
				pos.y = Mathf.Lerp(orip.y, KeyPos[1].anchoredPosition.y, p);
				KeyImageObj.GetComponent<RectTransform>().anchoredPosition = pos;
				Vector3 sc = KeyImageObj.GetComponent<RectTransform>().localScale;
				sc.x = 3 - p * 2;
				sc.y = 3 - p * 2;
				KeyImageObj.GetComponent<RectTransform>().localScale = sc;
				yield return 0;
			}
			yield return new WaitForSeconds(0.5f);
			Timer = 1;
			t = 0;
			p = 0;
			orip = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while (t < Timer)
			{
				t += Time.deltaTime;
				p = t / Timer;
				Vector2 pos = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x, YubiPos[2].anchoredPosition.x, p);
				pos.y = Mathf.Lerp(orip.y, YubiPos[2].anchoredPosition.y, p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = pos;
				yield return 0;
			}

			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);

			// UseItemImageObj appears after the second finger swap. It is hidden again, together
			// with the key, when UseDoorObj is shown before the loop restarts.
			UseItemImageObj.SetActive(true);

			Timer = 1;
			t = 0;
			p = 0;
			orip = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while (t < Timer)
			{
				t += Time.deltaTime;
				p = t / Timer;
				Vector2 pos = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x, YubiPos[3].anchoredPosition.x, p);
				pos.y = Mathf.Lerp(orip.y, YubiPos[3].anchoredPosition.y, p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = pos;
				yield return 0;
			}

			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);

			UseItemImageObj.SetActive(false);
			KeyImageObj.SetActive(false);
			UseDoorObj.SetActive(true);
			yield return new WaitForSeconds(1.0f);
		}
	}

	void SetLanguage()
	{
		// Language 0 takes HowToTextJ and 1 takes HowToTextE; any other value leaves the texts
		// unchanged. Both arrays need at least HowToText.Length entries.
		Language = PlayerPrefs.GetInt("Language", 0);
		for (int i = 0; i < HowToText.Length; i++)
		{
			if (Language == 0)
			{
				HowToText[i].text = HowToTextJ[i];
			}
			else if (Language == 1)
			{
				HowToText[i].text = HowToTextE[i];
			}
		}
	}

	public void PushCloseButton()
    {
		LinkTitleScript.PlaySound(0, 1f);
		HowToRootObj.SetActive(false);
		StartMenuObj.SetActive(true);
		StopPageAnim();
	}

	public void PushLeftButton()
	{
		LinkTitleScript.PlaySound(0, 1f);
		StopPageAnim();
		PageNum--;
		// Clamps at the first page. Page 0's animation is restarted because StopPageAnim has just
		// ended it.
		if (PageNum == -1) PageNum = 0;
		if (PageNum == 0) SetPageCoroutine[PageNum] = StartCoroutine(CoSetPage0());
		SetPageText();
		SetPage();
	}


	public void PushRightButton()
	{
		LinkTitleScript.PlaySound(0, 1f);
		StopPageAnim();
		PageNum++;
		// Moving past the last page wraps to 0, although SetPage hides the right arrow on the last
		// page. Only page 1 starts an animation here.
		if (PageNum == SetPageCoroutine.Length) PageNum = 0;
		if (PageNum == 1) SetPageCoroutine[PageNum] = StartCoroutine(CoSetPage1());
		SetPageText();
		SetPage();
    }

	void StopPageAnim()
    {
		for (int i = 0; i < SetPageCoroutine.Length; i++)
		{
			// Every stored page animation is stopped whichever page is showing, so only the
			// animation started afterwards runs.
			if (SetPageCoroutine[i] != null) StopCoroutine(SetPageCoroutine[i]);
		}
	}

	void SetPageText()
    {
		int a = PageNum + 1;
		// On page 0 of two slots this reads 1/2.
		PageText.text = a.ToString() + "/" + SetPageCoroutine.Length;
	}

	void SetPage()
	{
		// The checks run in order and the last match wins. On page 1 of 2, the second block shows
		// both arrows and the third then hides the right one.
		if (PageNum == 0)
        {
			LeftButtonObj.SetActive(false);
			RightButtonObj.SetActive(true);
		}
        if (PageNum > 0)
        {
			LeftButtonObj.SetActive(true);
			RightButtonObj.SetActive(true);
		}
        if (PageNum == SetPageCoroutine.Length - 1)
        {
			LeftButtonObj.SetActive(true);
			RightButtonObj.SetActive(false);
		}
	}

}
