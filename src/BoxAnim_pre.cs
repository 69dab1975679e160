/*
 * Shows one of the nine mushroomList objects, picked by an "AnimN" key, and destroys the whole
 * object once F_PlayAnimEnd is called.
 */
using UnityEngine;

public class BoxAnim_pre : ViewBase {

	public GameObject[] mushroomList;

	public void F_Init(string anim,Vector2 zoom){


		// Each key "AnimN" turns on element N-1, so "Anim3" activates mushroomList[2]; any other
		// key activates nothing, and zoom is not read.
		if (anim == "Anim1") {
			mushroomList[0].SetActive(true);
		}else if (anim == "Anim2") {
			mushroomList[1].SetActive(true);
		}else if (anim == "Anim3") {
			mushroomList[2].SetActive(true);
		}else if (anim == "Anim4") {
			mushroomList[3].SetActive(true);
		}else if (anim == "Anim5") {
			mushroomList[4].SetActive(true);
		}else if (anim == "Anim6") {
			mushroomList[5].SetActive(true);
		}else if (anim == "Anim7") {
			mushroomList[6].SetActive(true);
		}else if (anim == "Anim8") {
			mushroomList[7].SetActive(true);
		}else if (anim == "Anim9") {
			mushroomList[8].SetActive(true);
		}
			
	}

	public void F_PlayAnimEnd(){
		Destroy (gameObject);
	}
}
