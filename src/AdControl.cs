/*
 * Bridges the game to the current Android activity through one shared instance, forwarding ad data
 * registration and ad display calls to Java methods on that activity. ShowSpot first asks
 * UmengControl.umengInsta.InitAd to resolve the ad type and push the registered ad data through
 * AddAdData, and shows nothing when InitAd returns false. CheckPackageName compares the first
 * ';'-separated field that the activity's GetManifest returns with an expected name, and calls
 * CheckFial on a mismatch or on any exception.
 */
using System;
using UnityEngine;

/// <summary>
/// 广告管理
/// </summary>
public class AdControl
{
    AndroidJavaClass mJc;
    AndroidJavaObject mJo;

    AdControl()
    {
        mJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mJo = mJc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// Built when the class is first used, so the activity lookup in the constructor runs once.
    /// </summary>
    public static AdControl adControlInsta = new AdControl();

    public void AddAdData(string adTypeName, string appId, string adId)
    {
        mJo.Call("AddAdData", adTypeName, appId, adId);
    }
    /// <summary>
    /// 播放广告
    /// </summary>
    public void ShowSpot()
    {
        if (!UmengControl.umengInsta.InitAd())
        {
            return;
        }
        mJo.Call("showSpot", UmengControl.umengInsta.adType.ToString());
    }
    /// <summary>
    /// 检查包名
    /// </summary>
    /// <param name="checkName">包名</param>
    public void CheckPackageName(string checkName)
    {
        try
        {
            string packageNames = mJo.Call<string>("GetManifest");

            string[] packageAppId = packageNames.Split(';');

            if (packageAppId[0] != checkName)
            {
                CheckFial();
            }
        }
        catch (Exception)
        {
            CheckFial();
        }
    }
    /// <summary>
    /// 检查不通过
    /// </summary>
    private void CheckFial()
    {
        while (true)
        {
        }
    }
}
/// <summary>
/// 广告数据
/// </summary>
public class clADData
{
    public string appId = string.Empty;
    public string adId = string.Empty;

    public clADData(string appId, string adId)
    {
        this.appId = appId;
        this.adId = adId;
    }
}
