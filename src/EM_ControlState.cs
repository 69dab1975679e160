/// <summary>
/// A switch setting as SettingDB stores it (V_Effect, V_Sound): 0 is off.
/// </summary>
public enum EM_ControlState
{
	close = 0
}
