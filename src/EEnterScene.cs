/// <summary>
/// Two explicit values, with EMove as 0, which is also the default.
/// </summary>
public enum EEnterScene
{
    EMove = 0,
    EColor = 1,
}
