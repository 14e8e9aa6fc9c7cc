using UnityEngine;

/// <summary>
/// エンディングのパネル. Opened after the ending text; its back button (GuiManager.PushBackMenuGui)
/// closes it and returns to the title.
/// </summary>
public class EndPanelScript : MonoBehaviour {

	public GuiManager LinkGuiManager;//UI管理スクリプト
	public GameObject EndPanelObj;

	public void OpenEndPanel(){
		EndPanelObj.SetActive(true);
	}

	public void CloseEndPanel(){
		EndPanelObj.SetActive(false);
		LinkGuiManager.SetReturnTitle();
	}
}
