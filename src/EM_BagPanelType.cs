/*
 * Three panel kinds coded 0 to 2 in declaration order.
 */
using UnityEngine;
public enum EM_BagPanelType
{
    NoFbBag = 0,       //没有FB的礼包
    HasFbNoFriendBag = 1,  //FaceBook,没有好友的礼包
    HasFbHasFriendBag = 2  //FaceBook,有好友的礼包
}
