/*
 * Holds one bulletin entry's ids. CSendMsg picks the claim request by Id: -1 and -2 send only
 * AwardId to their own requests, and any other Id is sent together with AwardId as an activity
 * reward request.
 */
using UnityEngine;

public class GB_GameBulletin : MonoBehaviour
{
    public UILabel Label;
    public UILabel ImgBtnLab;
    public UISprite FaGuang;
    public UIImageButton Comm_Bt;
    public int AwardId;
    public int Id;
    public int AwardType;
    void Start()
    {
      
    }
    void CSendMsg()
    {
        if (Id == -1)
        {
            GameSendMsg.DayOnlineActyzxc(AwardId);
        }
        else if (Id == -2)
        {
            GameSendMsg.CommonRewardLogin(AwardId);
        }
        else
        {
            GameSendMsg.ActivityRewardzy(Id, AwardId);
        }
    }
}
