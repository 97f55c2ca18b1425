/*
 * Lays out a row or column of main-UI buttons and hides any enabled button that lies inside a hide
 * area. Each CrossBtnGO_bw pairs one button with an _Enable flag. OnEnable sets the flag from the
 * guide manager, and OnGuideOpen sets it by button name. Reset_bw places enabled buttons one after
 * another and deactivates the rest. Each LateUpdate re-tests enabled buttons against the hide
 * area. Setting _RefreshNow asks for a new layout on the next LateUpdate.
 */
using UnityEngine;
using System;
using EasyMotion2D;


[Serializable]
public class CrossBtnGO_bw
{
    public GameObject _Btn;
    public bool _Enable = false;


    public Vector3 GetPos_bw()
    {
        return _Btn.transform.position;
    }

    /// <summary>
    /// True when the parent's local position plus the button's local position is at or right of
    /// hideArea.x and at or below hideArea.y. For example, hide area (200,-50), parent (0,0) and
    /// button (250,-60) gives true, so the button is hidden.
    /// </summary>
    bool Invalid_bw(ref Vector3 hideArea, ref Vector3 parentLocalPostion)
    {
        Vector3 localPos = _Btn.transform.localPosition;
        Vector3 pos = parentLocalPostion + localPos;

        return (pos.x >= hideArea.x
            && pos.y <= hideArea.y);
    }

    /// <summary>
    /// Disabled buttons are skipped, so the per-frame test never reactivates them.
    /// </summary>
    public void OnTick_bw(ref Vector3 hideArea, Vector3 parentLocalPostion)
    {
        if (_Enable)
           SetVisible_bw(ref hideArea, ref parentLocalPostion);
    }

    /// <summary>
    /// Returns whether the button takes a place in the layout. Visibility is tested before the
    /// move, and the next LateUpdate re-tests it at the new position.
    /// </summary>
    public bool SetContent_bw(float x, float y, ref Vector3 hideArea, ref Vector3 parentLocalPostion)
    {
        if (!_Enable)
        {
            _Btn.SetActive(false);
            return false;
        }

        SetVisible_bw(ref hideArea, ref parentLocalPostion);
        Transform tm = _Btn.transform;
        Vector3 pos = tm.localPosition;
        pos.x = x;
        pos.y = y;
        tm.localPosition = pos;
        return true;
    }

    /// <summary>
    /// Changes the active state only when it differs from the test result.
    /// </summary>
    void SetVisible_bw(ref Vector3 hideArea, ref Vector3 parentLocalPostion)
    {
        bool newVisible = this.Invalid_bw(ref hideArea, ref parentLocalPostion);
        if (!_Btn.active)  /// hide
        {
            if (!newVisible) /// pick up
            {
                _Btn.SetActive(true);
            }
        }
        else /// visible
        {
            if (newVisible) ///  hide
            {
                _Btn.SetActive(false);
            }
        }

    }
}


public class MainCrossBtnMgr_bw : MonoBehaviour
{
    public CrossBtnGO_bw[] _BtnList;

    public enum Direction
    {
        CrossBtn_E_Horizonta,
        CrossBtn_E_Vertical,
    }

    public Direction _Direct = Direction.CrossBtn_E_Horizonta;

    public Transform _HideArea;
    public bool _RefreshNow = false;

    public float _Size = 85;
    public float _Space = 5;
    /// <summary>
    /// The manager's local y for horizontal layouts or x for vertical ones, captured on enable;
    /// doubled, it becomes _MainSize's cross dimension.
    /// </summary>
    private float _ListEnd = 0;
    private Vector2 _MainSize;

    private Vector3 _vHideArea;


    void OnEnable()
    {
        // The hide area is read only here, so moving _HideArea later has no effect until the
        // manager is re-enabled.
        _vHideArea = _HideArea.localPosition;
        if (_Direct == Direction.CrossBtn_E_Horizonta)
        {
            _ListEnd = this.transform.localPosition.y;
        }
        else
        {   
            _ListEnd = this.transform.localPosition.x;
        }

        foreach (CrossBtnGO_bw go in _BtnList)
        {
            // This only turns buttons on; it never clears _Enable.
            if (Game.GuideMgr.CheckBtnActived_bw(go._Btn.name))
            {
                go._Enable = true;
            }
        }

        this.Reset_bw();
    }

    public void OnGuideOpen(string strBtn)
    {
        foreach (CrossBtnGO_bw go in _BtnList)
        {
            if (go._Btn.name == strBtn)
            {
                go._Enable = true;
                this.Reset_bw();
                break;
            }
        }
    }

    /// <summary>
    /// Uses _MainSize from the last Reset_bw. Horizontal gives (width, half height, 1) and vertical
    /// gives (half width, -height, 1).
    /// </summary>
    public void GetStartPos_bw(ref Vector3 outPostion)
    {
        /// set starter
        if ((_Direct == Direction.CrossBtn_E_Horizonta))
        {
            outPostion.Set(_MainSize.x, _MainSize.y * 0.5f, 1.0f);
        }
        else
        {
            outPostion.Set(_MainSize.x * 0.5f, -_MainSize.y, 1.0f);
        }

    }

    void LateUpdate()
    {
        for (int n = 0; n < _BtnList.Length; ++n)
        {
            _BtnList[n].OnTick_bw(ref _vHideArea, this.transform.localPosition);
        }

        if (_RefreshNow)
        {
            _RefreshNow = false;
            this.Reset_bw();
        }

   }

    public void Reset_bw()
    {
        Vector3 parentLocalPostion = this.transform.localPosition;
        _MainSize.Set(0, 0);
        if ((_Direct == Direction.CrossBtn_E_Horizonta))
        {
            int onCount = 0;
            for (int n = 0; n < _BtnList.Length; ++n)
            {
                CrossBtnGO_bw go = _BtnList[n];
                // Centres run leftwards from the manager. With _Size 85 and _Space 5 they sit at
                // -42.5, -132.5 and -222.5. Disabled buttons do not advance onCount.
                if (go .SetContent_bw(-_Size / 2 - (_Size + _Space) * onCount, 0, ref _vHideArea, ref parentLocalPostion))
                {
                    ++onCount;
                }
                
            }
            // Three buttons give 85*3 + 5*2 = 265.
            _MainSize.x = _Size * onCount + _Space * (onCount - 1);
            _MainSize.y = _ListEnd * 2;
        }
        else
        {
            int onCount = 0;
            for (int n = 0; n < _BtnList.Length; ++n)
            {
                CrossBtnGO_bw go = _BtnList[n];
                // Vertical layouts run upwards, with centres at 42.5, 132.5 and so on.
                if (go.SetContent_bw(0, _Size / 2 + (_Size + _Space) * onCount, ref _vHideArea, ref parentLocalPostion))
                {
                    ++onCount;
                }

            }
            _MainSize.x = _ListEnd * 2;
            _MainSize.y = _Size * onCount + _Space * (onCount - 1);
        }
    }
}
