using UnityEngine;

/// <summary>
/// Hides one enemy until the player enters this trigger.
/// </summary>
public class TestPoints : MonoBehaviour {
    public GameObject Enemy1;

    // Use this for initialization
    void Start()
    {
        Enemy1.SetActive(false);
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
        }
    }
}
