/*
 * Shows a merged block of icons either as a frame animation or as a ready child object. Init
 * stores the block size, Start reads it once to choose the display, and Update advances the frame
 * animation every frame. Init has to run before Start, since the choice is made only there.
 */
using UnityEngine;

public class CombBlockAnim_pre : ViewBase
{
    public UISprite AnimSprite;
    public UIAtlas Comb2x2Atlas;
    public UIAtlas Comb3x3Atlas;
    public GameObject X2Pre;
    public GameObject X3Pre;
    private EM_IconBlockType m_BlockType;
    private AnimHandle m_BlockAnim = new AnimHandle();

    public void Init(EM_IconBlockType Type)
    {
        m_BlockType = Type;
    }

    void Start()
    {
        safeUseDB();
        ShowBlockAnim();
    }

    void Update()
    {
        m_BlockAnim.F_Update();
    }


    void ShowBlockAnim()
    {
        // A 2x2 or 3x3 block plays its atlas as a looping animation when the matching Same setting
        // is non-empty, and otherwise switches on X2Pre or X3Pre; other block types show nothing.
        switch(m_BlockType)
        {
            case EM_IconBlockType.Block2x2:
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_CombBlockInfo.Same2x2 != string.Empty)
                {
                    AnimSprite.enabled = true;
                    m_BlockAnim.F_AddAnimAtlas(Comb2x2Atlas);
                    // 368 and 552 are two and three times the 184 size a single wild uses, so the
                    // sprite spans the whole block.
                    AnimSprite.transform.localScale = new Vector3(368, 368, 1);
                    m_BlockAnim.F_SetPlayAnimObj(AnimSprite);
                    m_BlockAnim.AnimPlaySpeed = 10;
                    // No callback object is passed, so nothing is told when a loop ends.
                    m_BlockAnim.F_StartPlayAnim(true, true, null, string.Empty);
                }
                else
                {
                    X2Pre.SetActive(true);
                }
            break;
            case EM_IconBlockType.Block3x3:
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_CombBlockInfo.Same3x3 != string.Empty)
                {
                    AnimSprite.enabled = true;
                    m_BlockAnim.F_AddAnimAtlas(Comb3x3Atlas);
                    AnimSprite.transform.localScale = new Vector3(552, 552, 1);
                    m_BlockAnim.F_SetPlayAnimObj(AnimSprite);
                    m_BlockAnim.AnimPlaySpeed = 10;
                    m_BlockAnim.F_StartPlayAnim(true, true, null, string.Empty);
                }
                else
                {
                    X3Pre.SetActive(true);
                }
            break;
        }
    }
}
