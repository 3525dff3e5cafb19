/*
 * Runs a two-step purchase and caches store prices. PaySub saves the purchase fields in static
 * state and sends RechargeCheckRequest through Lua. When RechargeCheckResoult later receives 0,
 * ReallyPay builds a JSON bill and either calls the SDK pay or, without the SDK, sends a test
 * recharge request; it then clears the saved fields. Store prices arrive through AddProductPrice
 * and are read back per product id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// One store price entry, with every field kept as the string it was given.
/// </summary>
public class ProductPrice{
	public string productId;
	public string type;
	public string price;
	public string priceCurCode;
	public string realPrice;
}

public static class RechargeShare {

    /// <summary>
    /// These hold the pending purchase between PaySub and RechargeCheckResoult. Only one purchase
    /// is held, so a second PaySub before the result overwrites the first.
    /// </summary>
    private static string _productId = string.Empty;
    private static int _productType = 0;
    private static string _configId = string.Empty;
    private static string _subId = string.Empty;
    private static string _price = string.Empty;
    private static string _payStone = string.Empty;

    private static Dictionary<string,ProductPrice> productPrices = new Dictionary<string, ProductPrice>();
	private static List<RechargeConfig> configs = null;
	/// <summary>
	/// Set when QueryAllProductPrice starts the query, not when any price arrives.
	/// </summary>
	private static bool hasQueryedAllPrice = false;
	private static List<string> queryListTemp = new List<string>();

    private static void ReallyPay(string productId, int productType, string configId, string subId, string price, string payStone) {
		int level = DatabaseManager.PlayerDatabase.Player.level;
        
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add("type", productType.ToString());
		dict.Add("configId", configId);
		dict.Add("subId",subId);
		// The JSON of type, configId and subId serves as the bill number for both the SDK and the
		// test request. It is built the same way as the string PaySub sent for the check.
		string billno = Json.Serialize(dict); 
	    GameUtils.Log("ReallyPay   productId:" + productId + "    productType:" + productType + "     configId:" + configId);
		if (Global.isUseSdk) {
			PlatformManager.platfrom.SdkPay(new object[]{productId,level,billno,price,payStone});
		} else {
            // Without the SDK, a test login on the outer net only shows a tip and sends nothing.
            if (Global.isTestSdkLogin && Global.IsOuterNet)
            {
                UIHelper.Tip("Debug模式不支持购买！", false);
            }
            else
            {
                LuaUtils.CallFunction("LuaSender", "RechargeTestRequest", billno);
            }
		}
        // The pending fields are cleared after every attempt, including the path that only shows a
        // tip.
        ClearData();
	}

	/// <summary>
	/// Pay only forwards to PaySub.
	/// </summary>
	public static void Pay(string productId,int productType,string configId,string subId,string price,string payStone) {
		PaySub(productId,productType,configId,subId,price,payStone);
	}

		
	public static void PaySub(string productId,int productType,string configId,string subId,string price,string payStone){
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add("type", productType.ToString());
		dict.Add("configId", configId);
		dict.Add("subId",subId);
		string jsonString = Json.Serialize(dict); 
        _productId = productId;
        _productType = productType;
        _configId = configId;
        _subId = subId;
        _price = price;
        _payStone = payStone;
		LuaUtils.CallFunction("LuaSender", "RechargeCheckRequest", jsonString);
	}


	[LuaInterface.NoToLua]
	public static void AddProductPrice(string id,string type,string price,string realPrice,string code){
		ProductPrice pp = new ProductPrice();
		pp.price = price;
		pp.productId = id;
		pp.type = type;
		pp.realPrice = realPrice;
		pp.priceCurCode = code;
		// Any existing entry for the same id is replaced.
		if(productPrices.ContainsKey(id)){
			productPrices.Remove(id);
		}
		productPrices.Add(id, pp);
	}

	public static void ClearProductPrice(){
		productPrices.Clear();
		hasQueryedAllPrice = false;
	}

	public static bool QueryProductPrice(string[] ids){
		if (!Global.isUseSdk){
			return false;
		}
		// Returns true once the query has started; the prices themselves arrive later through
		// AddProductPrice.
		PlatformManager.platfrom.QueryStorePrice(ids);
		return true;
	}

    public static string GetProductPrice(string id) {
		ProductPrice temp;
		if (productPrices.TryGetValue (id, out temp) && temp != null) {
			return temp.price;
		}
		return null;
	}

	public static Single GetProductRealPrice(string id){
		ProductPrice temp;
		Single priceValue = 0f;
		if (productPrices.TryGetValue (id, out temp) && temp != null) {
			// A missing entry or an unparsable realPrice gives 0.
			Single.TryParse(temp.realPrice,out priceValue);
		}
		return priceValue;
	}

	public static string GetProductPriceCode(string id){
		ProductPrice temp;
		if (productPrices.TryGetValue (id, out temp) && temp != null) {
			return temp.priceCurCode ;
		}
		return null;
	}

	public static string GetProductPriceType(string id){
		ProductPrice temp;
		if (productPrices.TryGetValue (id, out temp) && temp != null) {
			return temp.type ;
		}
		return null;
	}

	public static bool IsQueryedAllStorePrice(){
		return hasQueryedAllPrice;
	}

    public static bool IsUseStorePrice() {
		if(!Global.isUseSdk){
			return false;
		}
		// Store prices are used only with the SDK and at least one cached price.
		if (productPrices.Count <= 0) {
			return false;
		}
		return true;
	}

	public static bool QueryAllProductPrice(){
		if (!Global.isUseSdk){
			return false;
		}
		// The config list is loaded once and cached; a null result is retried on the next call.
		if(configs == null){
			configs = ConfigManager.Instance.GetConfig<RechargeConfig>();
		}
		if (configs == null) {
			return false;
		}
		queryListTemp.Clear ();
		// A product ID shared by several configs is queried only once.
		for (int i = 0; i < configs.Count; i++) {
			if(!queryListTemp.Contains(configs[i].productID)){
				queryListTemp.Add(configs[i].productID);
			}
		}
		hasQueryedAllPrice = true;
		return QueryProductPrice (queryListTemp.ToArray());
	}

    private static void ClearData() {
        _productId = string.Empty;
        _productType = 0;
        _configId = string.Empty;
        _subId = string.Empty;
        _price = string.Empty;
        _payStone = string.Empty;
    }

    public static void RechargeCheckResoult(int resoult) {
        // Only a result of 0 continues to payment. Any other result leaves the pending fields in
        // place until the next PaySub.
        if (resoult == 0) {
            ReallyPay(_productId, _productType, _configId, _subId, _price, _payStone);
        }
    }
}
