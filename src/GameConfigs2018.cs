/*
 * Keeps the subscribe page address; the static GotoSubscribePage opens it through mee, which Awake
 * must already have set.
 */
using UnityEngine;

public class GameConfigs2018 : MonoBehaviour
{
	public static GameConfigs2018 mee;

	public string _subscribePageURL;

	void Awake()
	{
		mee = this;
	}

	public static void GotoSubscribePage()
	{
		Application.OpenURL(mee._subscribePageURL);
	}
}
