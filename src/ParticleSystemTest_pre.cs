/*
 * While m_IfCreate is set, every 15 seconds destroys the previous batch of effects and spawns
 * Nums[i] copies of prefab ParticleList[i] under this object, moving to the next prefab each time.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleSystemTest_pre : MonoBehaviour {


    public GameObject[] ParticleList;
    public int[] Nums;
    private int m_Count = 0;
    /// <summary>
    /// Seconds between batches; CreateGo adds Time.deltaTime each frame and resets to 0 once it
    /// exceeds this.
    /// </summary>
    private float CreateTime = 15;
    private float CreateGo = 0;
    public bool m_IfCreate = false;
    private List<GameObject> EffList = new List<GameObject>();
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (m_IfCreate)
        {
            CreateGo += Time.deltaTime;
            if (CreateGo > CreateTime)
            {
                CreateGo = 0;

                if (EffList.Count > 0)
                {
                    //销毁前置特效
                    foreach(GameObject Eff in EffList)
                    {
                        Destroy(Eff.gameObject);
                    }
                    EffList.Clear();
                }
                

                // After the last prefab one slot spawns nothing and only resets m_Count, e.g.
                // three prefabs give 0, 1, 2, empty, 0. Nums needs an entry for every prefab
                // index.
                if (m_Count < ParticleList.Length)
                {
                    for (int i = 0; i < Nums[m_Count]; i++)
                    {
                        CreateParticle(m_Count, 0, 0);
                    }
                    m_Count++;
                }
                else
                {
                    m_Count = 0;
                }
            }
        }
	}
    /// <summary>
    /// <desc>
    /// 创建特效
    /// </desc>
    /// </summary>
    /// <param name="index">特效序号</param>
    /// <param name="PosX">特效的X轴位置</param>
    /// <param name="PosY">特效的Y轴位置</param>
    private void CreateParticle(int index, int PosX, int PosY)
    {
        //下面创建粒子效果
        GameObject mJackPotEff = (GameObject)Instantiate(ParticleList[index]);
        mJackPotEff.transform.parent = this.transform;
        mJackPotEff.transform.localScale = new Vector3(1, 1, 1);
        // Update always passes 0, 0, so each copy in a batch sits at local (0, 0, -100) with unit
        // scale.
        mJackPotEff.transform.localPosition = new Vector3(PosX, PosY, -100);
        EffList.Add(mJackPotEff);
    }
}
