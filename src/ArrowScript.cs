/*
 * Fires a projectile prefab from this object while fire keys are held and the cooldown flag allows
 * it, then lets the number keys swap which prefab, cooldown and sound are used. Arrow keys aim the
 * shot, and right Alt turns them into modifiers on a forward shot. Each shot starts two
 * coroutines: one clears Recharged for FireRate seconds, and one destroys that spawned copy after
 * ArrowLife seconds.
 */
using UnityEngine;
using System.Collections;

public class ArrowScript : MonoBehaviour
{
    /// <summary>
    /// Seconds each spawned arrow lives before SlowDestroy removes it; the int is converted to
    /// float for WaitForSeconds.
    /// </summary>
    public int ArrowLife = 10;

    /// <summary>
    /// ArrowType, FireRate and FiringSound are the live set that every shot uses; the numbered and
    /// Original fields only supply values that the number keys copy into them.
    /// </summary>
    public GameObject ArrowType;
    public GameObject ArrowType_2;
    public float FireRate_2;
    public GameObject ArrowType_3;
    public float FireRate_3;
    public GameObject ArrowType_4;
    public float FireRate_4;
    public GameObject OriginalArrowType;
    public float FireRateOriginal;
    public float FireRate;

    public AudioClip FiringSound;
    public AudioClip FiringSound_2;
    public AudioClip FiringSound_3;
    public AudioClip FiringSound_4;
    public AudioClip FiringSoundOriginal;

    /// <summary>
    /// The offset is added along world axes such as Vector3.forward, so it ignores this object's
    /// rotation.
    /// </summary>
    public float SpawnDist = 1; // Distance to spawn objects infront of this
    private bool Recharged = true; // Spawn flag


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Right Alt takes priority over the plain arrow branches below, and only one branch of
        // this chain can fire per frame.
        if (Input.GetKey(KeyCode.RightAlt))
        {

            // Each arrow check overwrites SpawnRot in turn, so the last held key wins: Right plus
            // Up gives Euler(-20, 0, 0).
            Quaternion SpawnRot = Quaternion.identity;

            if (Input.GetKey(KeyCode.RightArrow))
            {
                SpawnRot = Quaternion.Euler(0, 45, 0);
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                SpawnRot = Quaternion.Euler(0, -45, 0);
            }
            if (Input.GetKey(KeyCode.UpArrow))
            {
                SpawnRot = Quaternion.Euler(-20, 0, 0);
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                SpawnRot = Quaternion.Euler(20, 0, 0);
            }

            // SlowRecharge runs synchronously up to its first yield, so Recharged is already false
            // before the arrow is spawned.
            if (Recharged == true)
            {
                GetComponent<AudioSource>().PlayOneShot(FiringSound);
                StartCoroutine(SlowRecharge());
                StartCoroutine(SlowDestroy(Instantiate(ArrowType, transform.position + Vector3.forward * SpawnDist, SpawnRot)));
            }

        }
        else if (Input.GetKey(KeyCode.UpArrow))
        {

            // Upward pose used when no side key is held; Right or Left replaces it with a tilted
            // sideways pose.
            Quaternion SpawnRot = Quaternion.Euler(-90, 0, 90);

            if (Input.GetKey(KeyCode.RightArrow))
            {
                SpawnRot = Quaternion.Euler(-20, 90, 0);
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                SpawnRot = Quaternion.Euler(-20, -90, 0);
            }
            if (Recharged == true)
            {
                GetComponent<AudioSource>().PlayOneShot(FiringSound);
                StartCoroutine(SlowRecharge());
                StartCoroutine(SlowDestroy(Instantiate(ArrowType, transform.position + Vector3.up * SpawnDist, SpawnRot)));
            }

        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {

            Quaternion SpawnRot = Quaternion.Euler(0, -90, 0);

            if (Input.GetKey(KeyCode.DownArrow))
            {
                SpawnRot = Quaternion.Euler(20, -90, 0);
            }
            if (Recharged == true)
            {
                GetComponent<AudioSource>().PlayOneShot(FiringSound);
                StartCoroutine(SlowRecharge());
                StartCoroutine(SlowDestroy(Instantiate(ArrowType, transform.position + Vector3.left * SpawnDist, SpawnRot)));
            }

        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {

            Quaternion SpawnRot = Quaternion.Euler(0, 90, 0);

            if (Input.GetKey(KeyCode.DownArrow))
            {
                SpawnRot = Quaternion.Euler(20, 90, 0);
            }
            if (Recharged == true)
            {
                GetComponent<AudioSource>().PlayOneShot(FiringSound);
                StartCoroutine(SlowRecharge());
                StartCoroutine(SlowDestroy(Instantiate(ArrowType, transform.position + Vector3.right * SpawnDist, SpawnRot)));
            }

        }
        else if (Input.GetKey(KeyCode.DownArrow) && Recharged == true)
        {
            // Down alone has no aim modifiers, and its cooldown test is part of the condition
            // itself.
            GetComponent<AudioSource>().PlayOneShot(FiringSound);
            StartCoroutine(SlowRecharge());
            StartCoroutine(SlowDestroy(Instantiate(ArrowType, transform.position + Vector3.down * SpawnDist, Quaternion.Euler(90, 0, 0))));
        }

        // Checked in the order 2, 3, 4, 1, so with several number keys held the later check wins
        // and Alpha1 restores the original set.
        if (Input.GetKey(KeyCode.Alpha2))
        {
            ArrowType = ArrowType_2;
            FireRate = FireRate_2;
            FiringSound = FiringSound_2;
        }
        if (Input.GetKey(KeyCode.Alpha3))
        {
            ArrowType = ArrowType_3;
            FireRate = FireRate_3;
            FiringSound = FiringSound_3;
        }
        if (Input.GetKey(KeyCode.Alpha4))
        {
            ArrowType = ArrowType_4;
            FireRate = FireRate_4;
            FiringSound = FiringSound_4;
        }
        if (Input.GetKey(KeyCode.Alpha1))
        {
            ArrowType = OriginalArrowType;
            FireRate = FireRateOriginal;
            FiringSound = FiringSoundOriginal;
        }
    }

    /// <summary>
    /// Each shot gets its own SlowDestroy, so several arrows can be counting down at once.
    /// </summary>
    IEnumerator SlowDestroy(GameObject Arrow)
    {
        yield return new WaitForSeconds(ArrowLife);
        Destroy(Arrow);
    }

    /// <summary>
    /// The wait length is read from FireRate when this starts, so switching weapons mid-cooldown
    /// only changes the next shot.
    /// </summary>
    IEnumerator SlowRecharge()
    {
        Recharged = false;
        yield return new WaitForSeconds(FireRate);
        Recharged = true;
    }
}
