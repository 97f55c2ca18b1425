/// <summary>
/// Four values numbered 0 to 3, with E_FCM_Default first.
/// </summary>
public enum ChangeColorMode_bw
{
    E_FCM_Default,
    E_FCM_In,
    E_FCM_Out,
	E_FCM_Pingpong,
}
