/*
 * Shows how far the pet's blessing points have progressed toward the Benison requirement of its
 * Beast row. It fills a slider and a status text, and offers to close the prompt or return to
 * GameCity.
 */
using UnityEngine;
using socket_struct;

public class PetWishpromptUI : MonoBehaviour 
{
    public UISlider _petEvolutionSlider;
    public UILabel _petZhufuLab;
    public UILabel _petZhufuNum;

    void Start()
    {
        int petId = Game.PetanimalMgr.petJie;
        ExlRow_bw Field = ExlDataMgr.Beast.GetRowByIndex(petId);
        int zhufuNum = (int)Field.GetRowField(ExlField_Beast.Benison);
        int num = Game.PetanimalMgr.petBlessing;
        _petZhufuNum.text = num.ToString();
        // Reaching or passing the requirement shows text 9494 and a full slider.
        if (num >= zhufuNum)
        {
            //满足进阶
            _petZhufuLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9494);
            _petEvolutionSlider.sliderValue = 1;
        }
        else
        {
            _petZhufuLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9489);
            // Float division gives the fill: 30 of 120 points sets the slider to 0.25.
            _petEvolutionSlider.sliderValue = (float)num / (float)zhufuNum;
        }
    }

    /// <summary>
    /// Only closes the prompt; no request is sent here.
    /// </summary>
    void OnclickpetJinJie()
    {
        Destroy(gameObject);
    }


    void OnClickpetYiHou()
    {
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
    }
}
