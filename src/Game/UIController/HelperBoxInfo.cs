/*
 * Empty component: Start and Update exist but do nothing.
 */
using UnityEngine;

public class HelperBoxInfo : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
