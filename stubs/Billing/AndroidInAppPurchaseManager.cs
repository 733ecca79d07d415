// Stand-in for the Android billing plug-in's purchase manager. No store is reached: every purchase
// is answered unpaid, unless a test's own call sets AnswerPaid.
using System;

public class AndroidInAppPurchaseManager
{
	public static readonly AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();
	public bool AnswerPaid;
	/// <summary>The product id, and whether it was paid.</summary>
	public event Action<string, bool> ActionProductPurchased;

	public void Purchase(string sku)
	{
		if (ActionProductPurchased != null) ActionProductPurchased(sku, AnswerPaid);
	}
}
