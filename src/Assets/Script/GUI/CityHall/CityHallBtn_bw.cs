/*
 * Serializable data for one city hall button; _MapColliderBegin is not serialized.
 */
using UnityEngine;

[System.Serializable]
public class CityHallBtn_bw
{
    public Rect _BtnCollider;


    public bool _Enable;
    [System.NonSerialized]
    public Vector2 _MapColliderBegin;
    public GameObject _Label;

    //目标Go
    public GameObject _Tar;
}
