using UnityEngine;

/// <summary>
/// Enemy that waits one second after Start, then every physics step turns toward checkHitByEnemy,
/// fires a ray at it and chases target.
/// </summary>
public class FireEnemyPistolPatrol : MonoBehaviour {
    public Transform checkHitByEnemy;
    public GameObject flame;
    public Transform flamePos;
    public AudioClip FireSound;
    public AnimationClip Idle;
    public AnimationClip Firing;
    public AnimationClip Die_knocked_backward;
    public Transform Model;
    int counter;
    AudioSource audiosource;
    public AudioClip EnemyFireSound;
    public static bool isDrawBloodTexture = false;
    bool Player_Hit = true;
    Transform _me; // ours
    public Transform target; //enemy target 
    public int runSpeed = 3;
    // Use this for initialization
    void Start () {

        if (!_me)
            _me =transform;
        Model.GetComponent<Animation>()[Idle.name].wrapMode = WrapMode.Loop;
        Model.GetComponent<Animation>()[Firing.name].wrapMode = WrapMode.Loop;
        Model.GetComponent<Animation>().Play(Idle.name);

        counter = 0;
        // counter stays 0 for the first second, so FixedUpdate does nothing until set_Counter sets
        // it to 1.
        Invoke("set_Counter", 1f);
        if (GetComponent<AudioSource>())
        {
            audiosource = GetComponent<AudioSource>();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void FixedUpdate()
    {
        if (counter == 1)
        {
            // Slerp by deltaTime * 9 eases the turn over several steps; the next line drops pitch
            // and roll so the enemy stays upright.
            _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(checkHitByEnemy.position - _me.position), Time.deltaTime * 9);
            _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

            FIRE();
        }

    }
    //FIRE FUNCTION
    void FIRE()
    {
        // Movement toward target runs 0.02 s after each shot, so while counter is 1 the enemy
        // fires and moves every physics step.
        Invoke("RunToTarget", .02f);
        Model.GetComponent<Animation>().Play(Firing.name);

        GameObject clone = Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
        // The flame clone lives for 0.002 s, so in practice it shows for about one frame.
        Destroy(clone, 0.002f);
        Vector3 direction = checkHitByEnemy.transform.position-transform.position;
        Vector3 StartPoint = flamePos.transform.position;
        RaycastHit hit;
        //CHECK RAY COLLIDES WITH PLAYER OR NOT
        if (Physics.Raycast(StartPoint, direction, out hit))
        {
            //IF COLLIDES
            if (hit.collider.tag== "Player")
            {
                FireEnemyPistolPatrol.isDrawBloodTexture = true;
                Invoke("GameOv", 3);
                // Every ray hit takes 0.30 from health, at one shot per physics step. The 0.8 s
                // flag below only limits the hit sound, not the damage.
                GameController.playerHealth -= 0.30f; // DECREASE PLAYER HEALTH WHEN HIT
                if (Player_Hit == true)
                {
                    PlayerHit();
                    // Player_Hit stays false for 0.8 s, so the hit sound plays at most once in
                    // that window.
                    reset_Flag();
                    Invoke("set_Flag", 0.8f);
                    
                }
                Vector3 v_in = hit.point - transform.position; //(HitPoint - 1st point);
                Vector3 v_out = Vector3.Reflect(v_in, hit.normal);

                Debug.DrawLine(StartPoint, hit.point, Color.red);//DRAW RAY LINE ON SCREEN (START POINT, END POINT, COLOUR)
                Debug.DrawRay(hit.point, v_out, Color.green);//DRAW REFLECT RAY LINE ON SCREEN
                
               
            }
        }
    }
    void PlayerHit()
    {
        if (EnemyFireSound &&audiosource !=null)
        {
            audiosource.PlayOneShot(EnemyFireSound);
        }
    }

    void reset_Flag()
    {
        Player_Hit = false;
    }
    void set_Flag()
    {
        Player_Hit = true;
    }
    void set_Counter()
    {
        counter = 1;
    }
    /// <summary>
    /// Sets velocity instead of adding force, so the enemy always moves at runSpeed along its
    /// facing, whatever its mass.
    /// </summary>
    void RunToTarget()
    {
        transform.LookAt(target); //ALWAYS LOOK AT TARGET
        GetComponent<Rigidbody>().velocity = transform.forward * runSpeed; //MOVE ENEMY SPEED
    }
}
