using System;
using UnityEngine;

public class ExternalInterfaceHandler : MonoBehaviour
{
	public static ExternalInterfaceHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	// Buys the state's product and hands the state and whether it was bought to the callback.
	public void OnExternalCallFromGame(eBUTTON_CALL_STATE state, string data, Action<eBUTTON_CALL_STATE, bool> callBack)
	{
		bool bought = Btm_IABManager.mee.BUY((int)state);
		callBack(state, bought);
	}
}
