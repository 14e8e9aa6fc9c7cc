using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文章表示. Shows the intro lines when the game scene starts, and the ending lines from
/// ChangeStart, one line a tap (mouse release) in GuiManager.TextUiObj. After the last line it
/// hands back to GuiManager: TextControllEnd unlocks play, TextControllGameEnd opens the end panel.
/// </summary>
public class TextController : MonoBehaviour {

	public GuiManager LinkGuiManager;//UI管理スクリプト
	public Text MainText;
	// Index 0 of Language is Japanese and 1 is English, as in GuiManager and UnityAds.
	public string[] StartTextJ;
	public string[] StartTextE;
	public string[] EndTextJ;
	public string[] EndTextE;

	private string[] TextLine;//表示中の文章（なければnull）
	private int LineNum;
	private bool isGameEnd;

	void Start(){
		SetText(StartTextJ, StartTextE, false);
	}

	void Update(){
		if(TextLine == null){
			return;
		}

		if(Input.GetMouseButtonUp(0)){
			LineNum++;
			if(LineNum < TextLine.Length){
				MainText.text = TextLine[LineNum];
				return;
			}

			TextLine = null;
			if(isGameEnd){
				LinkGuiManager.TextControllGameEnd();
			}else{
				LinkGuiManager.TextControllEnd();
			}
		}
	}

	//エンディングの文章
	public void ChangeStart(){
		SetText(EndTextJ, EndTextE, true);
	}

	private void SetText(string[] j, string[] e, bool end){
		TextLine = PlayerPrefs.GetInt("Language", 0) == 1 ? e : j;
		LineNum = 0;
		isGameEnd = end;
		LinkGuiManager.TextUiObj.SetActive(true);
		MainText.text = TextLine[0];
	}
}
