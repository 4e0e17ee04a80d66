///<summary>
/// 公用数据管理类
/// </summary>
public class GameData
{
    public const string versionCode = "101";
    /// <summary>
    /// A compile-time constant, so changing the channel needs a rebuild.
    /// </summary>
    public const enChannel channel = enChannel.BaiDu91;
    /// <summary>
    /// Same three-digits-per-byte form that CommonMethod.EnCrypt produces.
    /// </summary>
    public const string checkName = "009111071046093106031109088116057";//包名
    /// <summary>
    /// 首屏幕场景名称
    /// </summary>
    public const string BaseSceneName = "BaseScene";
    /// <summary>
    /// 游戏关卡1场景名称
    /// </summary>
    public const string Level1Name = "SceneLevel1";
    /// <summary>
    /// 游戏关卡2场景名称
    /// </summary>
    public const string Level2Name = "SceneLevel2";
    /// <summary>
    /// 游戏关卡3场景名称
    /// </summary>
    public const string Level3Name = "SceneLevel3";
}
