/*
 * Drives an enemy between patrolling and shooting each frame, based on static activation flags in
 * EnemyActivation1 and a line-of-sight ray. enemy's tag, Enemy1 to Enemy10, picks which flag
 * applies: ActiveBool1 for Enemy1, ActiveBool2 for Enemy2, and so on. While the flag is false the
 * enemy patrols with Enemy_Patrol and its NavMeshAgent and does not fire. While it is true the
 * enemy faces Player and casts a ray; a ray that reaches Player stops all movement and turns on
 * FireEnemyPistol, and a ray stopped by anything else halts patrolling and firing but leaves the
 * NavMeshAgent enabled.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyCheck6 : MonoBehaviour
{
    /// <summary>
    /// Fe, FPP and FPP2 are fetched from this GameObject in Start, so Inspector values are
    /// replaced; their three enabled states together form the enemy's current mode.
    /// </summary>
    public FireEnemyPistol Fe;
    public Enemy_Patrol FPP; // Enemy_Patrol.cs variable script reference
    public NavMeshAgent FPP2;

    public Transform Model; // character model reference for enemy
    public AnimationClip Idle; // animation reference for enemy

    // any of the ActiveBool will execute fully
    public Transform enemy;
    /// <summary>
    /// Maximum length of the line-of-sight ray; a Player farther away than this is never hit, so
    /// the ray either stops on something nearer or finds nothing.
    /// </summary>
    public float enemyRange;
    RaycastHit hit;
    Ray ray;
    /// <summary>
    /// Must be assigned in the Inspector; it is the target that LookAt turns towards before each
    /// ray is cast.
    /// </summary>
    public Transform Player;
    private bool fire;

    void Awake()
    {
        fire = false;
        // Requires an Animation component on Model holding the Idle clip, which is played by name.
        Model.GetComponent<Animation>().Play(Idle.name);
    }

    // Start is called before the first frame update
    void Start()
    {
        ray.origin = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
         Fe = GetComponent<FireEnemyPistol>();
        // Firing starts off; only a ray that reaches Player in Update switches it on.
        Fe.enabled = false; // fire continousouly eseen in Assets -> script -> FireEnemyPistol.cs

        // Patrol screipt
        FPP = GetComponent<Enemy_Patrol>();
        // Patrolling and the NavMeshAgent both start enabled, matching the state used while the
        // activation flag is false.
        FPP.enabled = true; // enable patrolling
        FPP2 = GetComponent<NavMeshAgent>();
        FPP2.enabled = true; // enable meshes
    }

    // Update is called once per frame
    void Update()
    {
        // Each block runs only for its own tag, so for an enemy tagged Enemy1 only this block can
        // change the components; a tag outside Enemy1 to Enemy10 leaves the Start state in place.
        if (EnemyActivation1.ActiveBool1 == true && enemy.tag == "Enemy1")
        {

            // LookAt turns the whole transform, pitch included, so transform.forward points
            // straight at Player's pivot and the ray below is aimed at it.
            transform.LookAt(Player); // look at Player on fixed point

            // If the ray hits nothing, as when Player stands beyond enemyRange with nothing closer
            // on the line, neither branch runs and the components keep whatever state the previous
            // frame left. For example, with enemyRange 20 and Player 25 units away in open space,
            // an enemy that was firing keeps firing.
            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange)) // raycast from enemy
            {
                 
                    if (hit.collider.tag != "Player")
                    {
                        // The view is blocked, so firing and patrolling stop while the
                        // NavMeshAgent stays on; nothing here gives it a new destination.
                        Fe.enabled = false; // can't fire if the ray doesn't hit the player
                        FPP.enabled = false; // dont patrol
                        FPP2.enabled = true;
                    }
                    // The two tests are exclusive; a clear line to Player freezes the enemy in
                    // place by disabling both movement components, then lets FireEnemyPistol
                    // shoot.
                    if (hit.collider.tag == "Player") // if ens ray hits plyaer
                    {
                        FPP.enabled = false; // dont patrol
                        FPP2.enabled = false; // dont move
                         Fe.enabled = true; // fire
                    }
                
            }

        }
        else if (EnemyActivation1.ActiveBool1 == false && enemy.tag == "Enemy1") // else patrol normally
        {
            // Out of activation the enemy returns to patrolling with the agent re-enabled, and
            // firing stops.
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }


        // copy above code through the enemies
        if (EnemyActivation1.ActiveBool2 == true && enemy.tag == "Enemy2")
        {
            // The blocks for Enemy2 to Enemy10 repeat the Enemy1 logic with their own flag and
            // tag; a change to one block has to be made in all ten to keep the enemies alike.
            transform.LookAt(Player);

            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange))
            {

                if (hit.collider.tag != "Player")
                {
                    Fe.enabled = false;
                    FPP.enabled = false;
                    FPP2.enabled = true;
                }
                if (hit.collider.tag == "Player")
                {
                    FPP.enabled = false;
                    FPP2.enabled = false;
                    Fe.enabled = true;
                }

            }
        }
        else if(EnemyActivation1.ActiveBool2 == false && enemy.tag == "Enemy2")
        {
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }

        if (EnemyActivation1.ActiveBool3 == true && enemy.tag == "Enemy3")
        {
            transform.LookAt(Player);

            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange))
            {

                if (hit.collider.tag != "Player")
                {
                    // Debug output only; this log and the black Scene-view ray below occur for
                    // Enemy3, the log also for Enemy4, and neither alters behaviour.
                    Debug.Log("dont fire");
                    Fe.enabled = false;
                    FPP.enabled = false;
                    FPP2.enabled = true;
                }
                if (hit.collider.tag == "Player")
                {
                    Debug.DrawRay(transform.position, transform.forward * enemyRange, Color.black);
                    FPP.enabled = false;
                    FPP2.enabled = false;
                    Fe.enabled = true;
                }

            }
        }
        else if(EnemyActivation1.ActiveBool3 == false && enemy.tag == "Enemy3")
        {
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }

        if (EnemyActivation1.ActiveBool4 == true && enemy.tag == "Enemy4")
        {
            transform.LookAt(Player);
            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange))
            {

                if (hit.collider.tag != "Player")
                {
                    Debug.Log("dont fire");
                    Fe.enabled = false;
                    FPP.enabled = false;
                    FPP2.enabled = true;
                }
                if (hit.collider.tag == "Player")
                {
                    FPP.enabled = false;
                    FPP2.enabled = false;
                    Fe.enabled = true;
                }

            }
        }
        else if (EnemyActivation1.ActiveBool4 == false && enemy.tag == "Enemy4")
        {
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }

        if (EnemyActivation1.ActiveBool5 == true && enemy.tag == "Enemy5")
        {
            transform.LookAt(Player);
            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange))
            {

                if (hit.collider.tag != "Player")
                {
                    Fe.enabled = false;
                    FPP.enabled = false;
                    FPP2.enabled = true;
                }
                if (hit.collider.tag == "Player")
                {
                    FPP.enabled = false;
                    FPP2.enabled = false;
                    Fe.enabled = true;
                }

            }
        }
        else if (EnemyActivation1.ActiveBool5 == false && enemy.tag == "Enemy5")
        {
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }

        if (EnemyActivation1.ActiveBool6 == true && enemy.tag == "Enemy6")
        {
            transform.LookAt(Player);

            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange))
            {

                if (hit.collider.tag != "Player")
                {
                    Fe.enabled = false;
                    FPP.enabled = false;
                    FPP2.enabled = true;
                }
                if (hit.collider.tag == "Player")
                {
                    FPP.enabled = false;
                    FPP2.enabled = false;
                    Fe.enabled = true;
                }

            }
        }
        else if (EnemyActivation1.ActiveBool6 == false && enemy.tag == "Enemy6")
        {
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }

        if (EnemyActivation1.ActiveBool7 == true && enemy.tag == "Enemy7")
        {
            transform.LookAt(Player);

            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange))
            {

                if (hit.collider.tag != "Player")
                {
                    Fe.enabled = false;
                    FPP.enabled = false;
                    FPP2.enabled = true;
                }
                if (hit.collider.tag == "Player")
                {
                    FPP.enabled = false;
                    FPP2.enabled = false;
                    Fe.enabled = true;
                }

            }
        }
        else if (EnemyActivation1.ActiveBool7 == false && enemy.tag == "Enemy7")
        {
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }

        if (EnemyActivation1.ActiveBool8 == true && enemy.tag == "Enemy8")
        {
            transform.LookAt(Player);

            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange))
            {

                if (hit.collider.tag != "Player")
                {
                    Fe.enabled = false;
                    FPP.enabled = false;
                    FPP2.enabled = true;
                }
                if (hit.collider.tag == "Player")
                {
                    FPP.enabled = false;
                    FPP2.enabled = false;
                    Fe.enabled = true;
                }

            }
        }
        else if (EnemyActivation1.ActiveBool8 == false && enemy.tag == "Enemy8")
        {
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }

        if (EnemyActivation1.ActiveBool9 == true && enemy.tag == "Enemy9")
        {
            transform.LookAt(Player);

            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange))
            {

                if (hit.collider.tag != "Player")
                {
                    Fe.enabled = false;
                    FPP.enabled = false;
                    FPP2.enabled = true;
                }
                if (hit.collider.tag == "Player")
                {
                    FPP.enabled = false;
                    FPP2.enabled = false;
                    Fe.enabled = true;
                }

            }
        }
        else if (EnemyActivation1.ActiveBool9 == false && enemy.tag == "Enemy9")
        {
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }

        // Enemy10 is the last tag handled here; an enemy tagged beyond it gets no updates from
        // this script.
        if (EnemyActivation1.ActiveBool10 == true && enemy.tag == "Enemy10")
        {
            transform.LookAt(Player);

            if (Physics.Raycast(transform.position, transform.forward, out hit, enemyRange))
            {

                if (hit.collider.tag != "Player")
                {
                    Fe.enabled = false;
                    FPP.enabled = false;
                    FPP2.enabled = true;
                }
                if (hit.collider.tag == "Player")
                {
                    FPP.enabled = false;
                    FPP2.enabled = false;
                    Fe.enabled = true;
                }

            }
        }
        else if (EnemyActivation1.ActiveBool10 == false && enemy.tag == "Enemy10")
        {
            FPP.enabled = true;
            FPP2.enabled = true;
            Fe.enabled = false;
        }
    }
}
