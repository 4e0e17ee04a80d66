/// <summary>
/// 控制按钮类型: the way the last drag on the control steers the player
/// </summary>
public enum enButtonType
{
    NULL,
    Left,
    Right
}
/// <summary>
/// 广告类型: NULL means no ads
/// </summary>
public enum enADType
{
    NULL,
    APPX,
    SSP,
    AD_360
}
/// <summary>
/// 渠道
/// </summary>
public enum enChannel
{
    BaiDu91
}
