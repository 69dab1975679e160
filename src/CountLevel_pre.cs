/*
 * Lays out a level-progress panel with a start level on the left, an end level on the right and up
 * to three levels between them. InitCountLevel stores the levels, the icon names and the
 * next-level texts, so it has to be called before Unity runs Start, which reads those fields.
 * Start first resolves each end icon from PrefabIconAtlas or, failing that, from a res-pack PNG,
 * and shrinks the background when neither exists. It then picks a layout from m_MiddleCount and
 * marks the slot at m_NowLevelPos with the m_Btn sprite, its effects and the Move markers.
 * OnClickClose passes the close on to the parent object.
 */
using UnityEngine;
using System.Collections.Generic;

public class CountLevel_pre : ViewBase
{
    public GameObject MoveLeftObj;
    public UISprite BackGround;
    public Transform BackGroundLine;
    public GameObject RightIcon;
    public UISprite MoveUpLeft;
    public UISprite MoveUpRight;
    public GameObject MoveDown;
    public GameObject Move;
    public GameObject MoveUp;
    public UIAtlas PrefabIconAtlas;
    public UISprite MissionIconLeft;
    public UISprite MissionIconRight;
    public Transform CloseBtn;
    /// <summary>
    /// Start toggles indices 0 to 2, so this list needs at least three entries.
    /// </summary>
    public List<GameObject> ObjMiddle;
    /// <summary>
    /// Indexed 0 to 4: slot 0 is the start level, slot 4 the end level and slots 1 to 3 the levels
    /// between; the end-icon checks at the bottom of Start can turn 0 and 4 off again.
    /// </summary>
    public List<GameObject> EffForm;
    /// <summary>
    /// Indexed 0 to 3, one entry for each position the player level can take before the end level.
    /// </summary>
    public List<GameObject> EffTo;
    /// <summary>
    /// Indexed 0 to 3; the entry at the player's position gets the m_Btn sprite.
    /// </summary>
    public List<UISprite> ImgMiddle;
    /// <summary>
    /// Same slot numbering as EffForm; slot 4 always shows the end level, so with one middle level
    /// slots 2 and 3 are left untouched.
    /// </summary>
    public List<UILabel> LabLevel;
    public UILabel LabExp;
    public UILabel LabBonus;
    public UILabel LabBet;

    private string m_Btn = "Btn";

    /// <summary>
    /// Number of levels strictly between the start and end levels; Start has layouts for 0 to 3
    /// only.
    /// </summary>
    private int m_MiddleCount;
    private int m_StartLevel;
    /// <summary>
    /// Player level minus start level, set in Start; values outside 0..m_MiddleCount match no
    /// branch, so no slot is marked.
    /// </summary>
    private int m_NowLevelPos;
    private bool m_ifLevel;
    private string m_LeftName = string.Empty;
    private string m_RightName = string.Empty;
    /// <summary>
    /// Cleared in Start when no image for that end icon exists; the flag then switches off that
    /// end's EffForm entry.
    /// </summary>
    private bool m_IfLeftEff = true;
    private bool m_IfRightEff = true;

    private int m_MyLevel;

    public void InitCountLevel(int MyLevel, int leftLevel, int rightLevel, string leftName, string rightName,string NextLevelExp,string NextLevelBonus,string NextLevelBet,
                               bool IfLevel = false)
    {
        m_MyLevel = MyLevel;
        m_ifLevel = IfLevel;
        m_StartLevel = leftLevel;

        // Levels strictly between the two ends: left 10 and right 14 give 14 - 10 - 1 = 3.
        m_MiddleCount = rightLevel - leftLevel - 1;
        // Overwritten straight away, so once this method has run, Start takes its layout with no
        // middle levels.
        m_MiddleCount = 0;
        //2016 -02-02 屏蔽等级图标
        m_LeftName = leftName;
        m_RightName = rightName;
        // Both names end as empty strings here, so the leftName and rightName arguments do not
        // reach Start.
        m_LeftName = string.Empty;
        m_RightName = string.Empty;
        // The three texts are shown exactly as passed; Start does not touch these labels.
        LabExp.text = NextLevelExp;
        LabBonus.text = NextLevelBonus;
        LabBet.text = NextLevelBet;
    }

	void Start () 
    {
        safeUseDB();

        string pngPath = string.Empty;
        m_IfLeftEff = true;
        m_IfRightEff = true;
        // Lookup order for each end icon: a sprite of that name in PrefabIconAtlas, then the res
        // file icon/<name>.png, then icon/<name>Come.png; the first one found is used.
        if (PrefabIconAtlas.GetListOfSprites().Contains(m_LeftName))
        {
            MissionIconLeft.atlas = PrefabIconAtlas;
            MissionIconLeft.spriteName = m_LeftName;
        }
        else
        {
            pngPath = "icon/" + m_LeftName + ".png";
            if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(pngPath))
            {
                Texture2D textureArr = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(pngPath);

                // m_ifLevel picks the atlas key prefix, Level_ or Exp_, and the last argument,
                // LevelIcon or ExpIcon.
                if (m_ifLevel)
                {
                    m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIconLeft, "Level_" + m_LeftName, textureArr, "AllPngWH", "LevelIcon");
                }
                else
                {
                    m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIconLeft, "Exp_" + m_LeftName, textureArr, "AllPngWH", "ExpIcon");
                }
            }
            else
            {
                pngPath = "icon/" + m_LeftName + "Come.png";
                if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(pngPath))
                {
                    Texture2D textureArr = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(pngPath);
                    if (m_ifLevel)
                    {
                        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIconLeft, "Level_" + m_LeftName, textureArr, "AllPngWH", "LevelIcon");
                    }
                    else
                    {
                        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIconLeft, "Exp_" + m_LeftName, textureArr, "AllPngWH", "ExpIcon");
                    }
                }
                else
                {
                    // No image at all: the icon is hidden, MoveLeftObj moves 90 to the left and
                    // the background loses 90 of width, with its height set to 228 in level mode
                    // and 261 otherwise, where CloseBtn also moves 90 left.
                    MissionIconLeft.enabled = false;

                    MoveLeftObj.transform.localPosition = new Vector3(MoveLeftObj.transform.localPosition.x - 90, MoveLeftObj.transform.localPosition.y, MoveLeftObj.transform.localPosition.z);
                    m_IfLeftEff = false;
                    if (m_ifLevel)
                    {
                        BackGround.transform.localScale = new Vector3(BackGround.transform.localScale.x - 90, 228, 1);
                    }
                    else
                    {
                        CloseBtn.localPosition = new Vector3(CloseBtn.localPosition.x - 90, CloseBtn.localPosition.y, CloseBtn.localPosition.z);
                        BackGround.transform.localScale = new Vector3(BackGround.transform.localScale.x - 90, 261, 1);
                    }
                }
            }
        }
        // Set on every path, so an icon from any source ends up 180 by 180.
        MissionIconLeft.transform.localScale = new Vector3(180, 180, 1);

        // Same lookup as the left icon; on failure the background loses another 90, so two missing
        // icons take 180 off its width, but MoveLeftObj is not moved for this side.
        if (PrefabIconAtlas.GetListOfSprites().Contains(m_RightName))
        {
            MissionIconRight.atlas = PrefabIconAtlas;
            MissionIconRight.spriteName = m_RightName;
        }
        else
        {
            pngPath = "icon/" + m_RightName + ".png";
            if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(pngPath))
            {
                Texture2D textureArr = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(pngPath);
                if (m_ifLevel)
                {
                    m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIconRight, "Level_" + m_RightName, textureArr, "AllPngWH", "LevelIcon");
                }
                else
                {
                    m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIconRight, "Exp_" + m_RightName, textureArr, "AllPngWH", "ExpIcon");
                }
            }
            else
            {
                pngPath = "icon/" + m_RightName + "Come.png";
                if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(pngPath))
                {
                    Texture2D textureArr = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(pngPath);
                    if (m_ifLevel)
                    {
                        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIconRight, "Level_" + m_RightName, textureArr, "AllPngWH", "LevelIcon");
                    }
                    else
                    {
                        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIconRight, "Exp_" + m_RightName, textureArr, "AllPngWH", "ExpIcon");
                    }
                }
                else
                {
                    MissionIconRight.enabled = false;
                    m_IfRightEff = false;

                    if (m_ifLevel)
                    {
                        BackGround.transform.localScale = new Vector3(BackGround.transform.localScale.x - 90, 228, 1);
                    }
                    else
                    {
                        BackGround.transform.localScale = new Vector3(BackGround.transform.localScale.x - 90, 261, 1);


                        CloseBtn.localPosition = new Vector3(CloseBtn.localPosition.x - 90, CloseBtn.localPosition.y, CloseBtn.localPosition.z);
                    }
                }
            }
        }
        MissionIconRight.transform.localScale = new Vector3(180, 180, 1);
        // For example, player level 12 with start level 10 gives position 2.
        m_NowLevelPos = m_MyLevel - m_StartLevel;

        // Two slots only: label 0 shows the start level and label 4 the next one, slot 0 is
        // marked, both end effects are on, MoveDown shifts 150 right, and in level mode the whole
        // panel shifts 100 right.
        if (m_MiddleCount == 0)
        {
            ObjMiddle[0].SetActive(false);
            ObjMiddle[1].SetActive(false);
            ObjMiddle[2].SetActive(false);

            MoveUpLeft.enabled = false;
            MoveUpRight.enabled = true;

            ImgMiddle[0].spriteName = m_Btn;
            EffForm[0].SetActive(true);
            EffForm[4].SetActive(true);

            LabLevel[0].text = m_StartLevel.ToString("n0");
            LabLevel[4].text = (m_StartLevel + 1).ToString("n0");
            MoveDown.transform.localPosition = new Vector3(MoveDown.transform.localPosition.x + 150, MoveDown.transform.localPosition.y, MoveDown.transform.localPosition.z);
            if (m_ifLevel)
            {
                transform.localPosition = new Vector3(transform.localPosition.x + 100, transform.localPosition.y, transform.localPosition.z);
            }
        }
        else if (m_MiddleCount == 1)
        {
            ObjMiddle[0].SetActive(true);
            ObjMiddle[1].SetActive(false);
            ObjMiddle[2].SetActive(false);

            // Position 0 marks slot 0 and lights EffForm 0 and 1 with EffTo 0; position 1 is
            // already the last slot, so it lights EffForm 4 instead of the next entry, shows
            // MoveUpRight and moves MoveDown 150 right.
            if (m_NowLevelPos == 0)
            {
                ImgMiddle[0].spriteName = m_Btn;

                EffForm[0].SetActive(true); 
                EffForm[1].SetActive(true);
                EffTo[0].SetActive(true);

                LabLevel[0].text = m_StartLevel.ToString("n0");
                LabLevel[1].text = (m_StartLevel + 1).ToString("n0");
                LabLevel[4].text = (m_StartLevel + 2).ToString("n0");
            }
            else if (m_NowLevelPos == 1)
            {
                MoveUpLeft.enabled = false;
                MoveUpRight.enabled = true;

                ImgMiddle[1].spriteName = m_Btn;

                EffForm[1].SetActive(true);
                EffForm[4].SetActive(true);
                EffTo[1].SetActive(true);

                LabLevel[0].text = m_StartLevel.ToString("n0");
                LabLevel[1].text = (m_StartLevel + 1).ToString("n0");
                LabLevel[4].text = (m_StartLevel + 2).ToString("n0");

                MoveDown.transform.localPosition = new Vector3(MoveDown.transform.localPosition.x + 150, MoveDown.transform.localPosition.y, MoveDown.transform.localPosition.z);
            }
            // Applied whatever the position turned out to be, after the position branch.
            if (m_ifLevel)
            {
                transform.localPosition = new Vector3(transform.localPosition.x + 100, transform.localPosition.y, transform.localPosition.z);
            }
        }
        else if (m_MiddleCount == 2)
        {
            ObjMiddle[0].SetActive(true);
            ObjMiddle[1].SetActive(true);
            ObjMiddle[2].SetActive(false);
            // Each middle level beyond the first adds 100 of width: the background grows 100 here
            // and 200 in the three-level branch, and outside level mode CloseBtn moves by the same
            // amount; in level mode this branch also shifts the panel 50 right.
            if (m_ifLevel)
            {
                transform.localPosition = new Vector3(transform.localPosition.x + 50, transform.localPosition.y, transform.localPosition.z);
                BackGround.transform.localScale = new Vector3(BackGround.transform.localScale.x + 100, 228, 1);

            }
            else
            {
                BackGround.transform.localScale = new Vector3(BackGround.transform.localScale.x + 100, 261, 1);
                CloseBtn.localPosition = new Vector3(CloseBtn.localPosition.x + 100, CloseBtn.localPosition.y, CloseBtn.localPosition.z);
            }

            // The line stretches to 510 and moves 50, half the added width, and RightIcon is set
            // to x 100.
            BackGroundLine.localScale = new Vector3(510, 3, 1);
            BackGroundLine.localPosition = new Vector3(BackGroundLine.localPosition.x + 50, BackGroundLine.localPosition.y, BackGroundLine.localPosition.z);
            RightIcon.transform.localPosition = new Vector3(100, 0, 0);
            // For each position p below m_MiddleCount, slot p is marked and EffForm p and p+1 plus
            // EffTo p light up; the last position, p equal to m_MiddleCount, lights EffForm 4
            // instead, shows MoveUpRight and moves MoveDown 150 right.
            if (m_NowLevelPos == 0)
            {
                ImgMiddle[0].spriteName = m_Btn;

                EffForm[0].SetActive(true);
                EffForm[1].SetActive(true);
                EffTo[0].SetActive(true);

                LabLevel[0].text = m_StartLevel.ToString("n0");
                LabLevel[1].text = (m_StartLevel + 1).ToString("n0");
                LabLevel[2].text = (m_StartLevel + 2).ToString("n0");
                LabLevel[4].text = (m_StartLevel + 3).ToString("n0");
            }
            else if (m_NowLevelPos == 1)
            {
                ImgMiddle[1].spriteName = m_Btn;

                EffForm[1].SetActive(true);
                EffForm[2].SetActive(true);
                EffTo[1].SetActive(true);

                LabLevel[0].text = m_StartLevel.ToString("n0");
                LabLevel[1].text = (m_StartLevel + 1).ToString("n0");
                LabLevel[2].text = (m_StartLevel + 2).ToString("n0");
                LabLevel[4].text = (m_StartLevel + 3).ToString("n0");

                // Move sits at 100 times the smaller of p and m_MiddleCount - 1: position 1 gives
                // 100, position 2 here also gives 100, and in the three-level branch positions 2
                // and 3 give 200; position 0 leaves Move where it was.
                Move.transform.localPosition = new Vector3(100, 0, 0);
            }
            else if (m_NowLevelPos == 2)
            {
                MoveUpLeft.enabled = false;
                MoveUpRight.enabled = true;

                ImgMiddle[2].spriteName = m_Btn;

                EffForm[2].SetActive(true);
                EffForm[4].SetActive(true);
                EffTo[2].SetActive(true);

                LabLevel[0].text = m_StartLevel.ToString("n0");
                LabLevel[1].text = (m_StartLevel + 1).ToString("n0");
                LabLevel[2].text = (m_StartLevel + 2).ToString("n0");
                LabLevel[4].text = (m_StartLevel + 3).ToString("n0");

                Move.transform.localPosition = new Vector3(100, 0, 0);
                MoveDown.transform.localPosition = new Vector3(MoveDown.transform.localPosition.x + 150, MoveDown.transform.localPosition.y, MoveDown.transform.localPosition.z);
            }
        }
        else if (m_MiddleCount == 3)
        {
            ObjMiddle[0].SetActive(true);
            ObjMiddle[1].SetActive(true);
            ObjMiddle[2].SetActive(true);

            if (m_ifLevel)
            {
                BackGround.transform.localScale = new Vector3(BackGround.transform.localScale.x + 200, 228, 1);
            }
            else
            {
                BackGround.transform.localScale = new Vector3(BackGround.transform.localScale.x + 200, 261, 1);
                CloseBtn.localPosition = new Vector3(CloseBtn.localPosition.x + 200, CloseBtn.localPosition.y, CloseBtn.localPosition.z);
            }

            // Same as the two-level branch with twice the offsets: the line is 610 long and moved
            // 100, and RightIcon is at x 200.
            BackGroundLine.localScale = new Vector3(610, 3, 1);
            BackGroundLine.localPosition = new Vector3(BackGroundLine.localPosition.x + 100, BackGroundLine.localPosition.y, BackGroundLine.localPosition.z);
            RightIcon.transform.localPosition = new Vector3(200, 0, 0);
            if (m_NowLevelPos == 0)
            {
                ImgMiddle[0].spriteName = m_Btn;

                EffForm[0].SetActive(true);
                EffForm[1].SetActive(true);
                EffTo[0].SetActive(true);

                LabLevel[0].text = m_StartLevel.ToString("n0");
                LabLevel[1].text = (m_StartLevel + 1).ToString("n0");
                LabLevel[2].text = (m_StartLevel + 2).ToString("n0");
                LabLevel[3].text = (m_StartLevel + 3).ToString("n0");
                LabLevel[4].text = (m_StartLevel + 4).ToString("n0");
            }
            else if (m_NowLevelPos == 1)
            {
                ImgMiddle[1].spriteName = m_Btn;

                EffForm[1].SetActive(true);
                EffForm[2].SetActive(true);
                EffTo[1].SetActive(true);

                LabLevel[0].text = m_StartLevel.ToString("n0");
                LabLevel[1].text = (m_StartLevel + 1).ToString("n0");
                LabLevel[2].text = (m_StartLevel + 2).ToString("n0");
                LabLevel[3].text = (m_StartLevel + 3).ToString("n0");
                LabLevel[4].text = (m_StartLevel + 4).ToString("n0");

                Move.transform.localPosition = new Vector3(100, 0, 0);
            }
            else if (m_NowLevelPos == 2)
            {
                ImgMiddle[2].spriteName = m_Btn;

                EffForm[2].SetActive(true);
                EffForm[3].SetActive(true);
                EffTo[2].SetActive(true);

                LabLevel[0].text = m_StartLevel.ToString("n0");
                LabLevel[1].text = (m_StartLevel + 1).ToString("n0");
                LabLevel[2].text = (m_StartLevel + 2).ToString("n0");
                LabLevel[3].text = (m_StartLevel + 3).ToString("n0");
                LabLevel[4].text = (m_StartLevel + 4).ToString("n0");

                Move.transform.localPosition = new Vector3(200, 0, 0);
            }
            else if (m_NowLevelPos == 3)
            {
                //往右升的
                MoveUpLeft.enabled = false;
                MoveUpRight.enabled = true;

                ImgMiddle[3].spriteName = m_Btn;

                EffForm[3].SetActive(true);
                EffForm[4].SetActive(true);
                EffTo[3].SetActive(true);

                LabLevel[0].text = m_StartLevel.ToString("n0");
                LabLevel[1].text = (m_StartLevel + 1).ToString("n0");
                LabLevel[2].text = (m_StartLevel + 2).ToString("n0");
                LabLevel[3].text = (m_StartLevel + 3).ToString("n0");
                LabLevel[4].text = (m_StartLevel + 4).ToString("n0");

                Move.transform.localPosition = new Vector3(200, 0, 0);
                MoveDown.transform.localPosition = new Vector3(MoveDown.transform.localPosition.x + 150, MoveDown.transform.localPosition.y, MoveDown.transform.localPosition.z);
            }
        }

        // Runs after the layout, so it overrides any branch that lit EffForm 0 or 4; in level mode
        // each missing icon shifts the panel 45 right, 90 when both are missing.
        if (!m_IfLeftEff)
        {
            EffForm[0].SetActive(false);
            if (m_ifLevel)
            {
                transform.localPosition = new Vector3(transform.localPosition.x + 45, transform.localPosition.y, transform.localPosition.z);
            }
        }
        if (!m_IfRightEff)
        {
            EffForm[4].SetActive(false);
            if (m_ifLevel)
            {
                transform.localPosition = new Vector3(transform.localPosition.x + 45, transform.localPosition.y, transform.localPosition.z);
            }
        }

    }

    
    void Update () 
    {
    	
    }

    void OnClickClose()
    {
        // DontRequireReceiver keeps SendMessage from logging an error when no component on the
        // parent has an OnClick method.
        transform.parent.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
}
