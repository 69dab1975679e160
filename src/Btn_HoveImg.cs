/*
 * Shows obj_img while the object is pressed and hides it on release, writing enabled only when it
 * differs.
 */
using UnityEngine;

public class Btn_HoveImg : MonoBehaviour 
{
    public UISprite obj_img;
    private void OnPress(bool isPressed)
    {
        bool isShow = false;
        if (isPressed)
        {
            isShow = true;
        }
        if (obj_img != null && obj_img.enabled!=isShow)
        {
            obj_img.enabled = isShow;
        }
    }
}
