/*
 * Creates one Block at start, parents it to Canvas and sets it at Canvas's local origin.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{

    GameObject instObj;
    public GameObject Block;
    public GameObject Canvas;
    
    void Start ()
    {
        instObj = Instantiate(Block);
        instObj.transform.parent = Canvas.transform;
        instObj.transform.localPosition = new Vector3(0 ,0 ,0);
    }
	
	void Update ()
    {
		
	}
}
