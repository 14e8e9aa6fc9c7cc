/*
 * Runs a Unity room-navigation screen. Awake gathers the children of the room sprite root and the
 * UI root into two parallel arrays indexed by room number, and Start reads saved settings and
 * starts the music. Clicks reach SetRoom through PushButton, which parses the clicked object's
 * name as an integer. A non-negative value switches or zooms to that room and saves it to
 * PlayerPrefs; a negative value is an item action that is checked against the item box and handed
 * to ChangeRoom. The isMove flag is the shared input lock: coroutines clear it while they animate
 * and set it again afterwards, and the click handlers return early while it is false. Update also
 * counts taps and play time and saves both, and Escape opens a timed quit overlay in which a
 * second Escape loads the "Inter" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using UnityEngine.SceneManagement;

public class GuiManager : MonoBehaviour {

    /// <summary>
    /// True while the quit overlay coroutine runs. Update uses it to avoid starting a second
    /// overlay, and PushModoruButton uses it to choose between opening the overlay and leaving the
    /// scene.
    /// </summary>
    private bool isQuit = false;
    /// <summary>
    /// Holds the handle that StartCoroutine returns for the quit overlay.
    /// </summary>
    private Coroutine QuitCoroutine;
    [SerializeField]
    public GameObject OuitImageObj;
    [SerializeField]
    public GameObject[] RootRoomObj;
    [SerializeField]
    public GameObject[] RootUIObj;
    [SerializeField]
    public GameObject[] JikkenRoom;
    [SerializeField]
    public GameObject[] JikkenUI;
    [SerializeField]
    public GameObject UIRootObj;
    [SerializeField]
    public GameObject TextUiObj;
    [SerializeField]
    public GameObject CanvasObj;
    [SerializeField]
    public GameObject RoomSpriteObj;
    [SerializeField]
    public GameObject PuzzleObj;
    /// <summary>
    /// Rebuilt in Awake from the children of RoomSpriteObj, so index i is the child at sibling
    /// index i, which the code treats as room number i.
    /// </summary>
    [SerializeField]
    public GameObject[] RoomObj;
    /// <summary>
    /// Parallel to RoomObj. The loops run i up to RoomObj.Length and index this array with the same
    /// i, so UIRootObj needs at least as many children as RoomSpriteObj, in the same room order.
    /// </summary>
    [SerializeField]
    public GameObject[] RoomUIObj;
    [SerializeField]
    public ChangeRoom LinkChangeRoom;
    [SerializeField]
    public ColorChange LinkColorChange;
    [SerializeField]
    public ItemBox LinkItemBox;
    [SerializeField]
    public SoundScript LinkSoundScript;
    [SerializeField]
    public PuzzleScript LinkPuzzleScript;
    [SerializeField]
    public TextController LinkTextController;
    [SerializeField]
    public EndPanelScript LinkEndPanelScript;
    [SerializeField]
    public GameObject EffPosObj;
    [SerializeField]
    public GameObject ItemBoxFulObj;
    [SerializeField]
    public GameObject ImageCamera;
    [SerializeField]
    public Texture[] LUTTexture;
    [SerializeField]
    public Texture LUTNight;
    [SerializeField]
    public GameObject WarpEffObj;
    [SerializeField]
    public GameObject ModelRootObj;
    [SerializeField]
    public Camera CanvasCamera;
    [SerializeField]
    public LayerMask CanvasMask;
    [SerializeField]
    public GameObject FrontCanvasObj;
    [SerializeField]
    public GameObject TestObj;
    /// <summary>
    /// Input lock. PushButton, SetRoom and PushModoruButton do nothing while it is false.
    /// </summary>
    [SerializeField]
    public bool isMove;
    /// <summary>
    /// SetRoom clears this before checking an item, and the item sound paths set it, so SetRoom can
    /// skip its default move sound when an item sound has already been played or scheduled.
    /// </summary>
    [SerializeField]
    public bool isSoundUseItem;
    /// <summary>
    /// Zero means music on; Start loads it from PlayerPrefs.
    /// </summary>
    [SerializeField]
    public int PlayBGM = 0;
    [SerializeField]
    public AudioSource BGMAudioSource;
    [SerializeField]
    public GameObject EndImageObj;
    [SerializeField]
    public GameObject EndImageBGObj;
    [SerializeField]
    public GameObject EndFalsObjA;
    [SerializeField]
    public GameObject EndFalsObjB;
    [SerializeField]
    public GameObject EndFalsObjC;
    [SerializeField]
    public GameObject EndReturnMenu;
    /// <summary>
    /// Set by the door ending sequence; while true, Escape no longer opens the quit overlay.
    /// </summary>
    [SerializeField]
    public bool isEnding;
    [SerializeField]
    public Text ItemBoxFullObjText;
    [SerializeField]
    public string[] ItemBoxFullText;
    /// <summary>
    /// Index into ItemBoxFullText: 0 selects the Japanese string and 1 the English one.
    /// </summary>
    [SerializeField]
    public int Language = 0;
    [SerializeField]
    public int TapCount = 0;
    [SerializeField]
    public bool isTapStart = false;
    [SerializeField]
    public Text TapText;
    [SerializeField]
    public float TimeCount = 0f;
    [SerializeField]
    public Text TimeText;
    [SerializeField]
    public GameObject DebugObj;
    [SerializeField]
    public bool isDebug;
    public int RoomNum = 1;

    // Initialization
    void Awake()
    {
        int color = PlayerPrefs.GetInt("Color", 0);

        // Both arrays are sized to the exact child counts. Enumerating a Transform yields its
        // children in sibling order, so each slot matches its sibling index.
        RoomObj = new GameObject[RoomSpriteObj.transform.childCount];
        RoomUIObj = new GameObject[UIRootObj.transform.childCount];

        int count = 0;
        foreach (Transform t in RoomSpriteObj.transform)
        {
            RoomObj[count] = t.gameObject;
            count++;
        }
        count = 0;
        foreach (Transform t in UIRootObj.transform)
        {
            RoomUIObj[count] = t.gameObject;
            count++;
        }

        // Every direct puzzle child starts hidden. A room later enables only the child whose name
        // equals its room number.
        foreach (Transform pt in PuzzleObj.transform)
        {
            pt.gameObject.SetActive(false);
        }

        // Puts every room's sprite layers back into their default state before the first frame.
        ResetRoom(RoomSpriteObj);
    }

	// Use this for initialization
	void Start () {
        // Missing keys default to 0, so a first run has music on and language 0.
        PlayBGM = PlayerPrefs.GetInt("PlayBGM", 0);
        Language = PlayerPrefs.GetInt("Language", 0);

        if (PlayBGM == 0)
        {
            BGMAudioSource.Play();
        }

        if (isDebug)
        {
            DebugObj.SetActive(true);
        }
        else
        {
            DebugObj.SetActive(false);
        }

		// Hides the frame images before anything is shown.
		SetStart(0);
        // SetText must run before SetLanguageChangeObj, because the latter indexes the array that
        // SetText creates.
        SetText();
        SetLanguageChangeObj();
    }

	// Update is called once per frame
	void Update () {
        // GetKey stays true every frame the key is held, but SetQuit sets isQuit right away, so
        // only one overlay starts.
        if (Input.GetKey(KeyCode.Escape) && !isEnding && !isQuit)
        {
            SetQuit();
        }
        // Counting starts once CoTextControllEnd sets this flag, and it stops when the door ending
        // clears it.
        if (isTapStart)
        {
            if (Input.GetMouseButtonUp(0))
            {
                // Each release of the left mouse button adds one tap.
                SetTapCount(1);
            }
            TimeCount += Time.deltaTime;
            SetTimeText(TimeCount);
        }
    }

    /// <summary>
    /// The last whole second that was saved. Starting at -1 forces a save on the first call.
    /// </summary>
    public int OldSec = -1;

    /// <summary>
    /// Splits seconds into hours, minutes and seconds. For example, t = 3725.4 gives Hour 1, tt
    /// 125.4, Min 2 and Sec 5. Because the save runs only when Sec changes, PlayerPrefs is written
    /// about once a second instead of every frame.
    /// </summary>
    public void SetTimeText(float t)
    {
        int Hour = (int)(t / 3600);
        float tt = t % 3600;
        int Min = (int)(tt / 60);
        int Sec = (int)(tt % 60);

        if(OldSec != Sec)
        {
            // The primary key and the backup key always receive the same value.
            PlayerPrefs.SetFloat("TimeCount", TimeCount);
            PlayerPrefs.SetFloat("TimeCountBak", TimeCount);
            if (isDebug)
            {
                // The clock text is updated only in debug mode, but the save above happens either
                // way.
                TimeText.text = "Time " + Hour.ToString() + ":" + Min.ToString() + ":" + Sec.ToString();
            }
            OldSec = Sec;
        }
    }

    /// <summary>
    /// Negative counts subtract; PushModoruButton passes -1. Every change updates the label and
    /// both saved keys.
    /// </summary>
    public void SetTapCount(int count)
    {
        TapCount += count;
        TapText.text = "Tap : " + TapCount.ToString();
        PlayerPrefs.SetInt("TapCount", TapCount);
        PlayerPrefs.SetInt("TapCountBak", TapCount);
    }

    private void SetText()
    {
        // The order of the entries must match the Language values: index 0 is Japanese and index 1
        // is English.
        ItemBoxFullText = new string[2];
        ItemBoxFullText[0] = "アイテムボックスが\nいっぱいです。";
        ItemBoxFullText[1] = "The item box is full.";
    }

    private void SetLanguageChangeObj()
    {
        // Any Language value other than 0 or 1 throws IndexOutOfRangeException here.
        ItemBoxFullObjText.text = ItemBoxFullText[Language];
    }

    /// <summary>
    /// The first accepted press opens the quit overlay. A press while the overlay is still running
    /// loads the "Inter" scene.
    /// </summary>
    public void PushModoruButton()
    {
        if (isMove == false)
        {
            return;
        }

        SetTapCount(-1);
        LinkSoundScript.PlaySound(0, 1f);
        if (!isQuit)
        {
            SetQuit();
        }
        else
        {
            SceneManager.LoadScene("Inter");
        }
    }

    public void SetReturnTitle()
    {
        SceneManager.LoadScene("Inter");
    }

    /// <summary>
    /// Makes every image using the "Waku" sprite under the UI root and the effect root fully
    /// transparent. The objects themselves stay active.
    /// </summary>
    public void SetStart(int a)
    {
        WakuKeshi(UIRootObj, "Waku");
        WakuKeshi(EffPosObj, "Waku");
    }

    /// <summary>
    /// Shows only the room saved in NazoFlag[0] and its UI, hides the whole UI root, and enables
    /// the effect child and puzzle child named after that room number. CoTextControllEnd shows the
    /// UI root again later.
    /// </summary>
    public void SetStartRoom()
    {
        for (int i = 0; i < RoomObj.Length; i++)
        {
            RoomObj[i].SetActive(false);
            RoomUIObj[i].SetActive(false);
        }

        RoomObj[LinkChangeRoom.NazoFlag[0]].SetActive(true);
        RoomUIObj[LinkChangeRoom.NazoFlag[0]].SetActive(true);
        UIRootObj.SetActive(false);

        // All effect children are cleared first, so at most the one matching child stays on.
        ChildFalse(EffPosObj);
        // Effect and puzzle children are looked up by the room number as text; for example, room
        // 18 looks for a child named "18".
        string ShowName = LinkChangeRoom.NazoFlag[0].ToString();

        if (EffPosObj.transform.Find(ShowName) != null)
        {
            EffPosObj.transform.Find(ShowName).gameObject.SetActive(true);
            LinkChangeRoom.SetEff(EffPosObj.transform.Find(ShowName).gameObject,0);
        }
        if (LinkPuzzleScript.PuzzleObj.transform.Find(ShowName) != null)
        {
            LinkPuzzleScript.PuzzleObj.transform.Find(ShowName).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Deactivates direct children only; grandchildren keep their own active flags.
    /// </summary>
    private void ChildFalse(GameObject go)
    {
        foreach (Transform g in go.transform)
        {
            g.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Walks the whole subtree recursively. The test compares each Image's sprite name with the
    /// literal "Waku", and a match sets the Image colour to white with zero alpha.
    /// </summary>
    private void WakuKeshi(GameObject go,string name)
    {
        foreach (Transform g in go.transform)
        {
            if (g.gameObject.GetComponent<Image>() != null)
            {
                if (g.gameObject.GetComponent<Image>().sprite.name == "Waku")
                {
                    g.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
                }
            }
            if(g.childCount > 0)
            {
                WakuKeshi(g.gameObject, name);
            }
        }
    }

    /// <summary>
    /// Walks the subtree recursively. Each descendant that has an Image is activated if it is named
    /// "A" and deactivated otherwise. Nodes without an Image keep their state, but their children
    /// are still visited.
    /// </summary>
    private void ResetRoom(GameObject go)
    {
        foreach (Transform g in go.transform)
        {
            if (g.gameObject.GetComponent<Image>() != null)
            {
                if (g.gameObject.name == "A")
                {
                    g.gameObject.SetActive(true);
                }
                else
                {
                    g.gameObject.SetActive(false);
                }
            }
            if (g.childCount > 0)
            {
                ResetRoom(g.gameObject);
            }
        }
    }

    /// <summary>
    /// Unmutes the music on each accepted press, but only when the music setting is on.
    /// </summary>
    public void PushButton(GameObject go)
    {
        if (isMove == false)
        {
            return;
        }

        SetRoom(go);

        if (PlayBGM == 0)
        {
            BGMAudioSource.mute = false;
        }
    }

    /// <summary>
    /// The clicked object's name must be an integer string, or int.Parse throws. For example, "7"
    /// moves to room 7, and "-53" becomes item action 53.
    /// </summary>
    public void SetRoom(GameObject go)
    {
        if (isMove == false)
        {
            return;
        }

        int Num = int.Parse(go.name);
        // Reset to 1 before every click. For the doll slots, ChackUseItem may overwrite it with 2
        // to 5.
        LinkChangeRoom.RoomChangeNum = 1;

        if (Num >= 0)
        {
            ChildFalse(EffPosObj);
            LinkSoundScript.EffFals();

            ChildFalse(LinkPuzzleScript.PuzzleObj);

            if (LinkPuzzleScript.PuzzleObj.transform.Find(go.name) != null)
            {
                LinkPuzzleScript.PuzzleObj.transform.Find(go.name).gameObject.SetActive(true);
            }

            // The current room is saved to both the primary and the backup key, so SetStartRoom
            // can restore it.
            LinkChangeRoom.NazoFlag[0] = Num;
            PlayerPrefs.SetInt("NazoFlag" + 0, LinkChangeRoom.NazoFlag[0]);
            PlayerPrefs.SetInt("NazoFlagBak" + 0, LinkChangeRoom.NazoFlag[0]);

            // A "Zoom" button hides all room UI now and animates the target room in. The previous
            // room stays visible until CoSetRoomZoom finishes.
            if (go.tag == "Zoom") {
                KakudaiSound();
                for (int i = 0; i < RoomObj.Length; i++)
                {
                    RoomUIObj[i].SetActive(false);
                }
                // Num indexes RoomObj directly, so it must be less than RoomObj.Length.
                SetRoomZoom(RoomObj[Num],RoomUIObj[Num], go);
            }
            else
            {
                IdouSound();
                for (int i = 0; i < RoomObj.Length; i++)
                {
                    RoomObj[i].SetActive(false);
                    RoomUIObj[i].SetActive(false);

                }
                RoomObj[Num].SetActive(true);
                RoomUIObj[Num].SetActive(true);
            }

            // The target room's effect child is enabled after the switch and handed to
            // ChangeRoom.SetEff with index 0.
            if (EffPosObj.transform.Find(go.name) != null)
            {
                EffPosObj.transform.Find(go.name).gameObject.SetActive(true);
                LinkChangeRoom.SetEff(EffPosObj.transform.Find(go.name).gameObject,0);
            }

        }
        else
        {
            int ItemNum = Num * -1;
            // Cleared here so the check at the move sound can tell whether ChackUseItem played or
            // scheduled an item sound for this click.
            isSoundUseItem = false;

            // False only when the action needs an item that is not held; in that case nothing else
            // happens.
            if (ChackUseItem(ItemNum))
            {
                //ここでアイテムが取れるか判定
                if (LinkItemBox.CheckGetItem(ItemNum))
                {
                    // When the action gives an item, it proceeds only if the box has room.
                    // Otherwise the full-box panel appears and input stays locked until
                    // PushItemBoxFullButton.
                    if (LinkItemBox.CheckItemBoxEmpty())
                    {
                        LinkChangeRoom.SetChangeRoom(ItemNum);
                        LinkItemBox.StartGetItem(ItemNum);
                    }
                    else
                    {
                        ItemBoxFulObj.SetActive(true);
                        isMove = false;
                    }
                }
                else
                {
                    // Action 53 plays the puzzle success sound instead of the move sound.
                    if (ItemNum == 53)
                    {
                        LinkPuzzleScript.PushPuzzleOkOpenSound();
                    }

                    else
                    {
                        if (isSoundUseItem == false)
                        {
                            IdouSound();
                        }
                    }

                    LinkChangeRoom.SetChangeRoom(ItemNum);
                }
            }
        }

    }

    /// <summary>
    /// Locks input, shows layer "C" of room 18, and after 1 s plays effect 17 on effect child "18".
    /// It then shows "D" and, 0.5 s later, runs action 114 and unlocks input.
    /// </summary>
    private IEnumerator CoChessEff()
    {
        isMove = false;
        RoomObj[18].transform.Find("C").gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        LinkChangeRoom.SetEff(EffPosObj.transform.Find("18").gameObject, 17);

        RoomObj[18].transform.Find("D").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        LinkChangeRoom.SetChangeRoom(114);
        isMove = true;
    }

    /// <summary>
    /// Locks input for a timed sequence on room 64 of about 3.5 s in total (1 + 0.5 + 0.5 + 1.5).
    /// It swaps layers A, B, D and E, plays effects 14, 15 and 16, reveals "F" in rooms 64 and 17
    /// and "G" in room 17, and finally runs action 112.
    /// </summary>
    private IEnumerator CoBossEff()
    {
        isMove = false;
        RoomObj[64].transform.Find("A").gameObject.SetActive(false);
        RoomObj[64].transform.Find("B").gameObject.SetActive(false);
        RoomObj[64].transform.Find("D").gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject, 14);

        yield return new WaitForSeconds(0.5f);

        RoomObj[64].transform.Find("A").gameObject.SetActive(true);
        RoomObj[64].transform.Find("B").gameObject.SetActive(true);
        RoomObj[64].transform.Find("D").gameObject.SetActive(false);
        LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject, 15);

        yield return new WaitForSeconds(0.5f);

        RoomObj[64].transform.Find("A").gameObject.SetActive(false);
        RoomObj[64].transform.Find("B").gameObject.SetActive(false);
        RoomObj[64].transform.Find("E").gameObject.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject, 16);

        RoomObj[64].transform.Find("F").gameObject.SetActive(true);
        RoomObj[17].transform.Find("F").gameObject.SetActive(true);
        RoomObj[17].transform.Find("G").gameObject.SetActive(true);

        LinkChangeRoom.SetChangeRoom(112);
        isMove = true;
    }

    /// <summary>
    /// Action 86 runs twice: once 0.5 s in while input is locked, and again about 3 s in, right
    /// after isMove is restored.
    /// </summary>
    private IEnumerator CoKobitoEff()
    {
        isMove = false;
        LinkChangeRoom.SetEff(EffPosObj.transform.Find("13").gameObject, 9);

        yield return new WaitForSeconds(0.5f);

        LinkChangeRoom.SetChangeRoom(86);

        yield return new WaitForSeconds(0.5f);
        LinkChangeRoom.SetEff(EffPosObj.transform.Find("13").gameObject, 10);

        yield return new WaitForSeconds(2f);
        isMove = true;
        LinkChangeRoom.SetChangeRoom(86);
    }

    /// <summary>
    /// Shows layer "B" of room 52, then blocks until a new mouse press. Because the 0.5 s wait
    /// comes first, a press during that time is not seen.
    /// </summary>
    private IEnumerator CoSetTuboOwan(int RotateNum)
    {
        isMove = false;
        RoomObj[52].transform.Find("B").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        while (!Input.GetMouseButtonDown(0))
        {
            // Yielding 0 waits one frame, so the button check runs once per frame.
            yield return 0;
        }

        RoomObj[52].transform.Find("B").gameObject.SetActive(false);
        // The caller's RotateNum is passed on as the action number.
        LinkChangeRoom.SetChangeRoom(RotateNum);
        LinkChangeRoom.SetEff(EffPosObj.transform.Find("52").gameObject, 0);

        isMove = true;
    }

    /// <summary>
    /// Closes the full-box panel and releases the lock that SetRoom set when it opened the panel.
    /// </summary>
    public void PushItemBoxFullButton()
    {
        ItemBoxFulObj.SetActive(false);
        isMove = true;
    }

    /// <summary>
    /// Acts only for "Zoom" buttons whose target room is 8 or 20. It moves the dial object out of
    /// its parent and under RoomSpriteObj, then orders the current room, the dial and the target
    /// room as the last siblings, so the target room draws on top. The dial's original parent and
    /// index are passed along so they can be restored.
    /// </summary>
    private void ChangeSibling(GameObject go, int cnum)
    {
        if (go.tag == "Zoom")
        {
            if (cnum == 8 || cnum == 20)
            {																
                int Num = LinkChangeRoom.NazoFlag[0];
                GameObject Master = LinkPuzzleScript.HashiraDialObj;
                int targetobjindex = Master.transform.GetSiblingIndex();
                GameObject targetrootobj = Master.transform.parent.gameObject;
                RoomObj[Num].transform.SetAsLastSibling();
                Master.transform.SetParent(RoomSpriteObj.transform);

                Master.SetActive(true);
                Master.transform.SetAsLastSibling();
                RoomObj[cnum].transform.SetAsLastSibling();
                StartCoroutine(CoChangeSibling(Num, cnum , Master, targetobjindex, targetrootobj));
            }
        }
    }

    /// <summary>
    /// After 0.2 s, it sets both rooms' sibling indices back to their room numbers, which assumes
    /// the Awake layout where room i is sibling i. It then returns the dial to its saved parent and
    /// index, resets its scale and local position, and hides it.
    /// </summary>
    private IEnumerator CoChangeSibling(int currentroom,int nextroom, GameObject targetobj,int targetobjindex, GameObject targetrootobj)
    {
        yield return new WaitForSeconds(0.2f);

        RoomObj[currentroom].transform.SetSiblingIndex(currentroom);
        RoomObj[nextroom].transform.SetSiblingIndex(nextroom);

        targetobj.transform.SetParent(targetrootobj.transform);
        targetobj.transform.SetSiblingIndex(targetobjindex);
        targetobj.transform.localScale = new Vector3(1f, 1f, 1f);
        targetobj.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
        targetobj.SetActive(false);
    }

    /// <summary>
    /// Setting the flag makes SetRoom skip the move sound for this click.
    /// </summary>
    public void UseItemSound()
    {
        LinkSoundScript.PlaySound(4, 1f);
        isSoundUseItem = true;
    }
    public void IdouSound()
    {
        LinkSoundScript.PlaySound(18, 0.5f);
    }
    public void KakudaiSound()
    {
        LinkSoundScript.PlaySound(2, 1f);
    }
    public void KeyKachaSound()
    {
        LinkSoundScript.PlaySound(20, 1f);
    }
    public void OpenDoorSound()
    {
        LinkSoundScript.PlaySound(21, 1f);
    }

    /// <summary>
    /// The flag is set before the yield, so SetRoom already sees it during this click. Waiting one
    /// frame lets SetRoom finish the click, including SetChangeRoom, before the five room 11 layers
    /// are tested. All five active plays the puzzle success sound; otherwise the normal item sound
    /// plays.
    /// </summary>
    private IEnumerator CoCheckDollSound()
    {
        isSoundUseItem = true;
        yield return 0;
        if (RoomObj[11].transform.Find("K").gameObject.activeSelf &&
            RoomObj[11].transform.Find("J (1)").gameObject.activeSelf &&
            RoomObj[11].transform.Find("N (2)").gameObject.activeSelf &&
            RoomObj[11].transform.Find("L (3)").gameObject.activeSelf &&
            RoomObj[11].transform.Find("M (4)").gameObject.activeSelf)
        {
            LinkPuzzleScript.PushPuzzleOkOpenSound();
        }
        else
        {
            UseItemSound();
        }
    }

    /// <summary>
    /// Works like the doll check, but tests four layers of room 2.
    /// </summary>
    private IEnumerator CoCheckPutSound()
    {
        isSoundUseItem = true;
        yield return 0;
        if (RoomObj[2].transform.Find("J").gameObject.activeSelf &&
            RoomObj[2].transform.Find("K").gameObject.activeSelf &&
            RoomObj[2].transform.Find("L").gameObject.activeSelf &&
            RoomObj[2].transform.Find("M").gameObject.activeSelf)
        {
            LinkPuzzleScript.PushPuzzleOkOpenSound();
        }
        else
        {
            UseItemSound();
        }
    }

    /// <summary>
    /// The flag is set before the yield so SetRoom skips the move sound, and the breaking sound
    /// plays on the next frame.
    /// </summary>
    private IEnumerator CoBreakButaSound()
    {
        isSoundUseItem = true;
        yield return 0;

        LinkPuzzleScript.BreakeButaSound();
    }

    /// <summary>
    /// Ending sequence. It locks input, stops tap and time counting, and blocks Escape. The end
    /// image fades in over about 1 s, three objects are hidden, the background appears after 0.5 s,
    /// the image fades out over about 1 s, and then the text controller starts.
    /// </summary>
    private IEnumerator CoOpenDoorSound()
    {
        isSoundUseItem = true;
        isMove = false;
        isTapStart = false;
        isEnding = true;

        yield return 0;
        OpenDoorSound();
        RoomUIObj[5].SetActive(false);
        yield return new WaitForSeconds(0.5f);


        EndImageObj.SetActive(true);
        float Timer = 0;
        Color Col = new Color(1f, 1f, 1f, 0f);

        while (Timer < 1f)
        {
            Timer += Time.deltaTime;
            // Alpha equals the elapsed seconds, so 0.25 s gives alpha 0.25 and the fade ends once
            // a full second has passed.
            Col.a = Timer;
            EndImageObj.GetComponent<Image>().color = Col;
            yield return 0;
        }

        EndFalsObjA.SetActive(false);
        EndFalsObjB.SetActive(false);
        EndFalsObjC.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        Timer = 0;
        EndImageBGObj.SetActive(true);

        while (Timer < 1f)
        {
            Timer += Time.deltaTime;
            Col.a = 1f - Timer;
            EndImageObj.GetComponent<Image>().color = Col;
            yield return 0;
        }

        EndImageObj.SetActive(false);

        LinkTextController.ChangeStart();
    }

    /// <summary>
    /// Covers the screen with the end image in opaque black, then closes the end panel.
    /// </summary>
    public void PushBackMenuGui()
    {
        EndImageObj.SetActive(true);
        Color Col = new Color(0f, 0f, 0f, 1f);
        EndImageObj.GetComponent<Image>().color = Col;
        LinkEndPanelScript.CloseEndPanel();
    }

    /// <summary>
    /// Returns true for any action number not listed below. A listed number returns true only when
    /// its required ItemFlag slot is 1; in that case it plays or schedules a sound and removes the
    /// item. For example, 16 with ItemFlag[4] == 1 plays the item sound, deletes item 4 and returns
    /// true, while with the flag at 0 it returns false.
    /// </summary>
    private bool ChackUseItem(int num)
    {
        bool res = true;

        if (num == 4)
        {
            res = false;
            if (LinkItemBox.ItemFlag[1] == 1)
            {
                res = true;
                UseItemSound();
                LinkItemBox.DelItemBox(1);
            }
        }

        if (num == 16)
        {
            res = false;

            if (LinkItemBox.ItemFlag[4] == 1)
            {
                res = true;
                UseItemSound();
                LinkItemBox.DelItemBox(4);
            }
        }

        if (num == 21)
        {
            res = false;

            if (LinkItemBox.ItemFlag[6] == 1)
            {
                res = true;
                    UseItemSound();
                    LinkItemBox.DelItemBox(6);
            }
        }

        if (num == 24)
        {
            res = false;

            if (LinkItemBox.ItemFlag[10] == 1)
            {
                res = true;
                    UseItemSound();
                    LinkItemBox.DelItemBox(10);
            }
        }

        // The doll slots take the first held item in the order 8, 11, 12, 13, 14 and record which
        // one was used as RoomChangeNum 1 to 5. For example, holding items 12 and 13 consumes 12
        // and sets 3.
        if (num == 27 || num == 29 || num == 31 || num == 33 || num == 35)
        {
            res = false;

            if (LinkItemBox.ItemFlag[8] == 1)
            {
                res = true;
                StartCoroutine(CoCheckDollSound());
                LinkChangeRoom.RoomChangeNum = 1;
                LinkItemBox.DelItemBox(8);
            }
            else if (LinkItemBox.ItemFlag[11] == 1)
            {
                res = true;
                StartCoroutine(CoCheckDollSound());
                LinkChangeRoom.RoomChangeNum = 2;
                LinkItemBox.DelItemBox(11);
            }
            else if (LinkItemBox.ItemFlag[12] == 1)
            {
                res = true;
                StartCoroutine(CoCheckDollSound());
                LinkChangeRoom.RoomChangeNum = 3;
                LinkItemBox.DelItemBox(12);
            }
            else if (LinkItemBox.ItemFlag[13] == 1)
            {
                res = true;
                StartCoroutine(CoCheckDollSound());
                LinkChangeRoom.RoomChangeNum = 4;
                LinkItemBox.DelItemBox(13);
            }
            else if (LinkItemBox.ItemFlag[14] == 1)
            {
                res = true;
                StartCoroutine(CoCheckDollSound());
                LinkChangeRoom.RoomChangeNum = 5;
                LinkItemBox.DelItemBox(14);
            }
        }

        if (num == 57)
        {
            res = false;

            if (LinkItemBox.ItemFlag[16] == 1)
            {
                res = true;
                StartCoroutine(CoCheckPutSound());
                LinkItemBox.DelItemBox(16);
            }
        }

        if (num == 58)
        {
            res = false;

            if (LinkItemBox.ItemFlag[15] == 1)
            {
                res = true;
                StartCoroutine(CoCheckPutSound());
                LinkItemBox.DelItemBox(15);
            }
        }

        if (num == 59)
        {
            res = false;

            if (LinkItemBox.ItemFlag[18] == 1)
            {
                res = true;
                StartCoroutine(CoCheckPutSound());
                LinkItemBox.DelItemBox(18);
            }
        }

        if (num == 60)
        {
            res = false;

            if (LinkItemBox.ItemFlag[17] == 1)
            {
                res = true;
                StartCoroutine(CoCheckPutSound());
                LinkItemBox.DelItemBox(17);
            }
        }

        if (num == 63)
        {
            res = false;

            if (LinkItemBox.ItemFlag[19] == 1)
            {
                res = true;
                StartCoroutine(CoBreakButaSound());
                LinkItemBox.DelItemBox(19);
            }

        }

        if (num == 65)
        {
            res = false;
            if (LinkItemBox.ItemFlag[21] == 1)
            {
                res = true;
                StartCoroutine(CoOpenDoorSound());
                LinkItemBox.DelItemBox(21);
            }

            // A failed check on 65 or 67 plays the key sound; failed checks on the other listed
            // numbers are silent.
            if (res == false)
            {
                KeyKachaSound();
            }
        }

        if (num == 67)
        {
            res = false;
            if (LinkItemBox.ItemFlag[22] == 1)
            {
                res = true;
                StartCoroutine(CoCheckPutSound());
                LinkItemBox.DelItemBox(22);
            }

            if (res == false)
            {
                KeyKachaSound();
            }
        }

        return res;
    }

    /// <summary>
    /// Input is locked before the zoom coroutine starts, and CoSetRoomZoom releases it at the end.
    /// </summary>
    private void SetRoomZoom(GameObject room,GameObject ui, GameObject go)
    {
        isMove = false;
        StartCoroutine(CoSetRoomZoom(room, ui, go));
    }

    /// <summary>
    /// The zoom starts where a ray from CanvasCamera through the mouse position hits CanvasMask
    /// within 100 units. With no hit, it starts at the world origin.
    /// </summary>
    private IEnumerator CoSetRoomZoom(GameObject room, GameObject ui, GameObject go)
    {
        int Num = int.Parse(go.name);

        Vector3 WorldPos = Vector3.zero;
        RaycastHit hit;
        if (Physics.Raycast(CanvasCamera.ScreenPointToRay(Input.mousePosition), out hit, 100, CanvasMask))
        {
            WorldPos = hit.point;
        }

        // SetParent appends the room as the last child of the front canvas, so it draws above the
        // other content while it animates.
        room.transform.SetParent(FrontCanvasObj.transform);
        room.transform.position = FrontCanvasObj.transform.position;
        room.transform.localScale = new Vector3(1f, 1f, 1f);

        LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
        LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
        LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1f, 1f, 1f);
        LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();

        room.SetActive(true);
        // Right after the room is placed at full size, it is shrunk to zero and moved to the hit
        // point, so the first visible frame starts at the click.
        room.transform.localScale = new Vector3(0f, 0f, 1f);
        LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(0f, 0f, 1f);
        room.transform.position = WorldPos;
        LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;

        float t = 0f;
        float tt = 0f;

        Vector3 cpos = FrontCanvasObj.transform.position;
        while (t < 1f)
        {
            // The speed tt grows by 20 per second, so t is about 10 times the square of the
            // elapsed seconds and reaches 1 after about 0.32 s. At 60 fps, the first frame gives
            // tt ≈ 0.33 and t ≈ 0.0056.
            tt += Time.deltaTime * 20;
            t += Time.deltaTime * tt;
            Vector3 pos = room.transform.position;
            // Mathf.Lerp clamps t to the range 0 to 1, so an overshoot on the last frame still
            // ends exactly at the canvas position and full scale.
            pos.x = Mathf.Lerp(WorldPos.x, cpos.x, t);
            pos.y = Mathf.Lerp(WorldPos.y, cpos.y, t);
            pos.z = Mathf.Lerp(WorldPos.z, cpos.z, t);
            room.transform.position = pos;
            LinkPuzzleScript.PuzzleObj.transform.position = pos;
            Vector3 sc = room.transform.localScale;
            sc.x = Mathf.Lerp(0f, 1f, t);
            sc.y = Mathf.Lerp(0f, 1f, t);
            sc.z = Mathf.Lerp(0f, 1f, t);
            room.transform.localScale = sc;
            LinkPuzzleScript.PuzzleObj.transform.localScale = sc;
            yield return 0;
        }

        // The other rooms are hidden only after the animation, so the previous room stays visible
        // behind the zoom.
        for (int i = 0; i < RoomObj.Length; i++)
        {
            if (i != Num)
            {
                RoomObj[i].SetActive(false);
                RoomUIObj[i].SetActive(false);
            }
        }
        // The room goes back under RoomSpriteObj as its last child. It sits at the CanvasObj
        // position, and PuzzleObj goes under CanvasObj.
        room.transform.SetParent(RoomSpriteObj.transform);
        room.transform.position = CanvasObj.transform.position;
        room.transform.localScale = new Vector3(1f, 1f, 1f);

        LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
        LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
        LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1f, 1f, 1f);

        // The room's UI and input return only after the room has settled.
        ui.SetActive(true);
        isMove = true;

        yield break;
    }

    public void TextControllEnd()
    {
        StartCoroutine(CoTextControllEnd());
    }

    /// <summary>
    /// Hides the text UI, and 0.5 s later shows the UI root, unlocks input and starts the tap and
    /// time counters.
    /// </summary>
    private IEnumerator CoTextControllEnd()
    {
        TextUiObj.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        UIRootObj.SetActive(true);
        isMove = true;
        isTapStart = true;
    }

    public void TextControllGameEnd()
    {
        StartCoroutine(CoTextControllGameEnd());
    }

    /// <summary>
    /// Hides the text UI and opens the end panel 0.5 s later.
    /// </summary>
    private IEnumerator CoTextControllGameEnd()
    {
        TextUiObj.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        LinkEndPanelScript.OpenEndPanel();

        yield break;
    }

    private void SetQuit()
    {
        QuitCoroutine = StartCoroutine(SetQuitAgain());
    }

    /// <summary>
    /// Drives a 3 s alpha envelope: it rises as t during the first second, holds at 1 during the
    /// second, and falls as 3 − t afterwards, clamped at 0. For example, t = 2.5 gives 0.5. At
    /// exactly t = 2 neither branch runs, so the previous value stays.
    /// </summary>
    private IEnumerator SetQuitAgain()
    {
        isQuit = true;
        float t = 0f;
        float a = 0f;
        Color color = new Color(1f, 1f, 1f, 0f);
        OuitImageObj.SetActive(true);
        OuitImageObj.GetComponent<Image>().color = color;

        while (t < 3)
        {
            // Yielding before the Escape check means the press that opened the overlay is not
            // counted; the key must be pressed again.
            yield return 0;

            t += Time.deltaTime;

            if (t < 1f)
            {
                a = t;
            }
            if (1f <= t && t < 2)
            {
                a = 1f;
            }
            if (2f < t)
            {
                a = 3f - t;
            }
            if(a < 0f)
            {
                a = 0f;
            }
            color.a = a;
            OuitImageObj.GetComponent<Image>().color = color;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SceneManager.LoadScene("Inter");
            }
        }

        // Once the 3 s pass without a second Escape, the overlay hides and isQuit clears, so
        // Escape can open it again.
        OuitImageObj.SetActive(false);
        isQuit = false;

        yield break;
    }
}
