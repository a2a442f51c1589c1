/*
 * Update fires first if IsShoot is set and then runs the countdown, so a shot flagged by the timer
 * goes out on the next frame. Start copies the first countdown into TimeReSpawn, which becomes the
 * reload value for every later interval.
 */
using UnityEngine;
/// <summary>
/// Fires one bottle from Emitter each time the countdown in CustomTimer runs out, while bottles
/// are left or Infinite is set, picking the prefab by BottleInstantiateState.
/// </summary>
public class ProjectileMotionShoot : MonoBehaviour
{
    [Header("GameObjects")]
    [Space]
    public GameObject Bottle;

    public Transform Emitter;

    [Header("Variables")]
    [Space]
    public float TimeIntervalToSpawn;

    public float TimeBetweenSpawn;

    public float TimeStartSpawn;

    private float TimeReSpawn; 

    private int LoopBottleId;

    public float ShootForce = 100f;

    public float TimeBeginToInstantiate;

    public int AmountOfBottle;

    public bool Infinite;

    public bool IsShoot;

    public GameObject[] BottleArry;

    public int BottleSpecificId;

    public SelectState BottleInstantiateState;
    public enum SelectState
    {
        IsRandom,
        IsLoop,
        IsSelectSpecifiedId,
    }
    private void Start()
    {
        TimeReSpawn = TimeBeginToInstantiate;
    }
    void Update()
    {
        if (IsShoot)
        {
            Shoot();
        }
        CustomTimer();
    }
    private void Shoot()
    {
        // The prefab is picked before Instantiate, so this shot uses the newly chosen Bottle.
        FnSelectBottleState();
        GameObject g_bottle = Instantiate(Bottle, Emitter.position, Emitter.rotation);
        // Every shot gets a fixed scale of 1.5 on each axis, replacing the prefab's own scale.
        g_bottle.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        // ForceMode.Acceleration ignores the bottle's mass, so bottles from different prefabs get
        // the same push.
        g_bottle.GetComponent<Rigidbody>().AddForce(Emitter.forward * ShootForce, ForceMode.Acceleration);
        FnCheckInfinite();
        IsShoot = false;
    }
    private void CustomTimer()
    {
        // The countdown only runs while positive, so a starting value of zero or less never fires
        // a shot.
        if (TimeBeginToInstantiate > 0)
        {
            TimeBeginToInstantiate -= Time.deltaTime;
            if(TimeBeginToInstantiate <= 0)
            {
                // The countdown is reloaded before the check below, so the timer keeps cycling
                // even when no bottles are left and nothing fires.
                TimeBeginToInstantiate = TimeReSpawn;
                IsShoot = Infinite || AmountOfBottle > 0;
            }
        }
    }
    private void FnCheckInfinite()
    {
        if (!Infinite)
        {
            AmountOfBottle--;
        }
        // Clamps the count at zero so it never goes negative.
        if (AmountOfBottle <= 0)
        {
            AmountOfBottle = 0;
        }
    }
    private void FnSelectBottleState()
    {
        switch (BottleInstantiateState)
        {
            case SelectState.IsRandom:
                int n = Random.Range(0, BottleArry.Length);
                Bottle = BottleArry[n];
                break;
            case SelectState.IsLoop:
                Bottle = BottleArry[LoopBottleId];
                // Advances and wraps the index, e.g. with 3 prefabs the order is 0, 1, 2, 0.
                LoopBottleId = (LoopBottleId + 1) % BottleArry.Length;
                break;
            case SelectState.IsSelectSpecifiedId:
                Bottle=BottleArry[BottleSpecificId];
                 break;
        }
    }
}
