/*
 * Every frame, stretches the slider's fullSize to the background's x scale and fills it with the
 * player's experience over the Exp value of the Experience row whose Id equals the role level.
 */
using UnityEngine;

public class ExpInfo_bw : MonoBehaviour {
    public UISlider _ExpSlider;
    public GameObject _Background;

    public long _CurExp = 0;
    public long _CurLevel = 0;

	// Use this for initialization
	void Start () {
        
       // A small starting fill shown until ExpUpdate_bw finds a matching row.
       _ExpSlider.sliderValue = 0.01f;
	}
	
void Update(){
    float length = _Background.transform.localScale.x; 
    UISlider m_Slider = _ExpSlider.GetComponent<UISlider>();
    m_Slider.fullSize.x = length;
    ExpUpdate_bw();
    }
    

 void ExpUpdate_bw()
{
    if( Game.ClientRoleInfo == null) return;
        _CurExp = Game.ClientRoleInfo.experience;
        _CurLevel = Game.ClientRoleInfo.role_level;
       int iRowCount = ExlDataMgr.Experience.GetRowCount();
            // Every row is scanned and each match overwrites the fill. With no match, the previous
            // value stays.
            for( int r = 0; r < iRowCount; r++ )
            {
                ExlRow_bw row = ExlDataMgr.Experience.GetRowByNum( r );
                int id = ( int )row.GetRowField( ExlField_Experience.Id );
                if ( row != null && _CurLevel == id )
                {
                    int exp = ( int )row.GetRowField( ExlField_Experience.Exp );
                    // Float division: experience 250 against Exp 1000 gives 0.25.
                    _ExpSlider.sliderValue = ( float )_CurExp / ( float )exp;
                }
            }
     
    }
}
