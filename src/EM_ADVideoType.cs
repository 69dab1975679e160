using UnityEngine;

/// <summary>
/// Starts at 1, so default(EM_ADVideoType) matches no member.
/// </summary>
public enum EM_ADVideoType
{
    DisplayOffers = 1,        //显示有AD情况
    NoDisplayOffers = 2,      //不显示有AD情况
    DisplaySuccess = 3,       //有AD播放成功
    DisplayFaild = 4,         //有AD播放失败
    OffersError = 5,          //清单请求出错
    FirstNoOffersYes = 6,     //初期没有Ad200金币
    FirstNoOffersNo = 7       //初期没有Ad不领取
}
