/*
 * Moves the object from its current x and y to m_GoX, m_GoY at z -25; MoveEnd then starts the
 * fade, and HideEnd destroys the object.
 */
using UnityEngine;

public class RedFly_pre : MonoBehaviour {
	
	public TweenPosition MoveTween;
	public TweenAlpha HideTween;
	
	private float m_GoX = 400;
	private float m_GoY = -400;
	private float m_GoZ = -25;
	
	// Use this for initialization
	void Start () {
		float Fx = gameObject.transform.localPosition.x;
		float Fy = gameObject.transform.localPosition.y;
			
		MoveTween.from.x = Fx;
		MoveTween.from.y = Fy;
		MoveTween.from.z = m_GoZ;
		
		MoveTween.to.x = m_GoX;
		MoveTween.to.y = m_GoY;
		MoveTween.to.z = m_GoZ;
		
		MoveTween.enabled = true;
	}
	
	/// <summary>
	/// Only takes effect if called before Start copies the target into MoveTween; otherwise the
	/// defaults 400 and -400 are used.
	/// </summary>
	public void Init(float GoX , float GoY){
		m_GoX = GoX;
		m_GoY = GoY;
	}
	
	void MoveEnd(){
		HideTween.enabled = true;
	}
	
	void HideEnd(){
		Destroy(gameObject);
	}
}
