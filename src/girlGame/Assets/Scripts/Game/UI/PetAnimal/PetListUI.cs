/*
 * Holds the labels, button and PetAssistant row id for one list entry spawned by
 * PetMoneyOrItemNotmUI.
 */
using UnityEngine;

public class PetListUI : MonoBehaviour 
{

    public UILabel _Label;
    public UILabel _BtnLabel;
    public UIImageButton _PetBtn;
    public int PetListId;
}
