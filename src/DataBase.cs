/// <summary>
/// Base of the *DB data classes, which DBMgr creates and holds.
/// </summary>
public abstract class DataBase
{
	/// <summary>
	/// The same ControlMgr as ViewBase's.
	/// </summary>
	protected static ControlMgr m_ControlMgr
	{
		get
		{
			if (ViewBase.m_ControlMgr == null)
			{
				ViewBase.m_ControlMgr = (ControlMgr)UnityEngine.Object.FindObjectOfType(typeof(ControlMgr));
			}
			return ViewBase.m_ControlMgr;
		}
	}

	public abstract void F_InitData();

	protected abstract void CheckAllDataReal();

	public abstract void F_GetGameDataFromServer();

	public abstract void F_ReSetData();
}
