/*
 * Handles the evolution prompt: confirming sends an evolve-all request and closes the prompt, and
 * cancelling only closes it.
 */
using UnityEngine;
using socket_struct;

public class PetPromptUI : MonoBehaviour 
{
    void OnClickpetJinjie()
    {
        GameSendMsg.SendPetEvolutionAll();
        Destroy(gameObject);
    }

    void PetPromptClose()
    {
        Destroy(gameObject);
    }
}
