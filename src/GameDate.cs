/// <summary>
/// Plain data holder pairing a gold amount with a name.
/// </summary>
public class GameDate
{
    public int Gold; //金钱
    public string Name; //名字
}
