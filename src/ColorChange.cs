using UnityEngine;

/// <summary>
/// GuiManager keeps a link to this script and calls nothing on it.
/// </summary>
public class ColorChange : MonoBehaviour {
}
