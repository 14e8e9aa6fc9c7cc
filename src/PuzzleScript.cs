/*
 * Runs a set of click-driven UI puzzles. Each public Push method handles one click: it opens or
 * closes a puzzle panel, moves one puzzle input forward, or checks an answer. Opening a panel
 * requires the shared LinkGuiManager.isMove flag and clears it, and closing sets it again, so only
 * one panel or overlay takes input at a time. Puzzle state is not kept in this class. It lives in
 * the scene, as the active flags of named children under LinkGuiManager.RoomObj/RoomUIObj and as
 * Image sprite names, and answers are checked by reading those back. A correct answer either calls
 * LinkChangeRoom.SetChangeRoom with the puzzle's number or starts a coroutine that reveals scene
 * objects after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; //UIを扱うために必須


/// <summary>
/// All Link references and arrays must be assigned in the Inspector, because nothing is looked up
/// at runtime. Start and Update are empty, so all state changes come from the click handlers and
/// coroutines.
/// </summary>
public class PuzzleScript : MonoBehaviour {

	public GuiManager LinkGuiManager;
	public ItemBox LinkItemBox;
	public ChangeRoom LinkChangeRoom;
	public SoundScript LinkSoundScript;

	public GameObject PuzzleObj;
	/// <summary>
	/// Panels indexed by the int passed to the open and close handlers. The code itself refers to 3
	/// (gacha), 4 and 6 (the two Gaku panels) and 7 (the box panel), and handles 0, 1, 2 and 5
	/// specially on open or close.
	/// </summary>
	public GameObject[] PanelObj;

	//金庫の宝箱
	public Image[] TakarabakoDialImage;
	/// <summary>
	/// Disabled together once the right combination shows, so the solved dials can no longer be
	/// turned.
	/// </summary>
	public Button[] TakarabakoDialButton;
	/// <summary>
	/// Indexed by digit: the handler parses the current sprite's name as an int to find the next
	/// index, so sprite n must be named with the digit n, from "0" to "9".
	/// </summary>
	public Sprite[] TakarabakoDialSprite;

	//金庫のハシゴ
	public Image[] HashiraDialImage;
	/// <summary>
	/// Second set of images that mirrors HashiraDialImage, so the same digit appears in two places.
	/// </summary>
	public Image[] HashiraDialImage2;
	public Button[] HashiraDialButton;
	public Sprite[] HashiraDialSprite;
	public GameObject HashiraDialObj;

	//実験室壁
	public Image[] KabeButtonObj;
	/// <summary>
	/// As with the dial sprites, each sprite's name must be its own index, because the handler
	/// parses it to step forward.
	/// </summary>
	public Sprite[] KabeButtonSprite;

	//林檎
	public Image[] AppleButtonImage;
	/// <summary>
	/// Name-equals-index sprites. The handler treats the name "1" as a selected apple when
	/// counting.
	/// </summary>
	public Sprite[] AppleButtonSprite;

	//十六箱
	public GameObject JyurokuButtonObj;

	//本ダイヤル
	public GameObject BookKeyObj;
	public Image[] BookKeyDialImage;
	public Sprite[] BookKeyDialSprite;

	//時計
	public GameObject TKObj;
	public Image[] TKDialImage;
	/// <summary>
	/// Name-equals-index sprites for the TK dials, from "0" to "9".
	/// </summary>
	public Sprite[] TKlSprite;

	//タチヒロ
	public GameObject TokeiHintObj;

	//ガチャ
	public GameObject GachaRootObj;
	public GameObject GachaCoinObj;
	public GameObject GachaCoinIreruObjA;
	public GameObject GachaCoinIreruObjB;
	/// <summary>
	/// Window100 is the idle texture, and Window50 is swapped onto both gacha materials while a
	/// spin is paying out.
	/// </summary>
	public Texture Window100;
	public Texture Window50;
	public Material GachaMat;
	public Material GachaWindowMat;
	public GameObject HazureEffObj;
	/// <summary>
	/// True from the moment a coin is accepted until CoPushGachaCoinButton finishes. While it is
	/// true, further coins are refused and the panel cannot be closed.
	/// </summary>
	public bool isGachaPlay;

	//グラも
	public int[] GakuButton;
	public GameObject[] GakuButtonObj;
	/// <summary>
	/// Presses recorded so far, 0 to 6. GakuButton[0..GakuNum-1] hold the pressed values, and
	/// GakuButtonObj shows one marker per press.
	/// </summary>
	public int GakuNum;
	public int[] Gaku2Button;
	public GameObject[] Gaku2ButtonObj;
	/// <summary>
	/// Same press counter for the second puzzle, which uses Gaku2Button and Gaku2ButtonObj.
	/// </summary>
	public int Gaku2Num;

	//四角の
	public Sprite[] BoxMaruSprite;
	/// <summary>
	/// Twelve images whose sprite names, "MaruB" or "MaruR", make up the box puzzle's state.
	/// </summary>
	public GameObject[] BoxMaruObj;

	void Start(){
	}

	void Update () {
	
	}

	/// <summary>
	/// These helpers each pass a fixed clip index to LinkSoundScript.PlaySound, so every puzzle
	/// uses the same clip for the same kind of event.
	/// </summary>
	public void PushPuzzleButtonSound(){
		LinkSoundScript.PlaySound(24, 1f);
	}

	public void PushPuzzleOpenSound(){
		LinkSoundScript.PlaySound(13, 1f);
	}

	public void PushPuzzleCloseSound(){
		LinkSoundScript.PlaySound(19, 1f);
	}

	public void PushPuzzleOkSound(){
		LinkSoundScript.PlaySound(10, 1f);
	}

	public void PushPuzzleOkOpenSound(){
		LinkSoundScript.PlaySound(11, 1f);
	}

	public void GachaCoinSound(){
		LinkSoundScript.PlaySound(16, 1f);
	}

	public void GachaKaitenSound(){
		// The only helper that passes 0.5 instead of 1 as the second argument.
		LinkSoundScript.PlaySound(14, 0.5f);
	}

	public void GachaSound(){
		LinkSoundScript.PlaySound(15, 1f);
	}

	public void BreakeButaSound(){
		LinkSoundScript.PlaySound(17, 1f);
	}

	/// <summary>
	/// Generic panel opener. Beyond showing PanelObj[a], it sets up per-panel extras and hides room
	/// UI children that would otherwise sit clickable behind the panel.
	/// </summary>
	public void PushPanelOpenButton(int a){
		// Refused while another panel or overlay holds the isMove lock.
		if(!LinkGuiManager.isMove){
			return;
		}
		PushPuzzleOpenSound();
		PanelObj[a].SetActive (true);
		if(a == 3){
			// Gacha panel setup. The item box is put into select mode, and both materials are
			// reset to the idle texture in case a previous spin changed them.
			GachaRootObj.SetActive(true);
			LinkItemBox.isItemBoxSelect = true;
			GachaMat.mainTexture = Window100;
			GachaWindowMat.mainTexture = Window100;
			// Each child hidden here for a given index is shown again by PushCloseButton with the
			// same index.
			LinkGuiManager.RoomUIObj[4].transform.Find("3").gameObject.SetActive(false);
		}

		if(a == 7){
			LinkGuiManager.RoomUIObj[0].transform.Find("5").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[0].transform.Find("7").gameObject.SetActive(false);
		}

		if(a == 5){
			LinkGuiManager.RoomUIObj[0].transform.Find("1").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[0].transform.Find("2").gameObject.SetActive(false);
		}

		if(a == 2){
			LinkGuiManager.RoomUIObj[3].transform.Find("2").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[3].transform.Find("15").gameObject.SetActive(false);
		}

		if(a == 1){
			LinkGuiManager.RoomUIObj[1].transform.Find("0").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[1].transform.Find("15").gameObject.SetActive(false);
		}

		// Takes the lock. It is released only by a close handler or by a success path.
		LinkGuiManager.isMove = false;
	}

	/// <summary>
	/// Generic panel closer. It undoes what PushPanelOpenButton or the Gaku open handlers did for
	/// the same index.
	/// </summary>
	public void PushCloseButton(int a){

		// Closing mid-spin is refused, so the gacha coroutine always ends with its panel still
		// open.
		if(isGachaPlay){
			return;
		}
		
		PushPuzzleCloseSound();
		PanelObj[a].SetActive (false);

		if(a == 3){
			GachaRootObj.SetActive(false);
			LinkItemBox.isItemBoxSelect = false;
			// Puts the coin-slot objects back to their idle pair, so the next open starts from the
			// same look.
			GachaCoinIreruObjA.SetActive(true);
			GachaCoinIreruObjB.SetActive(false);
			LinkGuiManager.RoomUIObj[4].transform.Find("3").gameObject.SetActive(true);
		}

		if(a == 7){
			LinkGuiManager.RoomUIObj[0].transform.Find("5").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("7").gameObject.SetActive(true);
		}

		// Panels 4 and 6 restore the two raycast targets and two children that
		// PushPanelOpenGakuButton and PushPanelOpenGaku2Button turn off.
		if(a == 4 || a == 6){
			LinkGuiManager.RoomUIObj[2].transform.Find("-60").gameObject.GetComponent<Image>().raycastTarget = true;
			LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.GetComponent<Image>().raycastTarget = true;
			LinkGuiManager.RoomUIObj[2].transform.Find("3").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("0").gameObject.SetActive(true);
		}

		if(a == 0){
			LinkGuiManager.RoomUIObj[7].transform.Find("0").gameObject.SetActive(true);
		}

		if(a == 5){
			LinkGuiManager.RoomUIObj[0].transform.Find("1").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("2").gameObject.SetActive(true);
		}

		if(a == 2){
			LinkGuiManager.RoomUIObj[3].transform.Find("2").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[3].transform.Find("15").gameObject.SetActive(true);
		}

		if(a == 1){
			LinkGuiManager.RoomUIObj[1].transform.Find("0").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[1].transform.Find("15").gameObject.SetActive(true);
		}

		// Releases the lock whichever panel was closed.
		LinkGuiManager.isMove = true;
	}

	///四角の謎

	public void PushBoxOpenButton(int a){
		// Box puzzle opener. It is refused while the lock is taken, and also once NazoFlag[55] is
		// 1. 55 is the number PushBoxOKButton passes to SetChangeRoom.
		if(!LinkGuiManager.isMove){
			return;
		}

		if(LinkChangeRoom.NazoFlag[55] == 1){
			return;
		}
		
		PushPuzzleOpenSound();
		PanelObj[a].SetActive (true);

		// Hides the union of the children hidden for panels 5 and 7, and PushBoxCloseButton
		// restores all four.
		LinkGuiManager.RoomUIObj[0].transform.Find("5").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[0].transform.Find("7").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[0].transform.Find("1").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[0].transform.Find("2").gameObject.SetActive(false);


		LinkGuiManager.isMove = false;
	}

	/// <summary>
	/// Unlike PushCloseButton, this plays no sound and has no gacha check. It restores exactly the
	/// four children PushBoxOpenButton hid.
	/// </summary>
	public void PushBoxCloseButton(int a){
		PanelObj[a].SetActive (false);

		LinkGuiManager.RoomUIObj[0].transform.Find("5").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[0].transform.Find("7").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[0].transform.Find("1").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[0].transform.Find("2").gameObject.SetActive(true);

		LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Two-state toggle keyed only on the name "MaruB": "MaruB" switches to BoxMaruSprite[1], and
	/// any other name switches to BoxMaruSprite[0]. For the OK pattern to be reachable, sprite 0
	/// must be named "MaruB" and sprite 1 "MaruR".
	/// </summary>
	public void PushBoxButton(int a){
		PushPuzzleButtonSound();
		
		if(BoxMaruObj[a].GetComponent<Image>().sprite.name == "MaruB"){
			BoxMaruObj[a].GetComponent<Image>().sprite = BoxMaruSprite[1];
		}else{
			BoxMaruObj[a].GetComponent<Image>().sprite = BoxMaruSprite[0];
		}

	}

	/// <summary>
	/// Answer pattern: entries 3, 7 and 10 are "MaruR" and the other nine are "MaruB". A wrong
	/// answer only plays a sound and leaves the circles as they are.
	/// </summary>
	public void PushBoxOKButton(){
		if(BoxMaruObj[0].GetComponent<Image>().sprite.name == "MaruB" &&
		   BoxMaruObj[1].GetComponent<Image>().sprite.name == "MaruB" &&
		   BoxMaruObj[2].GetComponent<Image>().sprite.name == "MaruB" &&
		   BoxMaruObj[3].GetComponent<Image>().sprite.name == "MaruR" &&
		   BoxMaruObj[4].GetComponent<Image>().sprite.name == "MaruB" &&
		   BoxMaruObj[5].GetComponent<Image>().sprite.name == "MaruB" &&
		   BoxMaruObj[6].GetComponent<Image>().sprite.name == "MaruB" &&
		   BoxMaruObj[7].GetComponent<Image>().sprite.name == "MaruR" &&
		   BoxMaruObj[8].GetComponent<Image>().sprite.name == "MaruB" &&
		   BoxMaruObj[9].GetComponent<Image>().sprite.name == "MaruB" &&
		   BoxMaruObj[10].GetComponent<Image>().sprite.name == "MaruR" &&
		   BoxMaruObj[11].GetComponent<Image>().sprite.name == "MaruB"){

			// On success, the four children hidden on open are restored (two here, two after the
			// room change), panel 7 is closed and the lock is released.
			LinkGuiManager.RoomUIObj[0].transform.Find("5").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("7").gameObject.SetActive(true);

			PanelObj[7].SetActive(false);
			// RoomChangeNum is set to 1 just before SetChangeRoom, the same pairing most success
			// paths in this class use.
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(55);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound();

			LinkGuiManager.RoomUIObj[0].transform.Find("1").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("2").gameObject.SetActive(true);
		}else{
			PushPuzzleOkSound();
		}

	}


	///グラウンド２の謎

	public void PushPanelOpenGaku2Button(int a){
		// Opener for the second Gaku puzzle. It is refused while the lock is taken, and also once
		// NazoFlag[19] is 1, the number its success hands to SetChangeRoom.
		if(!LinkGuiManager.isMove){
			return;
		}

		if(LinkChangeRoom.NazoFlag[19] == 1){
			return;
		}

		PushPuzzleOpenSound();
		PanelObj[a].SetActive (true);

		// Opening panel 6 always starts a fresh entry: every recorded value is set to 0, every
		// marker is hidden and the count goes back to 0.
		if(a == 6){
			for(int i= 0; i < Gaku2Button.Length; i++){
				Gaku2Button[i] = 0;
				Gaku2ButtonObj[i].SetActive(false);
			}
			Gaku2Num = 0;
		}


		// Turning off raycasts on these two images and hiding two children stops clicks from
		// reaching the room behind the panel. Both undo paths (PushCloseButton with 4 or 6, and a
		// correct answer) reverse all four changes.
		LinkGuiManager.RoomUIObj[2].transform.Find("-60").gameObject.GetComponent<Image>().raycastTarget = false;
		LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.GetComponent<Image>().raycastTarget = false;
		LinkGuiManager.RoomUIObj[2].transform.Find("3").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[2].transform.Find("0").gameObject.SetActive(false);

		LinkGuiManager.isMove = false;
	}

	/// <summary>
	/// Records one press. Gaku2Button and Gaku2ButtonObj need at least six entries.
	/// </summary>
	public void PushGaku2Button(int a){

		PushPuzzleButtonSound();
		
		// The count goes up before the check. Presses 1 to 6 land in slots 0 to 5, and the seventh
		// press makes the count 7, which clears everything. That press is lost and entry restarts
		// empty.
		Gaku2Num++;

		if(Gaku2Num < 7){
			Gaku2Button[Gaku2Num -1] = a;
			Gaku2ButtonObj[Gaku2Num -1].SetActive(true);
		}else{
			for(int i= 0; i < Gaku2Button.Length; i++){
				Gaku2Button[i] = 0;
				Gaku2ButtonObj[i].SetActive(false);
			}
			Gaku2Num = 0;
		}
	}

	public void PushGaku2OKButton(){
		// An answer needs exactly six presses in the order 0,1,1,0,0,1. Fewer presses, or a wrong
		// order, only plays the OK sound.
		if(Gaku2Num == 6){
			if(Gaku2Button[0] == 0 && Gaku2Button[1] == 1 && Gaku2Button[2] == 1 && Gaku2Button[3] == 0 && Gaku2Button[4] == 0 && Gaku2Button[5] == 1){
				
				// Success closes panel 6, calls SetChangeRoom(19), releases the lock, and restores
				// the raycast targets and children the opener turned off.
				PanelObj[6].SetActive(false);
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom(19);
				LinkGuiManager.isMove = true;
				LinkGuiManager.RoomUIObj[2].transform.Find("-60").gameObject.GetComponent<Image>().raycastTarget = true;
				LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.GetComponent<Image>().raycastTarget = true;
				PushPuzzleOkOpenSound();
				LinkGuiManager.RoomUIObj[2].transform.Find("3").gameObject.SetActive(true);
				LinkGuiManager.RoomUIObj[2].transform.Find("0").gameObject.SetActive(true);

			}else{
				PushPuzzleOkSound();
			}
		}else{
			PushPuzzleOkSound();
		}
	}

	///グラの謎


	public void PushPanelOpenGakuButton(int a){

		// Opener for the first Gaku puzzle. It has the same shape as PushPanelOpenGaku2Button but
		// is guarded by NazoFlag[18] and resets when panel 4 opens.
		if(!LinkGuiManager.isMove){
			return;
		}

		if(LinkChangeRoom.NazoFlag[18] == 1){
			return;
		}

		PushPuzzleOpenSound();
		PanelObj[a].SetActive (true);

		if(a == 4){
			for(int i= 0; i < GakuButton.Length; i++){
				GakuButton[i] = 0;
				GakuButtonObj[i].SetActive(false);
			}
			GakuNum = 0;
		}

		// These four changes are undone by PushCloseButton with 4 or 6, or by a correct answer.
		LinkGuiManager.RoomUIObj[2].transform.Find("-60").gameObject.GetComponent<Image>().raycastTarget = false;
		LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.GetComponent<Image>().raycastTarget = false;
		LinkGuiManager.RoomUIObj[2].transform.Find("3").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[2].transform.Find("0").gameObject.SetActive(false);

		LinkGuiManager.isMove = false;

	}

	/// <summary>
	/// Same record-or-reset logic as PushGaku2Button. The seventh press clears all six slots and
	/// the count instead of being stored.
	/// </summary>
	public void PushGakuButton(int a){

		PushPuzzleButtonSound();

		GakuNum++;
	
		if(GakuNum < 7){
			GakuButton[GakuNum -1] = a;
			GakuButtonObj[GakuNum -1].SetActive(true);
		}else{
			for(int i= 0; i < GakuButton.Length; i++){
				GakuButton[i] = 0;
				GakuButtonObj[i].SetActive(false);
			}
			GakuNum = 0;
		}
	}

	public void PushGakuOKButton(){
		// The answer sequence here is 0,1,2,0,1,3, and exactly six presses are needed. A correct
		// answer closes panel 4 and calls SetChangeRoom(18).
		if(GakuNum == 6){
			if(GakuButton[0] == 0 && GakuButton[1] == 1 && GakuButton[2] == 2 && GakuButton[3] == 0 && GakuButton[4] == 1 && GakuButton[5] == 3){
				
				PanelObj[4].SetActive(false);
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom(18);
				LinkGuiManager.isMove = true;
				LinkGuiManager.RoomUIObj[2].transform.Find("-60").gameObject.GetComponent<Image>().raycastTarget = true;
				LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.GetComponent<Image>().raycastTarget = true;
				PushPuzzleOkOpenSound();
				LinkGuiManager.RoomUIObj[2].transform.Find("3").gameObject.SetActive(true);
				LinkGuiManager.RoomUIObj[2].transform.Find("0").gameObject.SetActive(true);

			}else{
				PushPuzzleOkSound();
			}
		}else{
			PushPuzzleOkSound();
		}
	}
		

	//ガチャガチャ
	public void PushGachaCoinButton(){

		// Ignores coins while a spin is still running.
		if(isGachaPlay){
			return;
		}

		// A coin is accepted only if at least one of items 3, 5, 7, 9 or 20 is held. Otherwise the
		// click does nothing and no sound plays.
		if(LinkItemBox.ItemFlag[3] == 1 ||
		   LinkItemBox.ItemFlag[5] == 1 ||
		   LinkItemBox.ItemFlag[7] == 1 ||
		   LinkItemBox.ItemFlag[9] == 1 ||
		   LinkItemBox.ItemFlag[20] == 1){
			isGachaPlay = true;
			LinkGuiManager.isMove = false;

			// Later checks overwrite earlier ones, so the item spent follows the priority 20, 9,
			// 7, 5, 3. For example, holding both 5 and 9 spends 9.
			int a = 3;
			if(LinkItemBox.ItemFlag[3] == 1){a = 3;}
			if(LinkItemBox.ItemFlag[5] == 1){a = 5;}
			if(LinkItemBox.ItemFlag[7] == 1){a = 7;}
			if(LinkItemBox.ItemFlag[9] == 1){a = 9;}
			if(LinkItemBox.ItemFlag[20] == 1){a = 20;}
			// The item is removed before the animation starts, so it is spent even though the
			// prize only arrives seconds later.
			LinkItemBox.DelItemBox(a);
				
			StartCoroutine(CoPushGachaCoinButton(a));
		}

	}

	/// <summary>
	/// Spin timeline from the coin click. The coin shows at 0s and its sound plays at 0.5s. At 1.2s
	/// the coin hides and the Gacha animation and spin sound start. At 3.2s the windows switch to
	/// Window50 and the coin-slot pair swaps. At 5.2s the prize is granted. At about 7.2s
	/// everything returns to idle.
	/// </summary>
	private IEnumerator CoPushGachaCoinButton(int a){
		GachaCoinObj.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		GachaCoinSound();
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(0.2f);
		GachaCoinObj.SetActive(false);
		// Play with normalized time 0 restarts the Gacha state from its beginning, even if a
		// previous spin left it part way through.
		GachaRootObj.transform.Find("Gacha").GetComponent<Animator>().Play("Gacha", -1, 0);
		GachaKaitenSound();
		yield return new WaitForSeconds(2f);
		GachaMat.mainTexture = Window50;
		GachaWindowMat.mainTexture = Window50;
		GachaCoinIreruObjA.SetActive(false);
		GachaCoinIreruObjB.SetActive(true);
		yield return new WaitForSeconds(2f);

		// Maps the spent item to the prize: 3 gives 11, 5 gives 12, 7 gives 13, 9 gives 14 and 20
		// gives 21. The starting value 11 matters only for an unexpected a.
		int item = 11;
		if(a == 3){
			item = 11; 
		}
		if(a == 5){
			item = 12; 
		}
		if(a == 7){
			item = 13; 
		}
		if(a == 9){
			item = 14; 
		}
		if(a == 20){
			item = 21; 
		}

		LinkItemBox.GetItem(item);
		yield return new WaitForSeconds(2f);
		GachaMat.mainTexture = Window100;
		GachaWindowMat.mainTexture = Window100;
		GachaCoinIreruObjA.SetActive(true);
		GachaCoinIreruObjB.SetActive(false);
		// Clears the spin flag but leaves isMove false, because the panel is still open and
		// PushCloseButton releases the lock.
		isGachaPlay = false;

	}



	//フラワー
	public void PushFlowButton(int a){
		// Each a from 0 to 3 cycles one group of children under RoomObj[1] (J, K, L or M) through
		// five states: none shown, then the base child, then "(1)", "(2)", "(3)", then none again.
		// At most one child per group is active at a time. The handler is ignored once
		// NazoFlag[12] is 1.
		if(!LinkGuiManager.isMove){
			return;
		}

		if(LinkChangeRoom.NazoFlag[12] == 1){
			return;
		}
		
		// When all four are off, the first press shows the base child. Otherwise whichever child
		// is active hands over to the next one, and "(3)" goes back to all off.
		if(a == 0){
			if(!LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.SetActive(false);
			}
		}

		if(a == 1){
			if(!LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.SetActive(false);				
			}
		}

		if(a == 2){
			if(!LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.SetActive(false);				
			}
		}

		if(a == 3){
			if(!LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.SetActive(false);				
			}
		}

		// Checked after every press. The answer is J "(3)", K "(1)", L base and M "(2)", which
		// from an all-off start takes 4, 2, 1 and 3 presses of buttons 0, 1, 2 and 3. Because of
		// the one-per-group rule, the other children need no check.
		if(LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.activeSelf){
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(12);
			PushPuzzleOkOpenSound();
		}else{
			PushPuzzleButtonSound();
		}
	}

	//ハナ
	public void PushHanaButton(int a){
		// Each a picks a pair of children under RoomObj[1], in reverse order: 3 is C, 2 is D, 1 is
		// E and 0 is F. Each pair has three states: none shown, base only, then base plus "(1)",
		// after which it clears. The handler is ignored once NazoFlag[6] is 1.
		if(!LinkGuiManager.isMove){
			return;
		}

		if(LinkChangeRoom.NazoFlag[6] == 1){
			return;
		}
		
		if(a == 3){
			if(!LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf &&
			   LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.SetActive(false);
			}
		}

		if(a == 2){
			if(!LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf &&
			         !LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf &&
			         LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.SetActive(false);
			}
		}

		if(a == 1){
			if(!LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf &&
			         !LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf &&
			         LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.SetActive(false);
			}
		}

		if(a == 0){
			if(!LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf &&
			         !LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf &&
			         LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.SetActive(false);
			}
		}

		// Answer: C pair fully shown, and D, E and F showing only their base child. From an
		// all-off start that is two presses of button 3 and one press each of buttons 2, 1 and 0.
		if(LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf && LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf && !LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf && !LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf && !LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf){
			
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(6);
			PushPuzzleOkOpenSound();
		}else{
			PushPuzzleButtonSound();
		}
	}

	//イロ
	public void PushIroButton(int a){
		
		// Three columns, with a choosing the child name suffix: none for 0, " (1)" for 1 and "
		// (2)" for 2. Each column cycles none, B, C, D, E, then none again. Every change under
		// RoomObj[6] is repeated on the same-named child under RoomObj[3], so both show the same
		// state. The handler is ignored once NazoFlag[1] is 1.
		if(!LinkGuiManager.isMove){
			return;
		}

		if(LinkChangeRoom.NazoFlag[1] == 1){
			return;
		}
		
		if(a == 0){
			if(!LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("D").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("D").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E").gameObject.SetActive(false);
			}
		}

		if(a == 1){
			if(!LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("C (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("C (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("D (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("D (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E (1)").gameObject.SetActive(false);
			}
		}

		if(a == 2){
			if(!LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.activeSelf &&
			   !LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("C (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("C (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("D (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("D (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E (2)").gameObject.SetActive(false);
			}
		}

		// Only RoomObj[6] is read. The answer is column 0 at E, column 1 at "C (1)" and column 2
		// all off. From empty that is four presses of button 0, two of button 1, and none (or
		// five) of button 2.
		if(LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.activeSelf && 
		   LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.activeSelf && 
		   !LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.activeSelf&& 
		   !LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.activeSelf &&
		   !LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.activeSelf &&
		   !LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.activeSelf){

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(1);
			PushPuzzleOkOpenSound();
		}else{
			PushPuzzleButtonSound();
		}
	}


	///実験室の謎


	//金庫の宝箱
	public void PushTakarabakoDialButton(int a){

		// No sound and no NazoFlag guard. Disabling the buttons on success is what stops further
		// turns.
		if(!LinkGuiManager.isMove){
			return;
		}

		// The sprite name is parsed as the current digit, so a name that is not a number throws
		// here. For example, "9" becomes 10, which wraps to 0.
		int num = int.Parse(TakarabakoDialImage[a].sprite.name);
		num = num + 1;
		if(num > 9){
			num = 0;
		}
		TakarabakoDialImage[a].sprite = TakarabakoDialSprite[num];

		// Checked after every turn. The dials open as soon as they read 9, 2, 3, without an OK
		// button.
		if(
			TakarabakoDialImage[0].sprite.name == "9" &&
			TakarabakoDialImage[1].sprite.name == "2" &&
			TakarabakoDialImage[2].sprite.name == "3"
		){
			TakarabakoDialButton[0].enabled = false;
			TakarabakoDialButton[1].enabled = false;
			TakarabakoDialButton[2].enabled = false;
			StartCoroutine(CoPushTakarabakoDialButton());
		}
	}

	private IEnumerator CoPushTakarabakoDialButton(){
		// The half-second delay lets the matched digits show before the reveal: child "C" of
		// RoomObj[44] and UI child "-17" of RoomUIObj[44] are activated.
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[44].transform.Find("C").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[44].transform.Find("-17").gameObject.SetActive(true);
	}


	//金庫のハシゴ
	public void PushHashiraDialButton(int a){

		
		if(!LinkGuiManager.isMove){
			return;
		}

		// The wrap here uses the sprite array's length instead of 9. With five sprites, "4" steps
		// to 5, which is greater than 4 and wraps to 0.
		int num = int.Parse(HashiraDialImage[a].sprite.name);
		num = num + 1;
		if(num > HashiraDialSprite.Length -1){
			num = 0;
		}
		HashiraDialImage[a].sprite = HashiraDialSprite[num];
		// Both image sets get the same sprite, so the mirror never drifts from the dial.
		HashiraDialImage2[a].sprite = HashiraDialSprite[num];

		// Combination 1, 2, 4, 3 across the four dials, checked after every turn.
		if(
			HashiraDialImage[0].sprite.name == "1" &&
			HashiraDialImage[1].sprite.name == "2" &&
			HashiraDialImage[2].sprite.name == "4" &&
			HashiraDialImage[3].sprite.name == "3"
		){
			HashiraDialButton[0].enabled = false;
			HashiraDialButton[1].enabled = false;
			HashiraDialButton[2].enabled = false;
			HashiraDialButton[3].enabled = false;
			StartCoroutine(CoPushHashiraDialButton());
		}
	}

	private IEnumerator CoPushHashiraDialButton(){
		// After a half-second, reveals "D" under RoomObj[46], "L" under RoomObj[7] and UI child
		// "-23" under RoomUIObj[46].
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[46].transform.Find("D").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[7].transform.Find("L").gameObject.SetActive(true);		
		LinkGuiManager.RoomUIObj[46].transform.Find("-23").gameObject.SetActive(true);
	}


	//実験室壁
	public void PushKabeButtonButton(int a){


		if(!LinkGuiManager.isMove){
			return;
		}

		// The sprite name is read through GetComponent<Image>, which on an Image array returns the
		// same Image, and it wraps by sprite count as the other dials do.
		int num = int.Parse(KabeButtonObj[a].GetComponent<Image>().sprite.name);
		num = num + 1;
		if(num > KabeButtonSprite.Length -1){
			num = 0;
		}
		KabeButtonObj[a].GetComponent<Image>().sprite = KabeButtonSprite[num];

		// Ten-position answer 0,1,1,0,1,1,0,0,1,0, checked after every click.
		if(
			KabeButtonObj[0].GetComponent<Image>().sprite.name == "0" &&
			KabeButtonObj[1].GetComponent<Image>().sprite.name == "1" &&
			KabeButtonObj[2].GetComponent<Image>().sprite.name == "1" &&
			KabeButtonObj[3].GetComponent<Image>().sprite.name == "0" &&
			KabeButtonObj[4].GetComponent<Image>().sprite.name == "1" &&
			KabeButtonObj[5].GetComponent<Image>().sprite.name == "1" &&
			KabeButtonObj[6].GetComponent<Image>().sprite.name == "0" &&
			KabeButtonObj[7].GetComponent<Image>().sprite.name == "0" &&
			KabeButtonObj[8].GetComponent<Image>().sprite.name == "1" &&
			KabeButtonObj[9].GetComponent<Image>().sprite.name == "0"
		){

			// Disabling every Button component keeps the solved pattern from being clicked away
			// during or after the reveal.
			for(int i=0; i<KabeButtonObj.Length; i++){
				KabeButtonObj[i].GetComponent<Button>().enabled = false;
			}

			StartCoroutine(CoPushKabeButtonButton());
		}
	}

	private IEnumerator CoPushKabeButtonButton(){
		// After half a second, shows "B" under RoomObj[47] and UI child "-31" under RoomUIObj[47].
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[47].transform.Find("B").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[47].transform.Find("-31").gameObject.SetActive(true);
	}



	//林檎
	public void PushApple(string n){

		// Handles a click on apple n, given as a child name "0" to "10" under RoomObj[2]. It only
		// works while item 2 is held.
		if(!LinkGuiManager.isMove){
			return;
		}

		if(LinkItemBox.ItemFlag[2] != 1){
			return;
		}

		int num = int.Parse(n);
		int applecount = 0;

		// Counts the shown apples by looking up children named "0" through "10", so all eleven
		// must exist.
		for(int i = 0; i < 11; i++){
			if(LinkGuiManager.RoomObj[2].transform.Find(i.ToString()).gameObject.activeSelf){
				applecount++;
			}
		}

		// Shows or hides apple n. Showing is allowed only while fewer than six are shown, so with
		// six shown a click on a hidden apple changes nothing.
		if(LinkGuiManager.RoomObj[2].transform.Find(n).gameObject.activeSelf ==false){
			if(applecount < 6){
				LinkGuiManager.RoomObj[2].transform.Find(n).gameObject.SetActive(true);
				applecount++;
			}
		}else{
			LinkGuiManager.RoomObj[2].transform.Find(n).gameObject.SetActive(false);
			applecount--;
		}

		// Finds the item box slot holding item 2. If no slot matches, itembox stays 0.
		int itembox = 0;
		for(int i=0; i < LinkItemBox.BoxItemNum.Length; i++){
			if(LinkItemBox.BoxItemNum[i] == 2){
				itembox = i;
				break;
			}
		}

		// The item icon is swapped to match how many apples are shown, so AppleItemSprite needs
		// entries 0 to 6.
		LinkItemBox.ItemBoxObj[itembox].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = LinkItemBox.AppleItemSprite[applecount];


		// Solved when exactly the apples 0, 3, 4, 6, 8 and 10 are shown. Because of the cap of
		// six, no other apple can be shown at the same time. Success spends item 2 and calls
		// SetChangeRoom(10).
		if(applecount == 6){
			if(LinkGuiManager.RoomObj[2].transform.Find("0").gameObject.activeSelf &&
			   LinkGuiManager.RoomObj[2].transform.Find("3").gameObject.activeSelf &&
			   LinkGuiManager.RoomObj[2].transform.Find("4").gameObject.activeSelf &&
			   LinkGuiManager.RoomObj[2].transform.Find("6").gameObject.activeSelf &&
			   LinkGuiManager.RoomObj[2].transform.Find("8").gameObject.activeSelf &&
			   LinkGuiManager.RoomObj[2].transform.Find("10").gameObject.activeSelf
			){
				LinkItemBox.DelItemBox(2);
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom(10);
				PushPuzzleOkOpenSound();
			}else{
				PushPuzzleButtonSound();
			}
		}else{
			PushPuzzleButtonSound();
		}



	}

	public void PushAppleButton(int a){

		if(!LinkGuiManager.isMove){
			return;
		}

		// Second apple puzzle, on the AppleButtonImage grid. It only works while item 22 is held.
		if(LinkItemBox.ItemFlag[22] != 1){
			return;
		}

		int applecount = 0;

		// Steps the clicked apple's sprite by parsing its name, wrapping at the sprite count.
		int num = int.Parse(AppleButtonImage[a].GetComponent<Image>().sprite.name);
		num = num + 1;
		if(num > AppleButtonSprite.Length -1){
			num = 0;
		}
		AppleButtonImage[a].GetComponent<Image>().sprite = AppleButtonSprite[num];

		// Counts images whose sprite is named "1", the selected state, after the step.
		for(int i = 0; i < AppleButtonImage.Length; i++){
			if(AppleButtonImage[i].GetComponent<Image>().sprite.name == "1"){
				applecount++;
			}
		}

		// Caps selection at six. A seventh selection is put back to sprite 0 and the count is
		// lowered. For example, with six selected, turning a seventh to "1" leaves the count at 6
		// again, as long as sprite 0 is not named "1".
		if(applecount == 7){
			AppleButtonImage[a].GetComponent<Image>().sprite = AppleButtonSprite[0];
			applecount--;
		}

		int itembox = 0;
		for(int i=0; i < LinkItemBox.BoxItemNum.Length; i++){
			if(LinkItemBox.BoxItemNum[i] == 22){
				itembox = i;
				break;
			}
		}

		// The held item's icon tracks the selected count in the same way as in PushApple.
		LinkItemBox.ItemBoxObj[itembox].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = LinkItemBox.AppleItemSprite[applecount];

		// Answer: entries 0, 1, 2, 3, 7 and 9 selected and the rest unselected, exactly six, which
		// fits the cap.
		if(
		AppleButtonImage[0].GetComponent<Image>().sprite.name == "1" &&
		AppleButtonImage[1].GetComponent<Image>().sprite.name == "1" &&
		AppleButtonImage[2].GetComponent<Image>().sprite.name == "1" &&
		AppleButtonImage[3].GetComponent<Image>().sprite.name == "1" &&
		AppleButtonImage[4].GetComponent<Image>().sprite.name == "0" &&
		AppleButtonImage[5].GetComponent<Image>().sprite.name == "0" &&
		AppleButtonImage[6].GetComponent<Image>().sprite.name == "0" &&
		AppleButtonImage[7].GetComponent<Image>().sprite.name == "1" &&
		AppleButtonImage[8].GetComponent<Image>().sprite.name == "0" &&
		AppleButtonImage[9].GetComponent<Image>().sprite.name == "1" &&
		AppleButtonImage[10].GetComponent<Image>().sprite.name == "0" &&
		AppleButtonImage[11].GetComponent<Image>().sprite.name == "0"
		){

			// Disables every apple button before the reveal coroutine runs, so the pattern cannot
			// be changed while it runs.
			for(int i=0; i < AppleButtonImage.Length; i++){
				AppleButtonImage[i].GetComponent<Button>().enabled = false;
			}

			StartCoroutine(CoPushAppleButton());
		}



	}

	/// <summary>
	/// Holds the lock for about two seconds. At 0.5s it plays effect 6 at EffPosObj child "54". At
	/// 1s it hides all apple buttons. At 2s it plays effect 7, spends item 22 and reveals "B" and
	/// UI "-63" under room 54.
	/// </summary>
	private IEnumerator CoPushAppleButton(){
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		LinkChangeRoom.SetEff(LinkGuiManager.EffPosObj.transform.Find("54").gameObject, 6);
		yield return new WaitForSeconds(0.5f);

		for(int i=0; i < AppleButtonImage.Length; i++){
			AppleButtonImage[i].gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(1f);
		LinkChangeRoom.SetEff(LinkGuiManager.EffPosObj.transform.Find("54").gameObject, 7);

			LinkItemBox.DelItemBox(22);
			// Unlike the other puzzles, which pass their number to SetChangeRoom, this one sets
			// NazoFlag[62] directly and also passes 62 and 1 to PlayerPrefsSetInt.
			LinkChangeRoom.NazoFlag[62] = 1;
			LinkChangeRoom.PlayerPrefsSetInt(62, 1);
			LinkGuiManager.RoomObj[54].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[54].transform.Find("-63").gameObject.SetActive(true);

		LinkGuiManager.isMove = true;


	}


	//十六篋
	public void PushJyuroku(){

		// Simple overlay. Opening takes the lock and PushJyurokuButton closes the overlay and
		// releases it.
		if(!LinkGuiManager.isMove){
			return;
		}

		LinkGuiManager.isMove = false;
		JyurokuButtonObj.SetActive(true);
	}

	public void PushJyurokuButton(){
		JyurokuButtonObj.SetActive(false);
		LinkGuiManager.isMove = true;
	}


	//本ダイヤル
	public void PushBookKeyButton(){

		// Opens the BookKey dial overlay. It is refused after a correct answer, because the
		// correct answer activates "B" under RoomObj[7].
		if(!LinkGuiManager.isMove){
			return;
		}

		if(LinkGuiManager.RoomObj[7].transform.Find("B").gameObject.activeSelf){
			return;
		}

		PushPuzzleOpenSound();

		// Hides UI child "0" of room 7 while the overlay is up. PushBatuButton and the correct
		// answer both show it again.
		LinkGuiManager.RoomUIObj[7].transform.Find("0").gameObject.SetActive(false);

		BookKeyObj.SetActive(true);
		LinkGuiManager.isMove = false;
	}

	public void PushBatuButton(){
		BookKeyObj.SetActive(false);
		LinkGuiManager.isMove = true;
		LinkGuiManager.RoomUIObj[7].transform.Find("0").gameObject.SetActive(true);
	}

	/// <summary>
	/// No lock check here, because the dials are only reachable while the overlay holds the lock.
	/// Each press steps one digit, 0 to 9, with wraparound.
	/// </summary>
	public void PushBookKeyDialButton(int a){
		PushPuzzleButtonSound();

		int num = int.Parse(BookKeyDialImage[a].sprite.name);
		num = num + 1;
		if(num > 9){
			num = 0;
		}
		BookKeyDialImage[a].sprite = BookKeyDialSprite[num];
	}

	public void PushBookKeyOKButton(){
		// Combination 5, 4, 2. A correct answer closes the overlay, releases the lock, marks the
		// room with "B", and calls SetChangeRoom(5).
		if(BookKeyDialImage[0].sprite.name == "5" && BookKeyDialImage[1].sprite.name == "4" && BookKeyDialImage[2].sprite.name == "2" ){
			BookKeyObj.SetActive(false);
			LinkGuiManager.isMove = true;
			LinkGuiManager.RoomObj[7].transform.Find("B").gameObject.SetActive(true);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(5);
			PushPuzzleOkOpenSound();

			LinkGuiManager.RoomUIObj[7].transform.Find("0").gameObject.SetActive(true);
		}else{
			PushPuzzleOkSound();
		}
	}


	//時計
	public void PushTKBatuButton(){
		TKObj.SetActive(false);
		LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Opens the TK dial overlay. It is refused while the lock is taken or once "B" under
	/// RoomObj[2] is active.
	/// </summary>
	public void PushTKButton(){

		if(!LinkGuiManager.isMove){
			return;
		}

		if(LinkGuiManager.RoomObj[2].transform.Find("B").gameObject.activeSelf){
			return;
		}

		TKObj.SetActive(true);
		LinkGuiManager.isMove = false;
	}

	public void PushTKDialButton(int a){
		// Same parse-and-wrap step as the other digit dials, and it needs sprites named "0" to
		// "9".
		int num = int.Parse(TKDialImage[a].sprite.name);
		num = num + 1;
		if(num > 9){
			num = 0;
		}
		TKDialImage[a].sprite = TKlSprite[num];
	}

	public void PushTKOKButton(){
		// Combination 4, 1, 5. A wrong answer does nothing, with no sound. A correct one closes
		// the overlay, releases the lock and calls SetChangeRoom(3).
		if(TKDialImage[0].sprite.name == "4" && TKDialImage[1].sprite.name == "1" && TKDialImage[2].sprite.name == "5" ){
		TKObj.SetActive(false);
		LinkGuiManager.isMove = true;
		LinkChangeRoom.SetChangeRoom(3);
		}
	}


	//タチヒロ
	public void PushTokeiHint(){

		// Shows the hint overlay while holding the lock. PushTokeiHintButton hides it and releases
		// the lock.
		if(!LinkGuiManager.isMove){
			return;
		}

		LinkGuiManager.isMove = false;
		TokeiHintObj.SetActive(true);
	}

	public void PushTokeiHintButton(){
		TokeiHintObj.SetActive(false);
		LinkGuiManager.isMove = true;
	}

}
