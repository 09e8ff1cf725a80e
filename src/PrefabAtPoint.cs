/*
 * Clones the assigned prefab wherever a held left mouse ray hits a collider, aligned to the
 * surface normal.
 */
using System;
using UnityEngine;

[Serializable]
public class PrefabAtPoint : MonoBehaviour
{
	public Transform @object;
	public float rate;
	private float nextCopy;

	public virtual void Update()
	{
		// While the button is held, a copy is made at most once every rate seconds.
		if (Input.GetKey("mouse 0") && !(Time.time <= nextCopy))
		{
			nextCopy = Time.time + rate;
			Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit))
			{
				Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
				Instantiate(@object, hit.point, rotation);
			}
		}
	}
}
