/// <summary>
/// The count-down a notice carries.
/// </summary>
[System.Serializable]
public class CountDownTime
{
}
