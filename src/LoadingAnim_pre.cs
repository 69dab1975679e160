/*
 * Spins the object about Z, decreasing its angle by 320 degrees per second every frame; both alert
 * callbacks do nothing.
 */
using UnityEngine;

public class LoadingAnim_pre : ViewBase, AlertHandler {
	float m_NowRondY;
    int m_PlaySpeed = -320;
	
	void Update () {
		
        m_NowRondY += m_PlaySpeed * Time.deltaTime;
        transform.localEulerAngles = new Vector3(0, 0, m_NowRondY);
	}
	
	public void F_ShowAlert(string Parameter){
	}
	
	public void F_ClosedAlert(){
	}
}
