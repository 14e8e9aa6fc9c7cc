/*
 * Enlarges a pressed UI element to 1.2 scale, but only while GuiManager.isMove is true. A click or
 * the end of a drag returns it to 1.0. The GuiManager is looked up by type once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/**
 * ボタンスクリプト
 */
public class ButtonScript : MonoBehaviour, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerDownHandler   {

    private GuiManager LinkGuiManager;

    // Use this for initialization
    void Start () {

        LinkGuiManager = FindObjectOfType(typeof(GuiManager)) as GuiManager;

    }

    // Update is called once per frame
    void Update () {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!LinkGuiManager.isMove)
        {
            return;
        }

        // The object hit by the press raycast is the one scaled, and it may be a child of this
        // button.
        GameObject go = eventData.pointerPressRaycast.gameObject;
        go.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        GameObject go = eventData.pointerPressRaycast.gameObject;
        go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// The scale is reset here as well, since a press that turns into a drag may not produce a
    /// click.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        GameObject go = eventData.pointerPressRaycast.gameObject;
        go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
    // ドラッグしている最中
    public void OnDrag(PointerEventData data)
    {
        // the drag handler UI
    }

    private void SoundButton(GameObject go)
    {
        string goObjectName = go.name;
    }
}
