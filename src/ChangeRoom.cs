/*
 * Stores puzzle progress as an integer array of 115 slots and keeps each slot in PlayerPrefs under
 * two keys, "NazoFlag"+index and "NazoFlagBak"+index. It uses that array to switch named scene
 * children on and off. Start picks a load mode from the "ResetData" key, restores the tap, hint
 * and time counters into GuiManager and HintScript, then calls RoomChange once before showing the
 * start room. Puzzle steps enter through SetChangeRoom, which stores a value and replays
 * RoomChange over every slot. The Check helpers and coroutines test groups of active children,
 * play timed sequences with LinkGuiManager.isMove held false, and persist their results through
 * PlayerPrefsSetInt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Scene objects are reached only through LinkGuiManager.RoomObj and RoomUIObj by array index and
/// child name, so both arrays need at least 57 entries here. Transform.Find returns null for a
/// missing name, and the following .gameObject then throws NullReferenceException. Renaming a child
/// in the scene therefore breaks every call that looks it up.
/// </summary>
public class ChangeRoom : MonoBehaviour
{

	public GuiManager LinkGuiManager;//UI管理スクリプト
	public TextController LinkTextController;//文章表示スクリプト
	public ItemBox LinkItemBox;//アイテムボックス表示スクリプト
	public SoundScript LinkSoundScript;//音管理スクリプト
	public HintScript LinkHintScript;//ヒント表示スクリプト

	/// <summary>
	/// SetChangeRoom writes this value as it stands, and nothing here resets it afterwards. Any
	/// value other than 1 must be in this field before SetChangeRoom runs. Slot 24 uses 2, and
	/// slots 27, 29, 31, 33 and 35 use 1 to 5 to pick a pod child.
	/// </summary>
	public int RoomChangeNum = 1;//部屋変更かどうか

	/// <summary>
	/// Start assigns a new array here, so any values set in the Inspector are replaced before
	/// RoomChange first reads them.
	/// </summary>
	public int[] NazoFlag; //部屋の状況保存用

	/// <summary>
	/// SetEffect moves effect positions toward this object's position by the fraction given in its
	/// shindo argument.
	/// </summary>
	public GameObject CanvasCameraObj; //画面ぶれ用

	// Use this for initialization
	void Start()
	{

		// Slot 0 holds the current room number (CoWarpZone writes the room index there); slots 1
		// to 114 are puzzle flags. Every index passed to PlayerPrefsSetInt or SetChangeRoom must be
		// below this length.
		NazoFlag = new int[115];

		//データ保存のロード
		int ResetData = PlayerPrefs.GetInt("ResetData", 0);

		//０だとロード
		//１だと最初の状態になる
		//-１だとデバッグ状態

		if (ResetData == 1)
		{//１だと最初の状態になる
			// Both the primary and the backup key are zeroed for all 115 slots, including slot 0.
			// NazoFlag is already all zeros from its allocation, so memory and storage agree. This
			// branch does not change the "ResetData" key itself.
			for (int Loop = 0; Loop < NazoFlag.Length; Loop++)
			{//部屋データを消す
				PlayerPrefs.SetInt("NazoFlag" + Loop, 0);
				PlayerPrefs.SetInt("NazoFlagBak" + Loop, 0);
			}

			// Only the stored counters are zeroed here. TapCount, HintCount and TimeCount keep
			// their current in-memory values, and those values are what get displayed further
			// down.
			PlayerPrefs.SetInt("HintCount", 0);
			PlayerPrefs.SetInt("HintCountBak", 0);
			PlayerPrefs.SetInt("TapCount", 0);
			PlayerPrefs.SetInt("TapCountBak", 0);
			PlayerPrefs.SetFloat("TimeCount", 0f);
			PlayerPrefs.SetFloat("TimeCountBak", 0f);
		}
		else if (ResetData == -1)
		{//-１だとデバッグ状態
			// Each slot is loaded from the "DebugNazoFlag" key and then written over both normal
			// keys. A later launch in normal mode therefore starts from this debug snapshot.
			for (int Loop = 0; Loop < NazoFlag.Length; Loop++)
			{//デバッグ状態をロードする
				NazoFlag[Loop] = PlayerPrefs.GetInt("DebugNazoFlag" + Loop, 0);
				PlayerPrefs.SetInt("NazoFlag" + Loop, NazoFlag[Loop]);
				PlayerPrefs.SetInt("NazoFlagBak" + Loop, NazoFlag[Loop]);
			}
			// Each counter is read from its Debug key, and the Debug backup key is used only when
			// the first read gives zero.
			LinkGuiManager.TapCount = PlayerPrefs.GetInt("DebugTapCount", 0);

			// A zero counter is treated as missing, so the backup is read. After a reset both keys
			// hold zero, so the result is still 0.
			if (LinkGuiManager.TapCount == 0)
			{
				LinkGuiManager.TapCount = PlayerPrefs.GetInt("DebugTapCountBak", 0);
			}

			LinkHintScript.HintCount = PlayerPrefs.GetInt("DebugHintCount", 0);

			if (LinkHintScript.HintCount == 0)
			{
				LinkHintScript.HintCount = PlayerPrefs.GetInt("DebugHintCountBak", 0);
			}

			LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("DebugTimeCount", 0f);

			if (LinkGuiManager.TimeCount == 0f)
			{
				LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("DebugTimeCountBak", 0f);
			}


			// The restored counters go to both the normal and the backup keys, matching the
			// pairing used by the normal-mode load.
			PlayerPrefs.SetInt("HintCount", LinkHintScript.HintCount);
			PlayerPrefs.SetInt("HintCountBak", LinkHintScript.HintCount);
			PlayerPrefs.SetInt("TapCount", LinkGuiManager.TapCount);
			PlayerPrefs.SetInt("TapCountBak", LinkGuiManager.TapCount);
			PlayerPrefs.SetFloat("TimeCount", LinkGuiManager.TimeCount);
			PlayerPrefs.SetFloat("TimeCountBak", LinkGuiManager.TimeCount);

		}
		else
		{
			// Normal load reads the primary key for each slot and consults the backup only when
			// the primary gives 0. For example, primary 0 with backup 1 restores 1. This is why
			// every write must update both keys. A slot cleared in only the primary key would come
			// back from its stale backup on the next launch.
			for (int Loop = 0; Loop < NazoFlag.Length; Loop++)
			{
				NazoFlag[Loop] = PlayerPrefs.GetInt("NazoFlag" + Loop, 0);

				//メモリが吹き飛んだ時、バックアップから戻す
				if (NazoFlag[Loop] == 0)
				{
					NazoFlag[Loop] = PlayerPrefs.GetInt("NazoFlagBak" + Loop, 0);
				}
			}

			// The tap counter follows the same fallback as the slots: a zero primary value is
			// replaced by the backup value.
			LinkGuiManager.TapCount = PlayerPrefs.GetInt("TapCount", 0);

			if (LinkGuiManager.TapCount == 0)
			{
				LinkGuiManager.TapCount = PlayerPrefs.GetInt("TapCountBak", 0);
			}


			// The hint counter uses the same primary-then-backup rule.
			LinkHintScript.HintCount = PlayerPrefs.GetInt("HintCount", 0);

			if (LinkHintScript.HintCount == 0)
			{
				LinkHintScript.HintCount = PlayerPrefs.GetInt("HintCountBak", 0);
			}

			// The float time counter is compared with exactly 0f, so any nonzero stored time is
			// kept as it is.
			LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("TimeCount", 0f);

			if (LinkGuiManager.TimeCount == 0f)
			{
				LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("TimeCountBak", 0f);
			}
		}

		// The counters are shown after every load mode, including reset mode, where the in-memory
		// values are not touched.
		LinkHintScript.HintText.text = "Hint : " + LinkHintScript.HintCount.ToString();
		LinkGuiManager.TapText.text = "Tap : " + LinkGuiManager.TapCount.ToString();
		// Formatting the time value is left to SetTimeText.
		LinkGuiManager.SetTimeText(LinkGuiManager.TimeCount);

		// This must come after NazoFlag is filled, so the scene matches the restored slots before
		// the start screen appears.
		RoomChange();//部屋を更新する

		LinkGuiManager.SetStartRoom();//スタート画面を表示する
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Works like PlayerPrefsSetInt but takes its value from RoomChangeNum, then redraws through
	/// RoomChange. RoomChange replays every slot, not only f, so one call can also retrigger other
	/// branches whose slots are still set.
	/// </summary>
	public void SetChangeRoom(int f)
	{
		// f must be 1 to 114. Index 0 is the room number and would be overwritten with
		// RoomChangeNum.
		NazoFlag[f] = RoomChangeNum;
		PlayerPrefs.SetInt("NazoFlag" + f, NazoFlag[f]);
		PlayerPrefs.SetInt("NazoFlagBak" + f, NazoFlag[f]);
		RoomChange();
	}

	/// <summary>
	/// Visits slots 1 to 67 in ascending order and only acts on slots whose test passes. A slot at
	/// 0 changes nothing, so objects stay as earlier calls left them. Later branches override
	/// earlier ones. For example, slot 1 shows RoomObj[3] "G" and slot 2 hides it, so with both set
	/// it ends hidden. Branches that take items clear their own slot so that they act only once.
	/// </summary>
	void RoomChange()
	{
		//コロンに電池はめた

		//電池と通信線手に入れてる

		if (NazoFlag[1] == 1)
		{
			// Slot 1 shows two objects in room 6 and UI "-2" in room 3, then further objects in
			// rooms 6 and 3 and UI "-2" in room 6.
			LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[3].transform.Find("-2").gameObject.SetActive(true);

			//古い電池置いた

			LinkGuiManager.RoomObj[6].transform.Find("F").gameObject.SetActive(true);

			//古い電池持ってる

			LinkGuiManager.RoomObj[3].transform.Find("G").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[6].transform.Find("-2").gameObject.SetActive(true);
		}

		// Slot 2 undoes part of slot 1. It hides "G" in room 3, "F" in room 6 and both "-2" UIs,
		// and shows the "4" UIs and the fitted objects. This relies on running after slot 1.
		if (NazoFlag[2] == 1)
		{

			//古い電池はめた

			LinkGuiManager.RoomObj[3].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("G").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[3].transform.Find("-2").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[3].transform.Find("4").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[6].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[6].transform.Find("G").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[6].transform.Find("-2").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[6].transform.Find("4").gameObject.SetActive(true);
		}

		// Slot 3 shows "B" in room 2 and hides its "-3" UI so the action cannot be repeated.
		if (NazoFlag[3] == 1)
		{
			//通信線置いた

			LinkGuiManager.RoomObj[2].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("-3").gameObject.SetActive(false);
		}


		// Slot 4 swaps room 1's "-4" UI for "12" and shows "B".
		if (NazoFlag[4] == 1)
		{
			//通信線はめた

			LinkGuiManager.RoomObj[1].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[1].transform.Find("-4").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[1].transform.Find("12").gameObject.SetActive(true);
		}

		// Slot 5 shows "B" in both rooms 7 and 0, so each view of the same object stays in step.
		if (NazoFlag[5] == 1)
		{
			//光ファイバー置いた
			LinkGuiManager.RoomObj[7].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[0].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[7].transform.Find("9").gameObject.SetActive(true);
		}

		// Slot 6 hides eight children of room 1 and shows "G", "H" and UI "-7". Slot 7 then hides
		// "G", "H" and "-7" and shows "I". With both set, only "I" and UI "10" remain from this
		// pair.
		if (NazoFlag[6] == 1)
		{
			//オブマートはめた

			LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.SetActive(false);


			//光ファイバー持ってる
			LinkGuiManager.RoomObj[1].transform.Find("G").gameObject.SetActive(true);

			//時空の種持ってる
			LinkGuiManager.RoomObj[1].transform.Find("H").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[1].transform.Find("-7").gameObject.SetActive(true);
		}

		if (NazoFlag[7] == 1)
		{
			LinkGuiManager.RoomObj[1].transform.Find("G").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("H").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("I").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[1].transform.Find("-7").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[1].transform.Find("10").gameObject.SetActive(true);

		}

		// Slot 8 is also read by ChechHouseki, which shows room 31's "-8" UI only while this slot
		// is still 0.
		if (NazoFlag[8] == 1)
		{
			//湾曲モジュール置いた（オブマ持ってない）
			LinkGuiManager.RoomObj[4].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[4].transform.Find("-8").gameObject.SetActive(false);
		}

		// Slot 9 mirrors "C" into rooms 7 and 0 and removes the "-9" UI from room 7.
		if (NazoFlag[9] == 1)
		{
			//よくわからない文字置いた（検査完了、湾曲欠損表示中、通信異常）
			LinkGuiManager.RoomObj[7].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[0].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[7].transform.Find("-9").gameObject.SetActive(false);
		}

		// Slot 10 forces a fixed on/off pattern on room 2 children "0" to "10". It overrides
		// whatever pattern was showing before this branch ran.
		if (NazoFlag[10] == 1)
		{
			//地語ライブラリ置いた

			LinkGuiManager.RoomObj[2].transform.Find("0").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("1").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[2].transform.Find("2").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[2].transform.Find("3").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("4").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("5").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[2].transform.Find("6").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("7").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[2].transform.Find("8").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("9").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[2].transform.Find("10").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("-11").gameObject.SetActive(true);
		}

		// Slots 10, 11, 14 and 20 form a chain in room 2. "D" with "-11" becomes "F" with "-14",
		// then "I" with "-20", then "E". Each step hides what the previous step showed, so the
		// ascending order of the branches decides the final view.
		if (NazoFlag[11] == 1)
		{
			LinkGuiManager.RoomObj[2].transform.Find("D").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[2].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("-11").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[2].transform.Find("-14").gameObject.SetActive(true);

		}

		// Slots 12, 13 and 26 form a chain in room 1. Slot 12 hides four children and shows "N"
		// with "-13". Slot 13 turns that into "O" with "-26", and slot 26 turns it into "S".
		if (NazoFlag[12] == 1)
		{
			LinkGuiManager.RoomObj[1].transform.Find("N").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[1].transform.Find("-13").gameObject.SetActive(true);
		}

		if (NazoFlag[13] == 1)
		{
			LinkGuiManager.RoomObj[1].transform.Find("N").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("O").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[1].transform.Find("-13").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[1].transform.Find("-26").gameObject.SetActive(true);

		}

		if (NazoFlag[14] == 1)
		{
			//地語通訳装置はめた

			LinkGuiManager.RoomObj[2].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[2].transform.Find("I").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("-14").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[2].transform.Find("-20").gameObject.SetActive(true);
		}

		// Slots 15, 16 and 17 step rooms 0 and 7 together through "D", "E" and "F". Slot 15 also
		// shows "B" in room 9. The UI moves from "-15" to "-16" to "-17", and slot 17 hides "-17".
		if (NazoFlag[15] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[7].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[7].transform.Find("-15").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[7].transform.Find("-16").gameObject.SetActive(true);
		}

		if (NazoFlag[16] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("D").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[7].transform.Find("D").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[7].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[7].transform.Find("-16").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[7].transform.Find("-17").gameObject.SetActive(true);
		}

		if (NazoFlag[17] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("E").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[7].transform.Find("E").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[7].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[7].transform.Find("-17").gameObject.SetActive(false);

		}

		// Slots 18 and 19 each only show one extra child in room 2 and have no UI side effects.
		if (NazoFlag[18] == 1)
		{
			LinkGuiManager.RoomObj[2].transform.Find("G").gameObject.SetActive(true);
		}

		if (NazoFlag[19] == 1)
		{
			LinkGuiManager.RoomObj[2].transform.Find("H").gameObject.SetActive(true);
		}

		// Slot 20 is the last step of the room 2 chain and hides "I", which slot 14 showed.
		if (NazoFlag[20] == 1)
		{
			LinkGuiManager.RoomObj[2].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("I").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[2].transform.Find("-20").gameObject.SetActive(false);
		}

		// Slots 21 and 22 step room 10 from "B" to "C" and room 1 from "P" to "Q". The UI moves
		// from "-21" to "-22", and then "-22" is hidden.
		if (NazoFlag[21] == 1)
		{
			//スイカ水晶照らした
			LinkGuiManager.RoomObj[10].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[1].transform.Find("P").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[10].transform.Find("-21").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[10].transform.Find("-22").gameObject.SetActive(true);
		}

		if (NazoFlag[22] == 1)
		{
			LinkGuiManager.RoomObj[10].transform.Find("B").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[10].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[1].transform.Find("P").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("Q").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[10].transform.Find("-22").gameObject.SetActive(false);
		}

		// Slot 23 is independent of slots 21 and 22 and shows "D" in room 10 and "R" in room 1.
		if (NazoFlag[23] == 1)
		{
			LinkGuiManager.RoomObj[10].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[1].transform.Find("R").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[10].transform.Find("-23").gameObject.SetActive(false);
		}

		// Value 1 starts the coin drop. It hides the shadow quad, shows "Pos", removes "-24" and
		// restarts the "ZZCoin" clip from normalized time 0. CoCoinOtoshi then moves "Pos" and
		// stores 2 when it is done.
		if (NazoFlag[24] == 1)
		{
			//コイン落とした

			LinkGuiManager.RoomObj[3].transform.Find("ZZCoin/KageQuad").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[3].transform.Find("-24").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[3].transform.Find("ZZCoin").gameObject.GetComponent<Animator>().Play("ZZCoin", -1, 0f);

			//コインを引くアニメーション

			StartCoroutine(CoCoinOtoshi());
		}

		// Value 2 reproduces the end state that CoCoinOtoshi sets, so after a reload the coin
		// appears in its resting place without replaying the drop.
		if (NazoFlag[24] == 2)
		{
			//コインを引くアニメーション
			LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[3].transform.Find("ZZCoin").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[3].transform.Find("-24").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[3].transform.Find("Pos2").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("ZZCoin2").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[3].transform.Find("-25").gameObject.SetActive(true);

		}

		// Slot 25 runs after the value-2 branch of slot 24, so it wins and hides "Pos2", "ZZCoin2"
		// and UI "-25".
		if (NazoFlag[25] == 1)
		{
			//水槽に落ちた後

			LinkGuiManager.RoomUIObj[3].transform.Find("-25").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[3].transform.Find("Pos2").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[3].transform.Find("ZZCoin2").gameObject.SetActive(false);
		}

		if (NazoFlag[26] == 1)
		{
			//虹台上った

			LinkGuiManager.RoomUIObj[1].transform.Find("-26").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("O").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("S").gameObject.SetActive(true);
		}

		// The value 1 to 5 picks which of "J", "K", "L", "M", "N" to show. The same child is shown
		// in room 11 and room 3. For example, 2 shows "K" in both. Any other positive value shows
		// none but still swaps UI "-27" for "-28" and calls CheckDoll.
		if (NazoFlag[27] > 0)
		{
			//宇宙人治療完了

			if (NazoFlag[27] == 1)
			{
				LinkGuiManager.RoomObj[11].transform.Find("J").gameObject.SetActive(true);
			}
			if (NazoFlag[27] == 2)
			{
				LinkGuiManager.RoomObj[11].transform.Find("K").gameObject.SetActive(true);
			}
			if (NazoFlag[27] == 3)
			{
				LinkGuiManager.RoomObj[11].transform.Find("L").gameObject.SetActive(true);
			}
			if (NazoFlag[27] == 4)
			{
				LinkGuiManager.RoomObj[11].transform.Find("M").gameObject.SetActive(true);
			}
			if (NazoFlag[27] == 5)
			{
				LinkGuiManager.RoomObj[11].transform.Find("N").gameObject.SetActive(true);
			}

			if (NazoFlag[27] == 1)
			{
				LinkGuiManager.RoomObj[3].transform.Find("J").gameObject.SetActive(true);
			}
			if (NazoFlag[27] == 2)
			{
				LinkGuiManager.RoomObj[3].transform.Find("K").gameObject.SetActive(true);
			}
			if (NazoFlag[27] == 3)
			{
				LinkGuiManager.RoomObj[3].transform.Find("L").gameObject.SetActive(true);
			}
			if (NazoFlag[27] == 4)
			{
				LinkGuiManager.RoomObj[3].transform.Find("M").gameObject.SetActive(true);
			}
			if (NazoFlag[27] == 5)
			{
				LinkGuiManager.RoomObj[3].transform.Find("N").gameObject.SetActive(true);
			}


			LinkGuiManager.RoomUIObj[11].transform.Find("-27").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[11].transform.Find("-28").gameObject.SetActive(true);
			// Each of the five pod branches ends with this call, and CheckDoll acts only once all
			// five target children are active. Slots 27 to 35 are processed in order, so the last
			// call in a pass sees every pod set so far.
			CheckDoll(); //全部のボタンを上げてるか

		}

		// Slot 28 takes the pod's contents. ItemNum stays 8 when none of "K" to "N" is active, for
		// example while "J" shows. The checks run K, L, M, N, so the last active one wins. For
		// example, "M" active gives 13. On success the pod is emptied and slot 27 is cleared. Slot
		// 28 is cleared in both outcomes so the take runs once per request.
		if (NazoFlag[28] == 1)
		{
			//宇宙人治療取った

			if (LinkItemBox.CheckItemBoxEmpty())
			{
				//空き容量がある場合

				int ItemNum = 8; //8だと宇宙人治療

				//選んだ宇宙人治療の数字によって取得してた宇宙人治療を変える

				if (LinkGuiManager.RoomObj[11].transform.Find("K").gameObject.activeSelf)
				{
					ItemNum = 11;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("L").gameObject.activeSelf)
				{
					ItemNum = 12;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("M").gameObject.activeSelf)
				{
					ItemNum = 13;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("N").gameObject.activeSelf)
				{
					ItemNum = 14;
				}

				LinkItemBox.SetItemReturn(ItemNum);

				LinkGuiManager.RoomObj[11].transform.Find("J").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("K").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("L").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("M").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("N").gameObject.SetActive(false);

				LinkGuiManager.RoomObj[3].transform.Find("J").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("K").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("L").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("M").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("N").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-28").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-27").gameObject.SetActive(true);

				// Clearing slot 27 in both memory and storage stops the pod branch from showing
				// the child again on the next pass or after a reload.
				PlayerPrefsSetInt(27, 0);

			}
			else
			{
				//アイテムボックスがいっぱいの時の表示

				LinkGuiManager.ItemBoxFulObj.SetActive(true);
				// Input stays locked here; this method does not set isMove back to true.
				LinkGuiManager.isMove = false;
			}

			// Without this reset, every later RoomChange would repeat the take attempt.
			PlayerPrefsSetInt(28, 0);

		}

		// Same pattern as slot 27 for the children suffixed " (1)", with UI "-29" and "-30".
		if (NazoFlag[29] > 0)
		{
			//宇宙人治療完了

			if (NazoFlag[29] == 1)
			{
				LinkGuiManager.RoomObj[11].transform.Find("J (1)").gameObject.SetActive(true);
			}
			if (NazoFlag[29] == 2)
			{
				LinkGuiManager.RoomObj[11].transform.Find("K (1)").gameObject.SetActive(true);
			}
			if (NazoFlag[29] == 3)
			{
				LinkGuiManager.RoomObj[11].transform.Find("L (1)").gameObject.SetActive(true);
			}
			if (NazoFlag[29] == 4)
			{
				LinkGuiManager.RoomObj[11].transform.Find("M (1)").gameObject.SetActive(true);
			}
			if (NazoFlag[29] == 5)
			{
				LinkGuiManager.RoomObj[11].transform.Find("N (1)").gameObject.SetActive(true);
			}

			if (NazoFlag[29] == 1)
			{
				LinkGuiManager.RoomObj[3].transform.Find("J (1)").gameObject.SetActive(true);
			}
			if (NazoFlag[29] == 2)
			{
				LinkGuiManager.RoomObj[3].transform.Find("K (1)").gameObject.SetActive(true);
			}
			if (NazoFlag[29] == 3)
			{
				LinkGuiManager.RoomObj[3].transform.Find("L (1)").gameObject.SetActive(true);
			}
			if (NazoFlag[29] == 4)
			{
				LinkGuiManager.RoomObj[3].transform.Find("M (1)").gameObject.SetActive(true);
			}
			if (NazoFlag[29] == 5)
			{
				LinkGuiManager.RoomObj[3].transform.Find("N (1)").gameObject.SetActive(true);
			}

			LinkGuiManager.RoomUIObj[11].transform.Find("-29").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[11].transform.Find("-30").gameObject.SetActive(true);
			CheckDoll(); //全部のボタンを上げてるか

		}

		// Same take logic as slot 28, applied to the " (1)" children. It clears slots 29 and 30.
		if (NazoFlag[30] == 1)
		{
			//宇宙人治療取った

			if (LinkItemBox.CheckItemBoxEmpty())
			{
				//空き容量がある場合

				int ItemNum = 8; //8だと宇宙人治療

				//選んだ宇宙人治療の数字によって取得してた宇宙人治療を変える

				if (LinkGuiManager.RoomObj[11].transform.Find("K (1)").gameObject.activeSelf)
				{
					ItemNum = 11;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("L (1)").gameObject.activeSelf)
				{
					ItemNum = 12;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("M (1)").gameObject.activeSelf)
				{
					ItemNum = 13;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("N (1)").gameObject.activeSelf)
				{
					ItemNum = 14;
				}

				LinkItemBox.SetItemReturn(ItemNum);

				LinkGuiManager.RoomObj[11].transform.Find("J (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("K (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("L (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("M (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("N (1)").gameObject.SetActive(false);

				LinkGuiManager.RoomObj[3].transform.Find("J (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("K (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("L (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("M (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("N (1)").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-30").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-29").gameObject.SetActive(true);

				PlayerPrefsSetInt(29, 0);

			}
			else
			{
				//アイテムボックスがいっぱいの時の表示

				LinkGuiManager.ItemBoxFulObj.SetActive(true);
				LinkGuiManager.isMove = false;
			}

			PlayerPrefsSetInt(30, 0);

		}

		// Same pattern as slot 27 for the children suffixed " (2)", with UI "-31" and "-32".
		if (NazoFlag[31] > 0)
		{
			//宇宙人治療完了

			if (NazoFlag[31] == 1)
			{
				LinkGuiManager.RoomObj[11].transform.Find("J (2)").gameObject.SetActive(true);
			}
			if (NazoFlag[31] == 2)
			{
				LinkGuiManager.RoomObj[11].transform.Find("K (2)").gameObject.SetActive(true);
			}
			if (NazoFlag[31] == 3)
			{
				LinkGuiManager.RoomObj[11].transform.Find("L (2)").gameObject.SetActive(true);
			}
			if (NazoFlag[31] == 4)
			{
				LinkGuiManager.RoomObj[11].transform.Find("M (2)").gameObject.SetActive(true);
			}
			if (NazoFlag[31] == 5)
			{
				LinkGuiManager.RoomObj[11].transform.Find("N (2)").gameObject.SetActive(true);
			}

			if (NazoFlag[31] == 1)
			{
				LinkGuiManager.RoomObj[3].transform.Find("J (2)").gameObject.SetActive(true);
			}
			if (NazoFlag[31] == 2)
			{
				LinkGuiManager.RoomObj[3].transform.Find("K (2)").gameObject.SetActive(true);
			}
			if (NazoFlag[31] == 3)
			{
				LinkGuiManager.RoomObj[3].transform.Find("L (2)").gameObject.SetActive(true);
			}
			if (NazoFlag[31] == 4)
			{
				LinkGuiManager.RoomObj[3].transform.Find("M (2)").gameObject.SetActive(true);
			}
			if (NazoFlag[31] == 5)
			{
				LinkGuiManager.RoomObj[3].transform.Find("N (2)").gameObject.SetActive(true);
			}

			LinkGuiManager.RoomUIObj[11].transform.Find("-31").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[11].transform.Find("-32").gameObject.SetActive(true);
			CheckDoll(); //全部のボタンを上げてるか

		}

		// Same take logic for the " (2)" children. It clears slots 31 and 32.
		if (NazoFlag[32] == 1)
		{
			//宇宙人治療取った

			if (LinkItemBox.CheckItemBoxEmpty())
			{
				//空き容量がある場合

				int ItemNum = 8; //8だと宇宙人治療

				//選んだ宇宙人治療の数字によって取得してた宇宙人治療を変える

				if (LinkGuiManager.RoomObj[11].transform.Find("K (2)").gameObject.activeSelf)
				{
					ItemNum = 11;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("L (2)").gameObject.activeSelf)
				{
					ItemNum = 12;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("M (2)").gameObject.activeSelf)
				{
					ItemNum = 13;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("N (2)").gameObject.activeSelf)
				{
					ItemNum = 14;
				}

				LinkItemBox.SetItemReturn(ItemNum);

				LinkGuiManager.RoomObj[11].transform.Find("J (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("K (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("L (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("M (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("N (2)").gameObject.SetActive(false);

				LinkGuiManager.RoomObj[3].transform.Find("J (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("K (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("L (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("M (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("N (2)").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-32").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-31").gameObject.SetActive(true);

				PlayerPrefsSetInt(31, 0);

			}
			else
			{
				//アイテムボックスがいっぱいの時の表示

				LinkGuiManager.ItemBoxFulObj.SetActive(true);
				LinkGuiManager.isMove = false;
			}

			PlayerPrefsSetInt(32, 0);

		}

		// Same pattern as slot 27 for the children suffixed " (3)", with UI "-33" and "-34".
		if (NazoFlag[33] > 0)
		{
			//宇宙人治療完了

			if (NazoFlag[33] == 1)
			{
				LinkGuiManager.RoomObj[11].transform.Find("J (3)").gameObject.SetActive(true);
			}
			if (NazoFlag[33] == 2)
			{
				LinkGuiManager.RoomObj[11].transform.Find("K (3)").gameObject.SetActive(true);
			}
			if (NazoFlag[33] == 3)
			{
				LinkGuiManager.RoomObj[11].transform.Find("L (3)").gameObject.SetActive(true);
			}
			if (NazoFlag[33] == 4)
			{
				LinkGuiManager.RoomObj[11].transform.Find("M (3)").gameObject.SetActive(true);
			}
			if (NazoFlag[33] == 5)
			{
				LinkGuiManager.RoomObj[11].transform.Find("N (3)").gameObject.SetActive(true);
			}

			if (NazoFlag[33] == 1)
			{
				LinkGuiManager.RoomObj[3].transform.Find("J (3)").gameObject.SetActive(true);
			}
			if (NazoFlag[33] == 2)
			{
				LinkGuiManager.RoomObj[3].transform.Find("K (3)").gameObject.SetActive(true);
			}
			if (NazoFlag[33] == 3)
			{
				LinkGuiManager.RoomObj[3].transform.Find("L (3)").gameObject.SetActive(true);
			}
			if (NazoFlag[33] == 4)
			{
				LinkGuiManager.RoomObj[3].transform.Find("M (3)").gameObject.SetActive(true);
			}
			if (NazoFlag[33] == 5)
			{
				LinkGuiManager.RoomObj[3].transform.Find("N (3)").gameObject.SetActive(true);
			}

			LinkGuiManager.RoomUIObj[11].transform.Find("-33").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[11].transform.Find("-34").gameObject.SetActive(true);
			CheckDoll(); //全部のボタンを上げてるか

		}

		// Same take logic for the " (3)" children. It clears slots 33 and 34.
		if (NazoFlag[34] == 1)
		{
			//宇宙人治療取った

			if (LinkItemBox.CheckItemBoxEmpty())
			{
				//空き容量がある場合

				int ItemNum = 8; //8だと宇宙人治療

				//選んだ宇宙人治療の数字によって取得してた宇宙人治療を変える

				if (LinkGuiManager.RoomObj[11].transform.Find("K (3)").gameObject.activeSelf)
				{
					ItemNum = 11;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("L (3)").gameObject.activeSelf)
				{
					ItemNum = 12;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("M (3)").gameObject.activeSelf)
				{
					ItemNum = 13;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("N (3)").gameObject.activeSelf)
				{
					ItemNum = 14;
				}

				LinkItemBox.SetItemReturn(ItemNum);

				LinkGuiManager.RoomObj[11].transform.Find("J (3)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("K (3)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("L (3)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("M (3)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("N (3)").gameObject.SetActive(false);

				LinkGuiManager.RoomObj[3].transform.Find("J (3)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("K (3)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("L (3)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("M (3)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("N (3)").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-34").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-33").gameObject.SetActive(true);

				PlayerPrefsSetInt(33, 0);

			}
			else
			{
				//アイテムボックスがいっぱいの時の表示

				LinkGuiManager.ItemBoxFulObj.SetActive(true);
				LinkGuiManager.isMove = false;
			}

			PlayerPrefsSetInt(34, 0);

		}

		// Same pattern as slot 27 for the children suffixed " (4)", with UI "-35" and "-36".
		if (NazoFlag[35] > 0)
		{
			//宇宙人治療完了

			if (NazoFlag[35] == 1)
			{
				LinkGuiManager.RoomObj[11].transform.Find("J (4)").gameObject.SetActive(true);
			}
			if (NazoFlag[35] == 2)
			{
				LinkGuiManager.RoomObj[11].transform.Find("K (4)").gameObject.SetActive(true);
			}
			if (NazoFlag[35] == 3)
			{
				LinkGuiManager.RoomObj[11].transform.Find("L (4)").gameObject.SetActive(true);
			}
			if (NazoFlag[35] == 4)
			{
				LinkGuiManager.RoomObj[11].transform.Find("M (4)").gameObject.SetActive(true);
			}
			if (NazoFlag[35] == 5)
			{
				LinkGuiManager.RoomObj[11].transform.Find("N (4)").gameObject.SetActive(true);
			}

			if (NazoFlag[35] == 1)
			{
				LinkGuiManager.RoomObj[3].transform.Find("J (4)").gameObject.SetActive(true);
			}
			if (NazoFlag[35] == 2)
			{
				LinkGuiManager.RoomObj[3].transform.Find("K (4)").gameObject.SetActive(true);
			}
			if (NazoFlag[35] == 3)
			{
				LinkGuiManager.RoomObj[3].transform.Find("L (4)").gameObject.SetActive(true);
			}
			if (NazoFlag[35] == 4)
			{
				LinkGuiManager.RoomObj[3].transform.Find("M (4)").gameObject.SetActive(true);
			}
			if (NazoFlag[35] == 5)
			{
				LinkGuiManager.RoomObj[3].transform.Find("N (4)").gameObject.SetActive(true);
			}

			LinkGuiManager.RoomUIObj[11].transform.Find("-35").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[11].transform.Find("-36").gameObject.SetActive(true);
			CheckDoll(); //全部のボタンを上げてるか

		}

		// Same take logic for the " (4)" children. It clears slots 35 and 36.
		if (NazoFlag[36] == 1)
		{
			//宇宙人治療取った

			if (LinkItemBox.CheckItemBoxEmpty())
			{
				//空き容量がある場合

				int ItemNum = 8; //8だと宇宙人治療

				//選んだ宇宙人治療の数字によって取得してた宇宙人治療を変える

				if (LinkGuiManager.RoomObj[11].transform.Find("K (4)").gameObject.activeSelf)
				{
					ItemNum = 11;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("L (4)").gameObject.activeSelf)
				{
					ItemNum = 12;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("M (4)").gameObject.activeSelf)
				{
					ItemNum = 13;
				}
				if (LinkGuiManager.RoomObj[11].transform.Find("N (4)").gameObject.activeSelf)
				{
					ItemNum = 14;
				}

				LinkItemBox.SetItemReturn(ItemNum);

				LinkGuiManager.RoomObj[11].transform.Find("J (4)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("K (4)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("L (4)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("M (4)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[11].transform.Find("N (4)").gameObject.SetActive(false);

				LinkGuiManager.RoomObj[3].transform.Find("J (4)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("K (4)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("L (4)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("M (4)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("N (4)").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-36").gameObject.SetActive(false);

				LinkGuiManager.RoomUIObj[11].transform.Find("-35").gameObject.SetActive(true);

				PlayerPrefsSetInt(35, 0);

			}
			else
			{
				//アイテムボックスがいっぱいの時の表示

				LinkGuiManager.ItemBoxFulObj.SetActive(true);
				LinkGuiManager.isMove = false;
			}

			PlayerPrefsSetInt(36, 0);

		}


		// Slot 37 is set by CheckDoll, which also zeroes slots 27 to 35. After a reload the pod
		// branches therefore draw nothing, and this branch redraws the solved arrangement
		// directly.
		if (NazoFlag[37] == 1)
		{
			//全ポッド起動完了

			LinkGuiManager.RoomUIObj[11].transform.Find("-28").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-30").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-32").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-34").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-36").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[11].transform.Find("-27").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-29").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-31").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-33").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-35").gameObject.SetActive(false);

			// These are the same five children CheckDoll requires, shown in both room 11 and room
			// 3.
			LinkGuiManager.RoomObj[11].transform.Find("K").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[11].transform.Find("J (1)").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[11].transform.Find("N (2)").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[11].transform.Find("L (3)").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[11].transform.Find("M (4)").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[3].transform.Find("K").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("J (1)").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("N (2)").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("L (3)").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("M (4)").gameObject.SetActive(true);


			// These match what CheckDoll shows on success, so the view is the same whether the
			// puzzle was just solved or restored from storage.
			LinkGuiManager.RoomObj[11].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("H").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[11].transform.Find("-38").gameObject.SetActive(true);

		}

		// Slots 38 and 39 continue the chain. Room 11 goes from "B" to "C" to "O", room 3 from "H"
		// to "I", and the UI from "-38" to "-39" and then hidden.
		if (NazoFlag[38] == 1)
		{
			//照明装置置いた

			LinkGuiManager.RoomObj[11].transform.Find("B").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[11].transform.Find("C").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[3].transform.Find("H").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[3].transform.Find("I").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[11].transform.Find("-38").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[11].transform.Find("-39").gameObject.SetActive(true);
		}

		if (NazoFlag[39] == 1)
		{
			//外装置置いた
			LinkGuiManager.RoomObj[11].transform.Find("C").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[11].transform.Find("O").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[11].transform.Find("-39").gameObject.SetActive(false);
		}

		// Slot 40 shows "B" in room 12 and "T" in room 1, and removes room 12's "-40" UI.
		if (NazoFlag[40] == 1)
		{
			//キーボード置いた
			LinkGuiManager.RoomObj[12].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[1].transform.Find("T").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[12].transform.Find("-40").gameObject.SetActive(false);
		}

		// Slot 41 shows "U" in room 1 and removes its "-41" UI.
		if (NazoFlag[41] == 1)
		{
			//バッテリー置いた

			LinkGuiManager.RoomObj[1].transform.Find("U").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[1].transform.Find("-41").gameObject.SetActive(false);
		}

		// Slots 42 to 51 are five pairs for drawers "C" to "G" in room 15. The even slot shows a
		// leak and swaps its UI; the odd slot undoes it. CheckHikidashi runs after each one and
		// recomputes slot 52 from whatever is visible at that moment in the pass.
		if (NazoFlag[42] == 1)
		{
			//エネルギー漏れた
			LinkGuiManager.RoomObj[15].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[15].transform.Find("-42").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[15].transform.Find("-43").gameObject.SetActive(true);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか
		}

		if (NazoFlag[43] == 1)
		{
			//漏れてるエネルギー止まった
			LinkGuiManager.RoomObj[15].transform.Find("C").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-42").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[15].transform.Find("-43").gameObject.SetActive(false);

			// Both slots of the pair go back to 0 in memory and storage. The drawer returns to its
			// unleaked state, can be leaked again, and is not shown leaking and then hidden on
			// every later pass.
			NazoFlag[42] = 0;
			PlayerPrefsSetInt(42, 0);
			NazoFlag[43] = 0;
			PlayerPrefsSetInt(43, 0);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか
		}

		if (NazoFlag[44] == 1)
		{
			//エネルギー漏れた
			LinkGuiManager.RoomObj[15].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[15].transform.Find("-44").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[15].transform.Find("-45").gameObject.SetActive(true);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか
		}

		if (NazoFlag[45] == 1)
		{
			//漏れてるエネルギー止まった
			LinkGuiManager.RoomObj[15].transform.Find("D").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-44").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[15].transform.Find("-45").gameObject.SetActive(false);

			NazoFlag[44] = 0;
			PlayerPrefsSetInt(44, 0);
			NazoFlag[45] = 0;
			PlayerPrefsSetInt(45, 0);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか
		}

		if (NazoFlag[46] == 1)
		{
			//エネルギー漏れた
			LinkGuiManager.RoomObj[15].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[15].transform.Find("-46").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[15].transform.Find("-47").gameObject.SetActive(true);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか
		}

		if (NazoFlag[47] == 1)
		{
			//漏れてるエネルギー止まった
			LinkGuiManager.RoomObj[15].transform.Find("E").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-46").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[15].transform.Find("-47").gameObject.SetActive(false);

			NazoFlag[46] = 0;
			PlayerPrefsSetInt(46, 0);
			NazoFlag[47] = 0;
			PlayerPrefsSetInt(47, 0);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか
		}

		if (NazoFlag[48] == 1)
		{
			//エネルギー漏れた
			LinkGuiManager.RoomObj[15].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[15].transform.Find("-48").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[15].transform.Find("-49").gameObject.SetActive(true);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか
		}

		if (NazoFlag[49] == 1)
		{
			//漏れてるエネルギー止まった
			LinkGuiManager.RoomObj[15].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-48").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[15].transform.Find("-49").gameObject.SetActive(false);

			NazoFlag[48] = 0;
			PlayerPrefsSetInt(48, 0);
			NazoFlag[49] = 0;
			PlayerPrefsSetInt(49, 0);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか
		}

		if (NazoFlag[50] == 1)
		{
			//エネルギー漏れた
			LinkGuiManager.RoomObj[15].transform.Find("G").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[15].transform.Find("-50").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[15].transform.Find("-51").gameObject.SetActive(true);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか
		}

		if (NazoFlag[51] == 1)
		{
			//漏れてるエネルギー止まった
			LinkGuiManager.RoomObj[15].transform.Find("G").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-50").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[15].transform.Find("-51").gameObject.SetActive(false);

			NazoFlag[50] = 0;
			PlayerPrefsSetInt(50, 0);
			NazoFlag[51] = 0;
			PlayerPrefsSetInt(51, 0);

			CheckHikidashi();//引き出しのエネルギーが全部漏れてるか		
		}

		// When none of slots 42 to 51 are set, CheckHikidashi does not run in this pass, so only
		// this branch shows "-53" from the stored value.
		if (NazoFlag[52] == 1)
		{
			//スピーカー完成、探検スイッチ表示

			LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(true);
		}

		// Slot 53 runs after the drawer branches and slot 52, so it hides all ten drawer UIs and
		// "-53" whatever those branches showed, leaving only "-54".
		if (NazoFlag[53] == 1)
		{
			//スピーカー置いた
			LinkGuiManager.RoomObj[15].transform.Find("B").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(false);


			LinkGuiManager.RoomUIObj[15].transform.Find("-42").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-44").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-46").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-48").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-50").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[15].transform.Find("-43").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-45").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-47").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-49").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-51").gameObject.SetActive(false);


			LinkGuiManager.RoomUIObj[15].transform.Find("-54").gameObject.SetActive(true);


		}

		// Slot 54 can also be set by CoCheckFood, which stores it without calling RoomChange. Its
		// objects here appear on the next pass.
		if (NazoFlag[54] == 1)
		{
			//食料倉庫開けた

			LinkGuiManager.RoomObj[15].transform.Find("B").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[15].transform.Find("H").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[15].transform.Find("-54").gameObject.SetActive(false);
		}

		// Slot 55 shows "G" and UI "13" in room 0.
		if (NazoFlag[55] == 1)
		{
			//園芸室完成
			LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("13").gameObject.SetActive(true);
		}

		// Slot 56 shows "B" in room 13 and hides its "-56" UI.
		if (NazoFlag[56] == 1)
		{
			//パルス接続表示
			LinkGuiManager.RoomObj[13].transform.Find("B").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[13].transform.Find("-56").gameObject.SetActive(false);
		}

		// Slots 57 to 60 each show one of "J", "K", "L", "M" in room 2 and then ask CheckColorItem
		// whether all four are present. ChechHouseki stores slot 57 but leaves this drawing to the
		// next pass.
		if (NazoFlag[57] == 1)
		{
			//地語ライブラリから、ひかりの宣託が出た

			LinkGuiManager.RoomObj[2].transform.Find("J").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("-57").gameObject.SetActive(false);

			CheckColorItem();//５色のアイテムが全部置いてあるか
		}

		if (NazoFlag[58] == 1)
		{
			//地語ライブラリから、くらやみの宣託が出た

			LinkGuiManager.RoomObj[2].transform.Find("K").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("-58").gameObject.SetActive(false);

			CheckColorItem();//５色のアイテムが全部置いてあるか
		}

		if (NazoFlag[59] == 1)
		{
			//地語ライブラリから、あかの宣託が出た

			LinkGuiManager.RoomObj[2].transform.Find("L").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("-59").gameObject.SetActive(false);

			CheckColorItem();//５色のアイテムが全部置いてあるか
		}

		if (NazoFlag[60] == 1)
		{
			//地語ライブラリから、あおの宣託が出た

			LinkGuiManager.RoomObj[2].transform.Find("M").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("-60").gameObject.SetActive(false);

			CheckColorItem();//５色のアイテムが全部置いてあるか
		}

		// Slot 61 is normally latched by CheckColorItem. This branch redraws its result after a
		// reload.
		if (NazoFlag[61] == 1)
		{
			//金宣託表示

			LinkGuiManager.RoomObj[2].transform.Find("O").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.SetActive(true);
		}

		// Slots 62 and 66 both show room 15 "K", so it appears if either is set.
		if (NazoFlag[62] == 1)
		{
			//○磁場教科書取った

			LinkGuiManager.RoomObj[14].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-62").gameObject.SetActive(false);

			LinkGuiManager.RoomObj[15].transform.Find("K").gameObject.SetActive(true);//光源置いてある
		}

		// Slots 63 and 64 step room 15 from "I" to "J" and move the UI from "-63" to "-64", which
		// is then hidden.
		if (NazoFlag[63] == 1)
		{
			//Aと書かれてる場所に光を当てた

			LinkGuiManager.RoomObj[15].transform.Find("I").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[15].transform.Find("-63").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[15].transform.Find("-64").gameObject.SetActive(true);

		}

		if (NazoFlag[64] == 1)
		{
			//Bスイッチ押した

			LinkGuiManager.RoomObj[15].transform.Find("I").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[15].transform.Find("J").gameObject.SetActive(true);
			//照明点く

			LinkGuiManager.RoomUIObj[15].transform.Find("-64").gameObject.SetActive(false);
		}


		// Slot 65 swaps room 5 "A" for "B" and mirrors "H" into room 0.
		if (NazoFlag[65] == 1)
		{
			//交換したらバッテリー置いた

			LinkGuiManager.RoomObj[5].transform.Find("A").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[5].transform.Find("-65").gameObject.SetActive(false);
		}

		// Slots 66 and 67 show "K" with "-67" and then hide both and show "-63". That "-63" is the
		// UI slot 63 acts on.
		if (NazoFlag[66] == 1)
		{
			//○磁場教科書取った

			LinkGuiManager.RoomObj[14].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-66").gameObject.SetActive(false);

			LinkGuiManager.RoomObj[15].transform.Find("K").gameObject.SetActive(true);//光源置いてある

			LinkGuiManager.RoomUIObj[15].transform.Find("-67").gameObject.SetActive(true);
		}

		if (NazoFlag[67] == 1)
		{
			//照明点けた
			LinkGuiManager.RoomObj[15].transform.Find("K").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[15].transform.Find("-67").gameObject.SetActive(false);

			LinkGuiManager.RoomUIObj[15].transform.Find("-63").gameObject.SetActive(true);
		}

	}

	/// <summary>
	/// Requires "J", "K", "L" and "M" in room 2 to be active at once. When they are, slot 61 is
	/// stored as 1 and the result objects shown. After that the early return makes every later call
	/// do nothing.
	/// </summary>
	public void CheckColorItem()
	{
		//ひかりくらやみあかあお黄色全部置いたらOBJ表示
		if (NazoFlag[61] == 1)
		{
			return; //部屋を更新する時に、常に黒のオーブを表示してしまうので。。
		}

		if (LinkGuiManager.RoomObj[2].transform.Find("J").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[2].transform.Find("K").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[2].transform.Find("L").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[2].transform.Find("M").gameObject.activeSelf)
		{

			NazoFlag[61] = 1;
			PlayerPrefsSetInt(61, 1);
			//金宣託表示

			LinkGuiManager.RoomObj[2].transform.Find("O").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Recomputes slot 52 in both directions on every call. Example: four drawers leaking and the
	/// fifth stopped hides "-53" and stores 0. All five "C" to "G" active shows it and stores 1.
	/// </summary>
	public void CheckHikidashi()
	{
		//引き出しのエネルギーが全部漏れてるか確認

		if (LinkGuiManager.RoomObj[15].transform.Find("C").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[15].transform.Find("D").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[15].transform.Find("E").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[15].transform.Find("F").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[15].transform.Find("G").gameObject.activeSelf)
		{

			//スピーカー完成、探検スイッチ表示
			LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(true);
			NazoFlag[52] = 1;
			PlayerPrefsSetInt(52, 1);
		}
		else
		{
			LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(false);
			NazoFlag[52] = 0;
			PlayerPrefsSetInt(52, 0);
		}

	}

	/// <summary>
	/// The required children mean pod values 2, 1, 5, 3 and 4 for slots 27, 29, 31, 33 and 35. Any
	/// other combination leaves everything unchanged.
	/// </summary>
	public void CheckDoll()
	{
		//全ポットの人形起動しているか

		if (LinkGuiManager.RoomObj[11].transform.Find("K").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[11].transform.Find("J (1)").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[11].transform.Find("N (2)").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[11].transform.Find("L (3)").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[11].transform.Find("M (4)").gameObject.activeSelf)
		{

			LinkGuiManager.RoomUIObj[11].transform.Find("-28").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-30").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-32").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-34").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[11].transform.Find("-36").gameObject.SetActive(false);

			LinkGuiManager.RoomObj[11].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("H").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[11].transform.Find("-38").gameObject.SetActive(true);

			//宇宙人治療の取得表示も消しておく

			NazoFlag[27] = 0;
			PlayerPrefsSetInt(27, 0);
			NazoFlag[29] = 0;
			PlayerPrefsSetInt(29, 0);
			NazoFlag[31] = 0;
			PlayerPrefsSetInt(31, 0);
			NazoFlag[33] = 0;
			PlayerPrefsSetInt(33, 0);
			NazoFlag[35] = 0;
			PlayerPrefsSetInt(35, 0);

			NazoFlag[37] = 1;
			PlayerPrefsSetInt(37, 1);

		}
	}

	/// <summary>
	/// Moves "Pos" down on y only, using t = 1.2 × elapsed². For example, after 0.5 s t is 0.3, and
	/// t reaches 1 after about 0.913 s. Mathf.Lerp clamps t, so "Pos" rests at Pos2's height until
	/// elapsed time reaches 1 s. x and z keep Pos's current values.
	/// </summary>
	IEnumerator CoCoinOtoshi()
	{
		//コインを引くアニメーション

		LinkGuiManager.isMove = false;

		// Both endpoints are captured once, so the curve always runs from the starting height to
		// Pos2's height even as "Pos" moves.
		GameObject Pos = LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject;

		Vector3 Pos2 = LinkGuiManager.RoomObj[3].transform.Find("Pos2").gameObject.transform.position;
		Vector3 Pos1 = Pos.transform.position;

		float FTime = 0f;
		float LocY = 0f;

		while (true)
		{
			FTime += Time.deltaTime;

			// Squaring elapsed time makes the fall start slow and speed up.
			LocY = Mathf.Pow(FTime, 2f) * 1.2f;

			Vector3 NewPos = Pos.transform.position;

			NewPos.y = Mathf.Lerp(Pos1.y, Pos2.y, LocY);

			Pos.transform.position = NewPos;

			// The position is set before this test, so the final frame also lands on the clamped
			// end height.
			if (FTime >= 1f)
			{
				break;
			}

			yield return null;
		}

		// A short pause before swapping to the resting objects.
		yield return new WaitForSeconds(0.2f);

		LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[3].transform.Find("ZZCoin").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[3].transform.Find("Pos2").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[3].transform.Find("ZZCoin2").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[3].transform.Find("-25").gameObject.SetActive(true);

		// Storing 2 makes the value-2 branch of RoomChange rebuild this end state instead of
		// restarting the drop.
		NazoFlag[24] = 2;//水槽にコイン沈んでる
		PlayerPrefsSetInt(24, 2);

		// Input locked at the start of the coroutine is released only after the stored value is
		// written.
		LinkGuiManager.isMove = true;



	}

	/// <summary>
	/// Hides room 16's "B" and its "-90" UI, plays effect 11 at position "16", stores 2 in slot 90
	/// and unlocks input after 0.5 s.
	/// </summary>
	IEnumerator CoBreakWarpZone()
	{
		//時空の種を、ワープゾーンにはめたあと

		LinkGuiManager.isMove = false;
		LinkGuiManager.RoomObj[16].transform.Find("B").gameObject.SetActive(false);

		LinkGuiManager.RoomUIObj[16].transform.Find("-90").gameObject.SetActive(false);

		// SetEff parses every child name of the chosen effect position object with int.Parse, so
		// each of those names must be an integer string or a FormatException is thrown.
		SetEff(LinkGuiManager.EffPosObj.transform.Find("16").gameObject, 11);

		NazoFlag[90] = 2;
		PlayerPrefsSetInt(90, 2);


		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.isMove = true;


	}

	/// <summary>
	/// Switches from room 16 to room 13 under the warp effect. Timeline: effect on, 1 s, room swap
	/// and slot writes, 1.5 s, input unlocked, 0.5 s, effect off, for 3 s in total.
	/// </summary>
	IEnumerator CoWarpZone()
	{
		//時空の種はめてワープゾーン
		LinkGuiManager.isMove = false;
		int Num = 13; //過去に飛びます
		LinkGuiManager.WarpEffObj.SetActive(true);
		yield return new WaitForSeconds(1f);

		// The room and its UI object are switched as pairs, so the old room's controls never stay
		// active beside the new room.
		LinkGuiManager.RoomObj[16].SetActive(false);
		LinkGuiManager.RoomUIObj[16].SetActive(false);

		LinkGuiManager.RoomObj[Num].SetActive(true);
		LinkGuiManager.RoomUIObj[Num].SetActive(true);

		// Slot 0 holds the current room index. It is written directly to both keys, with the same
		// effect as PlayerPrefsSetInt.
		NazoFlag[0] = Num;
		PlayerPrefs.SetInt("NazoFlag" + 0, NazoFlag[0]);
		PlayerPrefs.SetInt("NazoFlagBak" + 0, NazoFlag[0]);


		// Clearing slot 90 here drops the value CoBreakWarpZone stores.
		NazoFlag[90] = 0;
		PlayerPrefsSetInt(90, 0);

		yield return new WaitForSeconds(1.5f);
		LinkGuiManager.isMove = true;

		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.WarpEffObj.SetActive(false);

	}

	/// <summary>
	/// Wraps the coroutine so it can be started by a plain method call.
	/// </summary>
	void MahouBinBlack()
	{
		StartCoroutine(CoMahouBinBlack());
	}
	/// <summary>
	/// Timeline in room 13: "D" on, 0.5 s, "F" on, 0.5 s, "D" and "C" off with "G" and "E" on and
	/// UI "-88" swapped for "-89", 1 s, "F" off. Slot 88 becomes 2 and input is unlocked, 2 s after
	/// starting.
	/// </summary>
	IEnumerator CoMahouBinBlack()
	{
		LinkGuiManager.isMove = false;
		LinkGuiManager.RoomObj[13].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[13].transform.Find("F").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[13].transform.Find("D").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[13].transform.Find("C").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[13].transform.Find("G").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[13].transform.Find("E").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[13].transform.Find("-88").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[13].transform.Find("-89").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		LinkGuiManager.RoomObj[13].transform.Find("F").gameObject.SetActive(false);
		NazoFlag[88] = 2;
		PlayerPrefsSetInt(88, 2);
		LinkGuiManager.isMove = true;

	}

	/// <summary>
	/// Starts the sequence only when both "C" and "D" in room 56 are active. Otherwise it does
	/// nothing.
	/// </summary>
	void CheckBerroomTakaraOku()
	{
		//Aに水晶、Bに魔法瓶置いてるか確認
		if (LinkGuiManager.RoomObj[56].transform.Find("C").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[56].transform.Find("D").gameObject.activeSelf)
		{

			StartCoroutine(CoCheckBerroomTakaraOku());

		}
	}

	/// <summary>
	/// Room 56 runs "C"/"D", then "E"/"F", then "G" at 0.5 s steps and shows UI "61". Slots 77 and
	/// 78 are cleared and slot 79 set to 1, and input is unlocked after 1 s.
	/// </summary>
	IEnumerator CoCheckBerroomTakaraOku()
	{
		//Aに水晶、Bに魔法瓶置いてるか確認
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[56].transform.Find("C").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[56].transform.Find("D").gameObject.SetActive(false);

		LinkGuiManager.RoomObj[56].transform.Find("E").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[56].transform.Find("F").gameObject.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		LinkGuiManager.RoomObj[56].transform.Find("E").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[56].transform.Find("F").gameObject.SetActive(false);

		LinkGuiManager.RoomObj[56].transform.Find("G").gameObject.SetActive(true);

		LinkGuiManager.RoomUIObj[56].transform.Find("61").gameObject.SetActive(true);
		// These direct assignments are repeated by the PlayerPrefsSetInt calls below, which also
		// persist the values.
		NazoFlag[77] = 0;
		NazoFlag[78] = 0;
		NazoFlag[79] = 1;

		PlayerPrefsSetInt(77, 0);
		PlayerPrefsSetInt(78, 0);
		PlayerPrefsSetInt(79, 1);
		LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Wraps CoMahouBinAttackGet so it can be started by a plain method call.
	/// </summary>
	void MahouBinAttackGet()
	{
		//魔法瓶攻撃ゲット
		StartCoroutine(CoMahouBinAttackGet());

	}
	/// <summary>
	/// Timeline in room 55: "E" on, 0.5 s, "D" on, 0.5 s, "E" off and "B"/"C" on, together with
	/// paired objects in rooms 26, 24 and 21. UI "-74" becomes "-75", then after 1 s "D" is hidden,
	/// slot 74 stored as 2 and input unlocked.
	/// </summary>
	IEnumerator CoMahouBinAttackGet()
	{
		LinkGuiManager.isMove = false;
		LinkGuiManager.RoomObj[55].transform.Find("E").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[55].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[55].transform.Find("E").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[55].transform.Find("B").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[55].transform.Find("C").gameObject.SetActive(true);

		LinkGuiManager.RoomObj[26].transform.Find("G").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[26].transform.Find("H").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[24].transform.Find("B").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[24].transform.Find("C").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[21].transform.Find("B").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[21].transform.Find("C").gameObject.SetActive(true);

		LinkGuiManager.RoomUIObj[55].transform.Find("-74").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[55].transform.Find("-75").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		LinkGuiManager.RoomObj[55].transform.Find("D").gameObject.SetActive(false);
		NazoFlag[74] = 2;
		PlayerPrefsSetInt(74, 2);
		LinkGuiManager.isMove = true;
	}


	/// <summary>
	/// Same check as CheckBerroomTakaraOku, applied to room 26 "B" and "C".
	/// </summary>
	void CheckBerroomTakara()
	{
		//Aに水晶、Bに魔法瓶置いてるか確認
		if (LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.activeSelf)
		{

			StartCoroutine(CoCheckBerroomTakara());

		}
	}

	/// <summary>
	/// Same 0.5 s steps as CoCheckBerroomTakaraOku in room 26, ending on "F" with UI "59". It
	/// clears slots 70 and 71 and sets slot 72 to 1.
	/// </summary>
	IEnumerator CoCheckBerroomTakara()
	{
		//Aに水晶、Bに魔法瓶置いてるか確認
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.SetActive(false);

		LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(false);

		LinkGuiManager.RoomObj[26].transform.Find("F").gameObject.SetActive(true);

		LinkGuiManager.RoomUIObj[26].transform.Find("59").gameObject.SetActive(true);
		NazoFlag[70] = 0;
		NazoFlag[71] = 0;
		NazoFlag[72] = 1;

		PlayerPrefsSetInt(70, 0);
		PlayerPrefsSetInt(71, 0);
		PlayerPrefsSetInt(72, 1);
		LinkGuiManager.isMove = true;

	}

	/// <summary>
	/// Needs all four children "C" to "F" in room 50. On success it updates rooms 50, 31 and 29 and
	/// stores slot 57. It does not call RoomChange, so room 2's "J" appears on the next pass.
	/// </summary>
	void ChechHouseki()
	{
		//四隅の鉱石はめた

		if (LinkGuiManager.RoomObj[50].transform.Find("C").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[50].transform.Find("D").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[50].transform.Find("E").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[50].transform.Find("F").gameObject.activeSelf)
		{
			LinkGuiManager.RoomObj[50].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[31].transform.Find("A").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[31].transform.Find("C").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[29].transform.Find("E").gameObject.SetActive(true);

			//湾曲モジュールまだ置いてない

			if (NazoFlag[8] == 0)
			{
				// Room 31's "-8" UI is offered only while slot 8 is still 0, so it is not shown
				// again once slot 8 is stored.
				LinkGuiManager.RoomUIObj[31].transform.Find("-8").gameObject.SetActive(true);
			}

			NazoFlag[57] = 1;
			PlayerPrefsSetInt(57, 1);
		}
	}

	/// <summary>
	/// Checks four children in room 35 and one in room 52. All five must be active for the sequence
	/// to start.
	/// </summary>
	public void CheckFood()
	{
		//全クルー治って缶詰全部拾ってあるか

		if (LinkGuiManager.RoomObj[35].transform.Find("D").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[35].transform.Find("G (1)").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[35].transform.Find("B (2)").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[35].transform.Find("C (3)").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[52].transform.Find("C").gameObject.activeSelf)
		{

			StartCoroutine(CoCheckFood());
		}
	}

	/// <summary>
	/// Timeline: 0.5 s, effect 3, 0.5 s, food objects hidden and slots updated, 1.5 s, effect 4,
	/// 0.2 s, "I" swapped for "J" and UI "-55" shown. That is 2.7 s with input locked.
	/// </summary>
	IEnumerator CoCheckFood()
	{
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);

		SetEff(LinkGuiManager.EffPosObj.transform.Find("35").gameObject, 3);

		yield return new WaitForSeconds(0.5f);

		LinkGuiManager.RoomObj[35].transform.Find("D").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("G (1)").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("B (2)").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("C (3)").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[52].transform.Find("C").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("H").gameObject.SetActive(false);

		// This argument is passed straight to SoundScript.EffNumFals. Its meaning lies there.
		LinkSoundScript.EffNumFals(5);

		// The odd drawer slots and slot 53 are cleared and slot 54 set, but nothing here calls
		// RoomChange. Only the objects and UIs listed in this coroutine change now.
		NazoFlag[45] = 0;
		NazoFlag[47] = 0;
		NazoFlag[49] = 0;
		NazoFlag[51] = 0;
		NazoFlag[53] = 0;

		NazoFlag[54] = 1;
		PlayerPrefsSetInt(45, 0);
		PlayerPrefsSetInt(47, 0);
		PlayerPrefsSetInt(49, 0);
		PlayerPrefsSetInt(51, 0);
		PlayerPrefsSetInt(53, 0);
		PlayerPrefsSetInt(54, 1);

		LinkGuiManager.RoomUIObj[35].transform.Find("-46").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[35].transform.Find("-48").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[35].transform.Find("-50").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[35].transform.Find("-52").gameObject.SetActive(false);

		LinkGuiManager.RoomObj[35].transform.Find("I").gameObject.SetActive(true);

		yield return new WaitForSeconds(1.5f);

		SetEff(LinkGuiManager.EffPosObj.transform.Find("35").gameObject, 4);

		yield return new WaitForSeconds(0.2f);

		LinkGuiManager.RoomObj[35].transform.Find("I").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("J").gameObject.SetActive(true);

		LinkGuiManager.RoomUIObj[35].transform.Find("-55").gameObject.SetActive(true);

		LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// The common write path: memory, primary key and backup key all get the same value. Num must
	/// be 0 to 114, or the array write throws before any key is written. It neither redraws nor
	/// calls RoomChange.
	/// </summary>
	public void PlayerPrefsSetInt(int Num, int f)
	{
		NazoFlag[Num] = f;
		PlayerPrefs.SetInt("NazoFlag" + Num, NazoFlag[Num]);
		PlayerPrefs.SetInt("NazoFlagBak" + Num, NazoFlag[Num]);
	}

	/// <summary>
	/// The name "L" or "R" picks a pan. Each pan has three views: room 39 "B"/"C"/"D" on the left
	/// and "E"/"F"/"G" on the right, mirrored in rooms 5 and 0. Tapping an occupied pan empties it.
	/// Tapping an empty pan places the first held module, checking item 2, then 3, then 4. That
	/// module is also removed from the other pan's views.
	/// </summary>
	public void SetTenBin(GameObject go)
	{
		//天秤にモジュールを置いた

		if (go.name == "L")
		{
			//天秤に置いたか判定用

			bool f = false;

			if (LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.activeSelf
			 || LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.activeSelf
			 || LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.activeSelf)
			{//すでに天秤にモジュール置いてた場合

				f = true;
			}

			// Every view of this pan is cleared in all three rooms before anything is placed, so a
			// pan never shows two modules at once.
			LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(false);

			if (!f)
			{//すでに天秤にモジュール置いてた場合は以下の処理は飛ばす

				if (LinkItemBox.ItemFlag[2] == 1)
				{//湾曲モジュールを持ってた場合

					LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(true);
					// The same module's view on the right pan is hidden, so one module cannot sit
					// on both pans.
					LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(false);

					LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(false);

					LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);
				}
				else if (LinkItemBox.ItemFlag[3] == 1)
				{//通信モジュールを持ってた場合

					LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(false);

					LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(false);

					LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
				}
				else if (LinkItemBox.ItemFlag[4] == 1)
				{//制御モジュールを持ってた場合

					LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);

					LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);

					LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);

				}
			}
		}

		if (go.name == "R")
		{
			//天秤に置いたか判定用

			bool f = false;
			if (LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.activeSelf
			 || LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.activeSelf
			 || LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.activeSelf)
			{//すでに天秤にモジュール置いてた場合

				f = true;
			}
			LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);

			if (!f)
			{
				if (LinkItemBox.ItemFlag[2] == 1)
				{
					LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(true);

					LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(true);


					LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(true);
				}
				else if (LinkItemBox.ItemFlag[3] == 1)
				{
					LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(true);

					LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(true);


					LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(true);
				}
				else if (LinkItemBox.ItemFlag[4] == 1)
				{
					LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(true);

					LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(true);

					LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(true);

				}
			}
		}
		//左右にモジュール置かれてるか
		if (LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.activeSelf
		 && LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.activeSelf)
		{
			// Input is locked here before the coroutine starts, and CoSetTenbin releases it at its
			// end.
			LinkGuiManager.isMove = false;

			SetEff(LinkGuiManager.EffPosObj.transform.Find("39").gameObject, 1);

			StartCoroutine(CoSetTenbin());
		}
	}

	/// <summary>
	/// Timeline: 0.5 s, both placed modules hidden in all three rooms and items 3 and 4 removed
	/// from the box, 0.8 s, effect 2, 0.2 s, result "H"/"K"/"L" and UI "-16" shown, 0.5 s, input
	/// unlocked. That is 2 s in total.
	/// </summary>
	private IEnumerator CoSetTenbin()
	{

		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);

		LinkItemBox.DelItemBox(3);
		LinkItemBox.DelItemBox(4);

		yield return new WaitForSeconds(0.8f);

		SetEff(LinkGuiManager.EffPosObj.transform.Find("39").gameObject, 2);

		yield return new WaitForSeconds(0.2f);
		LinkGuiManager.RoomObj[39].transform.Find("H").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[5].transform.Find("K").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[0].transform.Find("L").gameObject.SetActive(true);

		LinkGuiManager.RoomUIObj[39].transform.Find("-16").gameObject.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Each direct child of go named name plays one effect. Its position is pulled toward
	/// CanvasCameraObj by the fraction shindo: 0 keeps the child's position, 1 uses the camera's.
	/// Example: child x 4, camera x 0, shindo 0.25 gives x 3. Mathf.Lerp clamps the fraction to 0
	/// to 1.
	/// </summary>
	public void SetEffect(GameObject go, string name, int Effnum, float scale, float shindo)
	{
		//エフェクト鳴らす処理

		foreach (Transform ts in go.transform)
		{
			if (ts.name == name)
			{
				Vector3 LocPos = ts.position;

				LocPos.x = Mathf.Lerp(LocPos.x, CanvasCameraObj.transform.position.x, shindo);
				LocPos.y = Mathf.Lerp(LocPos.y, CanvasCameraObj.transform.position.y, shindo);
				LocPos.z = Mathf.Lerp(LocPos.z, CanvasCameraObj.transform.position.z, shindo);

				// The effect number, a fixed 3f and scale are passed on to SoundScript.PlayEff.
				LinkSoundScript.PlayEff(LocPos, Effnum, 3f, scale);
			}
		}
	}
	/// <summary>
	/// Loops over the direct children of go and parses each name as an integer with int.Parse.
	/// </summary>
	public void SetEff(GameObject go, int set)
	{
		int num = 0;
		foreach (Transform ts in go.transform)
		{
			num = int.Parse(ts.name);
		}

	}

	/// <summary>
	/// PlayerPrefs.DeleteAll removes every key, including "ResetData" and the debug keys. The next
	/// Start therefore reads "ResetData" as 0 and loads all slots as zero.
	/// </summary>
	public void SetDellAll()
	{
		PlayerPrefs.DeleteAll();
	}


}
