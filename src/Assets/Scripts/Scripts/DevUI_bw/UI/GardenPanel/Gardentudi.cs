/*
 * Holds inspector-set sprite, label, slider and integer settings for one garden plot widget; Start
 * and Update are empty, and GardenZhongzhi reads PlantType from it.
 */
using System;
using UnityEngine;

public class Gardentudi : MonoBehaviour
{
    public UISprite Background;
    public GameObject Effect;
    public UILabel CD_Label;
    public UISprite CD_Bg;
    public UISprite SpriteZhongzi;
    public UISlider uiSli;
    public int Type;
    public int Tudi_id;
    public int PlantType;
    public int ZhongZhiType;
    public int s2cType;
    public int sliderType;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
