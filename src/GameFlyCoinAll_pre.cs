/*
 * Reveals the coin objects in Flys one at a time, at random gaps of 0.2 to 0.5 seconds, once Init
 * starts the sequence, and stops after four coins. FlyAllEnd destroys the whole group object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class GameFlyCoinAll_pre : MonoBehaviour {
    public List<GameObject> Flys = new List<GameObject>();
    private bool m_IfStartFly;
    private int m_FlyNumGo;
    /// <summary>
    /// Starts at 0.5, above almost any interval Init draws, so the first coin usually appears on
    /// the first Update after Init.
    /// </summary>
    private float m_FlyTimeGo = 0.5f;
    private float m_FlyTime = 0.2f;
    private int m_m_FlyNum = 4;

	void Start () {
	
	}
	
	void Update () {
        if (m_IfStartFly)
        {
            m_FlyTimeGo += Time.deltaTime;
            if (m_FlyTimeGo > m_FlyTime)
            {
                Flys[m_FlyNumGo].SetActive(true);
                m_FlyNumGo++;
                m_FlyTimeGo = 0;
                m_FlyTime = UnityEngine.Random.Range(0.2f, 0.5f);
                if (m_FlyNumGo >= m_m_FlyNum)
                {
                    m_IfStartFly = false;
                }
            }
        }
	}
    void FlyAllEnd()
    {
        Destroy(gameObject);
    }
    public void Init(bool fly = true)
    {
        m_IfStartFly = fly;
        m_FlyTime = UnityEngine.Random.Range(0.2f, 0.5f);
    }
}
