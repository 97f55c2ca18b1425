/*
 * Holds a reward unit's label and sprites, the reward type read by award_Click, and the parent for
 * its click effect.
 */
using UnityEngine;

public class Award_unit : MonoBehaviour {

    public UILabel award_name;

    public UISlicedSprite award_kuang;

    public UISprite award_libao;

    public GameObject A_unit;

    public int awardType;

    public Transform E_ffectParent;
    public GameObject D_ZhuEffect;

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        if (A_unit != null)
        {

        }
    }
}
