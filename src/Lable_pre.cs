using UnityEngine;

/// <summary>
/// Start also runs in the editor, outside play mode.
/// </summary>
[ExecuteInEditMode]
public class Lable_pre : ViewBase {
    private UILabel m_lab;
    public string LabTest = string.Empty;
    /// <summary>
    /// -1 means LabTest is shown as it is; any other value is looked up in the string table.
    /// </summary>
    public int LabStrId = -1;

    /// <summary>
    /// <desc>
    /// 设置文字Label的ID
    /// </desc>
    /// </summary>
    /// <param name="StrId">文本的ID</param>
    public void F_SetLabId(int StrId)
    {
        safeUseDB();
        LabStrId = StrId;
        ShowLabStr();
    }
    public void F_SetLabStr(string str)
    {
        // Dropping the id keeps a later ShowLabStr from replacing this text.
        LabStrId = -1;
        LabTest = str;
        SetPatchText();
    }
    
	// Use this for initialization
	void Start () 
    {
        safeUseDB();
        m_lab = GetComponent<UILabel>();
        ShowLabStr();
	}
    // Update is called once per frame
	void Update () 
    {
	
	}


    /// <summary>
    /// <desc>
    /// 显示Label文字内容
    /// </desc>
    /// </summary>
    void ShowLabStr()
    {
        if (LabStrId != -1)
        {
            // While the string table is not loaded, the label keeps its old text.
            if (m_ControlMgr.m_DBMgr.m_StringConfig != null)
            {
                //这在初始化时由于加载的未知，存在操作顺序的问题；将语言表的加载放在其他配置表的前面
                LabTest = m_ControlMgr.m_DBMgr.F_GetStrById(LabStrId);
                SetPatchText();
            }
        }
        else
        {
            SetPatchText();
        }
    }
    
    /// <summary>
    /// 设置组件的文本内容 
    /// </summary>
    private void SetPatchText()
    {
        // m_lab is set in Start. Earlier calls only store LabTest, which Start then applies.
        if (m_lab)
        {
            m_lab.text = LabTest;
        }
    }



}
