/// <summary>
/// One lazily created instance per class. The first access to Instance creates it and runs
/// OnInit once, before anyone can use it.
/// </summary>
public class SingletonData<T> where T : SingletonData<T>, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
                _instance.OnInit();
            }
            return _instance;
        }
    }

    protected virtual void OnInit()
    {
    }
}
