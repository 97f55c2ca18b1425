/*
 * Holds a revenge target sent by the server and shows it in a revenge panel on the game hall once
 * the screen is free. DoGetRevengeTarget stores the target and sets a pending flag. Update polls
 * that flag and clears it only after the panel has received the data.
 */
using UnityEngine;
using System;
using socket_struct;

public class RevengeMgr
{
    private string targetName;
    private long targetId;
    private bool hasNewMsg;

    private string revengeUIPrefab = "PrefabN/UI/RevengeUI";

    public RevengeMgr()
    {
    }

    public void Clear()
    {
        targetName = string.Empty;
        targetId = 0;
        hasNewMsg = false;
    }

    public void Update()
    {
        if (!hasNewMsg)
        {
            return;
        }
        // Checks run only when frameCount is a multiple of 30 (30, 60, 90...), which limits the
        // GameObject.Find calls. While the hall is missing or a message box, hint box or bulletin
        // is open, the flag stays set and the check repeats.
        if (Time.frameCount % 30 == 0)
        {
            GameObject messageBox = GameObject.Find("AutoMessageBox(Clone)");
            GameObject hintBox = GameObject.Find("BeginnerGuideHintBox_bw(Clone)");
            GameObject bulletin = GameObject.Find("GameBulletin(Clone)");
            GameObject gameHallUI = GameObject.Find("GameHallUI(Clone)");
            if (gameHallUI == null
                || messageBox != null
                || hintBox != null
                || bulletin != null)
            {
                return;
            }
            // An existing panel is reused and given the new data; otherwise the prefab is loaded
            // from the bundle and added as a child of the hall UI.
            GameObject revengeUI = GameObject.Find("RevengeUI(Clone)");
            if (revengeUI == null)
            {
                GameObject prefab = Global.Instance.BundleManagerN.LoadBundleResource(revengeUIPrefab, string.Empty, true, typeof(UnityEngine.Object), true) as GameObject;
                revengeUI = NGUITools.AddChild(gameHallUI, prefab);
            }
            RevengeUI revengeScript = revengeUI.GetComponent<RevengeUI>();
            revengeScript.InitData(targetName, targetId);
            hasNewMsg = false;
        }
    }

    public void DoGetRevengeTarget(string roleName, long roleId)
    {
        targetName = roleName;
        targetId = roleId;
        hasNewMsg = true;
    }

}
