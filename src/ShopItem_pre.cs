/*
 * Marks one shop entry. Clicking it sends OnSelItem with this entry's index to ParObj, and
 * F_SetCheckIndex shows the check mark only on the entry whose index matches.
 */
using UnityEngine;

public class ShopItem_pre : ViewBase
{
    public UISprite CheckImg;

    public GameObject ParObj;

    public int index = 1;

    private void Start()
    {
        safeUseDB();
    }

    private void ShowItem()
    {
    }

    private void OnClickBuy()
    {
        ParObj.SendMessage("OnSelItem", index);
    }

    public void F_SetCheckIndex(int SelIndex)
    {
        if(index == SelIndex)
        {
	    CheckImg.enabled = true;
        } else
        {
	    CheckImg.enabled = false;
        }
    }
}
