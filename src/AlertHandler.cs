using UnityEngine;

/// <summary>
/// Implementers get an empty string when callers omit Parameter.
/// </summary>
public interface AlertHandler 
{
    /// <summary>
    /// <desc>
    /// 设置显示弹窗
    /// </desc>
    /// </summary>
    void F_ShowAlert(string Parameter = "");
}
