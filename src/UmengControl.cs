using System.Collections.Generic;

/// <summary>
/// 统计脚本管理
/// </summary>
public class UmengControl
{
    /// <summary>
    /// 渠道
    /// </summary>
    string channel;
    /// <summary>
    /// 版本号
    /// </summary>
    string versionCode;
    /// <summary>
    /// Ios统计APPKEY
    /// </summary>
    public string umengIOSAppKey;
    /// <summary>
    /// 广告类型
    /// </summary>
    public enADType adType = enADType.NULL;

    /// <summary>
    /// 广告数据
    /// </summary>
    public Dictionary<enADType, clADData> adDatas = new Dictionary<enADType, clADData>();
    /// <summary>
    /// Never assigned here; it must be set before AdControl.ShowSpot runs.
    /// </summary>
    public static UmengControl umengInsta = null;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="checkName">包名</param>
    /// <param name="androidAppKey">android统计APPKEY</param>
    /// <param name="iosAppKey">Ios统计APPKEY</param>
    /// <param name="channel">渠道</param>
    /// <param name="versionCode">版本号</param>
    public UmengControl(string checkName, string androidAppKey, string iosAppKey, string channel, string versionCode)
    {
        this.channel = channel;
        this.versionCode = versionCode;
        // The package check runs before analytics starts. On a mismatch the constructor never
        // returns.
        AdControl.adControlInsta.CheckPackageName(checkName);
        Umeng.Analytics.StartWithAppKeyAndChannelId(androidAppKey, channel);
    }
    /// <summary>
    /// 添加广告数据
    /// </summary>
    /// <param name="adType">广告类型</param>
    /// <param name="appId">广告应用ID</param>
    /// <param name="adId">广告ID</param>
    public void AddAdData(enADType adType, string appId, string adId)
    {
        // Dictionary.Add throws if the same ad type is added twice.
        adDatas.Add(adType, new clADData(appId, adId));
    }
    /// <summary>
    /// 从服务端获取配置
    /// </summary>
    /// <returns></returns>
    private bool InitOnlineConfig()
    {
        Umeng.Analytics.UpdateOnlineConfig();
        // The key is the channel followed by the version, for example the channel plus "101".
        string s = Umeng.Analytics.GetConfigParamForKey(channel + versionCode);
        if (s == enADType.NULL.ToString())
        {
            adType = enADType.NULL;
        }
        else if (s == enADType.APPX.ToString())
        {
            adType = enADType.APPX;
        }
        else if (s == enADType.SSP.ToString())
        {
            adType = enADType.SSP;
        }
        else if (s == enADType.AD_360.ToString())
        {
            adType = enADType.AD_360;
        }
        else
        {
            // Missing or unknown values count as NULL, meaning no ads.
            adType = enADType.NULL;
        }
        if (adType == enADType.NULL)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 初始化广告数据
    /// </summary>
    public bool InitAd()
    {
        // Once a type has been resolved and registered, later calls skip the online lookup and the
        // registration.
        if (adType == enADType.NULL)
        {
            if (InitOnlineConfig())
            {
                // Ad data must already have been added for the configured type, otherwise the type
                // is cleared so that a later call looks it up again, and this returns false.
                if (!adDatas.ContainsKey(adType))
                {
                    adType = enADType.NULL;
                    return false;
                }
                // Registers every stored entry with the Java side, not only the active type.
                foreach (var item in adDatas)
                {
                    AdControl.adControlInsta.AddAdData(item.Key.ToString(), item.Value.appId, item.Value.adId);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 开始关卡
    /// </summary>
    /// <param name="level"></param>
    public void StartLevel(string level)
    {
        Umeng.GA.StartLevel(level);
    }
    /// <summary>
    /// 完成关卡
    /// </summary>
    /// <param name="level"></param>
    public void FinishLevel(string level)
    {
        Umeng.GA.FinishLevel(level);
    }
    /// <summary>
    /// 失败关卡
    /// </summary>
    /// <param name="level"></param>
    public void FailLevel(string level)
    {
        Umeng.GA.FailLevel(level);
    }
    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="proId">道具ID</param>
    public void Use(string proId)
    {
        // Records one unit at price 0.
        Umeng.GA.Use(proId, 1, 0d);
    }
    /// <summary>
    /// 道具购买
    /// </summary>
    /// <param name="proId">道具ID</param>
    /// <param name="amount">数量</param>
    /// <param name="price">单价</param>
    public void BuyProp(string proId, int amount, double price)
    {
        Umeng.GA.Buy(proId, amount, price);
    }
    /// <summary>
    /// 购买汽车
    /// </summary>
    public void TradeCar()
    {
        Umeng.Analytics.Event("TradeCar");
    }
    /// <summary>
    /// 开始关卡
    /// </summary>
    /// <param name="uid">用户ID</param>
    /// <param name="carId">汽车ID</param>
    /// <param name="level">关卡</param>
    public void StartLevelWithCarID(string uid, string carId, string level)
    {
        // Fields are joined with ';', so a value that contains ';' cannot be split back apart.
        Umeng.Analytics.Event("StartLevelWithCarID", uid + ";" + carId + ";" + level);
    }
    /// <summary>
    /// 完成关卡
    /// </summary>
    /// <param name="uid">用户ID</param>
    /// <param name="carId">汽车ID</param>
    /// <param name="level">关卡</param>
    public void FinishLevelWithCarID(string uid, string carId, string level)
    {
        Umeng.Analytics.Event("FinishLevelWithCarID", uid + ";" + carId + ";" + level);
    }
    /// <summary>
    /// 失败关卡
    /// </summary>
    /// <param name="uid">用户ID</param>
    /// <param name="carId">汽车ID</param>
    /// <param name="level">关卡</param>
    public void FailLevelWithCarID(string uid, string carId, string level)
    {
        Umeng.Analytics.Event("FailLevelWithCarID", uid + ";" + carId + ";" + level);
    }
    /// <summary>
    /// 拾取
    /// </summary>
    /// <param name="carId">道具ID</param>
    public void ShiJia(string carId)
    {
        Umeng.Analytics.Event("ShiJia", carId);
    }
}
