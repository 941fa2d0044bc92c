/// <summary>
/// One lazily created instance of T.
/// </summary>
public class CN_Instance<T> where T : new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
