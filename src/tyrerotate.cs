/*
 * Spins each object tagged tyre, found once in Start, at 150 degrees per second about local z
 * while wpobstacle.tyrespin is set.
 */
using UnityEngine;

public class tyrerotate : MonoBehaviour
{
	private GameObject[] tyres;
	
	void Start()
	{
		tyres = GameObject.FindGameObjectsWithTag("tyre");
	}

	
	void Update()
	{
		foreach(GameObject tyre in tyres)
		{
			if(wpobstacle.tyrespin)
			{
				tyre.transform.Rotate(0, 0, 150 * Time.deltaTime);	
			}
			else
			{
				tyre.transform.Rotate(0, 0, 0);	
			}
	    }	
	}
}
