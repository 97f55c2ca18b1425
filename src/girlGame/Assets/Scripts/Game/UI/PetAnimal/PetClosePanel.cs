/*
 * On click, while the pet has blessing points, adds the PetWishprompt prefab under PetanimalUI;
 * otherwise loads the GameCity scene.
 */
using UnityEngine;

public class PetClosePanel : MonoBehaviour 
{

    public GameObject PetanimalUI;
    public GameObject PetWishprompt;

    void OnClick()
    {
        int comTimeDay = Game.PetanimalMgr.petBlessing;

        if (comTimeDay > 0)
        {
            NGUITools.AddChild(PetanimalUI, PetWishprompt);
        }
        else
        {
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
        }
    }
}
