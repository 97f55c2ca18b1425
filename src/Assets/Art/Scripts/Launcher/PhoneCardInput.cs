/*
 * Holds the labels for a phone number and its password.
 */
using UnityEngine;

public class PhoneCardInput : MonoBehaviour {

    [SerializeField]
    public UILabel PhoneNumLab;
    [SerializeField]
    public UILabel PhonePasswordLab;
}
