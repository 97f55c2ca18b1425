/// <summary>
/// 单例基类: 第一次使用时创建
/// </summary>
public class Singleton<T> where T : new()
{
    private static T _instance_Field;

    public static T Instance
    {
        get
        {
            return instance;
        }
    }

    protected static T instance
    {
        get
        {
            // The first access creates T with its parameterless constructor; every later access
            // returns that same object.
            if (_instance_Field == null)
            {
                _instance_Field = new T();
            }
            return _instance_Field;
        }
    }
}
