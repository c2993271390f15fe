public partial class TrainSelectionHandler
{
	/// <summary>
	/// A paid all-trains or levels-and-trains offer unlocks every train, and SetCoinAndStarData
	/// runs whether the purchase was paid or not.
	/// </summary>
	void CallBackFromInterfaceHandler(eBUTTON_CALL_STATE state, bool bought)
	{
		if (bought && (state == eBUTTON_CALL_STATE.UnlockAllVehicles || state == eBUTTON_CALL_STATE.UnlockAllLevelsAndVehicles))
		{
			UnlockAllTrains();
		}
		SetCoinAndStarData();
	}
}
