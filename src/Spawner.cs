using UnityEngine;

public class Spawner : MonoBehaviour
{

    GameObject instObj;
    public GameObject Block;
    public GameObject Canvas;
    
    void Start ()
    {
        instObj = Instantiate(Block) as GameObject;
        instObj.transform.localPosition = new Vector3(0 ,0 ,0);
        // The parent is set after the position, so the zero localPosition was applied relative to
        // the world rather than the Canvas.
        instObj.transform.parent = Canvas.transform;
    }
	
	void Update ()
    {
		
	}
}
