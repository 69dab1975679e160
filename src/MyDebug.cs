/*
 * Shows debug messages as lists of labels in NGUI grids. DebugManger keeps the first instance as a
 * static handle and clones its label template under itself for each message. MyDebug.Log always
 * writes to the Unity console, then, when isDebug is on and a DebugText object is found, clones it
 * under the Debug grid, caching both lookups in static fields.
 */
using UnityEngine;

public class DebugManger : MonoBehaviour
{

    public static DebugManger instance;
    public UILabel text;
    public UIGrid grid;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Update()
    {
        // Asking for a reposition every frame keeps the grid laid out as labels come and go.
        grid.repositionNow = true;
    }

    public void MyDebug(string info)
    {
        GameObject newGo = NGUITools.AddChild(gameObject, text.gameObject);
        newGo.GetComponent<UILabel>().text = info;
        grid.repositionNow = true;
    }
}

public class MyDebug
{
    public static UIGrid debug = null;
    public static GameObject text;

    public static bool isDebug = true;

    public static void Log(object info)
    {
        Debug.Log(info);

        if (!isDebug)
        {
            return;
        }
        if (GameObject.Find("DebugText") == null)
        {
            return;
        }
        if (text == null)
        {
            text = GameObject.Find("DebugText");
        }
        if (debug == null)
        {
            debug = GameObject.Find("Debug").GetComponent<UIGrid>();
        }

        GameObject newGo = NGUITools.AddChild(debug.gameObject, text.gameObject);
        newGo.GetComponent<UILabel>().text = info.ToString();
        // Clicking a copied line destroys it and lays out the grid again.
        UIEventListener.Get(newGo.gameObject).onClick += DestroyText;
        debug.repositionNow = true;
    }

    public static void DestroyText(GameObject go)
    {
        GameObject.Destroy(go);
        debug.repositionNow = true;
    }
}
