using UnityEngine;

public class MapButton : MonoBehaviour {

    float ButtonRange = 25;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public bool CheckPressed(Vector2 pos)
    {
        if (Vector2.Distance(transform.position, pos) < ButtonRange)
        {
            return true;
        }
        return false;
    }

}
