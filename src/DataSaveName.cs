/// <summary>
/// Key names for PlayerPrefs entries; GoldName is the gold balance key.
/// </summary>
public class DataSaveName
{
    /// <summary>
    /// 金币
    /// </summary>
    public static string GoldName = "Gold";

    /// <summary>
    /// 名字
    /// </summary>
    public static string PlayName = "PlayName";
}
