/// <summary>
/// Shows one SpinEff copy as a child: F_StartPlay creates it and F_StopPlay destroys it.
/// </summary>
public class WaitSpin_pre : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject SpinEff;
    UnityEngine.GameObject m_IconEff;


    public void F_StopPlay()
    {
        UnityEngine.GameObject.Destroy(m_IconEff);
    }

    public void F_StartPlay()
    {
        // In Unity a destroyed object compares equal to null, so a start after a stop creates a
        // new copy.
        if (m_IconEff == null)
        {
            m_IconEff = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(SpinEff);
            m_IconEff.name = "SpinEff";
            m_IconEff.transform.parent = this.transform;
            m_IconEff.transform.localPosition = UnityEngine.Vector3.zero;
            m_IconEff.transform.localScale = new UnityEngine.Vector3(0.93f, 1, 1);
        }
    }
}
