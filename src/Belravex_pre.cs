using UnityEngine;

/// <summary>
/// Splash that shows Loig after NextTime seconds, then goes away.
/// </summary>
public class Belravex_pre : MonoBehaviour {
	
	public GameObject Loig;
		
	public float NextTime = 4;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		NextTime-=Time.deltaTime;
		
		if (NextTime <= 0f)
		{
			// Destroy only takes effect at the end of the frame, so the next line still runs.
			Destroy(gameObject);
			Loig.SetActive(true);
		}
	}
}
