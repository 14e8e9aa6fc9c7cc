/*
 * On its first frame, this component finds the scene object named AdfurikunMovieRewardUtility and
 * registers its own GameObject with it as the reward source. PushAdsense looks that object up
 * again and starts a reward movie. MovieRewardCallback reads the movie status. A finished movie
 * opens the hint and an aborted one does not, but both restore the orientation and music through
 * SetMovieRewardEnd.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdfuriTest : MonoBehaviour
{
	//Inspector
    public HintScript LinkHintScript;
    public UnityAds LinkUnityAds;
    public GuiManager LinkGuiManager;

	//private
	private int test_num;
	private enum SCENE_STATE{MAIN=0, QUIT_WAIT, QUIT, END};
	private SCENE_STATE sceneState;
	private bool initialized=false;


    //デバッグ
    public Text DebugText;


	// Update is called once per frame
	void Update()
	{
		//最初だけ呼ぶ。
		if(!initialized)
		{
			//先にインスタンスを作成しておくことがよくあるので、遅延させて登録する
			initialized = true;
			// If the object is missing here, registration is never retried, because initialized is
			// already true.
			GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
			if(rewardObject != null)
			{
				AdfurikunMovieRewardUtility reward = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
				reward.setMovieRewardSrcObject(gameObject);
			}
		}


		// Each quit state moves one step per frame, so QUIT_WAIT reaches END after two Update
		// calls. MAIN and END stay put.
		switch(sceneState)
		{
		case SCENE_STATE.MAIN:
			break;
		case SCENE_STATE.QUIT_WAIT:
			sceneState = SCENE_STATE.QUIT;
			break;
		case SCENE_STATE.QUIT:
			sceneState = SCENE_STATE.END;
			break;
		case SCENE_STATE.END:
			break;
		}
	}

	public void PushAdsense()
	{
        GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		if(rewardObject != null)
		{
			AdfurikunMovieRewardUtility reward = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
            reward.playMovieReward();
		}
    }
    /// <summary>
    /// vars must hold an int status at index 0, then two strings. Any other types make the casts
    /// throw.
    /// </summary>
    private void MovieRewardCallback(ArrayList vars)
    {
        int status = (int)vars[0];
        string appId = (string)vars[1];
        string adnetworkKey = (string)vars[2];
        switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus)status)
        {
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AVAILABLE:
            break;

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.UNAVAILABLE:
            break;

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISHED:
            // Only FINISHED grants the hint.
            LinkHintScript.OpenHint();

            SetMovieRewardEnd();
            break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.ABORTED:
            SetMovieRewardEnd();
            break;

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSED:
            break;
        }
    }

    public void SetMovieRewardEnd()
    {
        //横回転するはずの画面が逆回転したので、(*°ω°*)とりあえず縦回転にしました。
        Screen.orientation = ScreenOrientation.Portrait;

        // Music is unmuted only when PlayBGM is 0. Any other value leaves the mute setting
        // unchanged.
        if (LinkGuiManager.PlayBGM == 0)
        {
            LinkGuiManager.BGMAudioSource.mute = false;
        }
    }

}
