using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// タイトル画面. Plays the title scene's sounds for HowToScript, as SoundScript does in the game,
/// and its start menu's start button loads the game scene.
/// </summary>
public class TitleScript : MonoBehaviour {

	public AudioSource SEAudioSource;//効果音を鳴らす
	public AudioClip[] SoundClip;//効果音

	public void PlaySound(int index, float volume){
		SEAudioSource.PlayOneShot(SoundClip[index], volume);
	}

	//スタートボタン
	public void PushStartButton(){
		SceneManager.LoadScene("Game");
	}
}
