/*
 * Holds a direction label in name, which hides Object.name; VIP.HuaDongBtn reads it.
 */
using UnityEngine;

public class VIPHuaDongBtn : MonoBehaviour
{
    public new string name;
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
