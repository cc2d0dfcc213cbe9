/*
 * Holds the service ids, secrets and product names for two consumable purchases, gem and crystal,
 * which are set on the component, and exposes them through static methods that read the instance
 * stored in Awake. Every static member dereferences that instance, so calling one before Awake has
 * run throws a NullReferenceException.
 */
using UnityEngine;
using mp;

public class InAppPurchaseController : MonoBehaviour {

	private static InAppPurchaseController instance;
	public string gemInAppId;
	public string gemInAppSecret;
	public string gemInAppName;
	
	public string crystalInAppId;
	public string crystalInAppSecret;
	public string crystalInAppName;

	protected void Awake()
	{
		instance=this;
	}

	// Use this for initialization
	protected void Start () 
	{
		Initialize();
	}
		
	private void Initialize()
	{
		// Because of this PlayerPrefs flag, the payment data is fetched, with the gem credentials
		// only, on the first launch per device and never again after the flag is saved as 1.
		if(PlayerPrefs.GetInt("Fortumo_Only_Once_Key", 0)==0)
		{
			MpUtils.FetchPaymentData(gemInAppId,gemInAppSecret);
			PlayerPrefs.SetInt("Fortumo_Only_Once_Key", 1);
		}
	}

	public static string GetGemInAppId(){return instance.gemInAppId;}
	public static string GetGemInAppSecret(){return instance.gemInAppSecret;}

	public static string GetCrystalInAppId(){return instance.crystalInAppId;}
	public static string GetCrystalInAppSecret(){return instance.crystalInAppSecret;}

	public static void MakeGemPayment()
	{
		// The purchase is sent as a consumable, so it can be bought more than once.
		MpUtils.MakePayment(new PaymentRequest{
			serviceId = instance.gemInAppId,
			appSecret = instance.gemInAppSecret,
			productName = instance.gemInAppName,
			displayString = "Gem",
			productType = ProductType.Consumable
		});
	}

	public static void MakeCrystalPayment()
	{
		MpUtils.MakePayment(new PaymentRequest{
			serviceId = instance.crystalInAppId,
			appSecret = instance.crystalInAppSecret,
			productName = instance.crystalInAppName,
			displayString = "Crystal",
			productType = ProductType.Consumable
		});
	}
}
