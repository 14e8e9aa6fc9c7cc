using UnityEngine;
// Prefabがつけるスクリプト
public class MovePosScript : MonoBehaviour {

	public GameObject PosObj; //キャンバスのpos取得
	public GameObject CanvasCameraObj;
	public float Shindo = 0.2f; //補間の割合

	// Use this for initialization
	void Start () {
	
	}
	
	// Called once per frame after all Update calls
	void LateUpdate() {
		Vector3 pos = transform.position;
		// Lerp clamps Shindo to 0..1; at 0.2, PosObj x 0 and camera x 10 give x 2.
		pos.x = Mathf.Lerp( PosObj.transform.position.x, CanvasCameraObj.transform.position.x, Shindo);
		pos.y = Mathf.Lerp( PosObj.transform.position.y, CanvasCameraObj.transform.position.y, Shindo);
		pos.z = Mathf.Lerp( PosObj.transform.position.z, CanvasCameraObj.transform.position.z, Shindo);
		transform.position = pos;
	}
}
