/*
 * Plain data holder for one pet-skill slot: selection state, skill and pet ids, and three sprite
 * references, with no behaviour.
 */
using UnityEngine;

public class PetStart : MonoBehaviour 
{
    public int SelectStart;
    public int PetSkillId;
    public int PetId;
    public UISprite _petSkillHeise;
    public UISprite _petSkillIcon;
    public UISprite _petSkillSuo;
}
