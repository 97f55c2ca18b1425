/// <summary>
/// Delegate 的声明
/// </summary>

public delegate void ConnectedHandler_bw();
