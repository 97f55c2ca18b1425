/*
 * Displays a guide hint with a title, reward text and either an item or an icon, and after a click
 * replays a queue of link targets one step at a time. PushInfoData_bw fills the labels and builds
 * the queue: a "Scene:" link queues one scene name, and any other link queues each comma-separated
 * name. ClickButton arms Update, which acts every 15th frame. It loads the scene, opens an
 * equipment drawing, or sends OnClick to the next named object and hides the panel. An empty queue
 * deactivates the hint, and OnDisable then destroys it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBeginnerGuideHint_bw : MonoBehaviour
{
    bool _OpenScene = false; 
    bool _ClickBtn = false;
    /// <summary>
    /// Frame interval between queue steps; at 60 frames per second a step runs every quarter
    /// second.
    /// </summary>
    private static readonly int _WaitTimeToSendClickMsg = 15;
    int _Content;
    /// <summary>
    /// Countdown before the display effect is switched on; PushInfoData_bw sets it to 0.3 seconds.
    /// </summary>
    float _WaitTimeToShowEffect=0f;

    public ItemPlus_bw _ItemInfo;
    public UISprite _BGSprite;
    public GameObject _DisplayEffect;
    public UILabel _TitleLbl;
    public UILabel _RewardTxt;
    private Queue<string> _LinkBtnList = new Queue<string>();



    #region 接口函数，包括刷入数据，隐藏面板以及关闭面板

    void TweenColorEnd()
    {
        Destroy(gameObject);
    }


    void PanelHideSelf_bw()
    {
        // Hides the widgets at once by setting alpha to 0 and starting a 0.01 second tween with no
        // finish callback, so this path never triggers TweenColorEnd.
        _DisplayEffect.SetActiveRecursively(false);
        UIWidget[] uiwidgts = this.gameObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget uiwidget in uiwidgts)
        {
            Color srcColor = uiwidget.color;
            srcColor.a = 0;
            uiwidget.color = srcColor;

            Color destColor=uiwidget.color;
            destColor.a=0f;
            TweenColor tc=TweenColor.Begin(uiwidget.gameObject,0.01f,destColor);
            tc.callWhenFinished=string.Empty;
            tc.eventReceiver=null;
        }
    }
    #endregion


    #region 更新函数，用于点击自动关闭的功能
    void Update()
    {
        if (_WaitTimeToShowEffect > 0f)
        {
            _WaitTimeToShowEffect -= Time.deltaTime;
            if (_WaitTimeToShowEffect <= 0)
            {
                _DisplayEffect.SetActiveRecursively(true);
            }
        }
        
        if (!_ClickBtn)
        {
            return;
        }

        // Steps run only on frames whose count is divisible by 15.
        if (Time.frameCount % UIBeginnerGuideHint_bw._WaitTimeToSendClickMsg != 0)
        {
            return;
        }
        if (_OpenScene)
        {
            // The scene name is peeked, not dequeued; deactivating the object ends the hint.
            string cityname = _LinkBtnList.Peek();
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw(cityname, GameClientStatus_bw.E_CS_FeatureSystem);
            this.gameObject.SetActiveRecursively(false);
            return;
        }
        if (_LinkBtnList.Count != 0)
        {
            string curName = _LinkBtnList.Peek();
			// EquipCraft is not an object name: it opens the equipment drawing for the stored data
			// id.
			if (curName == "EquipCraft")
			{
				Game.GuideMgr.OpenEquipDrawing_bw(_Content);
				_LinkBtnList.Dequeue();
				return;
			}
			
            GameObject goBtn = GameObject.Find(curName);
            // A name that is not found stays at the head of the queue and is retried on a later
            // matching frame.
            if (goBtn != null)
            {
                if (curName == "CrossBtn")
                {
                    CrossButtonMove_bw cross = goBtn.GetComponent<CrossButtonMove_bw>();
                    // When the cross button is not Inside, the step is dropped and no click is
                    // sent.
                    if (false == cross.Inside)
                    {
                        _LinkBtnList.Dequeue();
                        PanelHideSelf_bw();
                        return;
                    }
                }
				
                goBtn.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                _LinkBtnList.Dequeue();
                PanelHideSelf_bw();
                
				
            }
        }
        else
        {
            _ClickBtn = true;
			
			this.gameObject.SetActiveRecursively ( false ) ;
        }
                
    }

    void ClickButton()
    {
        _ClickBtn = true;
    }
	
  	public void PushInfoData_bw(string title, string txt, string iconname, string linkbtn, int data)
    {
        _TitleLbl.text = title;
        _RewardTxt.text = txt; 
        _Content=data;
        if (data > 0)
        {
            _BGSprite.gameObject.SetActive(false);
            _ItemInfo.gameObject.SetActive(true);
            ClientItem ci = new ClientItem();
            ci.InitData_bw(data);
            _ItemInfo.SetItem_bw(ci);
        }
        else
        {
            _BGSprite.gameObject.SetActive(true);
            _BGSprite.spriteName = iconname;
            _BGSprite.MakePixelPerfect();

            _ItemInfo.gameObject.SetActive(false);
        }
        _WaitTimeToShowEffect = 0.3f;
        if (linkbtn.Contains("Scene:"))
        {
            // Substring(6) removes the first six characters, so "Scene:Town" queues "Town".
            linkbtn = linkbtn.Substring(6);
            _LinkBtnList.Enqueue(linkbtn);
            _OpenScene = true;
        }
        else
        {
            char[] spliter = { ',' };
            // Empty entries are dropped, so "A,,B," queues A and then B.
            string[] name_items = linkbtn.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
            foreach (string name_item in name_items)
            {
                _LinkBtnList.Enqueue(name_item);
            }
        }

    }


    #endregion
    /// <summary>
    /// Deactivation destroys the hint, so every path that deactivates it also ends it.
    /// </summary>
    void OnDisable()
    {
        Destroy(gameObject);
    }
    void OnEnable()
    {
        // The effect's sprite animation is stopped from destroying itself when it ends. The effect
        // starts hidden until the delay in Update runs out.
        UISpriteAnimation usa=_DisplayEffect.GetComponentInChildren<UISpriteAnimation>();
        usa.m_IsPlayEndDestory=false;
        _DisplayEffect.SetActiveRecursively(false);
    }

}
