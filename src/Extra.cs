/*
 * Makes an object shoot at the checkHitByEnemy target: from the first frame it spawns a muzzle
 * flame and raycasts towards the target every Update, and after a 1 s delay FixedUpdate also turns
 * it to face the target about the vertical axis. Each frame the ray's first hit is an object
 * tagged Player, one point is taken from GameController.playerHealth and a static flag asks for
 * the blood texture; any other hit clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Extra : MonoBehaviour 
{
	public static bool isDrawBloodTexture = false;
	public Transform checkHitByEnemy;
	public GameObject flame;
	public Transform flamePos;
	public AudioClip FireSound;
	public Transform Model;
	private int counter=0;
	private AudioSource audiosource;
	public AudioClip EnemyFireSound;
	private Transform _me;
	private Transform enemyForDist;
	private Transform playerForDist;
	/// <summary>
	/// Cleared after each hit sound and set again 0.35 s later by set_Flag, limiting PlayerHit to
	/// about one call per 0.35 s.
	/// </summary>
	private bool Player_Hit = true;

	// Use this for initialization
	void Start () 
	{
		if(!_me)
		{
			_me = transform;
		}
		counter=0;
		// After 1 s, set_Counter sets counter to 1, which starts the turning in FixedUpdate. Invoke
		// finds the method by name, so renaming set_Counter stops this without an error.
		Invoke("set_Counter",1f);
		
		if(GetComponent<AudioSource>())
		{
			audiosource = GetComponent<AudioSource>();   
		}
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
			FIRE();
			
			
	
	}
	
	
	
	void FixedUpdate()
	{
		if(counter == 1)
		{
			// Inside FixedUpdate Time.deltaTime returns the fixed step, so with 0.02 s each step
			// moves 0.18 of the remaining angle towards the target; the next line then keeps only
			// the yaw.
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(checkHitByEnemy.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0f, _me.eulerAngles.y, 0f);
			
			
		}
		
		
	}
	
	void FIRE()
	{
		
		 GameObject clone = Instantiate(flame ,flamePos.transform.position,flamePos.transform.rotation);
			Destroy(clone,0.002f);
               
 
			Vector3 direction = this.checkHitByEnemy.transform.position - transform.position;
                        
 
			Vector3 origin = this.flamePos.transform.position;
			RaycastHit hit;
                        if (Physics.Raycast(origin, direction, out hit) == true)
                        {
                            if (hit.collider.tag == "Player")
                            {
                            Extra.isDrawBloodTexture = true;

                                // Taken every frame the ray hits Player, so at 60 frames per
                                // second health drops by 60 each second of exposure, while the
                                // sound plays far less often.
                                GameController.playerHealth -= 1;

                                if (Player_Hit)
                                {
                                
                                    PlayerHit();
                                    reset_Flag();
                                    Invoke("set_Flag", 0.35f);
                                }



                                Vector3 v_in = hit.point - transform.position;
                                Vector3 v_out = Vector3.Reflect(v_in, hit.normal);
                                Debug.DrawLine(origin, hit.point, Color.red);
                                Debug.DrawRay(hit.point, v_out, Color.green);
                            }
                            else
                            {
                                Extra.isDrawBloodTexture = false;
                            }
            }
	}
	private void PlayerHit() 
	{
	        if (EnemyFireSound && audiosource != null) 
		{            
		        audiosource.PlayOneShot(EnemyFireSound);
	        }
         }

        private void reset_Flag() 
	{
	        Player_Hit = false;
        }

        private void set_Flag() 
	{
	        Player_Hit = true;
         }
	private void set_Counter()
	{
		counter=1;
		
		
	}
}
