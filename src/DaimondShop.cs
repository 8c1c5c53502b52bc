/*
 * Runs the diamond shop. On each mouse release it checks ShopButtons in order, and the first one
 * within 50 units of the click starts an OpenIAB purchase for its pack; the fifth button closes
 * the shop instead. Diamonds are credited later, when OpenIAB raises purchaseSucceededEvent, which
 * is subscribed in Awake and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic; // for using List<>
using OnePF;

public class DaimondShop : MonoBehaviour {
	
	private const string SKU_300 = "steve_shop_300_diamonds";
	private const string SKU_500 = "steve_shop_500_diamonds";
	private const string SKU_800 = "steve_shop_800_diamonds";
	private const string SKU_1200 = "steve_shop_1200_diamonds";
	private Vector2 m_mousePos;
	
	public List<GameObject> ShopButtons;
	
	
	
	void Awake()
	{
		OpenIABEventManager.purchaseSucceededEvent += PurchaseSucceeded;
	}
	
	void OnDestroy()
	{
		OpenIABEventManager.purchaseSucceededEvent -= PurchaseSucceeded;
	}
	
	// Billing reports a pack bought in Buy: it is credited (BuyDaimonds takes 332, 532, 832 or 1232)
	void PurchaseSucceeded(Purchase purchase)
	{
		string sku = purchase.Sku;
		// An unknown SKU maps to 0, so 32 reaches BuyDaimonds and its default case ignores it.
		GH.centerScore.BuyDaimonds(32 + (sku == SKU_300 ? 300 : sku == SKU_500 ? 500 : sku == SKU_800 ? 800 : sku == SKU_1200 ? 1200 : 0));
	}
	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {
		
		// Change the buttonlayer
		KHelper.ButtonLayer = 15;
		
		
		if(Input.GetMouseButtonUp(0))
		{
			// Get the mouse position
			m_mousePos = KHelper.GetMousePos(Input.mousePosition);
			
			// Check which button is pressed
			for(int i = 0; i < ShopButtons.Count; ++i)
			{
				if(Vector2.Distance(ShopButtons[i].transform.position,m_mousePos) < 50)
				{
					WorldHelper.playEffect.PlayEffect("Button");
					Buy(i);
					return;
				}
			}
		}
	}
	
	void Buy(int index)
	{
		switch(index)
		{
		case 0:
			UnityEngine.Debug.Log("hi");
			
			OpenIAB.purchaseProduct(SKU_300, string.Empty);
			break;
		case 1:
			OpenIAB.purchaseProduct(SKU_500, string.Empty);
			break;
		case 2:
			OpenIAB.purchaseProduct(SKU_800, string.Empty);
			break;
		case 3:
			OpenIAB.purchaseProduct(SKU_1200, string.Empty);
			break;
		case 4:
			KHelper.ButtonLayer = 0;
			this.gameObject.SetActive(false);
			break;
			
		}
	}
	
}
