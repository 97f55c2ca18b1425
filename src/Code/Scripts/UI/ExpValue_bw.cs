/*
 * Every frame, spaces ten divider lines evenly along the experience bar, whose length is the
 * product of the bar's and background's x scales.
 */
using UnityEngine;

public class ExpValue_bw : MonoBehaviour
{
    public GameObject _ExpObj;
    public GameObject _Background;

    public GameObject _Line1;
    public GameObject _Line2;
    public GameObject _Line3;
    public GameObject _Line4;
    public GameObject _Line5;
    public GameObject _Line6;
    public GameObject _Line7;
    public GameObject _Line8;
    public GameObject _Line9;
    public GameObject _Line10;


    void Update()
    {
        UpdateSpliderLength_bw();
    }
    private void UpdateSpliderLength_bw()
    {
        float ExpObjLength = _ExpObj.transform.localScale.x;
        float BackgroundLength = _Background.transform.localScale.x; 

        // For example, an _ExpObj x scale of 1 and a background of 400 give a length of 400 and a
        // spacing of 40.
        float length = ExpObjLength*BackgroundLength;

        float SpaceLength = length / 10f;
        
        // Lines sit at 1 to 10 times the spacing, all at a fixed y of 6, so with spacing 40 they
        // fall at 40, 80 … 400 and the last marks the bar's end.
        _Line1.transform.localPosition = new Vector3( 0f + SpaceLength * 1f, 6f, 0f);
        _Line2.transform.localPosition = new Vector3( 0f + SpaceLength * 2f, 6f, 0f);
        _Line3.transform.localPosition = new Vector3( 0f + SpaceLength * 3f, 6f, 0f);
        _Line4.transform.localPosition = new Vector3( 0f + SpaceLength * 4f, 6f, 0f);
        _Line5.transform.localPosition = new Vector3( 0f + SpaceLength * 5f, 6f, 0f);
        _Line6.transform.localPosition = new Vector3( 0f + SpaceLength * 6f, 6f, 0f);
        _Line7.transform.localPosition = new Vector3( 0f + SpaceLength * 7f, 6f, 0f);
        _Line8.transform.localPosition = new Vector3( 0f + SpaceLength * 8f, 6f, 0f);
        _Line9.transform.localPosition = new Vector3( 0f + SpaceLength * 9f, 6f, 0f);
        _Line10.transform.localPosition = new Vector3( 0f + SpaceLength * 10f, 6f, 0f);

    }
}
