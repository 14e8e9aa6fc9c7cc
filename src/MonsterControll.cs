using UnityEngine;

public class MonsterControll : MonoBehaviour {
 
	public Animator anim;   

	public bool isDie;
 
	private void Awake(){
 
		//Animationセット
		anim = GetComponent<Animator>();
	}
 
	// Use this for initialization
	void Start () {
 
	}
	
	/// <summary>
	/// 有効化された時（死亡済みなら死亡モーションの最後を表示）
	/// </summary>
	private void OnEnable(){
	    
		// Normalized time 1 jumps to the death clip's last frame, so re-enabling shows the final
		// pose instead of replaying it.
		if(isDie)anim.Play("Die",-1,1);
	}
 
	// Update is called once per frame
	void Update () {
	
	}
 
	/// <summary>
	/// 死んだ時
	/// </summary>
	public void Die(){
		// Start time 0 restarts the clip from its beginning.
		anim.CrossFade("Die",0.1f,-1,0f);
	}
 
	/// <summary>
	/// ダメージを受けた時
	/// </summary>
	public void Yarare(){
		anim.CrossFade("Yarare",0.1f,-1,0f);
	}
 
	/// <summary>
	/// 攻撃した時
	/// </summary>
	public void Eat(){
		anim.CrossFade("Eat",0.1f,-1,0f);
	}
 
	/// <summary>
	/// 立ち状態
	/// </summary>
	public void Idle(){
		anim.CrossFade("Idle",0.1f,-1,0f);
	}
}
