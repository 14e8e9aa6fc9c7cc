/*
 * Shows a localized notice when an ad video can't be fetched, and routes what happens after an ad
 * attempt. SetAdfuri opens the notice when offline; otherwise it starts the ad through
 * LinkAdfuriTest and mutes background music. The failure and close handlers either return to the
 * title when LinkGuiManager is ending, or set isTapStart again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UnityAds : MonoBehaviour {

	public GuiManager LinkGuiManager;
	public HintScript LinkHintScript;
	public GameObject NetChuuiObj;
	public Text NetChui;
	public string[] NetChuiText;
	public int Language;
	public AdfuriTest LinkAdfuriTest;

	// Use this for initialization
	void Start () {
		 
		NetChuiText= new string[2];
		NetChuiText[0]="動画が取得できませんでした。";
		NetChuiText[1]="Failed to fetch video.";
		Language=PlayerPrefs.GetInt("Language",0);
		// Language indexes NetChuiText directly, so any stored value other than 0 or 1 throws.
		NetChui.text=NetChuiText[Language];
	}

	public void SetNetChuui(){
		if(LinkGuiManager.isEnding){
			LinkGuiManager.SetReturnTitle();
		}else{
			NetChuuiObj.SetActive(true);
		}
	}
	public void PushNetChuiCloseButton(){
		NetChuuiObj.SetActive(false);
		StartCoroutine(CoPushNetChuiCloseButton());
	}
	IEnumerator CoPushNetChuiCloseButton(){
		// Yielding 0 defers setting isTapStart until the next frame.
		yield return 0;
		LinkGuiManager.isTapStart=true;
	}
	public void SetFailedSkipped(){
		if(LinkGuiManager.isEnding){
			LinkGuiManager.SetReturnTitle();
		}else{
			LinkGuiManager.isTapStart=true;

		}
	}
	public void SetAdfuri(){
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			if(LinkGuiManager.isDebug){
				LinkAdfuriTest.DebugText.text="NotReachable";
			}
			NetChuuiObj.SetActive (true);
		} else {
			if(LinkGuiManager.isDebug){
				LinkAdfuriTest.DebugText.text="Network OK";
			}
			LinkAdfuriTest.PushAdsense();
			// Music is muted only on the path that requests the ad.
			LinkGuiManager.BGMAudioSource.mute=true;
		}
	}
}
