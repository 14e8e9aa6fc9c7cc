/*
 * On scene start, plays a movie interstitial if an object named AdfurikunMovieInterstitialUtility
 * exists. SetLoadTitle switches to portrait and loads the Title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class InterScript : MonoBehaviour
{
	void Start()
	{
		SetInterstitial();
	}

	void Update()
	{

	}

	public void SetLoadTitle()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		SceneManager.LoadScene("Title");
	}

	public void SetInterstitial()
    {
		GameObject Adfurikun = GameObject.Find("AdfurikunMovieInterstitialUtility");
		if (Adfurikun != null)
		{
			AdfurikunMovieInterstitialUtility amiu = Adfurikun.GetComponent<AdfurikunMovieInterstitialUtility>();
			amiu.playMovieInterstitial();
		}
	}
}
