/*
 * Builds a reward tooltip. Fill finds the reward entry with the given id, sizes and places the
 * background, and lays out one cloned label per reward in two columns. BuildStrByAAward turns one
 * reward into an NGUI colour-tagged line using the text table or the item table.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class GBTipLabel : MonoBehaviour
{
    
    public GameObject labObj;
    public UILabel title;
    public UISprite bg;
    /// <summary>
    /// Layout in local units: a 340-wide board split into two columns, 30 per row, and 10 of left
    /// padding in each column.
    /// </summary>
    private int lineWidth = 340;
    private int cntPerLine = 2;
    private int lineHeight = 30;
    private int xOffset = 10;
    void Start()
    {

       
    }

    /// <summary>
    /// Draws every entry whose rewardId matches, across all activities. Nothing is cleared first,
    /// so it expects a fresh tip object, as GBTipAward supplies.
    /// </summary>
    public void Fill(List<socket_struct.StructActivityInfo >awardList, int awardId)
    {
        foreach (socket_struct.StructActivityInfo myactivitys in awardList)
        {
            foreach(socket_struct.StructActivityRewardInfo booty in myactivitys.activityRewards)
            {
                if (booty.rewardId == awardId)
                {
                    int size = booty.rewards.Count;

                    int lineNum;

                    // Rows are ceil(size/2) plus one spare row: 4 rewards give 3 rows, 5 give 4,
                    // and 0 give 1.
                    if (size % 2 == 0)
                    {
                        lineNum = size / 2 + 1;
                    }
                    else
                    {
                        lineNum = size / 2 + 2;
                    }


                    Vector3 boardSize;
                    // A single reward uses one column, so the board narrows to 140.
                    if (size == 1)
                    {
                        boardSize = new Vector3(lineWidth - 200, lineHeight * lineNum, 0);
                    }
                    else
                    {
                        boardSize = new Vector3(lineWidth, lineHeight * lineNum, 0);
                    }
                    // Places the board's centre at half its size. With 4 rewards the board is
                    // 340x90, centred at (170,45).
                    Vector3 boardPos = new Vector3(boardSize.x / 2, boardSize.y / 2, 0);
                    bg.transform.localScale = boardSize;
                    bg.transform.localPosition = boardPos;

                    for (int i = 0; i < size; ++i)
                    {
                        socket_struct.StructReward aw = booty.rewards[i];
                        GameObject lab = Instantiate(labObj) as GameObject;
                        lab.transform.parent = base.gameObject.transform;
                        lab.transform.localScale = new Vector3(20, 20, 0);

                        // Rows fill downward from the top edge. For i = 3: column 1, row 1, y = 90
                        // - 2*30 = 30, x = 170 + 10 = 180.
                        int colNum = i % cntPerLine;
                        int lineShift = i / cntPerLine;
                        float yPos = boardSize.y - (lineShift + 1) * lineHeight;
                        if (colNum == 0)
                        {
                            lab.transform.localPosition = new Vector3(0 + xOffset, yPos, 0);
                        }
                        else
                        {
                            lab.transform.localPosition = new Vector3(lineWidth / 2 + xOffset, yPos, 0);
                        }
                        UILabel text = lab.GetComponent<UILabel>();
                        text.text = BuildStrByAAward(aw);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Currency-like types print a text-table name, then "*", then arg1 inside the NGUI colour tag
    /// [cc8c14]...[-]. Type 3 looks up item row arg1 and prints its name coloured by item level 3
    /// to 7, followed by "*" and arg2. For example, a level 5 item with arg2 2 gives
    /// "[a335ee]name[-]*2". Unknown types, missing item rows and other levels return an empty
    /// string.
    /// </summary>
    public static string BuildStrByAAward(StructReward aw)
    {
        string ans = string.Empty;
        string nameJoin;
        //1.银币 2.元宝 3.物品 4.绑元5.修为6.荣誉7.金币8.体力9.经验
        if (aw.type == 1)
        {
            nameJoin = ans;
            ans = nameJoin + ExlDataMgr.GetText(3003) + "*[cc8c14]"
                + aw.arg1 + "[-]";
        }
        else if (aw.type == 2)
        {
            nameJoin = ans;
            ans = nameJoin + ExlDataMgr.GetText(3004) +  "*[cc8c14]"
                + aw.arg1 + "[-]";
        }
        else if (aw.type == 4)
        {
            nameJoin = ans;
            ans = nameJoin + ExlDataMgr.GetText(3005) +  "*[cc8c14]"
                + aw.arg1 + "[-]";
        }
        else if (aw.type == 3)
        {
            ExlRow_bw item = ExlDataMgr.Item.GetRowByIndex((int)aw.arg1);
            if (item != null)
            {
                if ((int)item.GetRowField(ExlField_Item.ItemLv) == 3)
                { 
                    nameJoin = ans;
            ans = nameJoin + "[00ff00]"
                        + item.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
                }
                if ((int)item.GetRowField(ExlField_Item.ItemLv) == 4)
                {
                    nameJoin = ans;
                    ans = nameJoin + "[0070dd]"
                    + item.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
                }
                if ((int)item.GetRowField(ExlField_Item.ItemLv) == 5)
                {
                    nameJoin = ans;
                    ans = nameJoin + "[a335ee]"
                    + item.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
                }
                if ((int)item.GetRowField(ExlField_Item.ItemLv) == 6)
                {
                    nameJoin = ans;
                    ans = nameJoin + "[ff9b00]"
                    + item.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
                }
                if ((int)item.GetRowField(ExlField_Item.ItemLv) == 7)
                {
                    nameJoin = ans;
                    ans = nameJoin + "[ff0000]"
                    + item.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
                }
                
            }
        }
        else if (aw.type == 5)
        {
         
            nameJoin = ans;
            ans = nameJoin + ExlDataMgr.GetText(4031) + "*[cc8c14]"
                + aw.arg1 +"[-]";
        }
        else if (aw.type == 6)
        {
            nameJoin = ans;
            ans = nameJoin + ExlDataMgr.GetText(7006) + "*[cc8c14]"
                + aw.arg1 + "[-]";
        }
        else if (aw.type == 7)
        {
            nameJoin = ans;
            ans = nameJoin + ExlDataMgr.GetText(6005) + "*[cc8c14]"
                + aw.arg1 + "[-]";
        }
        else if (aw.type == 8)
        {
            nameJoin = ans;
            ans = nameJoin + ExlDataMgr.GetText(43) + "*[cc8c14]"
                + aw.arg1 + "[-]";
        }
        else if (aw.type == 9)
        {
            nameJoin = ans;
            ans =  nameJoin + ExlDataMgr.GetText(9169) + "*[cc8c14]"
                + aw.arg1 + "[-]";
        }
        return ans;
    }
}
