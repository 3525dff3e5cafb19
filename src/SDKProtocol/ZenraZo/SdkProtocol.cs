namespace SDKProtocol.ZenraZo
{

    public class ReturnErrorCode
    {
        public string error;
    }

    /// <summary>
    /// Field names serve as message keys, so misspellings such as lanauge must stay as written.
    /// </summary>
    public class SDKLoginProtocol
    {
        //显示公告  主要用于IOS
        public string lanauge;
        public string isShowNotice;
    }


    /// <summary>
    /// Every field is text, including code and timestamp. Per the notes, a set error means the
    /// login failed.
    /// </summary>
    public class OnSDKLoginedProtocol
    {
        //是否有错误码  （用于判断是否为登陆成功）
        public string error;
        /*SDK接入平台类型码
        SDK + Platform.IOS = 1
         SDK + Platform.Android = 2
         SDK + Platform.Win32 = 3
         SDK + Platform.macOS = 4
         */
        public string code;
        /*SDK接入平台的 userid
         */
        public string userid;
        /*SDK接入平台的 头像imageUrl
         */
        public string iconUrl;
        /*SDK接入平台的 性别
         */
        public string sex;
        /*服务器验签的 手机服务器返回的 数据用于服务器验签登陆之后返回的 登陆服务器签名(由第三方平台返回后的数据拼接 由SerVer签名) ，
        游戏传给后台验签 Common10007的时候使用
         */
        public string sign;
        /*服务器验签的 手机服务器返回的 数据用于服务器验签登陆之后返回的 登陆服务器签名(由第三方平台返回后的数据拼接 由SerVer签名) ，
        游戏传给后台验签 Common10007的时候使用
         */
        public string timestamp;
        /*SDK接入平台的 thirdId
        */
        public string thirdId;
        /*SDK接入平台的 登陆类型
        */
        public string loginTypeStr;
        /*错误时候的错误消息
         */
        public string message;
    }

    /// <summary>
    /// logoutType holds the number as text, so compare it with "1", not 1.
    /// </summary>
    public class OnSdkLogoutProtocol
    {
        //是否有错误码  （用于判断是否为登陆成功）
        public string error;
        /*
         1:登出成功
         2:用户取消操作
         3:日常切换不完全平台不会提示登出
         4:账号未登录
         404.:未知错误
         */
        public string logoutType;
    }

    public class SdkRoleLoginProtocol
    {
        //角色ID
        public string roleID;
        //角色名称
        public string roleName;
        //玩家等级
        public string roleLevel;
        //区服 鞥ID
        public string serverCode;
        //服务器名称
        public string serverName;
        //玩家VIP等级
        public string vipLevel;
    }

    public class SdkUserCenterProtocol
    {
        //个人中心顶部展示的 url
        public string imageUrl;

        //url 图片显示方式  0:全图截取，1:全图缩放:2 :保留原图 (目前只对IOS 中心的图片产生影响)
        public string imageType;

        //玩家等级
        public string roleLevel;
    }

    public class SdkPayProtocol
    {
        //商品ID
        public string productID;

        //角色等级
        public string roleLevel;

        //商品单价
        public string price;

        //SDK平台的 商品数量
        public string payStone;

        /* 备注文字，用于备注该玩家本次充值时候所做活动的描述
           例如： 该商品为VIP4可购买商品
         */
        public string remark;

    }

    /// <summary>
    /// error is text: "0" means success and any other code means a failed payment.
    /// </summary>
    public class OnSdkPayProtocol
    {
        // 是否有错误码 有错误码是为付款失败 0是成功
        public string error;

        /*
         付款成功SDK内部回调码
         */
        public string payReslut;

    }

    public class SdkIPAPayProtocol
    {

        /// <summary>
        /// 促销的商品ID
        /// </summary>
        public string promotedProductID;

        //角色等级
        public string roleLevel;

        /* 备注文字，用于备注该玩家本次充值时候所做活动的描述
           例如： 该商品为VIP4可购买商品
         */
        public string remark;


    }

    public class TrackCoustomEventProtocol
    {
        public string eventName;
    }

    public class TrackRoleEventProtocol
    {
        public string eventName;
    }

    public class TrackPurchaseEventProtocol
    {
        public string eventName;
        public string price;
        public string productID;
    }

    /// <summary>
    /// time is in seconds, as text. Three days is 3 * 24 * 60 * 60 = 259200, sent as "259200".
    /// </summary>
    public class LocalPushNotifyProtocol
    {
        /*
         完全本地推送ID，后续可以用来取消推送
         */
        public string localID;

        /*
         本次本地推送的 标题
         */
        public string title;

        /*
         本次本地推送的 正文
         */
        public string body;

        /*
         本次推送 的时间 单位（S）
         比如需要三天后推送则为 3 * 24 * 60 * 60
         */
        public string time;
    }

    /// <summary>
    /// Serializable because it sits as a list element inside OnQueryStorePriceProtocol. Unity's
    /// serializers skip nested classes that lack it.
    /// </summary>
    [System.Serializable]
    public class ProductPriceDetail {
        public string productId;

        public string type;
        public string price;   //本地价格，不带货币符号
        public string priceCurCode;//价格货币简码
        public string realPrice;//带本地货币符号的价格
    }

    /// <summary>
    /// productIds starts as an empty list, so ids can be added without a null check.
    /// </summary>
    public class QueryStorePriceProtocol
    {
        /// <summary>
        /// 查询价格的商品ID列表
        /// </summary>
        public System.Collections.Generic.List<string> productIds = new System.Collections.Generic.List<string>();
    }

    /// <summary>
    /// products has no initializer, so check it for null before iterating.
    /// </summary>
    public class OnQueryStorePriceProtocol {

        /// <summary>
        /// 是否有错误码 有错误码是为查询失败 
        /// </summary>
        public string error;

        /// <summary>
        /// 查询到的商品列表
        /// </summary>
        public System.Collections.Generic.List<ProductPriceDetail> products;
    }
}
