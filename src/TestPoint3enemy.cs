/*
 * Keeps three enemies inactive until a Player-tagged collider enters this trigger, then activates
 * all three. Later entries activate them again, which changes nothing while they stay active.
 */
using UnityEngine;

public class TestPoint3enemy : MonoBehaviour {
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;

    // Use this for initialization
    void Start()
    {
        Enemy1.SetActive(false);
        Enemy2.SetActive(false);
        Enemy3.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Enemy1.SetActive(true);
            Enemy2.SetActive(true);
            Enemy3.SetActive(true);
        }
    }
}
