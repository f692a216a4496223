/*
 * Swaps the player to gun 1 with the MiniGun animation on contact, hiding listed objects, then
 * reverts ten seconds later.
 */
using UnityEngine;

public class GunChangeForTenSecs : MonoBehaviour
{
    public CharacterMovement PlayerGunChange;
    public SphereCollider Collider;
    public GameObject[] AllUselessObjects;
    
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            PlayerGunChange.GunNumber = 1;
            PlayerGunChange.Anim[PlayerGunChange.PlayerCharacter].SetBool("MiniGun", true);
            for (int i = 0; i < AllUselessObjects.Length; i++)
            {
                AllUselessObjects[i].SetActive(false);
            }
            // Stops repeat touches from restarting the swap.
            Collider.enabled = false;

            Invoke("ReChangeGun", 10);

            // Destroyed at 15 seconds, after the 10-second Invoke, so ReChangeGun still runs.
            Destroy(gameObject, 15);
        }
    }

    void ReChangeGun()
    {
        Debug.Log("ReChangeGun");
        PlayerGunChange.GunNumber = 0;
        PlayerGunChange.Anim[PlayerGunChange.PlayerCharacter].SetBool("MiniGun", false);
    }
}
