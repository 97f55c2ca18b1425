/// <summary>
/// Reference type: assignments share one instance; x, y default to zero.
/// </summary>
public class Point
{
    public float x;
    public float y;
}
