/*
 * Destroys its own GameObject ten seconds after the component starts.
 */
using System;
using UnityEngine;

public class DD : MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 10f);
	}

	private void Update()
	{
	}
}
