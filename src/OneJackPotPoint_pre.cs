/*
 * A point that flies from a reel icon to the jackpot bar's head sprite. F_Init sets the tween path
 * and the count label and starts a one-second wait, after which Update enables the tweens and the
 * effect. When invoked, TweenFinished notifies the parent bar and destroys this object.
 */
using UnityEngine;
public class OneJackPotPoint_pre :ViewBase {
	public UILabel EffLab;
	public GameObject[] EffLists;
	public TweenPosition DiaPointAnim;
	public TweenScale DiaPoingScale;
	public UILabel WalletpointValue;
	public GameObject PointEff;
	//20140416 begin 需要有一个delay才开始播放。不然等次数如果少的话，结束时planel会出现很大过渡
	private bool m_IfStartMove=false;
	private float m_DelayTime=1f;
	private float m_DelayTimeGo=0f;
	private bool m_IfDelay=false;
	//20140416 end
	
	
	// Use this for initialization
	void Start () {
		 safeUseDB();
	}
	
	// Update is called once per frame
	void Update () {
		//20140416 begin 需要有一个delay才开始播放。不然等次数如果少的话，结束时planel会出现很大过渡
		if(m_IfDelay)
		{
			m_DelayTimeGo+=Time.deltaTime;
			if(m_DelayTimeGo>m_DelayTime)
			{
				m_DelayTimeGo=0f;
				m_IfDelay=false;
				m_IfStartMove=true;
			}
		}
		if(m_IfStartMove)
		{
			m_IfStartMove=false;
			DiaPointAnim.enabled=true;
			DiaPoingScale.enabled=true;
			PointEff.SetActive(true);
		}
		//20140416 end
	}
	public void F_Init(float fromX,float fromY,float toX,float toY,int Num)
	{
		safeUseDB();
		DiaPointAnim.from=new Vector3(fromX,fromY,-5f);
		// Type 1 shifts the target by the same -410 that the bar applies to BGDownFather for that
		// type.
		if(m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotType == 1)
		{
			DiaPointAnim.to=new Vector3(-410f+toX,toY,-5f);
		}
		else
		{
			DiaPointAnim.to=new Vector3(-430f+toX,toY,-5f);
		}
		WalletpointValue.text="+ "+Num.ToString();
		
		m_IfDelay=true;

		EffLists[m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotType].SetActive(true);
	}
	void TweenFinished()
	{
		// Requires the parent that OneJackPotBar_pre assigns when it spawns this point.
		transform.parent.GetComponent<OneJackPotBar_pre>().EndWalletPoint();
		Destroy(gameObject);
	}
	/// <summary>
	/// Shows the sum of all counts in the stored position map, not just this point's own Num.
	/// </summary>
	void TweenFinish()
	{
		int tem = 0;
		foreach(int key in m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotPos.Keys)
		{
			tem += m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotPos[key];
		}
		EffLab.text = "+" + tem.ToString();
	}
}
