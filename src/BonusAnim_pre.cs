/*
 * F_PlayBonus shows all four gold groups and then plays BonusAnim; PlayEnd hides the same four
 * groups again, returning the object to its idle look.
 */
using UnityEngine;

public class BonusAnim_pre : MonoBehaviour {
	
	public Animation BonusAnim;
	public GameObject GoldGroup1;
	public GameObject GoldGroup2;
	public GameObject GoldGroup3;
	public GameObject GoldGroup4;
	
	public void F_PlayBonus( int groupBonus){
		GoldGroup1.SetActive(true);
		GoldGroup2.SetActive(true);
		GoldGroup3.SetActive(true);
		GoldGroup4.SetActive(true);
		BonusAnim.Play();
	}
	
	void PlayEnd(){
		GoldGroup1.SetActive(false);
		GoldGroup2.SetActive(false);
		GoldGroup3.SetActive(false);
		GoldGroup4.SetActive(false);
	}
	
}
