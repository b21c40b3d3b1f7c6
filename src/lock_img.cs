using UnityEngine;

public class lock_img : MonoBehaviour
{
	string name;
	public GameObject lock_;
	// Start is called before the first frame update
	void Start()
    {
		lock_ = this.gameObject;
		name = this.gameObject.name;
	}

    // Update is called once per frame
    void Update()
    {
		// A missing key reads as 0, so the padlock stays shown until progress stores a nonzero
		// value under this object's name.
		if (PlayerPrefs.GetInt(name) == 0)
		{
			lock_.SetActive(true);
		}
		else
		{
			lock_.SetActive(false);
		}
	}
}
