/*
 * Spawns the Resources prefab "Fountain" once, at this object's x and z with a fixed y, when
 * something tagged PoliceCar first collides with it.
 */
using System;
using UnityEngine;

public class FFF : MonoBehaviour
{
	private int fountainSpawned;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "PoliceCar" && this.fountainSpawned == 0)
		{
			Vector3 position = new Vector3(base.transform.position.x, -7.465f, base.transform.position.z);
			UnityEngine.Object.Instantiate(Resources.Load("Fountain"), position, Quaternion.identity);
			this.fountainSpawned = 100;
		}
	}
}
