/*
 * Holds one enemy's settings and references for field of view, sighting flags, firing, animation
 * clips and patrol, along with a patrol state. Its Start and Update are empty, so nothing in this
 * class changes these values while the game runs.
 */
using System.Collections.Generic;
using UnityEngine;
using AdvancedShooterKit;

public class EnemyBase : MonoBehaviour
{
    public float Field_of_View;
    public bool isEnemy_Alert;

    private bool isPlayer_seen, Enemy_inRange;

    [HideInInspector]
    public Transform Player;

    private Transform this_enemy;

    private string this_EnemyTag;

    private Ray ray;

    private RaycastHit hit;

    [HideInInspector]
    public FireEnemyPistol fe;

    public AnimationClip Firing, Die_knocked_backward, Idle, Run, walking;

    private bool ishit;
    public LayerMask ignore_LayerMask;

    public static bool Enemy1;

    #region Enemy_Models
    private Enemy_frontView es;
    #endregion

    #region patrol
    private int curIndex, countIndex;
    [HideInInspector]
    public UnityEngine.AI.NavMeshAgent _agent;
    
    public float keep_off_dst;

    public Transform[] waypoints;

    public static bool state101;

    public enum patrolState { NOPATROL, PATROL, CHASER };

    public patrolState _state;

    private List<Transform> wpnts = new List<Transform>();


    public float patrolSpeed = 2f;
    #endregion


    /// <summary>
    /// The property reads and writes _state directly with no checks, so setting either one has the
    /// same effect.
    /// </summary>
    public patrolState state
    {
        get
        {
            return _state;
        }
        set
        {
            _state = value;
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
}
