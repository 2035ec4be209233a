/*
 * Runs a timed fever sequence when the object starts. It moves to a fixed position, picks the
 * character sprite frame, switches off the player's damage collider and starts three independent
 * coroutines. After 2 seconds the particle object is hidden, after 2.5 seconds each effect object
 * is deactivated, and after 3 seconds the collider is switched back on. All three coroutines start
 * in the same frame, so each delay is measured from Start and not from the others.
 */
using UnityEngine;
using System.Collections;

public class PlayerFeverCtrl : MonoBehaviour
{
    public GameObject myParticle;
    GameObject playerCollinder;

    public tk2dSprite myChar;

    public GameObject[] EffectOBJ;

    void Start()
    {
        transform.position = new Vector3(0.0039f, 0.507f, -2);

        // Character types not listed here keep the sprite id already set on myChar.
        switch (Constants.selectedCharacterType)
        {
            case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
                myChar.spriteId = 24;
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
                myChar.spriteId = 45;
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                myChar.spriteId = 27;
                break;
        }

        // GameObject.Find returns null when no active object has this name, and the next line
        // would then throw.
        playerCollinder = GameObject.Find("PlayerDamageColl");
        playerCollinder.GetComponent<BoxCollider>().enabled = false;
        StartCoroutine(feverEffectDealy());
        StartCoroutine(feverCollinderDealy());
        StartCoroutine(DeleteOBJ());
    }

    IEnumerator feverEffectDealy()
    {
        yield return new WaitForSeconds(2.0f);
        myParticle.SetActive(false);
    }

    IEnumerator DeleteOBJ()
    {
        yield return new WaitForSeconds(2.5f);
        foreach(GameObject theOBJ in EffectOBJ)
        {
            theOBJ.SetActive(false);
        }
    }
    IEnumerator feverCollinderDealy()
    {
        yield return new WaitForSeconds(3.0f);
        playerCollinder.GetComponent<BoxCollider>().enabled = true;
    }
}
