using UnityEngine;

public class tyrerotate : MonoBehaviour
{
	private GameObject[] tyre;
	
	void Start()
	{
		tyre = GameObject.FindGameObjectsWithTag("tyre");
	}

	
	void Update()
	{
		foreach(GameObject info in tyre)
		{
			if(wpobstacle.tyrestop)
			{
				info.transform.Rotate(0, 0, 150 * Time.deltaTime);	
			}
			else
			{
				info.transform.Rotate(0, 0, 0);	
			}
	    }	
	}
}
