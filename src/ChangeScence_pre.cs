/*
 * Fades BackImg in or out over Duration seconds: F_ShowAAnim sets the direction and starting time,
 * and each Update moves m_AllTime toward its end and has ChangeAph set alpha to m_AllTime /
 * Duration.
 */
using UnityEngine;

public class ChangeScence_pre : ViewBase {
	public float Duration = 0.5f;
	
	public UISprite BackImg;
	
	public GameObject CallObj;
	
	private float m_AllTime;
	private bool m_isChange = false;
	private string m_FunName = "OnChangeAnimPlayEnd";
	
	public void F_ShowAAnim(bool isChange){
		m_isChange = isChange;
		
		if(m_isChange){
			BackImg.color = new Color(1,1,1,0);
			m_AllTime = 0;
		}
		else{
			BackImg.color = new Color(1,1,1,1);
			m_AllTime = Duration;
		}
		BackImg.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(m_isChange){
			if(m_AllTime < Duration)
				m_AllTime += Time.deltaTime;
		}else{
			if(m_AllTime > 0)
				m_AllTime -= Time.deltaTime;
		}
		
		ChangeAph();
	}
	
	void ChangeAph(){
		float percent = m_AllTime / Duration;
		BackImg.color = new Color(1,1,1,percent);
		// Fade-in ends when m_AllTime reaches Duration and fires the callback once, because
		// CallObj is then cleared; fade-out ends only when m_AllTime drops below zero, and then
		// the object is destroyed.
		if(m_AllTime < 0 || m_AllTime >= Duration){
			if(m_isChange){
				if(CallObj != null){
					CallObj.SendMessage(m_FunName);
					CallObj = null;
				}
			}else{
				Destroy(gameObject);
			}
		}
	}
}
