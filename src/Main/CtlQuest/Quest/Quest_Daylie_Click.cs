/*
 * Holds a ClickType number on its GameObject; Start and Update do nothing.
 */
using UnityEngine;

public class Quest_Daylie_Click : MonoBehaviour
{
    public int ClickType = 0;
    //记录传送所点击任务类型

    void Start()
    {

    }


    void Update()
    {

    }
}
