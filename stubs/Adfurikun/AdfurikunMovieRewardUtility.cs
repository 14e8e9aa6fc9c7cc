// Stand-in for the Adfurikun ad SDK's rewarded video (not the SDK): no ad is fetched or shown.
using System.Collections;
using System.Reflection;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus { AVAILABLE, UNAVAILABLE, FINISHED, ABORTED, CLOSED }

	/// <summary>The result the next ad reports; the start sets it.</summary>
	public ADF_MovieStatus status = ADF_MovieStatus.FINISHED;

	private GameObject srcObject;

	public void setMovieRewardSrcObject(GameObject go)
	{
		srcObject = go;
	}

	/// <summary>
	/// The video turns the screen sideways, and its result reaches the source object's
	/// MovieRewardCallback on the next frame, as the SDK's message does.
	/// </summary>
	public void playMovieReward()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		StartCoroutine(CoCallback());
	}

	private IEnumerator CoCallback()
	{
		yield return null;
		ArrayList vars = new ArrayList { (int)status, "stand-in-app", "stand-in-network" };
		foreach (MonoBehaviour b in srcObject.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = b.GetType().GetMethod("MovieRewardCallback", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, new object[] { vars });
		}
	}
}
