/*
 * Lists purchase kinds; Default is zero, and later members count up from one.
 */
namespace EscapeEngine
{
	public enum PurchaseIDType
	{
		Default = 0,
		Pack1,
		Pack2,
		Pack3,
		AllPacks,
		RemoveAds,
		BuyItem
	}
}
