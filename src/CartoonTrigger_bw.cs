/// <summary>
/// Delegate 的声明
/// </summary>

public delegate void CartoonTrigger_bw();
