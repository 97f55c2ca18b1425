/*
 * Drives one egg on an egg-smashing screen. A click sends the egg's index and sets the manager's
 * shared wait flag, and SetSmashed swaps the egg's images. SetItem shows a reward widget that
 * MoveItem tweens away and TweenEnd destroys; Init creates that widget and must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EggButton : MonoBehaviour
{
    public GameObject _FullImg;
    public GameObject _BrokenImg;
    public int _index;
    public bool _bSmashed;
    public GameObject m_Effect;
    public GameObject _animation;
    public int _type;
    private GameObject _PrefabWidget;
    private UILabel _itemCount;
    public EggUIManager _main;
    private string _itemPath = "PrefabN/UI/GoldEgg/eggEncourageItem";
    private float _bStarMoveItem = -1f;

    private void Start()
    {
        this.Init();
    }

    private void OnEnable()
    {
    }

    /// <summary>
    /// Destroys any earlier reward widget, then adds the reward prefab under the egg's parent, 15
    /// units lower at z -20, hidden until SetItem.
    /// </summary>
    public void Init()
    {
        UnityEngine.Object.DestroyImmediate(this._PrefabWidget);
        GameObject original = (GameObject) Resources.Load(this._itemPath, typeof(GameObject));
        this._PrefabWidget = NGUITools.AddChild(base.transform.parent.gameObject, original);
        Vector3 localPosition = base.transform.localPosition;
        localPosition.y -= 15f;
        localPosition.z = -20f;
        this._PrefabWidget.transform.localPosition = localPosition;
        this._itemCount = this._PrefabWidget.GetComponentInChildren<UILabel>();
        this._PrefabWidget.SetActive(false);
    }

    private void Update()
    {
    }

    public ClientItemInfo SetItem(long id, int num)
    {
        ClientItemInfo info = new ClientItem();
        info.InitData_bw((int) id);
        this._PrefabWidget.SetActive(true);
        this._PrefabWidget.GetComponent<ItemInfoEx_bw>().SetItemInfo_bw(info);
        // The count is shown only for more than one item, so 1 or 0 leaves the label empty.
        if (num > 1)
        {
            this._itemCount.text = num.ToString();
        }
        else
        {
            this._itemCount.text = string.Empty;
        }
        this._bStarMoveItem = 0f;
        return info;
    }

    public void MoveItem()
    {
        if (this._PrefabWidget != null)
        {
            // Flies the widget to a fixed panel-local point in half a second; TweenEnd, set as the
            // finish callback, destroys it.
            Vector3 vector = new Vector3(530f, -300f, -30f);
            Vector3 localPosition = this._PrefabWidget.transform.localPosition;
            localPosition.z = -30f;
            this._PrefabWidget.transform.localPosition = localPosition;
            TweenPosition position = TweenPosition.Begin(this._PrefabWidget, 0.5f, vector);
            position.method = UITweener.Method.Linear;
            TweenPosition component = this._PrefabWidget.GetComponent<TweenPosition>();
            component.callWhenFinished = "TweenEnd";
            component.eventReceiver = base.gameObject;
            component.enabled = true;
        }
    }

    public void OnClick()
    {
        // Ignores clicks on smashed eggs and clicks made while the manager still waits on an
        // earlier smash; every egg sharing this _main shares the flag.
        if (!this._bSmashed && !this._main._bInWaitDataFromServer)
        {
            List<long> idList = new List<long>();
            idList.Add((long) this._index);
            GameSendMsg.SendSmashEgg(idList);
            this._main._bInWaitDataFromServer = true;
        }
    }

    public void SetSmashed(bool broked, bool playEffect = true, bool bShowBroken = false)
    {
        this._FullImg.SetActive(!broked);
        // Follows bShowBroken rather than broked, so a smashed egg can show neither image.
        this._BrokenImg.SetActive(bShowBroken);
        this._bSmashed = broked;
        if (playEffect && broked)
        {
            // Passes _index less one, so the egg with _index 1 becomes entry 0.
            Singleton<Game>.Instance.EggMgr.AddEggSmashList(this._index - 1);
        }
    }

    public void showEffect()
    {
        Vector3 localPosition = base.transform.localPosition;
        localPosition.y += 50f;
        this.m_Effect.transform.localPosition = localPosition;
        this.m_Effect.transform.localScale = Vector3.one;
        this._main.ShowEffect(Vector3.one, localPosition);
    }

    private void TweenEnd()
    {
        this._PrefabWidget.SetActive(false);
        UnityEngine.Object.Destroy(this._PrefabWidget);
        this._PrefabWidget = null;
    }
}
