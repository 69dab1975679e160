using UnityEngine;

/// <summary>
/// Starts at 1, so default(EM_BigIconShowType) matches no member.
/// </summary>
public enum EM_BigIconShowType
{
    //admin图片
    Admin = 1,
    //视频
    Video = 2
}
