/*
 * Switches this enemy's FireEnemyPistol on or off each frame from the static activation flags in
 * EnemyActivation. Model's tag picks which of the twelve flags applies: EnemyS1 reads ActiveBool,
 * EnemyS2 reads ActiveBool2, and so on up to EnemyS12. The firing component starts disabled in
 * Start, and if Model's tag matches none of the twelve it stays disabled.
 */
using UnityEngine;

public class EnemyCheck : MonoBehaviour
{
    /// <summary>
    /// Looked up on this GameObject in Start, so any value set in the Inspector is replaced.
    /// </summary>
    public FireEnemyPistol Fe;

    public Transform Model; // character model reference for enemy
    public AnimationClip Idle; // animation reference for enemy

    // any of the ActiveBool will execute fully

    void Awake()
    {
        // Needs an Animation component on Model and an assigned Idle clip; the clip is played by
        // its name, so it must be one of the clips held by that Animation component.
        Model.GetComponent<Animation>().Play(Idle.name);
    }

    // Start is called before the first frame update
    void Start()
    {
        Fe = GetComponent<FireEnemyPistol>();
        // A disabled MonoBehaviour receives no FixedUpdate calls, so FireEnemyPistol neither turns
        // nor fires until a matching flag turns true.
        Fe.enabled = false; // fire continousouly eseen in Assets -> script -> FireEnemyPistol.cs
    }

    // Update is called once per frame
    void Update()
    {
        // All twelve pairs are checked each frame, but only the pair whose tag equals Model.tag
        // can change Fe; for a Model tagged EnemyS3 with ActiveBool3 true, only the third pair
        // applies and Fe ends the frame enabled.
        if(EnemyActivation.ActiveBool == true && Model.tag == "EnemyS1")
        {
            Fe.enabled = true;
        }
        else if(EnemyActivation.ActiveBool == false && Model.tag == "EnemyS1")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool2 == true && Model.tag == "EnemyS2")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool2 == false && Model.tag == "EnemyS2")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool3 == true && Model.tag == "EnemyS3")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool3 == false && Model.tag == "EnemyS3")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool4 == true && Model.tag == "EnemyS4")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool4 == false && Model.tag == "EnemyS4")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool5 == true && Model.tag == "EnemyS5")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool5 == false && Model.tag == "EnemyS5")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool6 == true && Model.tag == "EnemyS6")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool6 == false && Model.tag == "EnemyS6")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool7 == true && Model.tag == "EnemyS7")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool7 == false && Model.tag == "EnemyS7")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool8 == true && Model.tag == "EnemyS8")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool8 == false && Model.tag == "EnemyS8")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool9 == true && Model.tag == "EnemyS9")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool9 == false && Model.tag == "EnemyS9")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool10 == true && Model.tag == "EnemyS10")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool10 == false && Model.tag == "EnemyS10")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool11 == true && Model.tag == "EnemyS11")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool11 == false && Model.tag == "EnemyS11")
        {
            Fe.enabled = false;
        }

        if (EnemyActivation.ActiveBool12 == true && Model.tag == "EnemyS12")
        {
            Fe.enabled = true;
        }
        else if (EnemyActivation.ActiveBool12 == false && Model.tag == "EnemyS12")
        {
            Fe.enabled = false;
        }
    }
}
