using UnityEngine;
using System.Collections;

/// <summary>
/// 音とエフェクトの管理. Clips and effect objects are set in the inspector and picked by index.
/// </summary>
public class SoundScript : MonoBehaviour {

	public AudioSource SEAudioSource;//効果音を鳴らす
	public AudioClip[] SoundClip;//効果音
	public GameObject[] EffObj;//エフェクト

	public void PlaySound(int index, float volume){
		SEAudioSource.PlayOneShot(SoundClip[index], volume);
	}

	/// <summary>
	/// Shows effect num at pos with the given scale and hides it again after time seconds.
	/// </summary>
	public void PlayEff(Vector3 pos, int num, float time, float scale){
		EffObj[num].transform.position = pos;
		EffObj[num].transform.localScale = new Vector3(scale, scale, scale);
		EffObj[num].SetActive(true);
		StartCoroutine(CoEffNumFals(num, time));
	}

	IEnumerator CoEffNumFals(int num, float time){
		yield return new WaitForSeconds(time);
		EffNumFals(num);
	}

	//全部のエフェクトを消す
	public void EffFals(){
		for(int i = 0; i < EffObj.Length; i++){
			EffObj[i].SetActive(false);
		}
	}

	public void EffNumFals(int num){
		EffObj[num].SetActive(false);
	}
}
