// Stand-in for the app store's billing service, which cannot be reached here. It answers every
// purchase unpaid; only a test's own call can make it answer paid.
using UnityEngine;

public static class BillingService
{
	internal static bool answersPaid;

	public static bool Purchase(int product)
	{
		Debug.Log("Billing: product " + product + (answersPaid ? " paid" : " not paid"));
		return answersPaid;
	}
}
